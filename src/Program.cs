/*
 * Converts each matching .docx file in a folder into a .md file by way of DocParser and
 * MarkdownConverter, driven by double-dash options. With no options, or with --help, it prints
 * usage. Otherwise it reads path_in, filter and path_out, defaulting to the current folder and
 * *.docx, creates the output folder and converts files one at a time. Afterwards --wait pauses for
 * ENTER in either case.
 */
using DocumentFormat.OpenXml.Packaging;
using System.IO;
using System.Text;
using System;

namespace DocConvert
{
	/// <summary>
	/// Docx to Markdown converter
	/// </summary>
	class Program
	{
		#region Methods
		private static void Main(string[] args)
		{
			Run(Args.Parse(args));
		}

		/// <summary>
		/// Start doc processing
		/// </summary>
		private static void Run(Args arg)
		{
			// Args drops arguments that do not start with "--", so a call with only bare words
			// also shows help.
			if (arg.Has("help") || arg.IsEmpty)
			{
				//print help
				Console.WriteLine(GetHelp());
			}
			else
			{
				var folderIn = Path.GetFullPath(arg.Get("path_in", "./"));

				var mask = arg.Get("filter", "*.docx");

				var folderOut = Path.GetFullPath(arg.Get("path_out", "./"));

				if (!Directory.Exists(folderOut))
				{
					Directory.CreateDirectory(folderOut);
				}

				if (arg.Has("verbose"))
				{
					Console.WriteLine("path_in:" + folderIn);
					Console.WriteLine("path_out:" + folderOut);
					Console.WriteLine();
				}

				// Only the presence of --recurse is checked, so any value after it turns subfolder
				// search on.
				foreach (var filepath in Directory.GetFiles(folderIn, mask, arg.Has("recurse") ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
				{
					if (arg.Has("verbose"))
					{
						Console.WriteLine("file: " + filepath);
					}

					// The package is opened read-only and released after its Markdown file is
					// written.
					using (var odoc = WordprocessingDocument.Open(filepath, false))
					{
						var parags = DocParser.ParseDoc(odoc);

						// Output paths keep the file's subfolder under path_in, so same-named
						// documents in different subfolders don't overwrite each other.
						var outpath = Path.Combine(folderOut, Path.ChangeExtension(Path.GetRelativePath(folderIn, filepath), ".md"));

						// Example: path_in /docs and the file /docs/a/b.docx give /out/a/b.md, so
						// the folder /out/a is created first; for top-level files this is the
						// output folder itself.
						Directory.CreateDirectory(Path.GetDirectoryName(outpath));

						MarkdownConverter.ConvertToFile(parags, outpath);
					}
				}
			}

			if (arg.Has("wait"))
			{
				if (arg.Has("verbose"))
				{
					Console.Write("Press ENTER to finish...");
				}

				Console.ReadLine();
			}
		}

		private static string GetHelp()
		{
			var result = new StringBuilder();

			result.AppendLine("---------------------------------------------");
			result.AppendLine("DocConvert - docx to markdown converting tool");
			result.AppendLine("---------------------------------------------");
			result.AppendLine("Usage:");
			result.AppendLine("  DocConvert.exe [OPTIONS]");
			result.AppendLine("Options:");
			result.AppendLine("  --help       Help on command-line parameters");
			result.AppendLine("  --path_in    Path to source folder of docx files");
			result.AppendLine("  --recurse    Include subfolders in source path (on/off)");
			result.AppendLine("  --filter     Mask filter for '.docx' files (default: *.docx)");
			result.AppendLine("  --path_out   Path to output folder (will be created if not exists)");
			result.AppendLine("  --verbose    Turns on verbose-mode (on/off)");
			result.AppendLine("  --wait       Wait for user ENTER in the end (on/off)");

			return result.ToString();
		}
		#endregion
	}
}

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.IO;
using Xunit;

// Console is swapped by the entry-point tests, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocConvert.Tests
{
	/// <summary>
	/// Builds .docx files with the Open XML SDK and runs the program as a user starts it
	/// </summary>
	static class Docx
	{
		#region Methods
		public static void Write(Stream stream, params OpenXmlElement[] body)
		{
			using (var doc = WordprocessingDocument.Create(stream, WordprocessingDocumentType.Document))
			{
				doc.AddMainDocumentPart().Document = new Document(new Body(body));
			}
		}

		public static void Write(string path, params OpenXmlElement[] body)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path))
			{
				Write(stream, body);
			}
		}

		/// <summary>
		/// Parses the document as DocParser does and returns the Markdown of MarkdownConverter
		/// </summary>
		public static string ToMarkdown(params OpenXmlElement[] body)
		{
			var stream = new MemoryStream();
			Write(stream, body);
			using (var doc = WordprocessingDocument.Open(stream, false))
			{
				return MarkdownConverter.Convert(DocParser.ParseDoc(doc)).ToString().Replace("\r\n", "\n");
			}
		}

		public static Paragraph P(string style, params OpenXmlElement[] content)
		{
			var p = new Paragraph(content);
			if (style != null)
			{
				p.PrependChild(new ParagraphProperties(new ParagraphStyleId { Val = style }));
			}
			return p;
		}

		public static Run R(string text, bool bold = false, bool italic = false)
		{
			var rPr = new RunProperties();
			if (bold)
			{
				rPr.Append(new Bold());
			}
			if (italic)
			{
				rPr.Append(new Italic());
			}
			return new Run(rPr, new Text(text) { Space = SpaceProcessingModeValues.Preserve });
		}

		public static TableRow Row(string style, params string[] cells)
		{
			var row = new TableRow();
			foreach (var cell in cells)
			{
				row.Append(new TableCell(P(style, R(cell))));
				style = null;
			}
			return row;
		}

		/// <summary>
		/// Invokes the program's entry point with the arguments and console input; returns console output
		/// </summary>
		public static string Start(TextReader input, params string[] args)
		{
			var output = new StringWriter();
			Console.SetOut(output);
			Console.SetIn(input);
			typeof(Args).Assembly.EntryPoint.Invoke(null, new object[] { args });
			return output.ToString();
		}

		public static string NewFolder()
		{
			return Directory.CreateTempSubdirectory("docconvert").FullName;
		}
		#endregion
	}
}

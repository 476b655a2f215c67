/*
 * Runs each job end to end through Start, which calls the program's entry point with swapped
 * console streams, then checks the files or console text it leaves. Each test writes its own .docx
 * files into a fresh temp folder with the Docx helpers, so tests share no files. Markdown is
 * compared after turning CRLF into LF, so the platform's line endings do not matter.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Xunit;
using static DocConvert.Tests.Docx;

namespace DocConvert.Tests
{
	/// <summary>
	/// One test a job, through the program's entry point
	/// </summary>
	public class JobTests
	{
		#region Methods
		[Fact]
		public void HelpIsPrintedForHelpKeyAndForArgumentsWithNoKey()
		{
			var help = Start(TextReader.Null, "--help");

			Assert.Contains("Usage:", help);
			Assert.Contains("--path_in", help);
			// Arguments with no -- key parse to an empty set, so the program falls back to the
			// same help text as --help.
			Assert.Equal(help, Start(TextReader.Null, "plain", "values"));
		}

		[Fact]
		public void ConvertWritesMarkdownForEachMatchingFile()
		{
			var root = NewFolder();
			// Two bold runs merge into one **Bold** span, and the Break inside a run becomes two
			// spaces and a newline. The empty paragraph writes nothing, and the backslash,
			// underscore, star and hash are each escaped with a backslash.
			Write(Path.Combine(root, "a.docx"),
				P("Title", R("My Title")),
				P("Heading2", R("Sub")),
				P(null, R("Bo", bold: true), R("ld", bold: true), R(" and "), R("it", italic: true), R(@" \_*#")),
				P(null, new Run(new Text("one"), new Break(), new Text("two"))),
				P(null),
				new Table(Row(null, "a", "b")));
			Write(Path.Combine(root, "sub", "b.docx"), P(null, R("nested")));
			Write(Path.Combine(root, "other", "b.docx"), P(null, R("other")));
			var outFolder = Path.Combine(root, "out", "md");

			Start(TextReader.Null, "--path_in", root, "--path_out", outFolder);

			Assert.Equal(
				"# My Title\n\n## Sub\n\n**Bold** and *it* \\\\\\_\\*\\#\n\none  \ntwo\n\n | a | b  \n",
				File.ReadAllText(Path.Combine(outFolder, "a.md")).Replace("\r\n", "\n"));
			// Without --recurse, only files at the top of path_in are converted, so sub/b.docx
			// gives no output.
			Assert.False(File.Exists(Path.Combine(outFolder, "sub", "b.md")));

			Start(TextReader.Null, "--path_in", root, "--path_out", outFolder, "--recurse");
			// With --recurse, the output mirrors each source subfolder, so the two b.docx files do
			// not overwrite each other.
			Assert.Equal("nested\n\n", File.ReadAllText(Path.Combine(outFolder, "sub", "b.md")).Replace("\r\n", "\n"));
			Assert.Equal("other\n\n", File.ReadAllText(Path.Combine(outFolder, "other", "b.md")).Replace("\r\n", "\n"));

			var filtered = Path.Combine(root, "filtered");
			Start(TextReader.Null, "--path_in", root, "--path_out", filtered, "--filter", "none*.docx", "--recurse");
			// Directory.GetFiles throws if the folder is missing, so this also requires path_out
			// to be created when no file matches the filter.
			Assert.Empty(Directory.GetFiles(filtered));
		}

		[Fact]
		public void VerbosePrintsFoldersAndEachFile()
		{
			var root = NewFolder();
			var file = Path.Combine(root, "a.docx");
			Write(file, P(null, R("text")));
			var outFolder = Path.Combine(root, "out");

			var output = Start(TextReader.Null, "--verbose", "--path_in", root, "--path_out", outFolder);

			Assert.Contains("path_in:" + root, output);
			Assert.Contains("path_out:" + outFolder, output);
			Assert.Contains("file: " + file, output);
		}

		[Fact]
		public void WaitReadsOneLineAndPromptsOnlyWhenVerbose()
		{
			var input = new StringReader("\nleft");

			var output = Start(input, "--help", "--wait", "--verbose");

			Assert.Contains("Usage:", output);
			// The prompt is the last text written, with no newline after it.
			Assert.EndsWith("Press ENTER to finish...", output);
			Assert.Equal("left", input.ReadToEnd());

			input = new StringReader("\nleft");
			Assert.DoesNotContain("Press ENTER", Start(input, "--wait", "--help"));
			Assert.Equal("left", input.ReadToEnd());
		}

		[Fact]
		public void ObjectExtensionsAreNullSafe()
		{
			string none = null;
			int? noNumber = null;
			var called = false;

			Assert.Equal(-1, none.TryGet(s => s.Length, -1));
			Assert.Equal(3, "abc".TryGet(s => s.Length));
			Assert.Equal(-1, noNumber.TryGet(n => n + 1, -1));
			Assert.Equal(3, ((int?)2).TryGet(n => n + 1));
			none.TryCall(s => called = true);
			Assert.False(called);
			"abc".TryCall(s => called = true);
			Assert.True(called);

			Assert.Equal(7, DBNull.Value.NullSafeCast(7));
			Assert.Equal(5, ((object)5).NullSafeCast<int>());
			Assert.Throws<InvalidCastException>(() => "x".NullSafeCast<int>());

			Assert.True(2.In(1, 2));
			Assert.True(none.In(null, "a"));
			Assert.False(none.In(new List<string> { null, "a" }));
			Assert.True("a".In(new List<string> { "b", "a" }));
			Assert.True(3.Between(1, 3));
			Assert.False(none.Between("a", "b"));
			Assert.Equal("b", ObjectExtensions.Coalesce(null, "b", "c"));

			Assert.Equal("1,5", ObjectExtensions.ToString(1.5, new CultureInfo("de-DE")));
			Assert.Equal("1.5", 1.5.ToInvariantCultureString());
		}
		#endregion
	}
}

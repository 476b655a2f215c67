/*
 * Checks one rule at a time: Args parsing, heading levels from style ids, trimming of paragraph
 * parts, and table rows and bold runs as Markdown.
 */
using DocumentFormat.OpenXml.Wordprocessing;
using System.Linq;
using Xunit;
using static DocConvert.Tests.Docx;

namespace DocConvert.Tests
{
	/// <summary>
	/// Rules the jobs rest on: argument parsing, heading styles and paragraph conversion
	/// </summary>
	public class RuleTests
	{
		#region Methods
		[Fact]
		public void ArgsPairKeysWithValuesAndFlags()
		{
			// Keys match without regard to case, and "plain" comes after a value rather than a
			// key, so it is dropped.
			var args = Args.Parse(new[] { "--verbose", "--Path_In", "x", "plain", "--recurse" });

			Assert.True(args.Has("VERBOSE"));
			Assert.Equal(string.Empty, args.Get("verbose"));
			Assert.Equal("x", args.Get("path_in"));
			Assert.Equal(string.Empty, args.Get("recurse"));
			Assert.False(args.Has("plain"));
			Assert.Equal("d", args.Get("filter", "d"));
			Assert.False(args.IsEmpty);
			Assert.True(Args.Parse(new[] { "plain", "values" }).IsEmpty);
		}

		[Theory]
		[InlineData("Title", 1)]
		[InlineData("heading3", 3)]
		[InlineData("2", 2)]
		[InlineData("Normal", null)]
		public void HeadingLevelComesFromStyleId(string styleId, int? level)
		{
			// In these cases Title is level 1, the digit in heading3 or a bare "2" gives the
			// level, and Normal has no level.
			Assert.Equal(level, new StyleInfo { StyleId = styleId }.HeadingLevel);
		}

		[Fact]
		public void TrimDropsWhitespacePartsAtBothEnds()
		{
			var parag = new ParagraphInfo();
			foreach (var text in new[] { " ", "", "a", " ", "b", "\t", " " })
			{
				parag.Parts.Add(new PartInfo { Name = "t", Text = text });
			}

			parag.Trim();

			// Empty, space and tab parts are removed from both ends, but the space between a and b
			// stays.
			Assert.Equal(new[] { "a", " ", "b" }, parag.Parts.Select(p => p.Text));
		}

		[Fact]
		public void TableRowTakesHeadingOfFirstCell()
		{
			// Row styles only the first cell, and that cell's heading marks the whole row.
			Assert.Equal("# | a | b  \n", ToMarkdown(new Table(Row("Heading1", "a", "b"))));
		}

		[Fact]
		public void BoldValueTrueIsOnAndFalseIsOff()
		{
			var on = new Run(new RunProperties(new Bold { Val = true }), new Text("on"));
			var off = new Run(new RunProperties(new Bold { Val = false }), new Text("off"));

			Assert.Equal("**on**off\n\n", ToMarkdown(P(null, on, off)));
		}
		#endregion
	}
}

/*
 * Carries the bold, italic and paragraph-style values of a part or paragraph, and derives a
 * Markdown heading level from the style id.
 */
using System.Text.RegularExpressions;

namespace DocConvert
{
	/// <summary>
	/// Describes part or paragraph style
	/// </summary>
	class StyleInfo
	{
		#region Fields
		private static readonly Regex HeadingRegex = new Regex(
			@"^((heading(?<num>\d+))|(?<num>\d+))$",
			RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline);
		#endregion

		#region Constructors
		#endregion

		#region Properties
		public bool IsBold { get; set; }
		public bool IsItalic { get; set; }
		public string StyleId { get; set; }
		public int? HeadingLevel
		{
			get
			{
				if(string.IsNullOrWhiteSpace(StyleId))
				{
					return null;
				}
				if(StyleId.ToLowerInvariant() == "title")
				{
					return 1;
				}

				// Whole-id, case-insensitive match: "Heading2" gives 2, a bare "3" gives 3, and
				// ids like "Heading" or "Quote" give null.
				var mch = HeadingRegex.Match(StyleId);

				if(!mch.Success || mch.Groups.Count < 2)
				{
					return null;
				}

				return int.Parse(mch.Groups["num"].Value);
			}
		}
		#endregion
	}
}

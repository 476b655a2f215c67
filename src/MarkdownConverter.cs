/*
 * Renders the parsed paragraphs as Markdown text and can write it to a file. Each paragraph is
 * first trimmed of empty edge parts. It is then written either as a heading from its unescaped
 * plain text, or part by part with escaping and bold or italic markers. It ends with a hard line
 * break for table rows or a blank line otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace DocConvert
{
	class MarkdownConverter
	{
		/// <summary>
		/// Converts list of paragraph parts into one block of markdown
		/// </summary>
		public static StringBuilder Convert(List<ParagraphInfo> parts)
		{
			var result = new StringBuilder();

			foreach (var parag in parts)
			{
				parag.Trim();

				if (parag.Style.HeadingLevel.HasValue)
				{
					result.Append(("#").Replicate(parag.Style.HeadingLevel.Value) + " " + parag.PlainText);
				}
				else
				{
					for (int i = 0; i < parag.Parts.Count; i++)
					{
						var part = parag.Parts[i];

						if (part.Name == "br")
						{
							result.AppendLine("  ");
							continue;
						}

						PartInfo prev = i > 0 ? parag.Parts[i - 1] : null;
						PartInfo next = i < parag.Parts.Count - 1 ? parag.Parts[i + 1] : null;

						var text = part.Text;

						// Edge spaces are moved outside the emphasis markers, so a bold part "word
						// " becomes "**word** "; only one space is put back on each side.
						var hasLStart = (text.StartsWith(" "));
						text = text.TrimStart(' ');
						var hasREnd = text.EndsWith(" ");
						text = text.TrimEnd(' ');

						// Backslashes are escaped first so the backslashes added for _, * and #
						// are not doubled.
						text = text.Replace(@"\", @"\\")
							.Replace("_", @"\_")
							.Replace("*", @"\*")
							.Replace("#", @"\#");

						if (part.Style.IsBold)
						{
							// Markers are left out next to a neighbour with the same style, so the
							// bold parts "a" and "b" merge into "**ab**".
							var format =
								(prev.TryGet(ii => ii.Style.IsBold, false) ? "" : "**") +
								"{0}" +
								(next.TryGet(ii => ii.Style.IsBold, false) ? "" : "**");
							text = string.Format(format, text);
						}

						if (part.Style.IsItalic)
						{
							var format =
								(prev.TryGet(ii => ii.Style.IsItalic, false) ? "" : "*") +
								"{0}" +
								(next.TryGet(ii => ii.Style.IsItalic, false) ? "" : "*");
							text = string.Format(format, text);
						}

						if (hasREnd)
						{
							text = text + " ";
						}

						if (hasLStart)
						{
							text = " " + text;
						}

						result.Append(text);
					}
				}

				if (parag.SmoothWrap)
				{
					result.AppendLine("  ");
				}
				else
				{
					result.AppendLine();
					result.AppendLine();
				}
			}

			return result;
		}

		/// <summary>
		/// Converts list of paragraph parts into markdown and saves it to the file
		/// </summary>
		public static void ConvertToFile(List<ParagraphInfo> parts, string path)
		{
			var result = Convert(parts);

			File.WriteAllText(path, result.ToString(), Encoding.UTF8);
		}
	}
}

/*
 * Flattens a Word document body into a list of ParagraphInfo objects for the Markdown writer.
 * ParsePart walks the element tree depth-first and skips any subtree whose text is only
 * whitespace. It turns each paragraph into one ParagraphInfo and hands tables to ParseTable, which
 * merges each row into a single paragraph. Within a paragraph, AppendPart keeps only text and
 * break elements, styled from the run properties of their parent.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.Collections.Generic;
using System.Linq;

namespace DocConvert
{
	class DocParser
	{
		#region Methods
		public static List<ParagraphInfo> ParseDoc(WordprocessingDocument odoc)
		{
			var result = new List<ParagraphInfo>();

			result.AddRange(ParsePart(odoc.MainDocumentPart.Document.Body));

			return result;
		}

		/// <summary>
		/// Recursive processing of a DocumentFormat.OpenXml.OpenXmlElement
		/// </summary>
		private static IEnumerable<ParagraphInfo> ParsePart(DocumentFormat.OpenXml.OpenXmlElement part)
		{
			if (string.IsNullOrWhiteSpace(part.InnerText)) //empty part
			{
				return Enumerable.Empty<ParagraphInfo>();
			}
			else if (part.LocalName == "p") //paragraph part
			{
				return new[] { ParseParagraph(part) };
			}
			else if (part.LocalName == "tbl") //table part
			{
				return ParseTable(part);
			}
			else
			{
				// Any other element is searched through its children, so paragraphs nested
				// anywhere below it are still found, in document order.
				return part.SelectMany(ParsePart);
			}
		}

		/// <summary>
		/// Recursive processing of a table item
		/// </summary>
		private static IEnumerable<ParagraphInfo> ParseTable(DocumentFormat.OpenXml.OpenXmlElement part)
		{
			if (string.IsNullOrWhiteSpace(part.InnerText)) //empty part
			{
				return Enumerable.Empty<ParagraphInfo>();
			}
			else if (part.LocalName == "tr") //table row part
			{
				// ParsePart on the row finds the paragraphs of all its cells. Example: cells
				// holding "A" and "B" give the parts " | ", "A", " | ", "B", which render as " | A
				// | B" on one line.
				var parags = ParsePart(part).ToList();
				if (parags.Count < 1)
				{
					return Enumerable.Empty<ParagraphInfo>();
				}

				// The row takes the style of its first cell paragraph, and SmoothWrap makes the
				// writer end it with a hard line break instead of a blank line.
				var p = new ParagraphInfo {
					Style = parags[0].Style,
					SmoothWrap = true
				};

				foreach (var subpart in parags)
				{
					subpart.Parts.Insert(0, new PartInfo {
						Name = "t",
						Text = " | "
					});
					p.Parts.AddRange(subpart.Parts);
				}

				return new[] { p };
			}
			else
			{
				return part.SelectMany(ParseTable);
			}
		}

		/// <summary>
		/// Parse a paragraph
		/// </summary>
		private static ParagraphInfo ParseParagraph(DocumentFormat.OpenXml.OpenXmlElement part)
		{
			var result = new ParagraphInfo();

			var pPr = part.TryGet(i => i.GetFirstChild<ParagraphProperties>());

			result.Style = pPr.GetStyle();

			foreach (var subpart in part)
			{
				AppendPart(result.Parts, subpart);
			}

			return result;
		}

		/// <summary>
		/// Append part to the result collection
		/// </summary>
		private static void AppendPart(List<PartInfo> parts, DocumentFormat.OpenXml.OpenXmlElement part)
		{
			var info = GetPartInfo(part);

			if (!string.IsNullOrEmpty(info.Text))
			{
				if (info.Name == "t")
				{
					parts.Add(info);
				}
			}
			else if (info.Name == "br")
			{
				parts.Add(info);
			}

			if (part.Any())
			{
				foreach (var subpart in part)
				{
					AppendPart(parts, subpart);
				}
			}
		}

		/// <summary>
		/// Creates new PartInfo instance with values and styles of the part
		/// </summary>
		private static PartInfo GetPartInfo(DocumentFormat.OpenXml.OpenXmlElement part)
		{
			var rPr = part.TryGet(i => i.Parent.GetFirstChild<RunProperties>());

			return new PartInfo {
				Name = part.LocalName,
				Text = part.InnerText,
				Style = rPr.GetStyle()
			};
		}
		#endregion
	}
}

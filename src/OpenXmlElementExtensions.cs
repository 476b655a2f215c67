/*
 * Null-tolerant helpers that read Word formatting elements into StyleInfo values and walk up the
 * element tree.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Wordprocessing;

namespace DocConvert
{
	static class OpenXmlElementExtensions
	{
		public static T GetParent<T>(this OpenXmlElement part) where T : OpenXmlElement
		{
			var psource = part.TryGet(i => i.Parent);

			while (psource != null)
			{
				if (psource is T)
				{
					return (T)psource;
				}

				psource = psource.TryGet(i => i.Parent);
			}

			return default(T);
		}

		public static string GetString(this StringType value)
		{
			return value.TryGet(i => i.Val).TryGet(i => i.InnerText, string.Empty);
		}

		/// <summary>
		/// An absent element counts as off; an element with no value attribute counts as on.
		/// </summary>
		public static bool GetBool(this OnOffType value)
		{
			if (value == null)
			{
				return false;
			}

			if (value.Val == null)
			{
				return true;
			}

			// "1", "true" and "on" count as on; "0", "false" and "off" as off.
			return value.Val.Value;
		}

		/// <summary>
		/// Run properties fill only the bold and italic flags, and paragraph properties fill only
		/// StyleId; a null argument yields an all-default style.
		/// </summary>
		public static StyleInfo GetStyle(this RunProperties rpr)
		{
			return new StyleInfo {
				IsBold = rpr.TryGet(i => i.Bold).GetBool(),
				IsItalic = rpr.TryGet(i => i.Italic).GetBool()
			};
		}
		public static StyleInfo GetStyle(this ParagraphProperties ppr)
		{
			return new StyleInfo {
				StyleId = ppr.TryGet(i => i.ParagraphStyleId).GetString()
			};
		}
	}
}

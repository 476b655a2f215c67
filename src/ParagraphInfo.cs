using System.Collections.Generic;
using System.Text;

namespace DocConvert
{
	/// <summary>
	/// Describes a paragraph (styles and parts)
	/// </summary>
	class ParagraphInfo
	{
		#region Constructors
		public ParagraphInfo()
		{
			Parts = new List<PartInfo>();
			Style = new StyleInfo();
		}
		#endregion

		#region Properties
		public List<PartInfo> Parts { get; set; }

		public StyleInfo Style { get; set; }

		/// <summary>
		/// Returns text from all paragraph parts
		/// </summary>
		public string PlainText
		{
			get
			{
				var result = new StringBuilder();

				foreach (var part in Parts)
				{
					result.Append(part.Text);
				}

				// Trimmed so a heading never carries leading or trailing whitespace.
				return result.ToString().Trim();
			}
		}

		public bool SmoothWrap { get; set; }
		#endregion

		#region Methods
		/// <summary>
		/// Trim leading and trailing whitespace characters from paragraph parts
		/// </summary>
		public void Trim()
		{
			// Index is stepped back after each removal so the next part, now shifted down, is
			// checked too.
			for(int i = 0; i < Parts.Count; i++)
			{
				if (!string.IsNullOrWhiteSpace(Parts[i].Text))
				{
					break;
				}

				Parts.RemoveAt(i);
				i--;
			}

			for (int i = Parts.Count - 1; i >= 0; i--)
			{
				if (!string.IsNullOrWhiteSpace(Parts[i].Text))
				{
					break;
				}

				Parts.RemoveAt(i);
			}
		}
		#endregion
	}
}

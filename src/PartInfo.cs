/*
 * Holds one text or break element collected from a paragraph: its element name, text and run
 * style.
 */
namespace DocConvert
{
	/// <summary>
	/// Describes paragraph part
	/// </summary>
	class PartInfo
	{
		#region Constructors
		public PartInfo()
		{
			Style = new StyleInfo();
		}
		#endregion

		#region Properties
		public string Name { get; set; }
		public string Text { get; set; }
		public StyleInfo Style { get; set; }
		#endregion
	}
}

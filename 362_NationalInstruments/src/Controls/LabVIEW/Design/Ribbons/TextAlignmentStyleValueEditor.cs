using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
	/// <summary>
	/// Used to express a specific order for the enum fields
	/// </summary>
	public class TextAlignmentStyleValueEditor : EnumRibbonStyleValueEditor
	{
		/// <summary>
		/// Fixes the display order, unlike the declaration order that reflection returns; these
		/// names must match TextAlignment fields exactly.
		/// </summary>
		private static readonly string[] _fieldNames = new[] { "Center", "Left", "Right" };

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">The owner.</param>
		public TextAlignmentStyleValueEditor(StyleRibbonGroup owner) : base(owner, typeof(TextAlignment))
		{
		}

		/// <summary>
		/// Returns field names.
		/// </summary>
		/// <returns></returns>
		protected override IEnumerable<string> GetFieldNames()
		{
			return _fieldNames;
		}
	}
}

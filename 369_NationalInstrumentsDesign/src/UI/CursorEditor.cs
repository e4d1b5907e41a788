#region Using

using System.ComponentModel;
using NationalInstruments.UI;

#endregion

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A type editor specific for cursors.
	/// </summary>
	/// <remarks>
	/// CursorEditor derives from LegendItemSourceEditor and differs from the base only in which 
	/// type of TypeConverter being used.
	/// </remarks>
    internal class CursorEditor : LegendItemSourceEditor
	{
		/// <inheritdoc/>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			// Returning the Cursor converter here, not the base's, is the only difference from
			// LegendItemSourceEditor.
			get { return TypeDescriptor.GetConverter(typeof(Cursor)); }
		}
	}
}

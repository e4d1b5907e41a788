using System.Drawing;
using NationalInstruments;
using System.Security.Permissions;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Contains all the necessary information to successfully place and size a text box for
	/// data entry for EditRanges.
	/// </summary>
	/// <remarks>This class is for internal use only and is subject to change without notice.</remarks>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class EditRangeInfo
	{
		/// <summary>
		/// Every field is set once in the constructor and only read afterwards, so an instance is a
		/// snapshot of the edit range at the time the event was raised.
		/// </summary>
		private string _text;
		private double _value;
		private Rectangle _bounds;
		/// <summary>
		/// Identifies which part of the edit range the text box edits, so the handler can tell a
		/// label from a range value.
		/// </summary>
		private EditRangeValue _editRangeValue;

		/// <summary>
		/// The Font reference is kept as passed in; this class does not dispose it, so its lifetime
		/// belongs to the caller.
		/// </summary>
		private Font _font;
		private NationalInstruments.UI.NumericFormatMode _editRangeNumericFormatMode;
		private NationalInstruments.UI.DateTimeFormatMode _editRangeDateTimeFormatMode;
		/// <summary>
		/// Meant for indicators: true makes the text box grow toward decreasing numeric values
		/// instead of increasing ones.
		/// </summary>
		private bool _labelExpandsLeftwards;
		private EditRangeMode _editRangeMode;

		/// <summary>
		/// Create a new EditRangeInfo object to give to the EditRangeTextRequired event.
		/// </summary>
		/// <param name="formattedLabel">
		/// The formatted text of the EditRange.  This is the text that should be placed in the text box.
		/// </param>
		/// <param name="value">
		/// The current value of the EditRange.  When the text changes and is successfully validated, this is old value.
		/// </param>
		/// <param name="bounds">
		/// The current location and size of the EditRange in the NationalInstruments.UI.XYGraph's coordinate system.
		/// </param>
		/// <param name="editRangeValue">
		/// The value of the EditRange this event pertains to.
		/// </param>
		/// <param name="mode">
		/// The editing mode of the EditRange this event pertains to.
		/// </param>
		/// <param name="editRangeNumericFormatMode">
		/// The numeric format of the EditRange (if it is numeric) this event pertains to.
		/// </param>
		/// <param name="editRangeDateTimeFormatMode">
		/// The datetime format of the EditRange (if it is a datetime) this event pertains to.
		/// </param>
		/// <param name="labelExpandsLeftwards">
		/// The direction of text box expansion (for Indicators).  
		/// If true, grow toward decreasing numeric values. 
		/// If false, grow toward increasing numeric values. 
		/// </param>
		/// <param name="font">
		/// The font with which to render the data entry text box.
		/// </param>
		public EditRangeInfo(string formattedLabel, double value, Rectangle bounds, EditRangeValue editRangeValue,
			EditRangeMode mode, NationalInstruments.UI.NumericFormatMode editRangeNumericFormatMode,
			NationalInstruments.UI.DateTimeFormatMode editRangeDateTimeFormatMode, bool labelExpandsLeftwards, Font font)
		{
			// No argument is checked here, so a null label or font is stored as is and reaches the
			// handler unchanged.
			_text = formattedLabel;
			// This is the value before editing; once new text validates, it serves as the old
			// value for comparison.
			_value = value;
			// Bounds are in the coordinates of the owning graph, so the text box must be placed
			// relative to that control, not the screen.
			_bounds = bounds;
			_editRangeValue = editRangeValue;
			_editRangeMode = mode;
			_editRangeNumericFormatMode = editRangeNumericFormatMode;
			_editRangeDateTimeFormatMode = editRangeDateTimeFormatMode;
			_labelExpandsLeftwards = labelExpandsLeftwards;
			_font = font;
		}

		/// <summary>
		/// Gets the editing mode of the EditRange this event pertains to.
		/// </summary>
		public EditRangeMode Mode
		{
			get { return _editRangeMode; }
		}

		/// <summary>
		/// This is the text that should be placed in the text box.
		/// </summary>
		public string FormattedLabel
		{
			// Returns the formatted text captured at construction, which is the initial content of
			// the text box.
			get { return _text; }
		}

		/// <summary>
		/// When the text changes and is successfully validated, this is old value.
		/// </summary>
		public double Value
		{
			get { return _value; }
		}

		/// <summary>
		/// The current location and size of the EditRange in the NationalInstruments.UI.XYGraph's coordinate system.
		/// </summary>
		public Rectangle Bounds
		{
			get { return _bounds; }
		}

		/// <summary>
		/// Gets the value of the EditRange this event pertains to.
		/// </summary>
		public EditRangeValue EditRangeValue
		{
			get { return _editRangeValue; }
		}

		/// <summary>
		/// The numeric format of the EditRange (if it is numeric) this event pertains to.
		/// </summary>
		public NationalInstruments.UI.NumericFormatMode EditRangeNumericFormatMode
		{
			get { return _editRangeNumericFormatMode; }
		}

		/// <summary>
		/// The datetime format of the EditRange (if it is a datetime) this event pertains to.
		/// </summary>
		public NationalInstruments.UI.DateTimeFormatMode EditRangeDateTimeFormatMode
		{
			get { return _editRangeDateTimeFormatMode; }
		}

		/// <summary>
		/// The font with which to render the data entry text box.
		/// </summary>
		public Font Font
		{
			get { return _font; }
		}
		
		/// <summary>
		/// The direction of text box expansion.  
		/// If true, grow toward decreasing numeric values. 
		/// If false, grow toward increasing numeric values.
		/// </summary>
		public bool LabelExpandsLeftwards
		{
			get { return _labelExpandsLeftwards; }
		}
	}
}

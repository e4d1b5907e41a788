using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The mouse cursors a numeric edit shows over its text and its up-down buttons (written new: declared nowhere in
	/// the tree; the members are those the numeric edit calls).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumericEditInteractionMouseCursors : ICloneable
	{
		private System.Windows.Forms.Cursor text = Cursors.IBeam;
		private System.Windows.Forms.Cursor clickUpDownButton = Cursors.Default;
		private System.Windows.Forms.Cursor clickedUpDownButton = Cursors.Default;

		public System.Windows.Forms.Cursor Text
		{
			get { return text; }
			set { text = value; }
		}

		public System.Windows.Forms.Cursor ClickUpDownButton
		{
			get { return clickUpDownButton; }
			set { clickUpDownButton = value; }
		}

		public System.Windows.Forms.Cursor ClickedUpDownButton
		{
			get { return clickedUpDownButton; }
			set { clickedUpDownButton = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The mouse pointers a numeric pointer control shows while the user drags or snaps its pointer or edits its
	/// range (written new: declared nowhere in the tree; the members are those the numeric pointer element calls).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NumericPointerInteractionMouseCursors : ICloneable
	{
		private System.Windows.Forms.Cursor drag = MouseCursors.HandOpen;
		private System.Windows.Forms.Cursor dragging = MouseCursors.HandPressed;
		private System.Windows.Forms.Cursor snap = Cursors.Hand;
		private System.Windows.Forms.Cursor snapping = MouseCursors.HandPressed;
		private System.Windows.Forms.Cursor editRange = Cursors.IBeam;

		/// <summary>Over the pointer, when it can be dragged.</summary>
		public System.Windows.Forms.Cursor Drag
		{
			get { return drag; }
			set { drag = value; }
		}

		/// <summary>While the pointer is dragged.</summary>
		public System.Windows.Forms.Cursor Dragging
		{
			get { return dragging; }
			set { dragging = value; }
		}

		/// <summary>Over the scale, when the pointer snaps to a click.</summary>
		public System.Windows.Forms.Cursor Snap
		{
			get { return snap; }
			set { snap = value; }
		}

		/// <summary>While the pointer follows a snap.</summary>
		public System.Windows.Forms.Cursor Snapping
		{
			get { return snapping; }
			set { snapping = value; }
		}

		/// <summary>Over a range label that can be edited.</summary>
		public System.Windows.Forms.Cursor EditRange
		{
			get { return editRange; }
			set { editRange = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

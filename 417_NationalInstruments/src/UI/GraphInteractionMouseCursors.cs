using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The mouse cursors a graph shows while the user drags its cursors and annotations (written new: declared
	/// nowhere in the tree; built like <see cref="NumericPointerInteractionMouseCursors"/>, with the cursors the
	/// cursor and annotation elements ask for).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GraphInteractionMouseCursors : ICloneable
	{
		private System.Windows.Forms.Cursor dragCursorX = Cursors.SizeWE;
		private System.Windows.Forms.Cursor dragCursorY = Cursors.SizeNS;
		private System.Windows.Forms.Cursor dragCursorXY = Cursors.SizeAll;
		private System.Windows.Forms.Cursor dragAnnotation = Cursors.Hand;

		public System.Windows.Forms.Cursor DragCursorX
		{
			get { return dragCursorX; }
			set { dragCursorX = value; }
		}

		public System.Windows.Forms.Cursor DragCursorY
		{
			get { return dragCursorY; }
			set { dragCursorY = value; }
		}

		public System.Windows.Forms.Cursor DragCursorXY
		{
			get { return dragCursorXY; }
			set { dragCursorXY = value; }
		}

		public System.Windows.Forms.Cursor DragAnnotation
		{
			get { return dragAnnotation; }
			set { dragAnnotation = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}

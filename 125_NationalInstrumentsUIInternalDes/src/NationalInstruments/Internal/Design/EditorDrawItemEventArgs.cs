using System;
using System.Drawing;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Signature for handlers that draw an item in an editor list, receiving the item-specific
	/// EditorDrawItemEventArgs.
	/// </summary>
	internal delegate void EditorDrawItemEventHandler(object sender, EditorDrawItemEventArgs e);

	/// <summary>
	/// Represents an event raised by a drop down editor when drawing an item (the copy 369 holds under
	/// NationalInstruments.Design.UI).
	/// </summary>
	internal class EditorDrawItemEventArgs
	{
		private Object _item;
		private Graphics _graphics;
		private Rectangle _bounds;

		public EditorDrawItemEventArgs(Object item, Graphics graphics, Rectangle bounds)
		{
			_item = item;
			_graphics = graphics;
			_bounds = bounds;
		}

		public Object Item
		{
			get { return _item; }
		}

		public Graphics Graphics
		{
			get { return _graphics; }
		}

		public Rectangle Bounds
		{
			get { return _bounds; }
		}
	}
}

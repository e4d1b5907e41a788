#region Using Directives

using System;
using System.Drawing;

#endregion Using Directives

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Represents an event raised by a drop down editor when drawing an item.
	/// </summary>
	internal class EditorDrawItemEventArgs
	{
		private Object _item;
		private Graphics _graphics;
		private Rectangle _bounds;
		
		/// <summary>
		/// Creates an instance of an EditorDrawItemEventArgs representing the
		/// given item, graphics and bounds.
		/// </summary>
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

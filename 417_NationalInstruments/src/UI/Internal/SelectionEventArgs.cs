/*
 * Carries a selection rectangle. The point constructor builds it with FromLTRB, so width and
 * height are end minus start, and EndPoint returns Right and Bottom, which gives back that end
 * point.
 */
using System;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	internal class SelectionEventArgs : EventArgs
	{
		private Rectangle selection;

		public SelectionEventArgs(Point startPoint, Point endPoint) : this(Rectangle.FromLTRB(startPoint.X, startPoint.Y, endPoint.X, endPoint.Y))
		{
		}

		public SelectionEventArgs(Rectangle selection)
		{
			this.selection = selection;
		}

		public Rectangle Selection
		{
			get
			{
				return this.selection;
			}
		}
		
		public Point StartPoint
		{
			get
			{
				return this.selection.Location;
			}
		}
		
		public Point EndPoint
		{
			get
			{
				return new Point(this.selection.Right, this.selection.Bottom);
			}
		}
	}
}

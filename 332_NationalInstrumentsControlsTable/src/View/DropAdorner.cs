/*
 * Draws drop feedback over an element for one drop position: a 1-wide outline for a drop on a row,
 * or a 3-wide line along the top or bottom edge for a drop above or below it. The rectangle is
 * rounded once, in the constructor.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Renders drag and drop information such as drop lines and drop outlines
	/// </summary>
	public class DropAdorner : Adorner
	{
		private readonly Rect _rect;
		private readonly DropPosition _position;

		public DropAdorner(UIElement element, Rect rect, DropPosition position)
			: base(element)
		{
			_rect = Nudge(rect);
			_position = position;
			// Not hit-testable, so the adorner does not take mouse input away from the drag in
			// progress.
			IsHitTestVisible = false;
		}

        protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			// A position other than these three draws nothing.
			switch (_position)
			{
				case DropPosition.DropOnRow:
					drawingContext.DrawRectangle(null, new Pen(PlatformBrushes.NIBlueBrush, 1), _rect);
					break;
				case DropPosition.DropAboveRow:
					drawingContext.DrawLine(new Pen(PlatformBrushes.NIBlueBrush, 3), _rect.TopLeft, _rect.TopRight);
					break;
				case DropPosition.DropBelowRow:
					drawingContext.DrawLine(new Pen(PlatformBrushes.NIBlueBrush, 3), _rect.BottomLeft, _rect.BottomRight);
					break;
			}
		}

        /// <summary>
        /// Adjust position
        /// </summary>
        /// <param name="rect"></param>
        /// <returns></returns>
        private static Rect Nudge(Rect rect)
		{
			// Rounds to whole units, then shifts X right and Y up by half a unit. For example,
			// (10.3, 20.6, 99.6, 24.2) becomes (10.5, 20.5, 100, 24).
			return new Rect(Math.Round(rect.X) + 0.5, Math.Round(rect.Y) - 0.5, Math.Round(rect.Width), Math.Round(rect.Height));
		}

		internal void RenderTest(DrawingContext drawingContext)
		{
			OnRender(drawingContext);
		}
	}
}

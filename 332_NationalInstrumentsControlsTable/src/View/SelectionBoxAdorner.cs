using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Adorner that renders a rectangle around the outer edge of the sct
    /// </summary>
    public class SelectionBoxAdorner : Adorner
    {
        private readonly IEnumerable<Rect> _rects;

        /// <summary>
        /// Constructs a SelectionBoxAdorner
        /// </summary>
        public SelectionBoxAdorner(UIElement element, IEnumerable<Rect> rects)
            : base(element)
        {
            _rects = rects;
            // This keeps the overlay from taking mouse input away from the cells below it.
            IsHitTestVisible = false;
        }

        /// <summary>
        /// Renders the border
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            foreach (var rect in _rects)
            {
                drawingContext.DrawRectangle(
                    null,
                    new Pen(PlatformBrushes.NIHighlightBrush, 1),
                    Nudge(rect));
            }
        }

        /// <summary>
        /// Makes sure the highlight rectangle draws entirely in the areas it's
        /// supposed to. The reason this is necessary is that the DrawRectangle framework
        /// method draws a rectangle stroke with half of the width on the inside
        /// and half of the width on the outside
        /// This shifts the rectangle so that it is drawn half pixel like that
        /// </summary>
        public static Rect Nudge(Rect selectionBounds)
        {
            // This pulls every edge in by 1 so the 1-pixel pen stays inside the cell. For example,
            // (0,0,20,10) becomes (1,1,18,8). The clamps keep a box smaller than 2 from getting a
            // negative size.
            return new Rect(
                Math.Max(0, selectionBounds.Left + 1),
                Math.Max(0, selectionBounds.Top + 1),
                Math.Max(0, selectionBounds.Width - 2),
                Math.Max(0, selectionBounds.Height - 2));
        }

        internal void RenderTest(DrawingContext drawingContext)
        {
            OnRender(drawingContext);
        }
    }
}

using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the highlight that marks an element as the target of a
    // drop (288's data tool, 278's signal inputs). 094's older HighlightAdorner takes a brush; these callers pass the
    // element only.

    /// <summary>
    /// An adorner that outlines the element it adorns, to show it as a drop target.
    /// </summary>
    public class HighlightAdorner : Adorner
    {
        private static readonly Pen HighlightPen = CreatePen();

        /// <summary>
        /// Gets the colour a highlight is drawn in (the system's highlight colour, as the highlight pen); 351's, 381's
        /// and 362's drag-line adorners draw in it.
        /// </summary>
        public static Color DefaultHighlightColor => SystemColors.HighlightColor;

        /// <summary>
        /// Initializes a new instance of the <see cref="HighlightAdorner"/> class.
        /// </summary>
        /// <param name="adornedElement">The element to highlight.</param>
        public HighlightAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            IsHitTestVisible = false;
        }

        /// <summary>Gets or sets the brush the outline is drawn with (362's axes show their soft selection with it); null
        /// for the highlight colour.</summary>
        public Brush HighlightBrush { get; set; }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var size = AdornedElement.RenderSize;
            var pen = HighlightBrush == null ? HighlightPen : new Pen(HighlightBrush, HighlightPen.Thickness);
            drawingContext.DrawRectangle(null, pen, new Rect(0, 0, size.Width, size.Height));
        }

        private static Pen CreatePen()
        {
            var pen = new Pen(SystemColors.HighlightBrush, 2);
            pen.Freeze();
            return pen;
        }
    }
}

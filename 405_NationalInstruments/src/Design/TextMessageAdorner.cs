using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    // Written new (declared in no part of this generation): the message a designer shows beside the pointer while an
    // element is dragged (341's drop policy says why a drop is refused, its root diagram that a locked element can't move;
    // 309's member table's drag handler).

    /// <summary>
    /// An adorner that shows a short text message at a position over its view, on a light background.
    /// </summary>
    public class TextMessageAdorner : Adorner
    {
        private const double Padding = 4;
        private const double Offset = 12;

        /// <summary>Initializes a new instance of the <see cref="TextMessageAdorner"/> class.</summary>
        /// <param name="visual">The view the message is shown over.</param>
        public TextMessageAdorner(PlatformVisual visual)
            : base(visual.Visual as UIElement)
        {
            IsHitTestVisible = false;
        }

        /// <summary>Gets or sets the message.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets where the message is shown (its top-left corner is a little below and right of it), in
        /// the view's coordinates.</summary>
        public SMPoint Position { get; set; }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            if (string.IsNullOrEmpty(Message))
            {
                return;
            }
            var text = new FormattedText(Message, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(SystemFonts.MessageFontFamily, FontStyles.Normal, FontWeights.Normal, FontStretches.Normal),
                SystemFonts.MessageFontSize, SystemColors.InfoTextBrush);
            var origin = new Point(Position.X + Offset, Position.Y + Offset);
            var box = new Rect(origin.X - Padding, origin.Y - Padding, text.Width + 2 * Padding, text.Height + 2 * Padding);
            drawingContext.DrawRectangle(SystemColors.InfoBrush, new Pen(SystemColors.ControlDarkBrush, 1), box);
            drawingContext.DrawText(text, origin);
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An adorner that places a text box over the element it adorns, sized to the element, so the element's text can be
    /// edited in place.
    /// </summary>
    internal sealed class TextBoxAdorner : Adorner
    {
        private readonly VisualCollection _visuals;
        private readonly TextBox _textBox;

        public TextBoxAdorner(UIElement adornedElement, TextBox textBox)
            : base(adornedElement)
        {
            _textBox = textBox;
            _visuals = new VisualCollection(this) { textBox };
        }

        protected override int VisualChildrenCount => _visuals.Count;

        protected override Visual GetVisualChild(int index) => _visuals[index];

        protected override Size MeasureOverride(Size constraint)
        {
            _textBox.Measure(AdornedElement.RenderSize);
            return AdornedElement.RenderSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The editor may need more room than the label; it keeps at least its own desired width.
            var width = System.Math.Max(finalSize.Width, _textBox.DesiredSize.Width);
            _textBox.Arrange(new Rect(0, 0, width, finalSize.Height));
            return finalSize;
        }
    }
}

using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    // Written new: the room a formatter leaves around its text, which the graph's scale labels set (362's range labeled
    // divisions view model pads the labels of a vertical scale on the side away from the plot area, the polar angular
    // axis its angle labels); the formatter group has its own.
    public abstract partial class ValueFormatter
    {
        /// <summary>Identifies the <see cref="Padding"/> dependency property.</summary>
        public static readonly DependencyProperty PaddingProperty =
            DependencyProperty.Register("Padding", typeof(Thickness?), typeof(ValueFormatter), new PropertyMetadata((Thickness?)null));

        /// <summary>Gets or sets the room left around the formatted text; null leaves the text block's own.</summary>
        public Thickness? Padding
        {
            get { return (Thickness?)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        private void ApplyPadding(UIElement visual)
        {
            var padding = Padding;
            if (padding.HasValue && visual is TextBlock textBlock && textBlock.Padding != padding.Value)
            {
                textBlock.Padding = padding.Value;
            }
        }
    }
}

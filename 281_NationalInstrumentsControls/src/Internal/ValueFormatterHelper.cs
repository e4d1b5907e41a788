using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Makes the visual of a formatted value: a text block that can also be drawn outside of the WPF layout pass.
    /// </summary>
    internal static class ValueFormatterHelper
    {
        /// <summary>
        /// Returns a text block showing <paramref name="text"/>: the existing visual when it is one, else a new one. The
        /// appearance values that are set (not null) are applied; the others are cleared, so the text block inherits them.
        /// </summary>
        public static UIElement Visualize(
            string text,
            UIElement existingVisual,
            Brush background,
            Brush foreground,
            FontFamily fontFamily,
            double? fontSize,
            FontStretch? fontStretch,
            FontStyle? fontStyle,
            FontWeight? fontWeight)
        {
            var textBlock = existingVisual as DrawableTextBlock ?? new DrawableTextBlock();
            textBlock.Text = text;
            Set(textBlock, System.Windows.Controls.TextBlock.BackgroundProperty, background);
            Set(textBlock, System.Windows.Controls.TextBlock.ForegroundProperty, foreground);
            Set(textBlock, System.Windows.Controls.TextBlock.FontFamilyProperty, fontFamily);
            Set(textBlock, System.Windows.Controls.TextBlock.FontSizeProperty, fontSize);
            Set(textBlock, System.Windows.Controls.TextBlock.FontStretchProperty, fontStretch);
            Set(textBlock, System.Windows.Controls.TextBlock.FontStyleProperty, fontStyle);
            Set(textBlock, System.Windows.Controls.TextBlock.FontWeightProperty, fontWeight);
            return textBlock;
        }

        private static void Set(DependencyObject target, DependencyProperty property, object value)
        {
            if (value == null)
            {
                target.ClearValue(property);
            }
            else
            {
                target.SetValue(property, value);
            }
        }
    }
}

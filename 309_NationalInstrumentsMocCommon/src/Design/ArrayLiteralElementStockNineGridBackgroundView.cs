using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Background view for stock elements within an array literal.
    /// </summary>
    public class ArrayLiteralElementStockNineGridBackgroundView : ArrayLiteralElementView
    {
        /// <summary>
        /// Static constructor.
        /// </summary>
        static ArrayLiteralElementStockNineGridBackgroundView()
        {
            // Points the default style at this type so its own template is used instead of the
            // base view's.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ArrayLiteralElementStockNineGridBackgroundView),
                new FrameworkPropertyMetadata(typeof(ArrayLiteralElementStockNineGridBackgroundView)));
        }
    }
}

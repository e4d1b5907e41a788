using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.MocCommon.Design
{
    // Written new: the numeric leaf NumericLiteralViewModel.Generate puts in each cell of an array constant of numbers
    // (inside an ArrayLiteralElementStockNineGridBackgroundView), with its Value bound to the cell's element.
    /// <summary>
    /// Shows a numeric element of an array constant as text.
    /// </summary>
    public class NumericLiteralArrayElement : TextBlock
    {
        /// <summary>
        /// Identifies the <see cref="Value"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(object),
            typeof(NumericLiteralArrayElement),
            new PropertyMetadata(null, (d, e) => ((NumericLiteralArrayElement)d).Text = string.Format(CultureInfo.CurrentCulture, "{0}", e.NewValue)));

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericLiteralArrayElement"/> class.
        /// </summary>
        public NumericLiteralArrayElement()
        {
            HorizontalAlignment = HorizontalAlignment.Right;
            VerticalAlignment = VerticalAlignment.Center;
        }

        /// <summary>
        /// Gets or sets the element's value; it is shown in the current culture.
        /// </summary>
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}

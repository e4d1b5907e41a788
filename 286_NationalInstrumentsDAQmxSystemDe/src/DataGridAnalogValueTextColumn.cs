namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.DAQmx.SystemDesigner.Controls;
    using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;

    /// <summary>
    /// Represents a data grid column controlled by a textbox for <see cref="PhysicalValue" />.
    /// </summary>
    public class DataGridAnalogValueTextColumn : DataGridBoundColumn
    {
        /// <summary>
        /// When overridden in a derived class, generates the element that the cell, which is in edit mode, displays.
        /// </summary>
        /// <param name="cell">The cell to generate the element for.</param>
        /// <param name="dataItem">The object to which the row, which owns the cell, is bound.</param>
        /// <returns>The element that the cell displays.</returns>
        protected override FrameworkElement GenerateEditingElement(
            DataGridCell cell,
            object dataItem)
        {
            var textBox = new TextBox();
            var binding = this.Binding as Binding;
            var physicalValue = (PhysicalValue)dataItem.GetType().GetProperty(binding.Path.Path).GetValue(dataItem);
            // The value is shown with 5 digits, compact numerals and the value's metric unit.
            var formatter = new DoubleValueFormatter(DoubleFormattingMode.CompactNumerals, 5, true, new MetricUnits(physicalValue.Units));
            var parsedBinding = new Binding()
            {
                Source = physicalValue,
                Path = new PropertyPath("Value"),
                Converter = new PhysicalValueParser(formatter, physicalValue.GetRange()),
            };

            textBox.SetBinding(TextBox.TextProperty, parsedBinding);
            // Focus is set after loading because the text box is not yet in the visual tree when
            // it is created.
            textBox.Loaded += (s, e) => textBox.Focus();
            return textBox;
        }

        /// <summary>
        /// When overridden in a derived class, generates the element that the cell displays.
        /// </summary>
        /// <param name="cell">The cell to generate the element for.</param>
        /// <param name="dataItem">The object to which the row, which owns the cell, is bound.</param>
        /// <returns>The element that the cell displays.</returns>
        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
        {
            var textBlock = new TextBlock();
            var binding = this.Binding as Binding;
            var physicalValue = (PhysicalValue)dataItem.GetType().GetProperty(binding.Path.Path).GetValue(dataItem);
            // A cell whose value has no value shows empty text and is disabled, so it cannot be
            // edited.
            if (physicalValue.HasValue)
            {
                var formatter = new DoubleValueFormatter(DoubleFormattingMode.CompactNumerals, 5, true, new MetricUnits(physicalValue.Units));
                var parsedBinding = new Binding()
                {
                    Source = physicalValue,
                    Path = new PropertyPath("Value"),
                    Converter = new PhysicalValueParser(formatter, physicalValue.GetRange()),
                };

                textBlock.SetBinding(TextBlock.TextProperty, parsedBinding);

                cell.IsEnabled = true;
            }
            else
            {
                cell.IsEnabled = false;
            }

            return textBlock;
        }

        private class PhysicalValueParser : IValueConverter
        {
            private DoubleValueFormatter valueFormatter;
            private Range<double> valueRange;

            public PhysicalValueParser(DoubleValueFormatter valueFormatter)
                : this(valueFormatter, new Range<double>(double.NegativeInfinity, double.PositiveInfinity))
            {
            }

            public PhysicalValueParser(DoubleValueFormatter valueFormatter, Range<double> valueRange)
            {
                this.valueFormatter = valueFormatter;
                this.valueRange = valueRange;
            }

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                return this.valueFormatter.FormatValueWithUnit((double)value, new ValuePresenterArgs(null, System.Globalization.CultureInfo.CurrentUICulture));
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (!this.valueFormatter.TryParse(value as string, new ValuePresenterArgs(null, System.Globalization.CultureInfo.CurrentUICulture), out double result))
                {
                    // Unparsable text is passed back unchanged, and the binding then handles the
                    // conversion.
                    return value;
                }

                // The parsed value is clamped into range; for example, with a range of 0 to 10,
                // input 12 becomes 10. The result is returned as a double.
                return Math.Min(Math.Max(result, this.valueRange.Minimum), this.valueRange.Maximum);
            }
        }
    }
}

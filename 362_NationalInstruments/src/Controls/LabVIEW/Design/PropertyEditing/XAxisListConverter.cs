using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Converts an AxisCollection to an AxisObjectCollection containing only horizontal axes so the cell will have
    /// readonly details and rawvalue display correctly.
    /// </summary>
    public class XAxisListConverter : IValueConverter
    {
        /// <summary>
        /// Converts an AxisCollection to an AxisObjectCollection containing only horizontal axes.
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">The culture info to use in conversion.</param>
        /// <returns>The converted values.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-AxisCollection value falls through to an empty collection rather than
            // null, so the bound list always has a source.
            var axisCollection = value as AxisCollection;
            if (axisCollection != null)
            {
                var xAxes = new AxisObjectCollection();
                // Iterating as ICartesianAxis assumes every item exposes Orientation; an item that
                // does not implement it throws an InvalidCastException here.
                foreach (ICartesianAxis rAxis in axisCollection)
                {
                    if (rAxis.Orientation == Orientation.Horizontal)
                    {
                        // Only horizontal axes are wrapped, and each must be a DoubleAxis or the
                        // cast throws. Vertical axes are skipped silently.
                        xAxes.Add(new AxisObject((DoubleAxis) rAxis));
                    }
                }
                return xAxes;
            }

            return new AxisObjectCollection();
        }

        /// <summary>
        /// Converting back is not supported.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">The culture info to use in conversion.</param>
        /// <returns>The converted values.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The list is display-only, so edits never flow back through this converter.
            throw new NotSupportedException();
        }
    }
}

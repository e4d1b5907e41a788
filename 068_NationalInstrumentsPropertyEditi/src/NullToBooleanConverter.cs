using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Custom <see cref="IValueConverter"/> that converts a value returning true if it equals null, 
    /// false otherwise.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace")]
    internal class NullToBooleanConverter : IValueConverter
    {

        /// <summary>
        /// Converts obj to true if it equals null, otherwise returns false.
        /// </summary>
        public object Convert(object value, Type t, object param, CultureInfo info)
        {
            // Only null yields true. Empty strings, zero and false all yield false.
            if (value == null)
                return true;

            return false;
        }
        /// <summary>
        /// This method is not implemented.
        /// </summary>
        /// <exception cref="NotSupportedException"> Always thrown since this method is not supported.</exception>
        public object ConvertBack(object value, Type t, object param, CultureInfo info)
        {
            // The converter is one-way. A two-way binding throws here when the target value
            // changes.
            throw new NotSupportedException();
        }
    }
}

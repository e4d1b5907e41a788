using System;
using System.Linq;
using System.Windows.Data;
using System.Collections.Generic;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Converts a collection of Cursor objects into a list of CursorWrapper objects.
    /// </summary>
    public class CursorCollectionConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding source.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value, or anything that isn't a sequence of cursors, gives an empty sequence,
            // so the listing shows no rows.
            var cursors = value as IEnumerable<Cursor> ?? Enumerable.Empty<Cursor>();
            // Select is deferred, so every enumeration of the result creates new CursorWrapper
            // instances; no wrapper is kept between enumerations.
            return cursors.Select(c => new CursorWrapper(c));
        }

        /// <summary>
        /// Converts a value back. Not supported.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Wrappers write label edits straight to the wrapped Cursor, so nothing has to be
            // converted back.
            throw new NotSupportedException();
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Extension methods to aid working with <seealso cref="IDataColumn"/>.
    /// </summary>
    public static class DataColumnExtensions
    {
        #region Helpers for the DataColumn interface

        /// <summary>
        /// Attempts to convert a value to the correct type of a given data column.
        /// </summary>
        /// <param name="dataColumn">The data column for whose type the value should be converted.</param>
        /// <param name="value">The value that should be converted.</param>
        /// <param name="convertedValue">The converted value, if the conversion was successful.</param>
        /// <returns><see langword="true"/> if <paramref name="value"/> was successfully converted to the type of the data column; otherwise, <see langword="false"/>.</returns>
        public static bool TryConvertValue(this IDataColumn dataColumn, object value, out object convertedValue)
        {
            // A value already of the column's exact type is returned unchanged and counts as
            // success.
            bool success = true;

            convertedValue = value;
            // A null value passes through for reference-typed columns and fails for value-typed
            // columns.
            if (value?.GetType() != dataColumn.Type)
            {
                try
                {
                    // Invariant culture keeps parsing independent of the user's locale, e.g. "1.5"
                    // converts to 1.5 for a double column everywhere.
                    convertedValue = Convert.ChangeType(value, dataColumn.Type, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (InvalidCastException)
                {
                    success = false;
                }
                catch (FormatException)
                {
                    success = false;
                }
                catch (OverflowException)
                {
                    success = false;
                }
                catch (ArgumentNullException)
                {
                    success = false;
                }

                // Only the four conversion failures listed above are caught; on failure the out
                // value is cleared to null.
                if (!success)
                {
                    convertedValue = null;
                }
            }

            return success;
        }

        /// <summary>
        /// Removes the following characters by replacing them with '_':
        /// : / { } \ .
        /// </summary>
        internal static string GetBindableName(this IDataColumn column)
        {
            // These characters would break a binding path, so each is replaced by '_'; e.g.
            // "{ns}a.b" becomes "_ns_a_b".
            char[] charsToReplace = new[] { ':', '/', '{', '}', '\\', '.' };
            string bindableName = column.Name.ToString();
            charsToReplace.ForEach(c => bindableName = bindableName.Replace(c, '_'));
            return bindableName;
        }

        /// <summary>
        /// Checks if a <seealso cref="IDataColumn"/> is numeric
        /// </summary>
        /// <param name="dataColumn">The data column to check</param>
        /// <returns>true if the data column's type is numeric, otherwise false</returns>
        public static bool IsNumericType(this IDataColumn dataColumn)
        {
            // A null column or null type simply yields false.
            Type type = dataColumn?.Type;
            // Decimal, char and bool are not in the set, so they count as non-numeric.
            return _numericTypes.Contains(type);
        }

        /// <summary>
        /// Checks if the value passed by parameters is numeric
        /// </summary>
        /// <param name="value">The object to check </param>
        /// <returns>true if the object is numeric, otherwise false</returns>
        public static bool IsNumericValue(this object value)
        {
            Type type = value?.GetType();
            return _numericTypes.Contains(type);
        }

        /// <summary>
        /// Checks whether the type of a <seealso cref="IDataColumn"/> is "Object".
        /// </summary>
        /// <param name="dataColumn">The data column to check</param>
        /// <returns>true if the data column's type is object, otherwise false</returns>
        public static bool IsPolymorphic(this IDataColumn dataColumn)
        {
            return dataColumn?.Type == typeof(object);
        }

        /// <summary>
        /// Gets the value of the column header for the given <seealso cref="IDataColumn"/>. Defaults to the default
        /// value of the column if the column header value cannot be retrieved.
        /// </summary>
        /// <param name="column">The data column for which to retrieve the column header value.</param>
        /// <returns>The value of the column header.</returns>
        public static object GetColumnHeaderValue(this IDataColumn column)
        {
            var ourColumn = column as DataColumn;
            // Only a concrete DataColumn carries a header value; any other column, or a null
            // header, falls back to the column's DefaultValue.
            return ourColumn?.HeaderValue ?? column.DefaultValue;
        }

        /// <summary>
        /// Sets the value of the column header for the given <seealso cref="IDataColumn"/>.
        /// </summary>
        /// <param name="column">The data column for which to set the column header value.</param>
        /// <param name="newValue">The new value of the column header.</param>
        /// <returns>Whether or not it was possible to set the header value for the provided column.</returns>
        public static bool SetColumnHeaderValue(this IDataColumn column, object newValue)
        {
            var ourColumn = column as DataColumn;
            // Non-DataColumn implementations have nowhere to store a header value, so false tells
            // the caller nothing was set.
            if (ourColumn != null)
            {
                ourColumn.HeaderValue = newValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set of all numeric types
        /// </summary>
        private static readonly HashSet<Type> _numericTypes = new HashSet<Type>
        {
            typeof(double), typeof(float), typeof(long), typeof(ulong), typeof(int), typeof(uint), typeof(short), typeof(ushort), typeof(sbyte), typeof(byte)
        };
        #endregion Helpers for the DataColumn interface

        /// <summary>
        /// Returns the columns from the given column descriptors.
        /// </summary>
        /// <param name="columnDescriptors">The column descriptors from which to get the data columns.</param>
        /// <returns>The data columns from the given column descriptors.</returns>
        public static IEnumerable<IDataColumn> GetColumns(this IEnumerable<ColumnDescriptor> columnDescriptors)
        {
            // Lazy projection; descriptors are read only when the result is enumerated.
            return columnDescriptors.Select(descriptor => descriptor.Column);
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Duplicates a collection of doubles.
    /// </summary>
    public sealed class DoubleCollectionDuplicator : IValueConverter
    {
        /// <summary>
        /// Reusable singleton instance.
        /// </summary>
        public static DoubleCollectionDuplicator Instance
        {
            get { return _duplicatorInstance; }
        }

        /// <summary>
        /// One shared instance is enough because the converter keeps no state between calls.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "This class is stateless and therefore immutable")]
        private static readonly DoubleCollectionDuplicator _duplicatorInstance = new DoubleCollectionDuplicator();

        /// <summary>
        /// Creates a copy of the specified <see cref="DoubleCollection"/>.
        /// </summary>
        /// <param name="value">The collection to copy.</param>
        /// <returns>A new collection with the same values, or null if <paramref name="value"/> is null.</returns>
        public static object Convert(object value)
        {
            // A null value gives null. A value that is not a DoubleCollection is rejected by the
            // type assertion rather than passed through.
            DoubleCollection original = value.AssertTypeOrNull<DoubleCollection>();
            if (original != null)
            {
                // A new collection is built so the caller never shares the source instance, and
                // edits to one do not show up in the other.
                DoubleCollection duplicated = new DoubleCollection();
                duplicated.AddRange(original);
                return duplicated;
            }

            return null;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // ConvertBack actually performs the same thing as Convert in reality, but 
            // is logically performing the opposite of that step.
            return Convert(value);
        }
    }
}

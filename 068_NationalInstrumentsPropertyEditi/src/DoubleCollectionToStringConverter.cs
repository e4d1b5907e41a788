using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Windows.Media;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Converter between <see cref="DoubleCollection"/> and <see cref="string"/>.
    /// </summary>
    public class DoubleCollectionToStringConverter : IValueConverter
    {
        /// <summary>Converts a DoubleCollection to a string.</summary>
        /// <returns>
        /// The converted value.
        /// </returns>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="t">The type of the binding target property.</param>
        /// <param name="param">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        public object Convert(object value, Type t, object param, CultureInfo culture)
        {
            if (value == null)
            {
                // A null collection is shown as an empty string.
                return string.Empty;
            }

            StringBuilder stringCollection = new StringBuilder();

            DoubleCollection doubleCollection = (DoubleCollection)value;
            foreach (double d in doubleCollection)
            {
                // Each value becomes a round-trip string on its own line, so no digits are lost
                // once the text is converted back. For example, {1, 1.234} gives
                // "1\n1.234\n".
                stringCollection.Append(string.Format(culture, "{0:R}", d) + "\n");
            }

            return stringCollection.ToString();
        }

        /// <summary>Converts a string to a DoubleCollection.</summary>
        /// <returns>
        /// The converted value.
        /// </returns>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="t">The type to convert to.</param>
        /// <param name="param">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String, System.Globalization.NumberStyles, System.IFormatProvider, System.Double@)", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "2#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Double.TryParse(System.String,System.Globalization.NumberStyles,System.IFormatProvider,System.Double@)", Justification = "TODO")]
        public object ConvertBack(object value, Type t, object param, CultureInfo culture)
        {
            if (value == null)
            {
                // Null converts back to an empty collection, never to null.
                return new DoubleCollection();
            }

            string stringCollection = (string)value;

            // Runs of separators produce empty tokens, which are skipped below, so extra spaces
            // and blank lines add no values.
            string[] stringArray = stringCollection.Split(new[] { ' ', '\t', '\r', '\n' });
            DoubleCollection dblCollection = new DoubleCollection();
            for (int i = 0; i < stringArray.Count(); i++)
            {
                if (!string.IsNullOrEmpty(stringArray[i]))
                {
                    double d = 0;
                    // A token that fails to parse still adds 0, since TryParse sets d to 0 on
                    // failure. For example, "1 x 2" gives {1, 0, 2}. NumberStyles.Any with the
                    // binding culture also accepts group separators and currency symbols.
                    double.TryParse(stringArray[i], NumberStyles.Any, culture, out d);
                    dblCollection.Add(d);
                }
            }

            return dblCollection;
        }
    }
}

// Written new: declared nowhere in the tree; DigitalArrayViewer reads a typed key's state through it, and a digital
// table's cells show their states through it.
using System;
using System.Globalization;
using System.Windows.Data;

namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="DigitalState"/> to the one-character text a digital table shows for it (0, 1, Z, L, H, X, T, V)
    /// and back; the letters are read in either case.
    /// </summary>
    public class DigitalStateValueConverter : IValueConverter
    {
        /// <summary>
        /// Gets the state written as <paramref name="value"/>: one of 0, 1, Z, L, H, X, T, V (letters in either case).
        /// </summary>
        /// <exception cref="FormatException">The text is not one of the states' characters.</exception>
        public static DigitalState GetDigitalStateFromString(string value)
        {
            DigitalState state;
            if (value == null || value.Length != 1 || !DigitalStateUtility.TryGetState(value[0], out state))
            {
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a digital state.", value));
            }

            return state;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            char character;
            return value is DigitalState && DigitalStateUtility.TryGetChar((DigitalState)value, out character)
                ? character.ToString()
                : string.Empty;
        }

        /// <summary>Reads a state's character back; other text leaves the cell's state as it is.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var text = value as string;
            DigitalState state;
            return text != null && text.Length == 1 && DigitalStateUtility.TryGetState(text[0], out state) ? state : Binding.DoNothing;
        }
    }
}

using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Decides which keys a numeric text box takes, by its validation type: digits and the editing
    /// and navigation keys always, a plus sign always ("+12"), a minus sign for Integer and Double,
    /// and the decimal point and the exponent's E for Double only.
    /// </summary>
    public static class TextValidation
    {
        /// <summary>
        /// True when the key may reach the text box.
        /// </summary>
        public static bool IsValidCharacter(TextBox textBox, Key key, TextValidationType validationType)
        {
            if ((key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9))
            {
                return true;
            }

            switch (key)
            {
                case Key.Back:
                case Key.Delete:
                case Key.Tab:
                case Key.Enter:
                case Key.Escape:
                case Key.Left:
                case Key.Right:
                case Key.Up:
                case Key.Down:
                case Key.Home:
                case Key.End:
                case Key.Add:
                case Key.OemPlus:
                    return true;

                case Key.Subtract:
                case Key.OemMinus:
                    return validationType != TextValidationType.UnsignedInteger;

                case Key.Decimal:
                case Key.OemPeriod:
                case Key.E:
                    return validationType == TextValidationType.Double;
            }

            return false;
        }

        /// <summary>
        /// The same check for the models' validation type, which has the same members in the same order.
        /// </summary>
        public static bool IsValidCharacter(TextBox textBox, Key key, Internal.Uixml.ObjectModel.TextValidationType validationType)
        {
            return IsValidCharacter(textBox, key, (TextValidationType)validationType);
        }
    }
}

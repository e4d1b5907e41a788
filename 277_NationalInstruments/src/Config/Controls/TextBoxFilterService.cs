using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Config.Controls
{
    /// <summary>
    /// Attached behaviour that filters a TextBox's keys by suppressing rejected KeyDown events.
    /// Keys pressed with Ctrl held are never filtered.
    /// </summary>
    public class TextBoxFilterService
    {
        public static readonly DependencyProperty FilterProperty =
           DependencyProperty.RegisterAttached("Filter", typeof(TextBoxFilterType), typeof(TextBoxFilterService), new PropertyMetadata(OnFilterChanged));

        public static TextBoxFilterType GetFilter(DependencyObject d)
        {
            return (TextBoxFilterType) d.GetValue(FilterProperty);
        }

        public static void SetFilter(DependencyObject d, TextBoxFilterType value)
        {
            d.SetValue(FilterProperty, value);
        }

        private static void OnFilterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textBox = d as TextBox;
            // Unhook only when a handler was attached earlier. Switching between two non-None
            // filters removes and re-adds it, so only one handler is ever attached.
            if ((TextBoxFilterType)e.OldValue != TextBoxFilterType.None)
            {
                textBox.KeyDown -= new KeyEventHandler(textBox_KeyDown);
            }
            if ((TextBoxFilterType)e.NewValue != TextBoxFilterType.None)
            {
                textBox.KeyDown += new KeyEventHandler(textBox_KeyDown);
            }
        }

        private static void textBox_KeyDown(object sender, KeyEventArgs e)
        {
            // If the control key or other navigational keys are pressed then do nothing (ctrl-C, ctrl-V etc)
            if (TextBoxFilterService.IsValidOtherKey(e.Key))
            {
                return;
            }

            // The filter is read on every keystroke, so a changed filter applies at once.
            TextBoxFilterType filter = TextBoxFilterService.GetFilter((DependencyObject)sender);
            TextBox textBox = sender as TextBox ?? e.OriginalSource  as TextBox;

            // Setting Handled to true drops the key. None and unknown values leave every key
            // alone.
            switch (filter)
            {
                case TextBoxFilterType.PositiveInteger:
                    e.Handled = !TextBoxFilterService.IsValidIntegerKey(textBox, e.Key, KeyInterop.VirtualKeyFromKey(e.Key), false);
                    break;
                case TextBoxFilterType.Integer:
                    e.Handled = !TextBoxFilterService.IsValidIntegerKey(textBox, e.Key, KeyInterop.VirtualKeyFromKey(e.Key), true);
                    break;
                case TextBoxFilterType.PositiveDecimal:
                    e.Handled = !TextBoxFilterService.IsValidDecimalKey(textBox, e.Key, KeyInterop.VirtualKeyFromKey(e.Key), false);
                    break;
                case TextBoxFilterType.Decimal:
                    e.Handled = !TextBoxFilterService.IsValidDecimalKey(textBox, e.Key, KeyInterop.VirtualKeyFromKey(e.Key), true);
                    break;
                case TextBoxFilterType.Alpha:
                    e.Handled = !TextBoxFilterService.IsValidAlphaKey(e.Key);
                    break;
                default:
                    break;
            }
        }

        private static bool IsValidOtherKey(Key key)
        {
            if ((Keyboard.Modifiers & ModifierKeys.Control) != 0)
            {
                //Ctrl-c and Ctrl-v will be handled by these keys.
                return true;
            }

            // This relies on the order of the Key enum. Space sits below D0 but is sent on to the
            // filters so they can reject it.
            if ((key < Key.D0 && key != Key.Space) ||
                (key > Key.Z && key < Key.NumPad0))
            {
                // allow navigational keys other than space, and the function keys.
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only plain digits and a leading minus pass. With "-100" a digit at caret 0 is rejected
        /// (0 &gt; 0 is false) and accepted at caret 1.
        /// </summary>
        private static bool IsValidIntegerKey(TextBox textBox, Key key, int platformKeyCode, bool negativeAllowed)
        {
            // Shift-key not permitted since it produces symbols rather than numbers
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0)
            {
                return false;
            }

            if ((Key.D0 <= key && key <= Key.D9) ||
                (Key.NumPad0 <= key && key <= Key.NumPad9))
            {
                // Numberic input is always valid except when the textbox has a negative number and
                // text is being inserted before the minus sign. For example: -100<|>,
                // (| represents the insertion point). This is also a problem for negative
                // decimal numbers.  Note that both the minus sign and the decimal point aren't
                // simple comparisons because the pasted value can have multiple occurences of those
                // characters.
                return
                    !textBox.Text.Contains("-")
                    || textBox.SelectionStart > textBox.Text.IndexOf("-");
            }
            else if (negativeAllowed
                && (key == Key.Subtract
                    || (key == Key.OemMinus && platformKeyCode == 189)))
            {
                // Allow minus sign to be entered if it's at the beginning of the text box and
                // there isn't already a minus sign.
                return textBox.SelectionStart == 0 && !textBox.Text.Contains("-");
            }

            return false;
        }

        /// <summary>
        /// Integer keys pass first. A point is then allowed only once, and only after any minus.
        /// With "-5" and caret 2 this gives 0 &lt; 2, so it passes. With no minus, IndexOf returns
        /// -1, so any caret position passes.
        /// </summary>
        private static bool IsValidDecimalKey(TextBox textBox, Key key, int platformKeyCode, bool negativeAllowed)
        {
            if (TextBoxFilterService.IsValidIntegerKey(textBox, key, platformKeyCode, negativeAllowed))
            {
                return true;
            }

            return
                // Allow the decimal point if the number isn't already a decimal, including
                // entries like "-5"
                (key == Key.Decimal 
                    || (key == Key.OemPeriod && platformKeyCode == 190))
                && !textBox.Text.Contains(".")
                // Decimal doesn't come before negative
                && textBox.Text.IndexOf("-") < textBox.SelectionStart;
        }

        /// <summary>
        /// Shift is not checked here, so upper case passes. Digits and symbols are rejected.
        /// </summary>
        private static bool IsValidAlphaKey(Key key)
        {
            return (key >= Key.A) && (key <= Key.Z);
        }
    }
}

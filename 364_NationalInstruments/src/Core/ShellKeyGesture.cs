using System;
using System.Globalization;
using System.Windows.Input;
using Res = NationalInstruments.Core.Resources.LocalizedStrings;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Wraps functionality similar to WPF  <see cref="KeyGesture"/>.
    /// </summary>
    [CLSCompliant(true)]
    public class ShellKeyGesture : KeyGesture
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShellKeyGesture"/> class.
        /// </summary>
        /// <param name="key">Keyboard key.</param>
        public ShellKeyGesture(Key key) : base(key)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellKeyGesture"/> class.
        /// </summary>
        /// <param name="key">Keyboard key.</param>
        /// <param name="modifiers">Modifier keys.</param>
        public ShellKeyGesture(Key key, PlatformModifierKeys modifiers) : base(key, (ModifierKeys)modifiers)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellKeyGesture"/> class.
        /// </summary>
        /// <param name="key">Keyboard key.</param>
        /// <param name="modifiers">Modifier keys.</param>
        /// <param name="displayValue">Display string.</param>
        public ShellKeyGesture(Key key, PlatformModifierKeys modifiers, string displayValue) : base(key, (ModifierKeys)modifiers, displayValue)
        {
        }
        /// <summary>
        /// Gets a shortcut in the invariant format.
        /// </summary>
        public string InvariantString => GetDisplayStringForCulture(CultureInfo.InvariantCulture);

        /// <summary>
        /// Gets localized string representing a gesture.
        /// </summary>
        public string LocalizedDisplayString
        {
            get
            {
                // When the current UI culture formats the gesture differently from the invariant
                // culture, that localized text is used as is; only an identical result falls
                // through to the hand-built form.
                string gestureString = GetDisplayStringForCulture(CultureInfo.CurrentUICulture);
                if (gestureString != this.GetDisplayStringForCulture(CultureInfo.InvariantCulture))
                {
                    return gestureString;
                }

                // Each modifier is tested as a full flag, so a gesture with Control and Shift
                // yields both prefixes.
                bool ctrl = (Modifiers & ModifierKeys.Control) == ModifierKeys.Control;
                bool alt = (Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt;
                bool shift = (Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift;

                string keyString = KeyToDisplayString(this.Key, out bool _);

                // The prefix order is always Ctrl, then Shift, then Alt, whatever order the flags
                // were combined in. For Control+Shift+S this gives the Ctrl text, a separator, the
                // Shift text, a separator, then "S".
                return string.Format(
                    CultureInfo.CurrentCulture,
                    "{0}{1}{2}{3}",
                    ctrl ? Res.ShortcutKey_Ctrl + Res.ShortcutKey_Separator : string.Empty,
                    shift ? Res.ShortcutKey_Shift + Res.ShortcutKey_Separator : string.Empty,
                    alt ? Res.ShortcutKey_Alt + Res.ShortcutKey_Separator : string.Empty,
                    keyString);
            }
        }

        /// <summary>
        /// Converts invariant string to a <see cref="ShellKeyGesture"/> instance.
        /// </summary>
        /// <param name="value"> Invariant key gesture string.</param>
        /// <returns><see cref="ShellKeyGesture"/> instance.</returns>
        public static ShellKeyGesture ConvertFromInvariantString(string value)
        {
            // A null or empty value skips the converter, and the method then returns null instead
            // of throwing.
            KeyGesture gesture = null;
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    // The converter is given the invariant culture so that stored shortcut strings
                    // parse the same way under every UI language.
                    gesture = (new KeyGestureConverter()).ConvertFrom(null, CultureInfo.InvariantCulture, value) as KeyGesture;
                }
            }
            catch (ArgumentException ex)
            {
                // A string the converter rejects with an ArgumentException is logged and yields
                // null. Other exception types are not caught here.
                gesture = null;
                Log.LogError(1826657566, ex, ex.Message);
            }

            if (gesture != null)
            {
                // The parsed gesture is rebuilt as a ShellKeyGesture so the display string from
                // the converter is kept.
                return new ShellKeyGesture(gesture.Key, (PlatformModifierKeys)gesture.Modifiers, gesture.DisplayString);
            }

            return null;
        }

        /// <summary>
        /// Converts a <see cref="Key"/> to a displayable string.
        /// </summary>
        /// <param name="key">Key to convert.</param>
        /// <param name="isValid"><see langword="true"/> - if <paramref name="key"/> is valid, <see langword="false" />otherwise.</param>
        /// <returns>Converted key.</returns>
        public static string KeyToDisplayString(Key key, out bool isValid)
        {
            // The enum name is the fallback text for keys that none of the branches below map,
            // such as letters and function keys.
            var result = key.ToString(CultureInfo.CurrentCulture);
            // The key is assumed valid until the default or None branch clears the flag.
            isValid = true;
            if (IsFunctionKey(key))
            {
                return result;
            }

            if (key >= Key.A && key <= Key.Z)
            {
                return result;
            }

            if (key >= Key.NumPad0 && key <= Key.NumPad9)
            {
                // The digit is computed from the key's distance to NumPad0, so NumPad7 gives the
                // NumPad text followed by '7'. This relies on NumPad0 to NumPad9 being contiguous
                // in the enum.
                result = Res.ShortcutKey_NumPad + (char)((int)key - (int)Key.NumPad0 + '0');
            }
            else if (key >= Key.D0 && key <= Key.D9)
            {
                // The same offset arithmetic applies to D0 to D9, so D3 displays as "3" instead of
                // the enum name.
                result = ((char)((int)key - (int)Key.D0 + '0')).ToString(CultureInfo.CurrentCulture);
            }
            else
            {
                switch (key)
                {
                    case Key.Down:
                        result = Res.ShortcutKey_Down;
                        break;
                    case Key.Up:
                        result = Res.ShortcutKey_Up;
                        break;
                    case Key.Right:
                        result = Res.ShortcutKey_Right;
                        break;
                    case Key.Left:
                        result = Res.ShortcutKey_Left;
                        break;
                    case Key.Insert:
                        result = Res.ShortcutKey_Insert;
                        break;
                    case Key.Home:
                        result = Res.ShortcutKey_Home;
                        break;
                    case Key.Delete:
                        result = Res.ShortcutKey_Delete;
                        break;
                    case Key.Next:
                        result = Res.ShortcutKey_PageDown;
                        break;
                    case Key.Prior:
                        result = Res.ShortcutKey_PageUp;
                        break;
                    case Key.End:
                        result = Res.ShortcutKey_End;
                        break;
                    case Key.Pause:
                        result = Res.ShortcutKey_Pause;
                        break;
                    case Key.Scroll:
                        result = Res.ShortcutKey_Scroll;
                        break;
                    case Key.OemMinus:
                        // Punctuation keys show the character they produce, not the Oem enum name.
                        result = "-"; //// Not localizable
                        break;
                    case Key.Subtract:
                        // Numeric keypad operators carry the NumPad prefix so they can be told
                        // apart from the main keyboard keys.
                        result = Res.ShortcutKey_NumPad + "-"; //// Not localizable
                        break;
                    case Key.Add:
                        result = Res.ShortcutKey_NumPad + "+"; //// Not localizable
                        break;
                    case Key.Multiply:
                        result = Res.ShortcutKey_NumPad + "*"; //// Not localizable
                        break;
                    case Key.Divide:
                        result = Res.ShortcutKey_NumPad + "/"; //// not localizable
                        break;
                    case Key.OemComma:
                        result = ","; //// Not localizable
                        break;
                    case Key.OemPeriod:
                        result = "."; //// Not localizable
                        break;
                    case Key.Decimal:
                        result = Res.ShortcutKey_NumPad + "."; //// Not localizable
                        break;
                    case Key.Oem5:
                        result = "\\"; //// Not localizable
                        break;
                    case Key.OemPlus:
                        result = "="; //// Not localizable
                        break;
                    case Key.Oem4:
                        result = "["; //// Not localizable
                        break;
                    case Key.Oem6:
                        result = "]"; //// Not localizable
                        break;
                    case Key.Oem1:
                        result = ";"; //// Not localizable
                        break;
                    case Key.Oem7:
                        result = "'"; //// Not localizable
                        break;
                    case Key.Oem2:
                        result = "/"; //// Not localizable
                        break;
                    case Key.Oem3:
                        result = "`"; //// Not localizable
                        break;
                    case Key.Space:
                        result = Res.ShortcutKey_Space;
                        break;
                    // None produces an empty string, so LocalizedDisplayString ends in just the
                    // modifier prefixes.
                    case Key.None:
                        result = string.Empty;
                        isValid = false;
                        break;
                    default:
                        // Any unmapped key keeps its enum name as text but is reported as not
                        // valid.
                        isValid = false;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Determines if a given key is as function key.
        /// </summary>
        /// <param name="key">Key to check.</param>
        /// <returns><see langword="true" /> if F1-F12.</returns>
        public static bool IsFunctionKey(Key key)
        {
            // Only F1 to F12 count; F13 to F24 fall through to the default branch and are reported
            // as not valid.
            return key >= Key.F1 && key <= Key.F12;
        }
    }
}

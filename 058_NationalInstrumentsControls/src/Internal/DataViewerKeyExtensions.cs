/*
 * Classifies a key, together with the held modifiers, into the groups the data viewer's keyboard
 * handling uses: keys that start an in-place edit, keys that move between cells, and keys that end
 * an edit. IsEditKey is built by elimination from the other tests. ToFocusNavigationDirection
 * turns a navigation key into the WPF focus direction to move in, or returns null when the key has
 * none.
 */
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Internal
{
    internal static class DataViewerKeyExtensions
    {
        public static bool IsModifierKey(this Key key)
        {
            // Each Windows, Shift, Control and Alt key, on either side, counts as a modifier by
            // itself.
            return key == Key.LWin || key == Key.RWin
                   || key == Key.LeftShift || key == Key.RightShift
                   || key == Key.LeftCtrl || key == Key.RightCtrl
                   || key == Key.LeftAlt || key == Key.RightAlt;
        }

        public static bool IsUtilityKey(this Key key)
        {
            // The two ranges rely on the order of the Key enumeration: F1 through F24 are
            // consecutive, as are the browser and media keys from BrowserBack to
            // LaunchApplication2.
            return key == Key.Pause || key == Key.CapsLock
                   || key == Key.Print || key == Key.Snapshot || key == Key.Insert || key == Key.Delete
                   || key == Key.Apps
                   || (key >= Key.F1 && key <= Key.F24)
                   || key == Key.NumLock || key == Key.Scroll
                   || (key >= Key.BrowserBack && key <= Key.LaunchApplication2); // browser and media keys
        }

        public static bool IsEditKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            // WPF reports Key.System when Alt is part of the keystroke, so such keys never start
            // an edit.
            if (key == Key.System)
                return false;

            // The order of the tests matters. With Alt or Control held, only Space starts an edit,
            // as in Ctrl+Space. Among utility keys, only a bare F2 does. Modifiers, Escape and
            // navigation keys never do. Anything left, such as a letter, a digit or Backspace,
            // with or without Shift, starts one.
            if ((modifiers & (ModifierKeys.Alt | ModifierKeys.Control)) != ModifierKeys.None)
                return key == Key.Space;
            else if (key.IsUtilityKey())
                return key == Key.F2 && modifiers == ModifierKeys.None;
            else if (key.IsModifierKey())
                return false;
            else if (key.IsEditCancellationKey(modifiers))
                return false;
            else if (key.IsNavigationKey(modifiers))
                return false;
            else return true;
        }

        public static bool IsTabNavigationKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            // Shift may be held, so Shift+Tab still counts here and later maps to the previous
            // cell.
            return key == Key.Tab && !modifiers.HasFlag(ModifierKeys.Control)
                   && !modifiers.HasFlag(ModifierKeys.Alt);
        }

        public static bool IsControlTabNavigationKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            // Alt is not excluded here, so Ctrl+Alt+Tab also matches.
            return key == Key.Tab && modifiers.HasFlag(ModifierKeys.Control);
        }

        public static bool IsDirectionalKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            // Left, Up, Right and Down are consecutive in the Key enumeration. Control and Shift
            // are allowed; only Alt excludes a key.
            return key >= Key.Left && key <= Key.Down
                   && !modifiers.HasFlag(ModifierKeys.Alt);
        }

        /// <summary>
        /// Any navigation key: tab, control-tab, directional or special navigation keys.
        /// </summary>
        public static bool IsNavigationKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            return key.IsTabNavigationKey(modifiers)
                   || key.IsControlTabNavigationKey(modifiers)
                   || key.IsDirectionalKey(modifiers)
                   || key.IsSpecialNavigationKey(modifiers);
        }

        /// <summary>
        /// A special/rare navigation key including Enter, PageUp, PageDown, Home, and End.
        /// </summary>
        public static bool IsSpecialNavigationKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            switch (key)
            {
                case Key.Enter:
                    // Enter counts only alone or with Shift, so Ctrl+Enter and Alt+Enter are not
                    // navigation.
                    return modifiers == ModifierKeys.None || modifiers == ModifierKeys.Shift;
                case Key.PageUp:
                case Key.PageDown:
                case Key.End:
                case Key.Home:
                    return !modifiers.HasFlag(ModifierKeys.Alt);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Whether the key makes sense in the context of an edit
        /// </summary>
        public static bool IsEditCancellationKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            return key == Key.Escape && !modifiers.HasFlag(ModifierKeys.Alt);
        }

        /// <summary>
        /// Whether the key makes sense in the context of an edit
        /// </summary>
        public static bool IsEditCommitKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            // Key.Return and Key.Enter have the same value in WPF, so this also covers the Enter
            // key tested elsewhere.
            return (key == Key.Tab || key == Key.Return) && !modifiers.HasFlag(ModifierKeys.Alt);
        }

        /// <summary>
        /// Whether the key makes sense in the context of an edit
        /// </summary>
        public static bool IsEditCompletionKey(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            return key.IsEditCommitKey(modifiers) || key.IsEditCancellationKey(modifiers);
        }

        /// <summary>
        /// Returns null for keys without a mapping, including PageUp, PageDown, and Home or End
        /// without Control, so callers treat those keys as not handled. Modifiers matter only for
        /// Tab, Enter, Home and End. For example, Shift+Enter gives Up and Ctrl+End gives Last.
        /// </summary>
        public static FocusNavigationDirection? ToFocusNavigationDirection(this Key key, ModifierKeys modifiers = ModifierKeys.None)
        {
            bool isControlPressed = modifiers.HasFlag(ModifierKeys.Control);
            bool isShiftPressed = modifiers.HasFlag(ModifierKeys.Shift);
            FocusNavigationDirection? direction = default(FocusNavigationDirection?);
            switch (key)
            {
                case Key.Tab:
                    direction = isShiftPressed ? FocusNavigationDirection.Previous : FocusNavigationDirection.Next;
                    break;
                case Key.Enter:
                    direction = isShiftPressed ? FocusNavigationDirection.Up : FocusNavigationDirection.Down;
                    break;
                case Key.Up:
                    direction = FocusNavigationDirection.Up;
                    break;
                case Key.Down:
                    direction = FocusNavigationDirection.Down;
                    break;
                case Key.Left:
                    direction = FocusNavigationDirection.Left;
                    break;
                case Key.Right:
                    direction = FocusNavigationDirection.Right;
                    break;
                case Key.Home:
                    if (isControlPressed)
                    {
                        direction = FocusNavigationDirection.First;
                    }
                    break;
                case Key.End:
                    if (isControlPressed)
                    {
                        direction = FocusNavigationDirection.Last;
                    }
                    break;
            }
            return direction;
        }
    }
}

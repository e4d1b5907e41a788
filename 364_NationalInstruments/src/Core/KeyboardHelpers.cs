using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

using NationalInstruments.Core.Resources;

namespace NationalInstruments.Core
{
    /// <summary>
    /// This class contains methods for determining state of
    /// various modifier keys on the Keyboard (i.e. Ctrl, Shift)
    /// </summary>
    public static class KeyboardHelpers
    {
        #region Modifier Key States
        #region Public Methods

        /// <summary>
        /// Returns true if the Ctrl, Alt, or Shift keys are pressed.
        /// This is a convenience method for when drag and drop modifiers
        /// are not available.
        /// </summary>
        /// <returns>True if the Ctrl, Alt, or Shift key is pressed; Otherwise false</returns>
        public static bool AreAnyModifierKeysDown()
        {
            // Goes through CurrentModifierKeys so a stubbed state overrides the real keyboard.
            return CurrentModifierKeys != ModifierKeys.None;
        }

        /// <summary>
        /// Gets the Modifier description in human readable sentence.
        /// Ex: "Command+Shift+Alt" or "Control+Shift+Alt"
        /// </summary>
        /// <param name="keys">The modifier keys.</param>
        /// <returns>Modifier key string</returns>
        public static String GetModifierKeyDescription(PlatformModifierKeys keys)
        {
            StringBuilder builder = new StringBuilder();

            // Keys are appended in the order Command, Shift, Alternate, joined by "+"; for Shift
            // plus Alternate the result is "Shift+Alt" text; none gives an empty string.
            if ((keys & PlatformModifierKeys.CommandKey) != 0)
            {
                builder.Append(LocalizedStrings.PlatformModifierKeys_Command);
            }

            if ((keys & PlatformModifierKeys.ShiftKey) != 0)
            {
                builder.Append((builder.Length > 0 ? "+" : string.Empty) + // Platform independent
                    LocalizedStrings.PlatformModifierKeys_Shift);
            }

            if ((keys & PlatformModifierKeys.AlternateKey) != 0)
            {
                builder.Append((builder.Length > 0 ? "+" : string.Empty) + // Platform independent
                    LocalizedStrings.PlatformModifierKeys_Alternate);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Determines if the apple key is currently down
        /// </summary>
        /// <returns>Always <see langword = "false" /> on this platform</returns>
        public static bool IsAppleKeyDown()
        {
            // There is no Apple key on this platform, so every Mac branch that depends on it
            // returns false here.
            return false;
        }

        /// <summary>
        /// Determines if the ctrl key is currently down
        /// </summary>
        /// <returns><see langword = "true" /> if the ctrl key is currently pressed</returns>
        public static bool IsCtrlKeyDown()
        {
            // Cache current key state
            ModifierKeys currentKeys = CurrentModifierKeys;

            // Reading the property once means the stub or keyboard state is sampled a single time
            // for the test.
            return (currentKeys & ModifierKeys.Control) > 0;
        }

        /// <summary>
        /// Determines if the shift key is currently down
        /// </summary>
        /// <returns><see langword = "true" /> if the shift key is currently pressed</returns>
        public static bool IsShiftKeyDown()
        {
            // Cache current key state
            ModifierKeys currentKeys = CurrentModifierKeys;

            return (currentKeys & ModifierKeys.Shift) > 0;
        }

        /// <summary>
        /// Determines if the alt key is currently down
        /// </summary>
        /// <returns><see langword = "true" /> if the alt key is currently pressed</returns>
        public static bool IsAltKeyDown()
        {
            // Cache current key state
            ModifierKeys currentKeys = CurrentModifierKeys;

            return (currentKeys & ModifierKeys.Alt) > 0;
        }

        /// <summary>
        /// Determines if the Window's key is currently down
        /// </summary>
        /// <returns><see langword = "true" /> if the Window's key is currently pressed</returns>
        public static bool IsWindowsKeyDown()
        {
            // Cache current key state
            ModifierKeys currentKeys = CurrentModifierKeys;

            return (currentKeys & ModifierKeys.Windows) > 0;
        }

        /// <summary>
        /// Determines if the option key is pressed.
        /// On the Mac, this is Alt.
        /// On Windows, this is Ctrl.
        /// </summary>
        /// <returns><see langword = "true" /> if the Option key is currently pressed</returns>
        public static bool IsOptionKeyDown()
        {
            // Environment.OSVersion.Platform is used unless StubPlatform overrides it.
            if (CurrentPlatform == PlatformID.MacOSX)
            {
                return IsAltKeyDown();
            }

            return IsCtrlKeyDown();
        }

        /// <summary>
        /// A platform neutral modifier key for editing.
        /// On Macintosh, this is the Apple key.
        /// On Windows, this is the Ctrl key.
        /// </summary>
        /// <returns> <see langword ="true" /> if the edit key is pressed
        /// Returns <see langword ="false" /> otherwise.
        /// </returns>
        public static bool IsExtendKeyDown()
        {
            if (CurrentPlatform == PlatformID.MacOSX)
            {
                return IsAppleKeyDown();
            }

            return IsCtrlKeyDown();
        }

        /// <summary>
        /// Determines if the Platform specific command key is pressed.
        /// (i.e., For Mac this is the Apple Key, For Windows this is Alt)
        /// </summary>
        /// <returns>
        /// Returns <see langword ="true" /> if the command key is pressed.
        /// Returns <see langword ="false" /> otherwise
        /// </returns>
        public static bool IsCommandKeyDown()
        {
            if (CurrentPlatform == PlatformID.MacOSX)
            {
                return IsAppleKeyDown();
            }

            return IsAltKeyDown();
        }

        /// <summary>
        /// Returns <see langword = "true" /> if only the Ctrl Key is pressed.
        /// No other Modifier Keys are currently down
        /// </summary>
        public static bool IsJustCtrlKeyDown()
        {
            // Each call samples the keyboard separately, so the keys can change between the
            // checks.
            return IsCtrlKeyDown() && !IsShiftKeyDown() &&
                                      !IsAppleKeyDown() && !IsAltKeyDown() && !IsWindowsKeyDown();
        }

        /// <summary>
        /// Returns <see langword = "true" /> if only the Shift Key is pressed.
        /// No other Modifier Keys are currently down
        /// </summary>
        public static bool IsJustShiftKeyDown()
        {
            return IsShiftKeyDown() && !IsCtrlKeyDown() &&
                                       !IsAppleKeyDown() && !IsAltKeyDown() && !IsWindowsKeyDown();
        }

        /// <summary>
        /// Determines if only the option key is pressed.
        /// On the Mac, this is Alt.
        /// On Windows, this is Ctrl.
        /// </summary>
        /// <returns><see langword = "true" /> if only the option key is currently pressed</returns>
        public static bool IsJustOptionKeyDown()
        {
            // Shift, Apple and Windows rule out the option key alone on every platform; Alt and
            // Ctrl are judged per platform.
            if (IsShiftKeyDown() || IsAppleKeyDown() || IsWindowsKeyDown())
                return false;

            if (CurrentPlatform == PlatformID.MacOSX)
            {
                if (IsAltKeyDown() && !IsCtrlKeyDown())
                    return true;
            }
            else
            {
                // On Windows the option key is Ctrl, so this defers to the Ctrl-only test, which
                // also rejects Alt.
                return IsJustCtrlKeyDown();
            }

            return false;
        }

        /// <summary>
        /// Returns <see langword = "true" /> if only the platform specific "extend" key is pressed.
        /// Platform-specific meaning (apple key on mac or ctrl key on windows)
        /// No other modifier keys are down.
        /// </summary>
        public static bool IsJustExtendKeyDown()
        {
            // Shift, Windows and Alt disqualify on every platform before the per-platform key is
            // checked.
            if (IsShiftKeyDown() || IsWindowsKeyDown() || IsAltKeyDown())
                return false;

            if (CurrentPlatform == PlatformID.MacOSX)
            {
                if (IsAppleKeyDown() && !IsCtrlKeyDown())
                    return true;
            }
            else
            {
                return IsJustCtrlKeyDown();
            }

            return false;
        }

        #endregion
        #endregion

        #region Focus

        /// <summary>
        /// Gets the visual above the element that currently has keyboard focus.
        /// </summary>
        public static DependencyObject FocusedElement
        {
            get
            {
                DependencyObject focusedElement = Keyboard.FocusedElement as DependencyObject;
                if (focusedElement is null)
                {
                    return null;
                }

                // Only the element that has focus is handed to PlatformSupport; a
                // non-DependencyObject focus yields null.
                return PlatformSupport.GetVisualAboveTarget((PlatformVisual)focusedElement);
            }
        }

        /// <summary>
        /// Determines if the specified element has focus under it in the visual tree
        /// </summary>
        /// <param name="visual">The visual to test</param>
        /// <returns>True if the visual's subtree has focus, false otherwise</returns>
        public static bool IsFocusUnder(FrameworkElement visual)
        {
            // visual must not be null.
            return visual.IsKeyboardFocusWithin;
        }

        /// <summary>
        /// Puts focus into the element passed in.
        /// </summary>
        /// <param name="element">Element would get focused</param>
        public static void Focus(FrameworkElement element)
        {
            Keyboard.Focus((IInputElement)element);
        }
        #endregion

        /// <summary>
        /// Determines whether the enter key of the numeric keypad is down.
        /// </summary>
        /// <param name="eventArgs">The type of event args from a key down</param>
        /// <returns>True if the enter key of the numpad is down i.e. if it was an extended key</returns>
        public static bool IsNumericEnterKeyDown(KeyEventArgs eventArgs)
        {
            // IsExtendedKey is a non-public KeyEventArgs property read by reflection; Return plus
            // the extended flag marks the numeric keypad Enter.
            return eventArgs.Key == Key.Return &&
                   (bool)typeof(KeyEventArgs).InvokeMember("IsExtendedKey", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.GetProperty, null,
                        eventArgs, null, CultureInfo.InvariantCulture);
        }

        #region Is Text Key

        /// <summary>
        /// Use this method to determine if a key is a text key
        /// </summary>
        /// <param name="key">Any legal Key enumeration value</param>
        /// <returns>Returns true if the key is A-Z or 0-9 or the numbers from 0-9 in the numeric keypad</returns>
        public static bool IsTextKey(Key key)
        {
            // Table is built once on first use; the static field is not locked.
            return TextKeysTable.Contains(key);
        }

        /// <summary>
        /// Contains a list of the keys which represent text.
        /// </summary>
        private static HashSet<Key> TextKeysTable
        {
            get
            {
                if (_textKeysTable==null)
                {
                    // Duplicates in this list, such as Oem7 and OemMinus listed twice, are
                    // harmless because the set keeps one of each.
                    _textKeysTable = new HashSet<Key>
                    {
                        Key.Oem2, Key.Oem7, Key.OemPlus, Key.Oem4, Key.Oem6, Key.OemMinus, Key.DeadCharProcessed, Key.Oem1, Key.Oem7,
                        Key.OemPeriod, Key.OemComma, Key.OemMinus, Key.Add, Key.Divide, Key.Multiply, Key.Subtract, Key.Oem102,
                        Key.Decimal
                    };

                    // Add alphabetic keys
                    for (int letter = (int)Key.A; letter <= (int)Key.Z; letter++)
                    {
                        _textKeysTable.Add((Key)letter);
                    }

                    // Add Number keys
                    for (int number = (int)Key.D0; number <= (int)Key.D9; number++)
                    {
                        _textKeysTable.Add((Key)number);
                    }

                    // Add numeric keypad keys
                    for (int number = (int)Key.NumPad0; number <= (int)Key.NumPad9; number++)
                    {
                        _textKeysTable.Add((Key)number);
                    }
                }
                return _textKeysTable;
            }
        }

        #endregion
        #region Is Textbox Dirty

        /// <summary>
        /// Use this method to see if the focused TextBox control is dirty.
        /// </summary>
        /// <returns>
        /// Returns true if the control is a TextBox and it is dirty.
        /// </returns>
        public static bool IsTextBoxFocusedAndDirty()
        {
            // Only a focused TextBox with a binding on Text can be dirty; everything else returns
            // false.
            TextBox textBox = Keyboard.FocusedElement as TextBox;

            if (textBox is not null)
            {
                BindingExpression expression = textBox.GetBindingExpression(TextBox.TextProperty);
                if (expression is not null)
                {
                    return expression.IsDirty;
                }
            }

            return false;
        }
        #endregion

        #region Reset Focus
        /// <summary>
        /// Use this method to RESTORE focus to the previously focused control after the
        /// Alt Key has been pressed. (This key capture wipes it out).
        /// </summary>
        public static void ResetFocus()
        {
            IInputElement keyboardFocusedElement = Keyboard.FocusedElement;
            // Clearing focus first makes the following Focus call a real focus change, not a
            // no-op.
            Keyboard.Focus(null);
            Keyboard.Focus(keyboardFocusedElement);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Pushes the current keyboard state onto the stack
        /// </summary>
        /// <returns>A disposable to call to restore the keyboard state</returns>
        public static IDisposable PushKeyboardState()
        {
            // The state is captured now and restored when the returned object is disposed.
            KeyboardState currentState = NativeMessagePump.GetKeyboardState();
            return new Core.DisposeAction(() => NativeMessagePump.SetKeyboardState(currentState));
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current modifier keys state
        /// </summary>
        internal static ModifierKeys? StubModifierKeys { get; set; }

        /// <summary>
        /// Gets or sets the current platform
        /// </summary>
        internal static PlatformID? StubPlatform { get; set; }

        /// <summary>
        /// Tests set StubModifierKeys; a null stub falls back to the live keyboard.
        /// </summary>
        private static ModifierKeys CurrentModifierKeys
            => StubModifierKeys ?? Keyboard.Modifiers;

        /// <summary>
        /// Tests set StubPlatform to pick a branch; a null stub falls back to the running OS.
        /// </summary>
        private static PlatformID CurrentPlatform
            => StubPlatform ?? Environment.OSVersion.Platform;
        #endregion

        #region Private Fields
        private static HashSet<Key> _textKeysTable;
        #endregion
    }
}

/*
 * Declares the keyboard gestures for the compare view as shared static KeyGesture instances and
 * exposes them together through ShortcutsList. Most are internal fields for direct use in this
 * assembly; the two with no access modifier are private and reachable only through the list.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace NationalInstruments.Restricted.Comparison.Shell
{
    public static class CompareShortcutKeys
    {
        #region Key
        /// <summary>
        /// Plain Ctrl+arrow. The next two gestures use the same arrows with Shift added, so a match
        /// must compare the full modifier set, not just Ctrl.
        /// </summary>
        internal static readonly KeyGesture MoveToNextDiffShortcut = new KeyGesture(Key.Right, ModifierKeys.Control);
        internal static readonly KeyGesture MoveToPreviousDiffShortcut = new KeyGesture(Key.Left, ModifierKeys.Control);
        internal static readonly KeyGesture MoveToLastDiffShortcut = new KeyGesture(Key.Right, ModifierKeys.Control | ModifierKeys.Shift);
        internal static readonly KeyGesture MoveToFirstDiffShortcut = new KeyGesture(Key.Left, ModifierKeys.Control | ModifierKeys.Shift);
        /// <summary>
        /// Oem1 names a layout-dependent OEM key, so the physical key for this gesture varies with
        /// the keyboard layout.
        /// </summary>
        internal static readonly KeyGesture ChangeToNextDisplayDifferenceModeShortcut = new KeyGesture(Key.Oem1, ModifierKeys.Control);
        internal static readonly KeyGesture ToggleLinkedNavigationShortcut = new KeyGesture(Key.L, ModifierKeys.Control);
        internal static readonly KeyGesture SwitchCompareFilesShortcut = new KeyGesture(Key.I, ModifierKeys.Control);
        /// <summary>
        /// Zoom in, zoom out and reset each get two gestures, one on the numeric keypad and one on
        /// the main key row, so either key gives the same action.
        /// </summary>
        internal static readonly KeyGesture ZoomInShortcutWithAddKey = new KeyGesture(Key.Add, ModifierKeys.Control);
        internal static readonly KeyGesture ZoomInShortcutWithPlusKey = new KeyGesture(Key.OemPlus, ModifierKeys.Control);
        internal static readonly KeyGesture ZoomOutShortcutWithSubtractKey = new KeyGesture(Key.Subtract, ModifierKeys.Control);
        internal static readonly KeyGesture ZoomOutShortcutWithMinusKey = new KeyGesture(Key.OemMinus, ModifierKeys.Control);
        internal static readonly KeyGesture ResetZoomShortcutWithZeroKey = new KeyGesture(Key.D0, ModifierKeys.Control);
        internal static readonly KeyGesture ResetZoomShortcutWithNumpadZeroKey = new KeyGesture(Key.NumPad0, ModifierKeys.Control);
        static readonly KeyGesture NavigateToolKey = new KeyGesture(Key.Space);
        static readonly KeyGesture OnlineManualKey = new KeyGesture(Key.F1);

        /// <summary>
        /// Each get builds a new list of all fifteen gestures declared above, in declaration order,
        /// so a caller that changes the result leaves the fields and other callers untouched.
        /// </summary>
        internal static IEnumerable<KeyGesture> ShortcutsList
        {
            get
            {
                return new List<KeyGesture>{
                    MoveToNextDiffShortcut,
                    MoveToPreviousDiffShortcut,
                    MoveToLastDiffShortcut,
                    MoveToFirstDiffShortcut,
                    ChangeToNextDisplayDifferenceModeShortcut,
                    ToggleLinkedNavigationShortcut,
                    SwitchCompareFilesShortcut,
                    ZoomInShortcutWithAddKey,
                    ZoomInShortcutWithPlusKey,
                    ZoomOutShortcutWithSubtractKey,
                    ZoomOutShortcutWithMinusKey,
                    ResetZoomShortcutWithZeroKey,
                    ResetZoomShortcutWithNumpadZeroKey,
                    NavigateToolKey,
                    OnlineManualKey
                };
            }
        }

        #endregion
    }
}

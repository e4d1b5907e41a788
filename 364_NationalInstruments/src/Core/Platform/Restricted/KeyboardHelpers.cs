/*
 * Reports which modifier keys are held and maps the keyboard roles used elsewhere (extend,
 * command, option) onto per-platform modifiers, plus tracking focus within the application root.
 * Every key test reads CurrentModifierKeys and every platform test reads CurrentPlatform; both
 * prefer the internal stub values when set, so tests can fix the keyboard state and OS. The
 * FocusedElement getter records the last focused Control whose ultimate ancestor is the root
 * visual. LastRootedFocusedControl only reads that record, so it reflects focus seen through
 * earlier FocusedElement reads.
 */
using System; 
 using System.Windows; 
 using System.Windows.Input; 
 using System.Windows.Controls;
using NationalInstruments.Core.Restricted;

namespace NationalInstruments.Core.Platform.Restricted
{
    public static class KeyboardHelpers
    {
        /// <summary>
        /// A null stub means the live value is used; a set stub replaces it for every check in this
        /// class.
        /// </summary>
        internal static ModifierKeys? StubModifierKeys { get; set; }
        internal static PlatformID? StubPlatform { get; set; }

        private static ModifierKeys CurrentModifierKeys
        {
            get
            {
                // For example, live modifiers Control|Shift make IsCtrlKeyDown and IsShiftKeyDown
                // true but IsJustCtrlKeyDown false.
                return StubModifierKeys ?? Keyboard.Modifiers;
            }
        }

        private static PlatformID CurrentPlatform
        {
            get
            {
                return StubPlatform ?? Environment.OSVersion.Platform;
            }
        }
             
        public static bool IsAppleKeyDown()
        {
            return (CurrentModifierKeys & ModifierKeys.Windows) > 0;
        }

        public static bool IsCtrlKeyDown()
        {
            return (CurrentModifierKeys & ModifierKeys.Control) > 0;
        }

        public static bool IsShiftKeyDown()
        {
            return (CurrentModifierKeys & ModifierKeys.Shift) > 0;
        }

        public static bool IsAltKeyDown()
        {
            return (CurrentModifierKeys & ModifierKeys.Alt) > 0;
        }

        public static bool IsWindowsKeyDown()
        {
            return (CurrentModifierKeys & ModifierKeys.Windows) > 0;
        }

        public static bool IsOptionKeyDown()
        {
            return CurrentPlatform == PlatformID.MacOSX ? IsAltKeyDown() : IsAltKeyDown();
        }

        public static bool IsExtendKeyDown()
        {
            // On MacOSX the extend role is the Apple (Windows-flag) modifier; on any other
            // platform it is Ctrl.
            return CurrentPlatform == PlatformID.MacOSX ? IsAppleKeyDown() : IsCtrlKeyDown();
        }

        public static bool IsCommandKeyDown()
        {
            return CurrentPlatform == PlatformID.MacOSX ? IsAppleKeyDown() : IsAltKeyDown();
        }

        public static bool IsJustCtrlKeyDown()
        {
            // The Just checks are true only when the named modifier is held and none of the other
            // tested modifiers are.
            return IsCtrlKeyDown() && !(IsShiftKeyDown() || IsAppleKeyDown() || IsAltKeyDown() || IsWindowsKeyDown());
        }

        public static bool IsJustShiftKeyDown()
        {
            return IsShiftKeyDown() && !(IsCtrlKeyDown() || IsAppleKeyDown() || IsAltKeyDown() || IsWindowsKeyDown());
        }

        public static bool IsJustOptionKeyDown()
        {
            return IsAltKeyDown() && !(IsShiftKeyDown() || IsAppleKeyDown() || IsWindowsKeyDown() || IsCtrlKeyDown());
        }

        public static bool IsJustExtendKeyDown()
        {
            // The Mac branch does not list the Windows key among the excluded ones, because
            // IsAppleKeyDown tests that same flag.
            return CurrentPlatform == PlatformID.MacOSX ? (IsAppleKeyDown() && !(IsCtrlKeyDown() || IsShiftKeyDown() || IsAltKeyDown())) : IsJustCtrlKeyDown();
        }
        
        public static void Focus(FrameworkElement element)
        {
        }

        /// <summary>
        /// A weak reference, so recording a control does not keep it alive.
        /// </summary>
        static System.WeakReference _lastRootedFocusedControl;

        public static Control LastRootedFocusedControl
        {
            get
            {
                // Falls back to the root visual when nothing is recorded, the control was
                // collected, or it is no longer under the root.
                if (_lastRootedFocusedControl != null && _lastRootedFocusedControl.IsAlive)
                {
                    if (VisualTreeWalker.FindUltimateAncestor(_lastRootedFocusedControl.Target as DependencyObject) == Application.Current.RootVisual)
                    {
                        return (Control)_lastRootedFocusedControl.Target;
                    }
                }

                return (Control)Application.Current.RootVisual;
            }
        }

        public static object FocusedElement
        {
            get
            {
                object currentRootedFocusedControl = FocusManager.GetFocusedElement();
                // The record changes only when focus moved to a Control rooted under the
                // application root; other focused objects are still returned, just not recorded.
                if (_lastRootedFocusedControl == null || currentRootedFocusedControl != _lastRootedFocusedControl.Target)
                {
                    if (currentRootedFocusedControl is Control)
                    {
                        if (VisualTreeWalker.FindUltimateAncestor((Control)currentRootedFocusedControl) == Application.Current.RootVisual)
                        {
                            _lastRootedFocusedControl = new System.WeakReference(currentRootedFocusedControl);
                        }
                    }
                }

                return currentRootedFocusedControl;
            }
        }

        public static UIElement FocusedUIElementOrAppRootIfNull
        {
            get
            {
                // A null or non-UIElement focused object yields the root visual instead.
                UIElement uiElement = FocusedElement as UIElement;
                if (uiElement == null)
                {
                    uiElement = Application.Current.RootVisual;
                }

                return uiElement;
            }
        }
    }
}

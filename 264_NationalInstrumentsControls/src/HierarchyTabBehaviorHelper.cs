using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Helper class to handle tab navigation.
    /// </summary>
    public static class HierarchyTabBehaviorHelper
    {
        /// <summary>
        /// This method will ensure that when the inner elements gets focus upon shift-tab the focus
        /// returns to the control.
        /// </summary>
        /// <typeparam name="T">The type of ancestor of the inner element.</typeparam>
        /// <param name="e">KeyboardFocusChangedEventArgs from the LostKeyboardFocus event.</param>
        /// <param name="control">Control which has the focus.</param>
        /// <param name="innerElement">Inner element of the control which has the focus.</param>
        internal static void NavigateToNextElementWhenGotFocus<T>(KeyboardFocusChangedEventArgs e, Control control, FrameworkElement innerElement) where T: UIElement
        {
            // Check if the shift key is pressed once the element gets focus.
            // If the shift key is pressed then it will give control the focus.
            if (e.KeyboardDevice.IsKeyDown(Key.Tab) && KeyboardHelpers.IsShiftKeyDown())
            {
                // Shift+Tab brought focus in from a descendant of this control, so focus moves
                // back out to the element before the control instead of staying on the inner
                // element.
                if ((e.OldFocus is DependencyObject oldFocus ? VisualTreeWalker.FindAncestorOfType<T>(oldFocus, false, null, null) : null) == control)
                {
                    control.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
            }
            else if (e.KeyboardDevice.IsKeyDown(Key.Tab)
                 && !((e.OldFocus is DependencyObject oldFocus ? VisualTreeWalker.FindAncestorOfType<T>(oldFocus, false, null, null) : null) == control))
            {
                innerElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            }
        }

        /// <summary>
        /// This method will set the tab navigation for the panel and the control based on
        /// the isTabStop property.
        /// </summary>
        /// <param name="control">Command bar control.</param>
        /// <param name="panel">Panel inside the CommandBar.</param>
        /// <param name="isTabStop">IsTabStop property value.</param>
        internal static void SetTabNavigation(Control control, FrameworkElement panel, bool isTabStop)
        {
            // If this is a tab stop, then set the tab navigation as local else as none.
            if (isTabStop)
            {
                KeyboardNavigation.SetTabNavigation(control, KeyboardNavigationMode.Local);
                KeyboardNavigation.SetTabNavigation(panel, KeyboardNavigationMode.Local);
            }
            else
            {
                KeyboardNavigation.SetTabNavigation(control, KeyboardNavigationMode.None);
                KeyboardNavigation.SetTabNavigation(panel, KeyboardNavigationMode.None);
            }
        }
    }
}

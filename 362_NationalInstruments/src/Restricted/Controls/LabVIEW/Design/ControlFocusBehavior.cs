/*
 * Moves keyboard focus from a FrameworkElement to another PlatformVisual when the user presses
 * Enter or Escape, so that the element loses focus. Setting IsAttachedControlFocusBehavior to a
 * target wires a KeyDown handler on the element, and setting it back to null removes it. When
 * ModifierRequirement is true, Enter counts only while Ctrl is held, and Enter without Ctrl leaves
 * focus where it is.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using NationalInstruments.Core;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// This class provides the attachable behaviors to make a control commit the data when the control losses focus 
    /// or the enter key hits.
    /// </summary>
    public static class ControlFocusBehavior
    {
        /// <summary>
        /// The attached value is both the switch and the focus target. Any non-null PlatformVisual
        /// turns the behavior on and is the element that later receives focus.
        /// </summary>
        public static readonly DependencyProperty IsAttachedControlFocusBehaviorProperty =
            DependencyProperty.RegisterAttached("IsAttachedControlFocusBehavior", typeof(PlatformVisual), typeof(ControlFocusBehavior),
            new UIPropertyMetadata(default(PlatformVisual), OnIsAttachedControlBehaviorChanged));

        public static readonly DependencyProperty ModifierRequirementProperty =
            DependencyProperty.RegisterAttached("ModifierRequirement", typeof(bool), typeof(ControlFocusBehavior),
            new PropertyMetadata(false));

        public static PlatformVisual GetIsAttachedControlFocusBehavior(FrameworkElement control)
        {
            return (PlatformVisual)control.GetValue(IsAttachedControlFocusBehaviorProperty);
        }

        public static void SetIsAttachedControlFocusBehavior(FrameworkElement control, PlatformVisual value)
        {
            control.SetValue(IsAttachedControlFocusBehaviorProperty, value);
        }

        public static bool GetModifierRequirement(FrameworkElement control)
        {
            return (bool)control.GetValue(ModifierRequirementProperty);
        }

        public static void SetModifierRequirement(FrameworkElement control, bool value)
        {
            control.SetValue(ModifierRequirementProperty, value);
        }

        private static void OnIsAttachedControlBehaviorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as FrameworkElement;
            if (control == null)
            {
                return;
            }

            if ((PlatformVisual)e.NewValue != null)
            {
                // The true argument makes the handler run even when the element has already marked
                // the key event as handled.
                control.AddHandler(FrameworkElement.KeyDownEvent, new KeyEventHandler(OnControlKeyDown), true);
            }
            else
            {
                // Delegates to the same static method compare equal, so this newly built delegate
                // removes the one added above.
                control.RemoveHandler(FrameworkElement.KeyDownEvent, new KeyEventHandler(OnControlKeyDown));
            }
        }

        private static void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            var control = sender as FrameworkElement;
            var modifierRequired = GetModifierRequirement(control);

            // Example: with ModifierRequirement true, Enter alone does nothing and Ctrl+Enter
            // moves focus, while Escape moves focus whatever the modifiers. Ctrl is tested with a
            // bit mask, so Ctrl+Shift+Enter also qualifies.
            if ((e.Key == Key.Return && (!modifierRequired || (Keyboard.Modifiers & ModifierKeys.Control) != 0)) ||
                (e.Key == Key.Escape))
            {
                // The target is read again on each key press, and the key event is not marked
                // handled here.
                PlatformVisual element = GetIsAttachedControlFocusBehavior(control);
                if (element != null)
                {
                    element.Focus();
                }
            }
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Custom Expander that can have an expanded state but cannot expand
    /// </summary>
    public class DebuggingExpander : Expander
    {
        /// <summary>
        /// DependencyProperty for CanExpand
        /// </summary>
        private static readonly DependencyProperty _canExpandProperty =
            DependencyProperty.Register("CanExpand", typeof(bool), typeof(DebuggingExpander));

        /// <summary>
        /// Gets or sets whether the expander can expand. If it can't then the arrow on the expander button will be hidden but the expanded state will not change
        /// </summary>
        public bool CanExpand
        {
            // Only stored here; the expanded state itself is never changed by this class.
            get { return (bool)GetValue(_canExpandProperty); }
            set { SetValue(_canExpandProperty, value); }
        }

        /// <summary>
        /// Overridden because the OnMouseDown function in the Expander sets focus to the Expander preventing
        /// the user from clicking other elements unless Escape is first hit. Now, if something in the Expander has focus we clear the focus and still
        /// fire the original event
        /// </summary>
        /// <param name="e">The mouse button event data.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            // Focus is cleared only when it lies inside the expander, so focus held by other
            // elements is left alone.
            if (IsKeyboardFocusWithin)
            {
                Keyboard.ClearFocus();
            }

            // The base handler still runs afterwards, so the expander's normal mouse-down behavior
            // is kept.
            base.OnMouseDown(e);
        }
    }
}

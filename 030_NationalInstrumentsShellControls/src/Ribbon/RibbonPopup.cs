using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Divelements.SandRibbon;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// Simple subclass of RibbonPopup, since we always have a single child.
	/// Really it is just a container
    /// </summary>
    public class RibbonPopup : Divelements.SandRibbon.RibbonPopup
    {
        /// <summary>
        /// Constructs the popup
        /// </summary>
        public RibbonPopup()
        {
            Style = ThemeHelpers.GetThemeStyle(typeof(Divelements.SandRibbon.RibbonPopup));

            // Focus is captured when the popup is constructed, not when it opens; a focused
            // element that is not a Control records null.
            _previousControlFocused = Keyboard.FocusedElement as Control;
        }

        public void Close()
        {
            // Restores focus to the control captured at construction, if there was one.
            if (_previousControlFocused != null)
            {
                _previousControlFocused.Focus();
            }
        }

        /// <summary>
        /// The child UIElement of the popup.  the Items property should only have one item and it
        /// should be a UIElement.
        /// </summary>
        public UIElement Child
        {
            get
            {
                // Returns the generated container, not the item, and only when exactly one item
                // exists; otherwise null.
                if (Items.Count == 1)
                {
                    return ItemContainerGenerator.ContainerFromIndex(0) as UIElement;
                }
                return null;
            }
            set
            {
                // Replaces any existing items, keeping the single-child rule.
                Items.Clear();
                Items.Add(value);
            }
        }

        /// <summary>
        /// The control that was focused before the popup
        /// </summary>
        private Control _previousControlFocused;
    }
}

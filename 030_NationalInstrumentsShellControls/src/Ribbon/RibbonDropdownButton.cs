using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Divelements.SandRibbon;
using System.Windows.Markup;

namespace NationalInstruments.ShellControls.Ribbon
{
    /// <summary>
    /// A dropdown button.  Its just like a normal button, but has a popup (SandRibbon's popup, not ComboBox).
    /// </summary>
	[ContentProperty("Items")]
	public class RibbonDropDownButton : RibbonButton
	{
        /// <summary>
        /// Constructs the ribbon dropdown button.
        /// </summary>
        public RibbonDropDownButton()
        {
            // Items reads through Popup, so XAML content lands in this popup. If Popup is replaced
            // later, Items follows the new one.
            Popup = new RibbonPopup();
        }

        /// <summary>
        /// The popup particular to the button.
        /// </summary>
        public ItemCollection Items
        {
            get
            {
                return Popup.Items;
            }
        }
	}
}

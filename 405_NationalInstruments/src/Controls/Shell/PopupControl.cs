using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part; 351's event structure opens its event source selector in it, 295's .NET interface
    // editor its assembly selector): a popup that shows a content beside a target and is closed by its owner.

    /// <summary>
    /// A popup that shows a content beside a target element.
    /// </summary>
    public class PopupControl : Popup
    {
        /// <summary>
        /// Shows <paramref name="content"/> in the popup beside <paramref name="placementTarget"/>.
        /// </summary>
        /// <param name="content">What the popup shows.</param>
        /// <param name="placementTarget">The element the popup stands beside.</param>
        /// <param name="placement">Where the popup stands against the target (as the edit site's popups place it).</param>
        public void ShowPopup(UIElement content, UIElement placementTarget, Placement placement)
        {
            Child = content;
            PlacementTarget = placementTarget;
            Placement = DocumentEditSite.ToPlacementMode(placement);
            IsOpen = true;
        }

        /// <summary>
        /// Closes the popup.
        /// </summary>
        public void ClosePopup()
        {
            IsOpen = false;
        }
    }
}

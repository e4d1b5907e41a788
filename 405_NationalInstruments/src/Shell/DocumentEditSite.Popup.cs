using System;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (no part declares them): a popup an edit site opens beside a visual (212's compare document's property
    // popup and navigation lists, 270's unplaced-item outline, 341's hardware diagram's add popups). Its closing is told
    // through PopupClosed; a click away closes it; the popup is the parent of its content.

    /// <summary>A popup opened by an edit site.</summary>
    public interface IPopupWindow
    {
        /// <summary>Raised once the popup closed, by <see cref="ClosePopup"/> or by a click away from it.</summary>
        event EventHandler PopupClosed;

        /// <summary>Closes the popup.</summary>
        void ClosePopup();
    }

    /// <summary>The edit site's popups.</summary>
    public partial class DocumentEditSite
    {
        /// <summary>Opens a popup holding <paramref name="content"/> beside <paramref name="placementTarget"/>.</summary>
        /// <param name="content">What the popup shows.</param>
        /// <param name="placementTarget">The visual the popup stands beside.</param>
        /// <param name="placement">Where the popup stands against the target.</param>
        /// <returns>The open popup.</returns>
        public IPopupWindow OpenPopup(PlatformVisual content, PlatformVisual placementTarget, Placement placement)
        {
            var popup = new EditSitePopupWindow
            {
                Child = content.AsUIElement,
                PlacementTarget = placementTarget.AsUIElement,
                Placement = ToPlacementMode(placement),
                StaysOpen = false
            };
            popup.IsOpen = true;
            return popup;
        }

        internal static PlacementMode ToPlacementMode(Placement placement)
        {
            switch (placement)
            {
                case Placement.Top:
                case Placement.TopLeft:
                case Placement.TopRight:
                case Placement.TopCenter:
                case Placement.TopAligned:
                case Placement.AboveLeftAligned:
                case Placement.AboveRightAligned:
                    return PlacementMode.Top;
                case Placement.Left:
                case Placement.LeftTop:
                case Placement.LeftBottom:
                case Placement.LeftAligned:
                case Placement.LeftTopAligned:
                case Placement.LeftBottomAligned:
                    return PlacementMode.Left;
                case Placement.Right:
                case Placement.RightTop:
                case Placement.RightBottom:
                case Placement.RightTopAligned:
                    return PlacementMode.Right;
                default:
                    return PlacementMode.Bottom;
            }
        }

        private sealed class EditSitePopupWindow : Popup, IPopupWindow
        {
            public event EventHandler PopupClosed;

            public void ClosePopup() => IsOpen = false;

            protected override void OnClosed(EventArgs e)
            {
                base.OnClosed(e);
                PopupClosed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

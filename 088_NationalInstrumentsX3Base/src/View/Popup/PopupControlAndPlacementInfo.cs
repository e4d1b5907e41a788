using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Holds a popup control together with the information on where to place it.
    /// </summary>
    public class PopupControlAndPlacementInfo<T>
    {
        /// <summary>
        /// This needs to be a framework element to be popupable with X3PopupOverlay
        /// </summary>
        public IPopupControl<T> ThePopupControl { get; set; }

        /// <summary>
        /// Offsets in pixels from the top-left of the positioning element; the overlay uses them
        /// only for Placement.AbsoluteTopLeft.
        /// </summary>
        public double CustomTop { get; set; }
        public double CustomLeft { get; set; }

        public Placement Placement { get; set; }
        /// <summary>
        /// Selects which corner or edge of the popup sits on the computed position.
        /// </summary>
        public PopupPositionAroundOrigin PopupPositionAroundOrigin { get; set; }
    }
}

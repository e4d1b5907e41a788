namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Provides simple interface for specifying dynamic placement of a popup relative to
    /// mouse position to enable the ability for popup command implementers to move where 
    /// the popup is placed depending on the mouse click position (like a context menu).
    /// </summary>
    public interface IProvideDynamicPlacementInfo
    {
        /// <summary>
        /// Gets the custom X offset.
        /// </summary>
        /// <value>The custom X offset.</value>
        double CustomXOffset { get; }

        /// <summary>
        /// Gets the custom Y offset.
        /// </summary>
        /// <value>The custom Y offset.</value>
        double CustomYOffset { get; }
        
        /// <summary>
        /// Gets the popup position around origin.
        /// </summary>
        /// <value>The popup position around origin.</value>
        PopupPositionAroundOrigin PopupPositionAroundOrigin { get; }
    }
}

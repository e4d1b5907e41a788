namespace NationalInstruments.X3.Base.View.Popup
{
    /// <summary>
    /// Enum for specifying popup position relative to the origin point of where it is being called.
    /// </summary>
    public enum PopupPositionAroundOrigin
    {
        /// <summary>
        /// At bottom right of origin.
        /// </summary>
        BottomRight,
        
        /// <summary>
        /// At top right of origin.
        /// </summary>
        TopRight,

        /// <summary>
        /// At bottom left of origin.
        /// </summary>
        BottomLeft,
        
        /// <summary>
        /// At top left of origin.
        /// </summary>
        TopLeft,
        
        /// <summary>
        /// Centered at bottom of origin.
        /// </summary>
        BottomCenter,
        
        /// <summary>
        /// Centered at top of origin.
        /// </summary>
        TopCenter,
    }
}

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// The allowed visibility modes of a property.
    /// </summary>
    public enum PropertyVisibility
    {
        /// <summary>
        /// The normal visibility setting. The property appears on the 
        /// configuration page depending on how it was defined in the UIXML.
        /// </summary>
        Visible,
        /// <summary>
        /// The property will always be visble, even if the UIXML specifies otherwise.
        /// </summary>
        AlwaysVisible,
        /// <summary>
        /// The property will never be visible, even if the UIXML specifies otherwise.
        /// </summary>
        Hidden
    }
}

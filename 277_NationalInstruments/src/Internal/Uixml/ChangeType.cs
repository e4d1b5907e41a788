namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Represents a change to a rule. This must correspond to the order of XRCDesignerCore.ChangeType
    /// </summary>
    public enum ChangeType
    {
        /// <summary>
        /// Sets visible change
        /// </summary>
        Visible,

        /// <summary>
        /// Sets writable change
        /// </summary>
        Writable,

        /// <summary>
        /// Sets IsEnabled change
        /// </summary>
        IsEnabled,

        /// <summary>
        /// Sets caption change
        /// </summary>
        Caption,

        /// <summary>
        /// Sets severity change
        /// </summary>
        Severity
    }
}

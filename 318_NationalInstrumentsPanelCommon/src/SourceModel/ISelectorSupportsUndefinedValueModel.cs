namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for "Selector Supports Undefined Value".
    /// </summary>
    public interface ISelectorSupportsUndefinedValueModel : ISelectorModel
    {
        /// <summary>
        /// Flag that indicates whether the user can enter a value that is not one of the values available from the drop-down of a control.
        /// </summary>
        bool AllowUndefinedValueEntry { get; set; }
    }
}

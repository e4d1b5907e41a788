namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Denotes that this model is an owner of a time value formatter model
    /// </summary>
    public interface ITimeValueFormatterOwner
    {
        /// <summary>
        /// The time value formatter model held by this owner.
        /// </summary>
        SMTimeValueFormatter ValueFormatter { get; set; }
    }
}

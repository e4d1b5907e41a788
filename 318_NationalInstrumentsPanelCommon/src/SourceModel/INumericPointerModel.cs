namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for Numeric Pointer Model.
    /// </summary>
    public interface INumericPointerModel : INumericModel
    {
        /// <summary>
        /// The value that indicates whether numeric pointer labels are shown.
        /// </summary>
        string LabelPresenter { get; set; }
    }
}

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Defines the contract for a selector info that can be enabled or disabled.
    /// </summary>
    public interface ISelectorInfoControlModel : ISelectorInfoModel
    {
        /// <summary>
        /// Gets or sets whether the selector info is enabled.
        /// </summary>
        bool IsEnabled { get; set; }
    }
}

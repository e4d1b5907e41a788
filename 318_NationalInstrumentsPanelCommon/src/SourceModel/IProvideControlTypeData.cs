namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface for accessing type data on a panel control model.
    /// </summary>
    public interface IProvideControlTypeData
    {
        /// <summary>
        /// Type data associated with this control.
        /// </summary>
        IControlTypeData ControlTypeData { get; }
    }
}

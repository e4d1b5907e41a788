namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// The service a system model content's kind registers to shape the facade of its hardware.
    /// </summary>
    public interface ISystemHardwareFacadeService
    {
        /// <summary>
        /// Gets whether the hardware keeps the parts view's leaf facade from being used.
        /// </summary>
        bool PreventPartsViewLeafFacade { get; }
    }
}

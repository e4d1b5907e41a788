namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface defining the panel definition.
    /// </summary>
    public interface IPanelDefinition
    {
        /// <summary>
        /// Panel control model of the panel.
        /// </summary>
        ControlPanelModel Panel { get; }
    }
}

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Set options for how to handle checksum generation in ControlDefinitionBase.GenerateChecksum()
    /// </summary>
    public class ControlDefinitionChecksumGenerationOptions
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="definition">The control definition to use for checksum generation.</param>
        public ControlDefinitionChecksumGenerationOptions(ControlDefinitionBase definition)
        {
            // The definition is stored as given; null is not checked here.
            ControlDefinition = definition;
        }

        /// <summary>
        /// Returns the active Control Definition to use for checksum generation options
        /// </summary>
        public ControlDefinitionBase ControlDefinition { get; private set; }
    }
}

using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Hardware alias display service for PXI generic non-matched hardware
    /// </summary>
    public class PxiGenericHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        /// <summary>
        /// Gets the hardware alias label
        /// </summary>
        /// <param name="content">The model content of the discovery which supports hardware naming.</param>
        /// <returns>Hardware alias display name.</returns>
        protected override string GetHardwareAliasLabelCore(ISystemModelContent content)
        {
            // The same label is returned for every content, whatever it is.
            return NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_HardwareName;
        }
    }
}

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;

    /// <summary>
    /// The simulated creation support service for CompactDAQ instruments.
    /// </summary>
    internal class CompactDaqModuleSimulatedCreationSupportService : SimulatedCreationSupportService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="CompactDaqModuleSimulatedCreationSupportService"/>.
        /// </summary>
        public CompactDaqModuleSimulatedCreationSupportService() : base(DAQChassisKind.Name)
        {
        }

        /// <summary>
        /// Returns true if the parent content is simulated, false otherwise.
        /// </summary>
        /// <param name="catalogName">Name of the catalog item.</param>
        /// <param name="parent">The parent of the catalog entry in the current system model.</param>
        /// <returns><see langword="true"/> if the item can be created; <see langword="false"/> otherwise.</returns>
        public override bool SupportsCreateUnderParent(XName catalogName, ISystemModelContent parent)
        {
            // Creation is allowed under any simulated parent whatever the catalog name, and never
            // under real hardware.
            return parent.IsContentSimulated();
        }
    }
}

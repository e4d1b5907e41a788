using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.SourceModel
{
    /// <summary>
    /// Service that implements specific renaming behavior for the Component
    /// </summary>
    internal class ComponentSystemContentService : SystemHardwareModuleResourceContentService
    {
        /// <inheritdoc />
        public override bool Renamable => false;
    }
}

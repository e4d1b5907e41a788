using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Live mode content service for cable connector hardware.
    /// </summary>
    internal sealed class SystemHardwareCableConnectorLiveContentService : SystemHardwareCableConnectorDesignContentService
    {
        /// <summary/>
        public SystemHardwareCableConnectorLiveContentService()
        {
            // Live mode uses a separate binding keyword and a one-pixel-shorter row than design
            // mode.
            BindsToKeywords = new[] { new BindingKeyword("SystemManagementDefinition") };
        }

        /// <summary/>
        public override float ItemHeight => 24f;
    }
}

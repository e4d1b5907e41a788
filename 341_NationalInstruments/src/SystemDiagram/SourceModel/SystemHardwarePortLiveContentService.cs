using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the generic Port <see cref="SystemHardware"/> for the Live view
    /// </summary>
    public class SystemHardwarePortLiveContentService : SystemHardwarePortDesignContentService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwarePortLiveContentService"/>.
        /// </summary>
        public SystemHardwarePortLiveContentService()
        {
            // Binds the port service to the live view, overriding the design keywords, with a 24
            // high row to match the live modules.
            BindsToKeywords = new[]
            {
                new BindingKeyword("SystemManagementDefinition")
            };
        }

        /// <inheritdoc />
        public override float ItemHeight => 24;
    }
}

using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Specifies content service for accessory
    /// </summary>
    public class SystemHardwareAccessoryLiveContentService : SystemHardwareAccessoryDesignContentService
    {
        /// <summary>
        /// Initializes a new instance of the SystemHardwareAccessoryLiveContentService class.
        /// </summary>
        public SystemHardwareAccessoryLiveContentService()
        {
            // Replaces the design-view keyword set by the base constructor, so this service binds
            // only to the live definition type and not also to the design diagram.
            BindsToKeywords = new BindingKeyword[]
            {
                new BindingKeyword("SystemManagementDefinition") // live - SMD type
            };
        }

        /// <inheritdoc />
        public override bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            // Accessories never get their own content in the live view; only their occupied slots
            // are shown, by the slot live content service.
            return false;
        }
    }
}

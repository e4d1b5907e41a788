using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides and configures the Chassis, Module, and Port <see cref="SystemHardware"/> for the live hardware view
    /// </summary>
    public class SystemHardwareModuleLiveContentService : SystemHardwareModuleDesignContentService
    {
        /// <summary>
        /// Initializes a new instance of <see cref="SystemHardwareModuleLiveContentService"/>.
        /// </summary>
        public SystemHardwareModuleLiveContentService()
        {
            // Binds the same module settings to the live management view, overriding the keywords
            // set by the base constructor.
            BindsToKeywords = new[]
            {
                new BindingKeyword("SystemManagementDefinition"),
            };
        }

        /// <inheritdoc/>
        public override float IconSize => 0;

        /// <inheritdoc/>
        public override SMThickness IconMargin => default;

        /// <inheritdoc/>
        public override float ItemHeight => 24;

        /// <inheritdoc/>
        public override bool ShowModuleBorder => true;
    }
}

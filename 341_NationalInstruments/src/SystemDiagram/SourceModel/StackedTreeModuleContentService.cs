using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of StackedTreeModuleContentService for Module nodes.
    /// </summary>
    public class StackedTreeModuleContentService : SystemHardwareModuleContentService
    {
        /// <summary>
        /// Creates a new instance of <see cref="StackedTreeModuleContentService"/>.
        /// </summary>
        public StackedTreeModuleContentService() : base()
        {
            // Uses the SystemManagementDefinition keyword to separate it from the base module
            // service registered for the same kind.
            BindsToKeywords = new[] { new BindingKeyword("SystemManagementDefinition") };
        }

        /// <inheritdoc />
        public override float IconSize => 0;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness();
    }
}

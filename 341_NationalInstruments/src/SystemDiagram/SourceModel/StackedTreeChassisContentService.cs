using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of StackedTreeChassisContentService service for SystemHardware.
    /// </summary>
    public class StackedTreeChassisContentService : SystemHardwareChassisContentService
    {
        /// <summary>
        /// Creates a new instance of <see cref="StackedTreeChassisContentService"/>.
        /// </summary>
        public StackedTreeChassisContentService() : base()
        {
            // Binds to the SystemManagementDefinition keyword, so this variant applies in that
            // document while the base chassis service binds to the diagram definition.
            BindsToKeywords = new[] { new BindingKeyword("SystemManagementDefinition") };
        }

        /// <inheritdoc />
        public override float IconSize => 0f;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness();

        /// <inheritdoc />
        public override float ItemHeight => base.ItemHeight - 7f;

        /// <inheritdoc />
        public override float BottomSpacing => base.BottomSpacing - 13f;
    }
}

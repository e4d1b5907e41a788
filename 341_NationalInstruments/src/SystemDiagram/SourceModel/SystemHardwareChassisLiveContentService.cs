/*
 * Adapts the design chassis service for live mode. It binds to its own keyword, hides the icon,
 * uses 24-unit rows and creates no slot diagrams. Bottom spacing is the design value minus the
 * root-level bottom reduction, so 15 - 13 = 2.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Live mode content service for chassis hardware.
    /// </summary>
    public class SystemHardwareChassisLiveContentService : SystemHardwareChassisDesignContentService
    {
        /// <summary />
        public SystemHardwareChassisLiveContentService()
        {
            // This runs after the base constructor and replaces its keyword list.
            BindsToKeywords = new[] { new BindingKeyword("SystemManagementDefinition") };
        }

        /// <inheritdoc/>
        public override float IconSize => 0;

        /// <inheritdoc/>
        public override SMThickness IconMargin => default(SMThickness);

        /// <inheritdoc/>
        public override float ItemHeight => 24f;

        /// <inheritdoc/>
        public override float BottomSpacing => base.BottomSpacing - SystemHardwareConstants.StackedTreeRootLevelBottomHeightReduction;

        /// <inheritdoc />
        internal override ISystemDiagramContent AddSlots(SystemHardware chassis)
        {
            // No slot diagrams are added. The inherited CreateContent still returns this chassis
            // unchanged.
            return chassis;
        }
    }
}

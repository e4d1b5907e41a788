/*
 * Supplies module-sized display settings for system hardware content: fonts, icon size, item
 * height, spacing and icon margin. It also turns on PreventPartsViewLeafFacade. When the
 * stacked-tree toggle is on, the constructor binds this service to system diagram definitions.
 * StackedTreeModuleContentService derives from it and rebinds to SystemManagementDefinition, so
 * both can be registered for one process kind.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of IDrawingContentService service for SystemHardware.
    /// </summary>
    public class SystemHardwareModuleContentService : SystemHardwareContentService
    {
        public SystemHardwareModuleContentService() : base()
        {
            // With the toggle off, the keywords set by the base constructor stay in effect.
            if (SystemDiagramFeatureToggles.IsStackedTreeEnabled)
            {
                BindsToKeywords = new[] { new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition") };
            }
        }

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override float AliasFontSize => 12;

        /// <inheritdoc />
        public override float SublabelFontSize => 10;

        /// <inheritdoc />
        public override float IconSize => 24;

        /// <inheritdoc />
        public override float ItemHeight => 35;

        /// <inheritdoc />
        public override float BottomSpacing => 6;

        /// <inheritdoc />
        public override bool ShowModelName => true;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness(13, 4, 0, 0);

        /// <inheritdoc />
        public override bool PreventPartsViewLeafFacade => true;
    }
}

/*
 * Builds chassis content for the system diagram and sets its chassis-sized layout values. The base
 * service first creates the chassis hardware item. Each slot subprocess of the model process then
 * becomes a child item, stacked top to bottom. The constructor changes the binding keyword only
 * when the stacked-tree toggle is on.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// An implementation of ISystemHardwareContentService service for SystemHardware.
    /// </summary>
    public class SystemHardwareChassisContentService : SystemHardwareContentService
    {
        public SystemHardwareChassisContentService() : base()
        {
            // With the toggle off, BindsToKeywords keeps what the base constructor set. With it
            // on, this service binds to system diagram definitions, and
            // StackedTreeChassisContentService, which derives from this class, binds to
            // SystemManagementDefinition.
            if (SystemDiagramFeatureToggles.IsStackedTreeEnabled)
            {
                BindsToKeywords = new[] { new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition") };
            }
        }
        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            var systemHardware = base.CreateContent(systemModelContent) as SystemHardware;
            // Slots are added only after the chassis item exists, so each one can become its
            // child.
            return AddSlots(systemHardware, systemModelContent);
        }

        private ISystemDiagramContent AddSlots(SystemHardware chassis, ISystemModelContent systemModelContent)
        {
            var process = systemModelContent as IProcess;
            // Running top position. For two slots of height 35, their tops are 0 and 35, and the
            // offset ends at 70.
            float yOffset = 0;
            // Only subprocesses of SlotKind become children, in the order Subprocesses yields
            // them. With no slots, the chassis is returned with no children.
            foreach (var slot in process.Subprocesses.OfKind<SystemModel.SlotKind>())
            {
                var slotHardware = SystemHardwareDiagram.CreateSystemHardware(slot);

                slotHardware.Top = yOffset;
                yOffset += slotHardware.Height;
                chassis.AddChild(slotHardware);
            }
            return chassis;
        }

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override float AliasFontSize => 14;

        /// <inheritdoc />
        public override float SublabelFontSize => 12;

        /// <inheritdoc />
        public override bool ShowModelName => true;

        /// <inheritdoc />
        public override bool RootBorderTreatment => true;
        
        /// <inheritdoc />
        public override float IconSize => 40;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness(7, 17, 0, 0);

        /// <inheritdoc />
        public override float ItemHeight => 65;

        /// <inheritdoc />
        public override float BottomSpacing => 15;

        /// <inheritdoc />
        public override bool InherentResourcesTop => true;
    }
}

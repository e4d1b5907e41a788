/*
 * Builds chassis hardware for the design diagram. The base service creates the SystemHardware
 * node, then AddSlots gives it one nested SystemHardwareDiagram per slot kind of the underlying
 * process, stacked top to bottom. The tree metrics are a 40-unit icon, 65-unit rows, 15-unit
 * bottom spacing, a shown alias and model name, and root border treatment.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Content service for chassis hardware.
    /// </summary>
    public class SystemHardwareChassisDesignContentService : SystemHardwareContentService
    {
        /// <summary />
        public SystemHardwareChassisDesignContentService()
        {
            // Ties this service to the system diagram definition. Subclass constructors may
            // overwrite the list.
            BindsToKeywords = new[] { new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition") };
        }

        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // The base applies ShouldCreateContent before creating the SystemHardware; the cast
            // gives AddSlots the concrete type it takes.
            var content = base.CreateContent(systemModelContent) as SystemHardware;
            return AddSlots(content);
        }

        /// <summary>
        /// Virtual so another mode can change slot handling. It returns the same chassis it was
        /// given.
        /// </summary>
        internal virtual ISystemDiagramContent AddSlots(SystemHardware chassis)
        {
            // Slot kinds are read from the chassis's model content, viewed as a process.
            var process = chassis.SystemModelContent as IProcess;
            // Running offset so each slot starts where the previous one ended. For slots of
            // heights 25 and 30 this gives tops 0 and 25, and top ends at 55.
            var top = 0f;
            foreach (var slotKind in process.Subprocesses.OfKind<SlotKind>())
            {
                var diagram = SystemHardwareDiagram.CreateSystemHardware(slotKind);
                diagram.Top = top;
                top += diagram.Height;
                // Slots are added in the order they are enumerated, so child order matches the
                // stacked tops.
                chassis.AddChild(diagram);
            }

            return chassis;
        }

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override float AliasFontSize => 14f;

        /// <inheritdoc />
        public override float SublabelFontSize => 12f;

        /// <inheritdoc />
        public override bool ShowModelName => true;

        /// <inheritdoc />
        public override bool RootBorderTreatment => true;

        /// <inheritdoc />
        public override float IconSize => 40f;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness(7f, 17f, 0f, 0f);

        /// <inheritdoc />
        public override float ItemHeight => 65f;

        /// <inheritdoc />
        public override float BottomSpacing => 15f;

        /// <inheritdoc />
        public override bool InherentResourcesTop => true;
    }
}

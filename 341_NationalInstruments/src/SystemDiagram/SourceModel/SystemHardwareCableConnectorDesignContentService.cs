/*
 * Supplies tree metrics for cable connector hardware and decides whether such hardware gets
 * content at all. Connectors cannot be moved, copied or renamed; they show an alias with no
 * sublabel, a 16-unit icon and 25-unit rows. CreateContent hands the decision to the service
 * registered for the connector's first connector port, so that port's service controls whether a
 * SystemHardware node appears. The live-mode subclass reuses all of this with its own keyword and
 * a 24-unit row height.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Tree view content service for cable connector hardware.
    /// </summary>
    internal class SystemHardwareCableConnectorDesignContentService : SystemHardwareContentService
    {
        /// <summary/>
        public SystemHardwareCableConnectorDesignContentService()
        {
            // A subclass constructor runs after this one and replaces this keyword list, which is
            // how the live-mode service binds to a different definition.
            BindsToKeywords = new[] { new BindingKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition") };
        }

        /// <inheritdoc/>
        public override bool Moveable => false;

        /// <inheritdoc/>
        public override bool Copyable => false;

        /// <inheritdoc/>
        public override bool Renamable => false;

        /// <inheritdoc/>
        public override bool ShowAlias => true;

        /// <inheritdoc/>
        public override float AliasFontSize => 11f;

        /// <inheritdoc/>
        public override float SublabelFontSize => 0f;

        /// <inheritdoc/>
        public override float IconSize => 16f;

        /// <inheritdoc/>
        public override float ItemHeight => 25f;

        /// <inheritdoc/>
        public override SMThickness IconMargin => new SMThickness(3f, 3f, 0f, 0f);

        /// <inheritdoc/>
        public override SMThickness IntelliglyphMargin => new SMThickness(0, 6, 6, 0);

        /// <inheritdoc/>
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // The element must be an IProcess with at least one connector port: the cast throws
            // for other element types, and First throws when there is no port.
            var portKind = ((IProcess)systemModelContent).Ports.OfKind<ConnectorPortKind>().First();
            // The service is looked up for the port, not for the connector, so the port's rules
            // apply here.
            var serviceProvider = SystemDocumentContentUtilities.GetSystemHardwareContentService(portKind);
            // When the port's service declines, null is returned. Otherwise SystemHardware is
            // created directly, without calling this service's own ShouldCreateContent.
            return !serviceProvider.ShouldCreateContent(portKind)
                ? null
                : SystemHardware.CreateSystemHardware(systemModelContent);
        }
    }
}

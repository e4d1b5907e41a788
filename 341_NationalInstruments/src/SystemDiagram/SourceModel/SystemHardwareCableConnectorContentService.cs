using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A content service used to customize the display of <see cref="SystemModel.ConnectorPortKind"/> 
    /// when connected to a system component.
    /// </summary>
    /// <relatedDocs><see cref="SystemModel.ConnectorPortKind"/></relatedDocs>
    internal class SystemHardwareCableConnectorContentService : SystemHardwareContentService
    {
        /// <inheritdoc />
        public override bool Moveable => false;

        /// <inheritdoc />
        public override bool Copyable => false;

        /// <inheritdoc />
        public override bool Renamable => false;

        /// <inheritdoc />
        public override bool ShowAlias => true;

        /// <inheritdoc />
        public override float AliasFontSize => 11;

        /// <inheritdoc />
        public override float SublabelFontSize => 0;

        /// <inheritdoc />
        public override float IconSize => 16;

        /// <inheritdoc />
        public override float ItemHeight => 25;

        /// <inheritdoc />
        public override SMThickness IconMargin => new SMThickness(3, 3, 0, 0);

        /// <inheritdoc />
        public override SMThickness IntelliglyphMargin => new SMThickness(0, 6, 6, 0);

        /// <inheritdoc />
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            // First() throws if the process has no ConnectorPortKind port, so this service must
            // only be registered where one exists.
            var connectorPort = ((IProcess)systemModelContent).Ports.OfKind<ConnectorPortKind>().First();

            var contentService = SystemDocumentContentUtilities.GetSystemHardwareContentService(connectorPort);
            // Defers to the connector port's own service, so content is suppressed whenever the
            // port itself would not be shown.
            if (!contentService.ShouldCreateContent(connectorPort))
            {
                return null;
            }

            // Create a minimal cable port which does nothing other than provide an intelliglyph
            // that links to the cable that it's connected to. Maximizing reuse by using the shared factory.
            return SystemHardware.CreateSystemHardware(systemModelContent);
        }
    }
}

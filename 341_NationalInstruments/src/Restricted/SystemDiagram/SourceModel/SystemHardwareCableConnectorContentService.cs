using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Encapsulates custom content behaviors for the combined cables. No content is
	/// created when the connector port's content service declines to create it.
	/// </summary>
	internal class SystemHardwareCableConnectorContentService : SystemHardwareContentService
	{
		/// <inheritdoc/>
		public override bool Moveable => false;

		/// <inheritdoc/>
		public override bool Copyable => false;

		/// <inheritdoc/>
		public override bool Renameable => false;

		/// <inheritdoc/>
		public override bool ShowAlias => true;

		/// <inheritdoc/>
		public override float AliasFontSize => 11;

		/// <inheritdoc/>
		public override float SubLabelFontSize => 0;

		/// <inheritdoc/>
		public override float IconSize => 16;

		/// <inheritdoc/>
		public override float ItemHeight => 25;

		/// <inheritdoc/>
		public override SMThickness IconMargin => new SMThickness(3, 3, 0, 0);

		/// <inheritdoc/>
		public override SMThickness IntelliglyphMargin => new SMThickness(0, 6, 6, 0);

		/// <inheritdoc/>
		public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
		{
			// First throws if the process has no connector port, so every content handled here
			// must carry one.
			var port = ((IProcess)systemModelContent).Ports.OfKind<ConnectorPortKind>().First();
			// The connector port's own content service decides whether anything is shown;
			// returning null leaves the cable connector off the diagram.
			if (!SystemDocumentContentUtilities.GetSystemHardwareContentService(port).ShouldCreateContent(port))
			{
				return null;
			}

			// Content is built from the whole process, not from the port that was checked.
			return SystemHardware.CreateSystemHardware(systemModelContent);
		}
	}
}

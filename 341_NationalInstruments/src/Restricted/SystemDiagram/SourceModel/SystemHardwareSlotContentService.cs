using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Provides content behaviors for slots, which show their slot label.
	/// </summary>
	public class SystemHardwareSlotContentService : SystemHardwareContentService
	{
		/// <inheritdoc/>
		public override bool ShowSlotLabel => true;

		/// <inheritdoc/>
		public override float ItemHeight => 25;

		/// <inheritdoc/>
		public override bool ShowAlias => true;

		/// <inheritdoc/>
		public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
		{
			// Every slot model content gets a diagram; there is no ShouldCreateContent check as
			// for cable connectors.
			return SystemHardwareDiagram.CreateSystemHardware(systemModelContent);
		}
	}
}

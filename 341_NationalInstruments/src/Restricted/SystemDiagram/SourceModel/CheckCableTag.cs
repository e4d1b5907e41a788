using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Tag used to trigger validation of a cable wire.
	/// </summary>
	internal class CheckCableTag : ITag
	{
		/// <summary>
		/// Constructs a new instance of <see cref="CheckCableTag"/>
		/// </summary>
		/// <param name="cable">Cable</param>
		public CheckCableTag(CableWire cable)
		{
			Cable = cable;
		}

		/// <inheritdoc />
		public string TagName => LocalizationHelpers.NotLocalized("CheckCableTag (") + Cable + ")";

		/// <inheritdoc />
		public bool ParticipatesInUndoRedo => true;

		/// <summary>
		/// The cable wire to validate
		/// </summary>
		public CableWire Cable { get; private set; }
	}
}

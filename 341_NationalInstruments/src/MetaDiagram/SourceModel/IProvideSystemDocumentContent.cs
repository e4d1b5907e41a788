using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Provides a reference to self with a SystemDocumentContent wrapper.
	/// </summary>
	[StableApi]
	public interface IProvideSystemDocumentContent
	{
		/// <summary>
		/// Gets the system document content.
		/// </summary>
		ISystemDocumentContent SystemDocumentContent { get; }

		/// <summary>
		/// Gets the system model content.
		/// </summary>
		ISystemModelContent SystemModelContent { get; }
	}
}

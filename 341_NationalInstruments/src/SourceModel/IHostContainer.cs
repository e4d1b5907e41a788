using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Provides access to a composition host.
	/// </summary>
	internal interface IHostContainer
	{
		/// <summary>
		/// Gets the host.
		/// </summary>
		ICompositionHost Host { get; }
	}
}

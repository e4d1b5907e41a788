using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.MetaDiagram.SourceModel
{
	/// <summary>
	/// Creates the facade for a superimposition container; each call receives the container and
	/// composition host to build on.
	/// </summary>
	internal interface IFacadeFactory
	{
		/// <summary>
		/// Used to create facades
		/// </summary>
		/// <param name="container">The superimposition container to use for the facade.</param>
		/// <param name="host">The host for the facade.</param>
		/// <returns>The facade that is created.</returns>
		IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host);
	}
}

using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemModel.Envoys;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// A factory for IEnvoyFacade objects.
    /// </summary>
    internal interface IFacadeFactory
    {
        /// <summary>
        /// Creates a facade.
        /// </summary>
        /// <param name="container">The superimposition container.</param>
        /// <param name="host">For resolving exports.</param>
        /// <returns>The IEnvoyFacade object.</returns>
        IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host);
    }
}

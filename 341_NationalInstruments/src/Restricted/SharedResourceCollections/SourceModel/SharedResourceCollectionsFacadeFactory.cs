/*
 * Exports one shared facade factory for the shared resource collection model definition type. It
 * passes each container and composition host straight to EnvoyFacadeManager.Create. Because the
 * part is shared, one factory instance serves every request.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	[Export(typeof(IFacadeFactory))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ModelDefinitionType(SharedResourceCollection.ModelDefinitionTypeKeyword)]
	internal class SharedResourceCollectionsFacadeFactory : IFacadeFactory
	{
		public IEnvoyFacade CreateFacade(IEnvoySuperimpositionContainer container, ICompositionHost host)
		{
			return EnvoyFacadeManager.Create(container, host);
		}
	}
}

using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.SourceModel
{
	/// <summary>
	/// Service registrar for the project module.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModelCore")]
	internal class UnknownResourceServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Builds the unknown resource process factories.
		/// </summary>
		/// <param name="helper">The process service builder helper.</param>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// Unknown kind processes show their names and icons through the unknown resource
			// mapper.
			helper.RegisterService<IPropertyMapperService, UnknownKind>(UnknownResourcePropertyMapperService.CreateService());
		}
	}
}

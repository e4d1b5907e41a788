/*
 * Registers an ExampleIdentifierService for HardwareKind in the process services of the namespace
 * named in the attribute, creating a new service instance on each Build call.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
	internal class ExampleIdentifierServiceBuilder : IProcessServiceBuilder
	{
		/// <see cref="IProcessServiceBuilder.Build"/>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<ExampleIdentifierService, HardwareKind>(
				new ExampleIdentifierService());
		}
	}
}

/*
 * Registers a ClockPropertyMapperService as the IPropertyMapperService for ClockKind when process
 * services are built for the namespace named in the ProcessServiceBuilder attribute.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Common/SystemModel")]
	internal class ClockPropertyMapperServiceBuilder : IProcessServiceBuilder
	{
		/// <see cref="IProcessServiceBuilder.Build"/>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			// CreateService runs on every Build call, even though the builder part is shared.
			helper.RegisterService<IPropertyMapperService, ClockKind>(
				ClockPropertyMapperService.CreateService());
		}
	}
}

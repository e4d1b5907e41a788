/*
 * Registers, through its export attributes, a factory that supplies a CounterSampleTimingService
 * to envoys bound to the ChannelSpecificationDefinition model type once they are targeted,
 * building each one through the composition host's CreateInstance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
	[ExportEnvoyServiceFactory(typeof(CounterSampleTimingService))]
	[BindsToModelDefinitionType("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
	[BindOnTargeted]
	public class CounterSampleTimingServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			return Host.CreateInstance<CounterSampleTimingService>();
		}
	}
}

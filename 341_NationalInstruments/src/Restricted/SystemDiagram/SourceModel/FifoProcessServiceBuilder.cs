/*
 * Registers a hardware group service for the FIFO kind, constructed with the FIFO system hardware
 * group constant from the shared resource collection constants.
 */
using System.ComponentModel.Composition;
using System.Windows.Media.Effects;
using NationalInstruments.Core;
using NationalInstruments.DeviceDrivers;
using NationalInstruments.Restricted.PlatformFramework;
using NationalInstruments.Restricted.SharedResourceCollections.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using EnvoyEnumerable = NationalInstruments.SourceModel.EnvoyEnumerable;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// The Shared creation policy makes the composition container supply a single instance of this
	/// builder.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(NationalInstruments.SystemModel.SystemModelConstants.SystemModelXmlNamespace)]
	internal class FifoProcessServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Each call to Build constructs and registers a new SystemHardwareGroupService.
		/// </summary>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<ISystemHardwareGroupService, FifoKind>
				(new SystemHardwareGroupService(SharedResourceCollectionConstants.FifoSystemHardwareGroup));
		}
	}
}

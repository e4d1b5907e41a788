/*
 * Exported synchronization provider for PXI Express hardware that reports multi-chassis
 * signal-based synchronization support. For each given chassis it builds a multi-chassis-aware
 * synchronization model through that model's Create factory.
 */
using NationalInstruments.Lumberjack.Core.Sync;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(ISynchronizationModelProvider))]
    internal sealed class PxiMultiChassisAwareSignalBasedSynchronizationModelProvider : ISynchronizationModelProvider
    {
        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            return hardwareInformation.BusType == BusType.Pxie
                && hardwareInformation.SupportsPxiMultiChassisSignalBasedSynchronization;
        }

        public SynchronizationModel CreateModel(IElementCreateInfo info, ChassisModel chassisModel)
        {
            return PxiMultiChassisAwareSignalBasedSynchronizationModel.Create(info, chassisModel);
        }

        public double Weight { get; } = 1.0;
    }
}

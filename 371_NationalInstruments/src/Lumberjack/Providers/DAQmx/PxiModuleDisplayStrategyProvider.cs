/*
 * Exported through MEF as a hardware display strategy provider, this class accepts PXI-bus
 * hardware that is not a chassis. It wraps that hardware in a PxiModuleDisplayStrategy.
 */
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    // Display strategies must be singletons for ActivePattern binding to work.
    // Using MEF will export each providers as singletons.
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    [SuppressMessage("Microsoft.Usage", "CA2243:AttributeStringLiteralsShouldParseCorrectly", Justification = "I do not have any options here.")]
    public class PxiModuleDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        public string UniqueId => nameof(PxiModuleDisplayStrategyProvider);

        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Chassis are rejected first, so a PXI chassis never gets a module strategy.
            if (hardwareInformation.IsChassis)
                return false;

            return hardwareInformation.BusType == BusType.Pxi;
        }

        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast expects a DAQmxModuleModel; any other HardwareModel throws
            // InvalidCastException.
            return new PxiModuleDisplayStrategy((DAQmxModuleModel)hardware);
        }
    }
}

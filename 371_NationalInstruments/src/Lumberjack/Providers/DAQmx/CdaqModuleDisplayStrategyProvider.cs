/*
 * Exported through MEF as a hardware display strategy provider, this class accepts cDAQ-family
 * hardware that is not a chassis and has no legacy counters. It wraps such hardware in a
 * CdaqModuleDisplayStrategy.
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
    public class CdaqModuleDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// The class name is the identifier, so renaming the class changes the ID.
        /// </summary>
        public string UniqueId => nameof(CdaqModuleDisplayStrategyProvider);

        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            // Chassis are rejected first, so the family and counter test below only decides for
            // modules.
            if (hardwareInformation.IsChassis)
                return false;

            return hardwareInformation.DeviceFamily == DeviceFamily.Cdaq_Device
                && !hardwareInformation.HasLegacyCounters;
        }

        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            // The cast expects the caller to pass a DAQmxModuleModel; any other HardwareModel
            // throws InvalidCastException here.
            return new CdaqModuleDisplayStrategy((DAQmxModuleModel)hardware);
        }
    }
}

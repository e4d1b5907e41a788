/*
 * Exported so the USB display strategy is chosen for standalone USB devices; CreateDisplayStrategy
 * casts the hardware to DAQmxModuleModel, which throws for other models.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Core.HardwareTopology;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    [Export(typeof(IHardwareDisplayStrategyProvider))]
    public sealed class UsbDeviceDisplayStrategyProvider : IHardwareDisplayStrategyProvider
    {
        /// <summary>
        /// Fixed identifier string for this provider.
        /// </summary>
        public string UniqueId { get { return "UsbDeviceDisplayStrategyProvider"; } }

        public bool IsSupported(HardwareInformation hardwareInformation)
        {
            return hardwareInformation.IsStandaloneUsbDevice;
        }

        public IHardwareDisplayStrategy CreateDisplayStrategy(HardwareModel hardware)
        {
            return new UsbDeviceDisplayStrategy((DAQmxModuleModel)hardware);
        }
    }
}

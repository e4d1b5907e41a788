/*
 * Supplies the localized "update device settings" label for the hardware-matching update-modules
 * command.
 */
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    public class DeviceHardwareMatchingCommandDisplayInfoService : IHardwareMatchingCommandDisplayInfoService
    {
        public string LabelForUpdateModulesCommand => LocalizedStrings.HardwareMatchingCommands_UpdateDeviceSettingsButtonText;
    }
}

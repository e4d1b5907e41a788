/*
 * Supplies the chassis-specific label for the hardware-matching command that updates modules,
 * taken from localized string resources.
 */
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    public class ChassisHardwareMatchingCommandDisplayInfoService : IHardwareMatchingCommandDisplayInfoService
    {
        public string LabelForUpdateModulesCommand => LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText;
    }
}

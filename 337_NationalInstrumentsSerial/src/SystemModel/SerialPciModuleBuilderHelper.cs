/*
 * Builds one PCI serial module in a catalog. It creates the root with PciSerialModuleKind and a
 * HardwareIdentifier whose last part is discoveryName, then sets the model name and module flags.
 * It makes sure a serial connector exists, then adds serialPortCount serial interfaces.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemModel
{
    internal static class SerialPciModuleBuilderHelper
    {
        public static void Build(ICatalogItemBuilder builder, string catalogItemName, int discoveryName, string modelName, int serialPortCount)
        {
            IProcess module = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(PciSerialModuleKind.Name, Resources.LocalizedStrings.DesktopSerialDevice, catalogItemName, new HardwareIdentifier(1, 4243, discoveryName));
            builder.SetValue(module, DiscoverySymbols.IsHardwareAliasReadOnly, true);
            builder.SetValue(module, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.Execute);
            builder.SetValue(module, Symbols.ModelName, modelName);

            var serialInterfaceHelper = builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>();
            serialInterfaceHelper.CreateSerialConnectorIfNeeded(module);

            // Each Serial module can contiain a different number of ports, with either 2, 4, 8, or 16 ports available.
            for (int i = 0; i < serialPortCount; i++)
            {
                var serialPort = serialInterfaceHelper.AddSerialInterface(module);
                // Slot numbers start at 1, so a four-port module gets slots 1, 2, 3 and 4; a count
                // of zero or less adds none.
                builder.SetValue(serialPort, Symbols.SlotNumber, i+1);
            }
        }
    }
}

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Tells which product a module is, by its product identifier (the identifiers that the system designer's catalog items
    /// and product identifier mappings give for these modules).
    /// </summary>
    internal static class DAQmxModuleModelExtensions
    {
        /// <summary>
        /// Whether the module is a serial digital I/O module, as its datasheet says (the tree names no such product
        /// identifier; the datasheet is read as the module reads it for its legacy counters). Written new: the serial
        /// DI/DO reconfigure service asks it, no file declared it.
        /// </summary>
        public static bool IsSerialDiDoModule(this DAQmxModuleModel module)
        {
            if (module == null || module.ProductIdentifier == 0)
            {
                return false;
            }
            var hardwareIdentifier = new NationalInstruments.DAQmx.Datasheet.Internal.HardwareIdentifier((uint)module.ProductIdentifier, string.Empty);
            return NationalInstruments.DAQmx.Datasheet.Internal.DatasheetFactoryManager.Instance.DatasheetFactory
                .CreateAnalogInputDatasheet(hardwareIdentifier).IsSerialDiDoModule();
        }

        public static bool Is4309(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x78ACC4C4;

        public static bool Is4353(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x74B2C4C4;

        public static bool Is4357(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x75CFC4C4;

        /// <summary>The module or its D-SUB variant.</summary>
        public static bool Is9218(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x777A || module?.ProductIdentifier == 0x7779;

        /// <summary>The module or its D-SUB variant.</summary>
        public static bool Is9375(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x7338 || module?.ProductIdentifier == 0x7578;
    }
}

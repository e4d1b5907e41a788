namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Tells which product a module is, by its product identifier (the identifiers that the system designer's catalog items
    /// and product identifier mappings give for these modules).
    /// </summary>
    internal static class DAQmxModuleModelExtensions
    {
        public static bool Is4309(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x78ACC4C4;

        public static bool Is4353(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x74B2C4C4;

        public static bool Is4357(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x75CFC4C4;

        /// <summary>The module or its D-SUB variant.</summary>
        public static bool Is9218(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x777A || module?.ProductIdentifier == 0x7779;

        /// <summary>The module or its D-SUB variant.</summary>
        public static bool Is9375(this DAQmxModuleModel module) => module?.ProductIdentifier == 0x7338 || module?.ProductIdentifier == 0x7578;
    }
}

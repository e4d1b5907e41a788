namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// Assembly file names that generated code may need referenced.
    /// </summary>
    internal static class DependencyAssembly
    {
        /// <summary>
        /// Common assembly.
        /// </summary>
        public const string NationalInstrumentsCommon             = "NationalInstruments.Common.dll";
        /// <summary>
        /// .NET DAQmx assembly.
        /// </summary>
        public const string NationalInstrumentsDaq                = "NationalInstruments.DAQmx.dll";
        /// <summary>
        /// .NET DAQmx ComponentModel assembly.
        /// </summary>
        public const string NationalInstrumentsDaqComponents      = "NationalInstruments.DAQmx.ComponentModel.dll";
        /// <summary>
        /// UI assembly.
        /// </summary>
        public const string NationalInstrumentsUI                 = "NationalInstruments.UI.dll";

        /// <summary>
        /// UI .NET WindowsForms assembly.
        /// </summary>
        public const string NationalInstrumentsUIWindowsForms             = "NationalInstruments.UI.WindowsForms.dll";

        /// <summary>
        /// .NET System assembly.
        /// </summary>
        public const string System                                = "System.dll";

        /// <summary>
        /// .NET System.Windows.Forms assembly.
        /// </summary>
        public const string SystemWindowsForms                    = "System.Windows.Forms.dll";
    }
}

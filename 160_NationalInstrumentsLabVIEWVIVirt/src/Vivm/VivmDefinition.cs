namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Vivm
{
    public static class VivmDefinition
    {
        /// <summary>
        /// Runtime Name used by the first 4 bytes of the executable. Called out
        /// seperately to emphasize that this is related by not used by the VIVM runtime. It is
        /// essentially dead code.
        /// </summary>
        public const string LegacyName = "LVM";

        /// <summary>
        /// Runtime Name used by the second 4 bytes of the executable.
        /// </summary>
        public const string RuntimeName = "VIVM"; // maximum four characters
        /// <summary>
        /// Format version number written with the runtime name.
        /// </summary>
        public const int Version = 5; // Could make this a byte sequence if needed

    }
}

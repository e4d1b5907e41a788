namespace NationalInstruments.Core
{
    /// <summary>
    /// Settings of the error reporting's dumps.
    /// </summary>
    internal static class NierHelper
    {
        /// <summary>
        /// Gets the kind of mini dump written for an error.
        /// </summary>
        public static MinidumpType GetMiniDumpType() => MinidumpType.MiniDumpNormal;
    }
}

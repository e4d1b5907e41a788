namespace NationalInstruments.CBSCommon.TdmsLogging
{
    /// <summary>
    /// A static readonly field, unlike a const, is read at run time, so other assemblies see a
    /// changed value without recompiling.
    /// </summary>
    public static class TdmsLoggingConstants
    {
        /// <summary>
        /// TDMS group name.
        /// </summary>
        public static readonly string TestInformationGroupName = "Test Information";
    }
}

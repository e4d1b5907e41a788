namespace NationalInstruments.Restricted.SystemConfiguration
{
    /// <summary>
    /// The SystemConfigurationThreading class contains threading constants.
    /// </summary>
    internal static class SystemConfigurationThreading
    {
        /// <summary>
        /// GlobalLockObject prevents problems associated with multiple threads
        /// concurrently invoking NI System Configuration.
        /// </summary>
        public static readonly object GlobalLockObject = new object();
    }
}

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Practices have shown little need for a more granular list of
    /// locking objects. This class will likely be updated with a more
    /// complex list of objects as the need arises, so that multithreading
    /// with proper performance of NationalInstruments SystemConfiguration for .NET will be maintained.
    /// </summary>
    static class SystemConfigurationThreading
    {
        /// <summary>
        /// One lock is shared by all callers, so any two sections guarded by it serialize against
        /// each other, even when they touch unrelated objects.
        /// </summary>
        public static readonly object GlobalLockObject = new object();
    }
}

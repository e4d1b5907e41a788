namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// This class allows more complex customization of initialization behaviors than what is normally available simply
    /// via the <see cref="InitializationHints"/> enumeration.
    /// <para />
    /// When the initialization API implies that initialization is desired but allows optional specification of an
    /// instance of this class, and an instance is not specified, then the service will be initialized
    /// with <code>default(CacheServiceInitializationOptions)</code>.
    /// </summary>
    internal sealed class CacheServiceInitializationOptions
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CacheServiceInitializationOptions()
            : this(false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doNotLoad">Default is false. If true, the cache service will be initialized in empty cache
        /// mode. This is <b>ONLY</b> for special cases, like storage managers that need to safe-save as part of
        /// the loading process.</param>
        public CacheServiceInitializationOptions(bool doNotLoad)
        {
            // Passing true puts the cache service in empty cache mode; the parameterless
            // constructor passes false.
            DoNotLoad = doNotLoad;
        }

        /// <summary>
        /// Gets a value indicating whether the cache service should be initialized in empty cache mode. This should
        /// <b>ONLY</b> be for special cases, like storage managers that need to safe-save as part of the loading
        /// process.
        /// </summary>
        public bool DoNotLoad { get; }
    }
}

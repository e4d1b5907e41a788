namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Utility class which creates unique sequentially-ascending identifiers.
    /// </summary>
    internal class SessionIdentifierGenerator
    {
        // Singleton instance.
        private static SessionIdentifierGenerator instance = new SessionIdentifierGenerator();

        private readonly object instanceLock;

        private int identifier;

        /// <summary>
        /// The lock here guards nothing shared yet; the object exists so GetUniqueIdentifier can
        /// lock on it.
        /// </summary>
        private SessionIdentifierGenerator()
        {
            instanceLock = new object();
            lock (instanceLock)
            {
                this.identifier = 0;
            }
        }

        /// <summary>Returns the singleton instance of the Generator that was requested.</summary>
        public static SessionIdentifierGenerator Instance
        {
            get { return instance; }
        }

        /// <summary>Returns a unique sequentially-ascending identifier.</summary>
        public int GetUniqueIdentifier()
        {
            // Increment and read happen under one lock so concurrent callers never receive the
            // same value; the first value returned is 1.
            lock (instanceLock)
            {
                this.identifier++;
                return this.identifier;
            }
        }
    }
}

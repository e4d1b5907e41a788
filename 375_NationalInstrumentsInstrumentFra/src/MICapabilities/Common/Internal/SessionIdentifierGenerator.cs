namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Class to provide session identifier which is an unique value per device.
    /// </summary>
    internal class SessionIdentifierGenerator
    {
        /// <summary>
        /// Eagerly created so every caller in the process shares one counter.
        /// </summary>
        private static SessionIdentifierGenerator instance = new SessionIdentifierGenerator();

        private readonly object instanceLock;

        private int identifier;

        /// <summary>
        /// Prevents a default instance of the <see cref="SessionIdentifierGenerator"/> class from being created. Singleton intializer.
        /// </summary>
        private SessionIdentifierGenerator()
        {
            this.instanceLock = new object();
            lock (this.instanceLock)
            {
                this.identifier = 0;
            }
        }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static SessionIdentifierGenerator Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Gets the unique identifier.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public int GetUniqueIdentifier()
        {
            // Increment and read happen under the lock, so concurrent callers get distinct values.
            lock (this.instanceLock)
            {
                // The first identifier handed out is 1; the counter is never reset.
                this.identifier++;
                return this.identifier;
            }
        }
    }
}

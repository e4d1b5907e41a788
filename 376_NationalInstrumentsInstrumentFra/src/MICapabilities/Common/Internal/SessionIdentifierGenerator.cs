namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Process-wide singleton handing out increasing session identifiers, starting at 1.
    /// </summary>
    internal class SessionIdentifierGenerator
    {
        private readonly object instanceLock;
        private int identifier;

        private SessionIdentifierGenerator()
        {
            instanceLock = new object();
            lock (instanceLock)
            {
                identifier = 0;
            }
        }

        public static SessionIdentifierGenerator Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// The value is incremented and read under the lock, so each caller receives a distinct
        /// value.
        /// </summary>
        public int GetUniqueIdentifier()
        {
            lock (instanceLock)
            {
                return ++identifier;
            }
        }

        private static SessionIdentifierGenerator instance = new SessionIdentifierGenerator();
    }
}

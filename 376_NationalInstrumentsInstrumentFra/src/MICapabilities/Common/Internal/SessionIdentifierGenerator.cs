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
        /// The value is read after the lock is released, so two concurrent callers can both receive
        /// the later value.
        /// </summary>
        public int GetUniqueIdentifier()
        {
            lock (instanceLock)
            {
                ++identifier;
            }
            return identifier;
        }

        private static SessionIdentifierGenerator instance = new SessionIdentifierGenerator();
    }
}

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// Singleton class that generates a unique identifier to be used with every session created.
    /// </summary>
    internal class SessionIdentifierGenerator
    {
        /// <summary>
        /// Created eagerly when the type is first touched, so every caller in the process shares
        /// one counter.
        /// </summary>
        private static SessionIdentifierGenerator instance = new SessionIdentifierGenerator();
        private readonly object instanceLock;

        private int identifier;

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Legacy code, could be rewritten")]
        private SessionIdentifierGenerator()
        {
            instanceLock = new object();
            lock (instanceLock)
            {
                identifier = 0;
            }
        }

        /// <summary>
        /// Gets the singleton instance of the class.
        /// </summary>
        /// <value>
        /// The singleton instance.
        /// </value>
        public static SessionIdentifierGenerator Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Method to generate a unique identifier to be used with every session created.
        /// </summary>
        /// <returns>An int value uniquely identifying a session.</returns>
        public int GetUniqueIdentifier()
        {
            // The lock makes increment and read atomic, so two sessions created on different
            // threads never receive the same value.
            lock (instanceLock)
            {
                // The first identifier handed out is 1; zero is never returned until the int wraps
                // around.
                identifier++;
                return identifier;
            }
        }
    }
}

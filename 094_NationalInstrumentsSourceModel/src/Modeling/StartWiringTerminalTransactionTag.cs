using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The transaction tag that records the terminal at which wiring starts.
    /// </summary>
    public class StartWiringTerminalTransactionTag : ITag
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartWiringTerminalTransactionTag"/> class.
        /// </summary>
        /// <param name="t">The terminal.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        public StartWiringTerminalTransactionTag(WireTerminal t)
        {
            // The terminal is fixed at construction; the private setter prevents later
            // reassignment.
            this.Terminal = t;
        }

        /// <summary>
        /// Gets TagName.
        /// </summary>
        public string TagName
        {
            get 
            {
                // A constant name, so every instance reports the same TagName whichever terminal
                // it holds.
                return "Start_Wiring_Terminal";
            }
        }

        /// <summary>
        /// Gets the terminal which is being connected.
        /// </summary>
        public WireTerminal Terminal
        {
            get;
            private set;
        }
    }
}

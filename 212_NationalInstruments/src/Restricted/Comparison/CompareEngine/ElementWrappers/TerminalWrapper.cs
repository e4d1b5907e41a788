using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// TerminalWrapper
    /// </summary>
    public class TerminalWrapper : ContentWrapper
    {
        /// <summary>
        /// Get the Terminal
        /// </summary>
        public Terminal Terminal
        {
            // Yields null rather than throwing when the element is not a Terminal.
            get { return Element as Terminal; }
        }

        /// <summary>
        /// Whether the terminal is comparable or not
        /// </summary>
        public virtual bool IsComparableTerminal
        {
            // Terminals are not comparable by default. A subclass has to override this to return
            // true.
            get { return false; }
        }

        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="owner"></param>
        public TerminalWrapper(Terminal terminal, ContentWrapper owner)
            : base(terminal, owner)
        {
        }
    }
}

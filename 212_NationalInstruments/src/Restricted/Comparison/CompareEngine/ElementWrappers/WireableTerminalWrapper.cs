using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// WireableTerminalWrapper
    /// </summary>
    public class WireableTerminalWrapper : TerminalWrapper
    {
        /// <summary>
        /// Get the WireableTerminal
        /// </summary>
        public WireableTerminal WireableTerminal
        {
            get { return Element as WireableTerminal; }
        }

        /// <summary>
        /// Creates an instance of the class
        /// </summary>
        /// <param name="wireableTerminal"></param>
        /// <param name="owner"></param>
        public WireableTerminalWrapper(WireableTerminal wireableTerminal, ContentWrapper owner)
            : base(wireableTerminal, owner)
        {
        }
    }
}

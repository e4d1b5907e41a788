// Written new: the wire a wireable terminal is wired to.
namespace NationalInstruments.SourceModel
{
    public abstract partial class WireableTerminal
    {
        /// <summary>Gets the wire's terminal this terminal is connected to, or null.</summary>
        public WireTerminal ConnectedWireTerminal => ConnectedTerminal as WireTerminal;

        /// <summary>Gets the wire connected to the terminal, or null.</summary>
        public Wire ConnectedWire => ConnectedWireTerminal?.Wire;
    }
}

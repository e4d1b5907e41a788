namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element with terminals that wires connect to.
    /// </summary>
    public abstract partial class Wireable : Connectable
    {
        /// <summary>Gets the element's input terminals that are wired (309's docked constants undock from them).</summary>
        /// <returns>The wired input terminals.</returns>
        public System.Collections.Generic.IEnumerable<WireableTerminal> GetWiredInputTerminals()
        {
            return System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<WireableTerminal>(InputTerminals), terminal => terminal.Connected);
        }

        /// <summary>Gets whether a wire may be started from the element.</summary>
        public virtual bool IsWiringAllowed => true;

        /// <summary>Gets whether the element may be wired to an existing wire.</summary>
        /// <param name="wire">The wire.</param>
        public virtual bool IsWiringAllowedForWire(Wire wire)
        {
            return IsWiringAllowed;
        }

        /// <summary>Inserts a terminal into the element's terminals at an index among them (after the last for an index past their end;
        /// 351's loop condition puts its terminal first).</summary>
        /// <param name="index">The index among the element's terminals.</param>
        /// <param name="terminal">The terminal.</param>
        public void InsertWireableTerminal(int index, WireableTerminal terminal)
        {
            InsertComponentOfType<Terminal>(index, terminal);
        }

        /// <summary>Disconnects one of the element's terminals from its wire and removes it from the element.</summary>
        /// <param name="terminal">The terminal.</param>
        public void RemoveWireableTerminal(WireableTerminal terminal)
        {
            terminal.ConnectedTerminal = null;
            RemoveComponent(terminal);
        }
    }
}

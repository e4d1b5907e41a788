// Written new: the diagram a terminal faces and whether it is an input, asked of any terminal (351's shift registers
// and write posers ask them of a connected terminal); Diagram moved up from WireableTerminal.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Terminal
    {
        /// <summary>Gets the diagram whose wires connect to the terminal: the diagram of its owner.</summary>
        public virtual Diagram Diagram => Owner?.GetFirstAncestorOfType<Diagram>();

        /// <summary>Gets whether the terminal is an input (data flows into it).</summary>
        /// <returns>Whether it is.</returns>
        public bool IsInput()
        {
            return Direction == Direction.Input;
        }
    }
}

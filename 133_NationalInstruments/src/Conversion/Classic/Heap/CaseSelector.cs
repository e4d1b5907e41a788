using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a case selector.
    /// </summary>
    [ClassID(ClassID.CaseSelector)]
    public class CaseSelector : BlockDiagramController
    {
        /// <summary>
        /// This terminal is on the perimeter of the case structure.
        /// </summary>
        public Terminal OuterTerminal
        {
            // The outer terminal is always the last one. An empty Terminals list throws here.
            get { return Terminals[Terminals.Count - 1]; }
        }

        /// <summary>
        /// Return the specified inner terminal.
        /// </summary>
        public Terminal InnerTerminal(int index)
        {
            // The valid range is 0 up to Count - 2, because the last index belongs to the outer
            // terminal.
            if (index >= 0 && index < Terminals.Count - 1)
            {
                return Terminals[index];
            }
            else
            {
                throw new System.ArgumentException("Invalid InnerTerminal index.");
            }
        }
    }
}

using System;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Heap class representing LabVIEW LeftShiftRegister
    /// </summary>
    [ClassIDAttribute(ClassID.LeftShiftRegister)]
    public class LeftShiftRegister : LeftController
    {
        /// <summary>
        /// The inner terminal of the shift register
        /// </summary>
        public Terminal InnerTerminal
        {
            get
            {
                // Exactly two terminals are required: the inner one comes first, the outer one
                // last. Any other count throws instead of picking a terminal that might be wrong.
                if (Terminals.Count != 2)
                {
                    throw new InvalidOperationException("Expected only 2 terminals on shift register");
                }
                return Terminals.First();
            }
        }

        /// <summary>
        /// The outer terminal of the shift register
        /// </summary>
        public Terminal OuterTerminal
        {
            get
            {
                // Same two-terminal rule as InnerTerminal. With one terminal, First and Last would
                // be the same terminal, which is why the count is checked.
                if (Terminals.Count != 2)
                {
                    throw new InvalidOperationException("Expected only 2 terminals on shift register");
                }
                return Terminals.Last();
            }
        }
    }
}

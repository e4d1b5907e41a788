/*
 * Preamble run on a reference terminal, together with its error input, when the terminal's type
 * calls for it.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    public interface IReferenceTerminalPreamble
    {
        bool ShouldExecute(ValriTor terminalType);

        void ExecutePreamble(Terminal referenceTerminal, Terminal errorInputTerminal);
    }
}

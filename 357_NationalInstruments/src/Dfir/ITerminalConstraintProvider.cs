/*
 * Try-pattern lookup that returns a terminal's constraint through an out parameter.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public interface ITerminalConstraintProvider
    {
        bool TryGetConstraintOnTerminal(Terminal terminal, out IConstraint constraint);
    }
}

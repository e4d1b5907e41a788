/*
 * Adds the setting of a terminal's constraint to the read-only constraint lookup.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    public interface ITerminalConstraintCoordinator : ITerminalConstraintProvider
    {
        void SetConstraintOnTerminal(Terminal terminal, IConstraint constraint);
    }
}

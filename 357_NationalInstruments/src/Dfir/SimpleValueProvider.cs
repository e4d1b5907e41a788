/*
 * Answers a terminal's constraint only when its value comes straight from a Constant node: the
 * public method passes the terminal and its own data type to the private helper, which follows an
 * input to its ultimate source and wraps the constant's value in a ValueEqualsConstraint.
 */
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A very simple value provider
    /// Can only determine values for constant inputs
    /// Ignores the DFIR
    /// </summary>
    public class SimpleValueProvider : ITerminalConstraintProvider
    {
        /// <summary>
        /// Tries to get a constraint on a terminal
        /// </summary>
        public bool TryGetConstraintOnTerminal(Terminal terminal, out IConstraint constraint)
        {
            constraint = null;
            IValueConstraint temp;
            if (TryGetValueOnTerminal(terminal, terminal.DataType, out temp))
            {
                constraint = temp;
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool TryGetValueOnTerminal(
            Terminal terminal,
            ValriTor expectedType,
            out IValueConstraint result)
        {
            result = null;
            if (terminal == null)
            {
                return false;
            }

            // An input holds no value itself, so the search restarts at the terminal that
            // ultimately feeds it; a null source gives false.
            if (terminal.IsInput)
            {
                return TryGetValueOnTerminal(
                    terminal.GetUltimateSourceTerminal(),
                    expectedType,
                    out result);
            }

            var constant = terminal.ParentNode as Constant;
            if (constant == null)
            {
                return false;
            }

            // The constant's type must equal the requesting terminal's type, or no constraint is
            // given.
            if (constant.DataType != expectedType)
            {
                return false;
            }

            result = ValueEqualsConstraint.Create(constant.Value);
            return true;
        }
    }
}

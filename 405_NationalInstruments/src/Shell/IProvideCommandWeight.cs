using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): an edit control's weights of commands, which place its configuration pane's
    // groups in its own order. Implemented by 318's panel edit control and 381's diagram control, which read their own.

    /// <summary>
    /// Gives the weight an edit control sets for a command in place of the command's own.
    /// </summary>
    public interface IProvideCommandWeight
    {
        /// <summary>Gets the weight the edit control sets for a command.</summary>
        /// <param name="command">The command.</param>
        /// <param name="weight">The weight: the edit control's, else the command's own.</param>
        /// <returns>Whether the edit control sets a weight for the command.</returns>
        bool TryGetCommandWeight(ICommandEx command, out double weight);
    }
}

using System.Threading.Tasks;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Interface defining an action that can be condensed with other actions.
    /// </summary>
    public interface ICondensableAction
    {
        /// <summary>
        /// Condenses two actions into one.
        /// </summary>
        /// <param name="nextAction">The action that is to be condensed with.</param>
        /// <returns>The completion action.</returns>
        ICondensableAction Condense(ICondensableAction nextAction);

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <returns>The <see cref="Task"/> object representing the work done.</returns>
        Task RunActionAsync();
    }
}

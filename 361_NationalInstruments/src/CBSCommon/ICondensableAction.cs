using System.Threading.Tasks;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Allows asynchronous actions which are eligible for condensing
    /// </summary>
    public interface ICondensableAction
    {
        /// <summary>
        /// Condense this action with a following action
        /// </summary>
        /// <param name="nextAction">The condensable action to follow</param>
        /// <returns>The condensed action or null if condensing this action with the following action is invalid.</returns>
        ICondensableAction Condense(ICondensableAction nextAction);
        /// <summary>
        /// Task for this action, used for synchronous operations.
        /// </summary>
        /// <returns>The task for this action.</returns>
        Task RunActionAsync();
    }
}

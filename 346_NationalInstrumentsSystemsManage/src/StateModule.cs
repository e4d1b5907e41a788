using System;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement.State
{
    /// <summary>
    /// Provides extension methods for the NationalInstruments.SystemsManagement.State module.
    /// </summary>
    public static class StateModule
    {
        /// <summary>
        /// Sends the minion instruction to apply a given state string
        /// </summary>
        /// <param name="systemsManager">The systems manager instance.</param>
        /// <param name="minionId">The id of the minion.</param>
        /// <param name="jsonStateString">String containing the state to apply.</param>
        /// <param name="queue">If <c>true</c> and the minion is already executing, queue the requested state to apply after all existing pending states are completed. If <c>false</c> and the minion is already executing, request an immediate cease in minion execution so that the new state can begin applying.</param>
        /// <param name="options">The options of the job.</param>
        /// <returns>A task representing the asynchronous operation.</returns>
        /// <exception cref="NationalInstruments.SystemsManagement.SystemsManagementException">Thrown when an exception happens while queuing the instruction.</exception>
        /// <exception cref="System.FormatException">Thrown when encountering data structure of unexpected type or format.</exception>
        public static async Task<ApplyStateStringFunctionResult> ApplyStateStringAsync(
            this ISystemsManager systemsManager,
            string minionId,
            string jsonStateString,
            bool queue,
            JobOptions options)
        {
            // The request carries no minion or job options; those go separately to the job call.
            var request = new ApplyStateStringFunctionRequest(jsonStateString, queue);
            // The converter is passed in so the typed result is built from the generic one, and
            // ConfigureAwait(false) avoids resuming on the caller's context.
            var result = await systemsManager.ExecuteJobHelperAsync(minionId, request, options, ApplyStateStringFunctionResult.GetSpecificResult).ConfigureAwait(false);
            // This cast holds because the converter passed above always returns an
            // ApplyStateStringFunctionResult.
            return (ApplyStateStringFunctionResult)result;
        }

        /// <summary>
        /// When no converter is given, the untyped function result is returned as is.
        /// </summary>
        private static async Task<FunctionResult> ExecuteJobHelperAsync(
            this ISystemsManager systemsManager,
            string minionId,
            IFunctionRequest request,
            JobOptions options,
            Func<FunctionResult, FunctionResult> getSpecificResultFunc = null)
        {
            var function = await systemsManager.ExecuteJobAsync(minionId, request, options).ConfigureAwait(false);
            // A null function means no usable reply came back, so it is reported as an
            // unrecognized format rather than returned as null.
            if (function == null)
            {
                throw new SystemsManagementException(ErrorCode.FormatNotRecognized);
            }
            return getSpecificResultFunc == null ? function.Result : getSpecificResultFunc(function.Result);
        }
    }
}

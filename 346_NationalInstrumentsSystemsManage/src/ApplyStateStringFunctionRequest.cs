using System;

namespace NationalInstruments.SystemsManagement.State
{
    /// <summary>
    /// The request for applying a state string to a minion.
    /// </summary>
    /// <remarks>
    /// Using this request type is the preferred method for applying state, but is only compatible with WebVI SystemLink 21.0 or later.
    /// <para>
    /// If applying state using WebVI SystemLink 20.6 and earlier, you should not use this request type.
    /// Instead, you should create an <see cref="IFunctionRequest"/> with the
    /// <see cref="IFunctionRequest.Name">FunctionName</see> set to "state.high" and the
    /// <see cref="IFunctionRequest.Arguments">ArgumentsList</see> set to contain the state string as the first element of the
    /// array (for example, "[{"job_id":"Simple Digital","configuration":null,"jobGroupId":"a0c23eed-64bf-4cf4-8d55-ffc46b587068","onChange":[],"onFailure":[],"onSuccess":[]}]").
    /// </para>
    /// </remarks>
    public sealed class ApplyStateStringFunctionRequest : IFunctionRequest
    {
        /// <summary>
        /// The Function name to use for all instances of ApplyStateStringFunctionRequest
        /// </summary>
        public static readonly string FunctionName = "state.high";

        /// <summary>
        /// Initializes an instance of <see cref="ApplyStateStringFunctionRequest"/> with given configuration.
        /// </summary>
        /// <param name="jsonStateString">String containing the state to apply.</param>
        /// <param name="queue">If <c>true</c> and the minion is already executing, queue the requested state to apply after all existing pending states are completed. If <c>false</c> and the minion is already executing, request an immediate cease in minion execution so that the new state can begin applying.</param>
        public ApplyStateStringFunctionRequest(string jsonStateString, bool queue)
        {
            // The arguments are packed once here; Arguments has a private setter, so a request
            // never changes what it sends after construction.
            Arguments = new ApplyStateStringFunctionArgs(jsonStateString, queue);
        }

        #region IFunctionRequest

        /// <inheritdoc />
        public string Name
        {
            // Every instance reports the same shared function name, so the receiving side tells
            // this request apart only by its arguments.
            get
            {
                // FunctionName is a static readonly field rather than a constant, but nothing in
                // this class reassigns it.
                return FunctionName;
            }
        }

        /// <inheritdoc />
        public IFunctionArgs Arguments { get; private set; }

        #endregion IFunctionRequest
    }
}

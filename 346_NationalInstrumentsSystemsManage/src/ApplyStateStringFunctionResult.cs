using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement.State
{
    /// <summary>
    /// The Result for <see cref="ApplyStateStringFunctionRequest"/>.
    /// </summary>
    public sealed class ApplyStateStringFunctionResult : FunctionResult
    {
        /// <summary>
        /// Constructs an instance of <see cref="ApplyStateStringFunctionResult"/> with given configuration.
        /// </summary>
        /// <param name="statusCode">The status code of the request.</param>
        /// <param name="returnedData">The response data from the request.</param>
        /// <param name="success">The success status of the request.</param>
        /// <param name="returnCode">The custom return code from the request processing.</param>
        public ApplyStateStringFunctionResult(ErrorCode statusCode, bool success, int? returnCode, Dictionary<string, object> returnedData)
            : base(Utilities.Serialize(returnedData), statusCode, success, returnCode)
        {
            // The caller's dictionary is kept as given, while the base receives its serialized
            // text, so later edits to the dictionary are not reflected in the serialized form.
            ReturnedData = returnedData;
        }

        /// <summary>
        /// Rebuilds the typed result from a generic one by parsing its serialized return data.
        /// </summary>
        internal ApplyStateStringFunctionResult(FunctionResult genericResult)
            : base(genericResult)
        {
            // Empty or missing return data becomes an empty dictionary, so ReturnedData is never
            // null on this path; text that is not a JSON object fails with a format error instead.
            ReturnedData = string.IsNullOrEmpty(SerializedReturnData) ? new Dictionary<string, object>() : Utilities.Deserialize<Dictionary<string, object>>(SerializedReturnData);
        }

        /// <summary>
        /// Converts an instance of <see cref="FunctionResult"/> to <see cref="ApplyStateStringFunctionResult"/>.
        /// </summary>
        /// <param name="genericResult">An instance of <see cref="FunctionResult"/>.</param>
        /// <returns>An instance of <see cref="ApplyStateStringFunctionResult"/>.</returns>
        /// <exception cref="FormatException">Thrown when the result structure is invalid and cannnot be converted to <see cref="ApplyStateStringFunctionResult"/>.</exception>
        public static ApplyStateStringFunctionResult GetSpecificResult(FunctionResult genericResult)
        {
            // Parse failures with FormatNotRecognized surface to callers as FormatException.
            return Utilities.GetSpecificType(genericResult, x => new ApplyStateStringFunctionResult(x));
        }

        #region FunctionResult

        /// <summary>
        /// The values returned by the request processor module.
        /// </summary>
        public Dictionary<string, object> ReturnedData { get; private set; }

        #endregion FunctionResult
    }
}

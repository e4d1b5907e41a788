namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Represents the result of a function execution.
    /// </summary>
    public class FunctionResult
    {
        /// <summary>
        /// Initializes a new instance of the FunctionResult class.
        /// </summary>
        /// <param name="serializedReturnData">The function's return data as a serialized string.</param>
        /// <param name="statusCode">The status of job execution.</param>
        /// <param name="success">Indicates whether the function completed successfully.</param>
        /// <param name="returnCode">The return code for the function.</param>
        public FunctionResult(string serializedReturnData, ErrorCode statusCode, bool success, int? returnCode)
        {
            SerializedReturnData = serializedReturnData;
            StatusCode = statusCode;
            Success = success;
            ReturnCode = returnCode;
        }

        /// <summary>
        /// Initializes a new instance of the FunctionResult class from another FunctionResult instance.
        /// </summary>
        /// <param name="other">The FunctionResult to copy the values from.</param>
        public FunctionResult(FunctionResult other)
        {
            // This copies values only; other must not be null. SerializedReturnData is a string,
            // so sharing it between copies is harmless.
            SerializedReturnData = other.SerializedReturnData;
            StatusCode = other.StatusCode;
            Success = other.Success;
            ReturnCode = other.ReturnCode;
        }

        /// <summary>
        /// Used by Job parsing; properties are set through the internal setters afterwards, and
        /// StatusCode stays at the enum's zero value until then.
        /// </summary>
        internal FunctionResult()
        {
        }

        /// <summary>
        /// The function's return data as a serialized string.
        /// </summary>
        public string SerializedReturnData { get; internal set; }

        /// <summary>
        /// The status of job execution.
        /// </summary>
        public ErrorCode StatusCode { get; internal set; }

        /// <summary>
        /// Indicates whether the function completed successfully.
        /// </summary>
        public bool Success { get; internal set; }

        /// <summary>
        /// The return code for the function.
        /// </summary>
        public int? ReturnCode { get; internal set; }
    }
}

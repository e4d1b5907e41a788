namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// MatlabError is an enum representing various MatlabComExceptions and that are returned via  Result.Code.
    /// </summary>
    /// <remarks>These enum values GUIDs are generated under the error code system.</remarks>
    public enum MatlabError : int
    {
        /// <summary>
        /// No error was seen from the Matlab Function Execution
        /// </summary>
        NoError = 0,
        /// <summary>
        /// Unknown Failure running Matlab Function.
        /// </summary>
        UnknownError = -316999,
        /// <summary>
        /// Failed to start the Matlab Engine Server.
        /// </summary>
        ServerInitError = -316998,
        /// <summary>
        /// Unable to convert native LV type to corresponding Matlab Com Type.
        /// </summary>
        ConvertToComDataError = -316997,
        /// <summary>
        /// Unable to convert Matlab Com Type to native LV type.
        /// </summary>
        ConvertToLVDataError = -316996,
        /// <summary>
        /// The file is missing.
        /// </summary>
        FileMissing = -316995,
        /// <summary>
        /// The is an error from running the Matlab Function
        /// </summary>
        ErrorDuringExecutionDeprecated = -316994,
        /// <summary>
        /// Some MATLAB exception that isn't handled specifically
        /// </summary>
        MatlabUnexpectedError = -316989,
        /// <summary>
        /// MATLAB exception occurred while setting a variable
        /// </summary>
        MatlabSetVariableError = -316988,
        /// <summary>
        /// MATLAB exception occurred while getting a variable
        /// </summary>
        MatlabGetVariableError = -316987,
        /// <summary>
        /// MATLAB exception occurred while running User File
        /// </summary>
        MatlabUserFileError = -316986,
    }
}

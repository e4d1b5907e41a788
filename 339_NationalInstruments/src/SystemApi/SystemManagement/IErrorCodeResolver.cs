namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Interface for resolving an error code to a string
    /// </summary>
    public interface IErrorCodeResolver
    {
        /// <summary>
        /// Interprets the given error code and converts it to a string  
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <returns>string representing the error code</returns>
        string ResolveErrorCodeToString(int errorCode);
    }
}

namespace NationalInstruments.Web.RalmeMex.Base
{
    /// <summary>
    /// Callback delegate to return the status of a service request.
    /// </summary>
    /// <typeparam name="T">The type of the results returned by the service. May be anything, including
    /// custom XML binding types.</typeparam>
    /// <param name="args">The <see cref="ServiceCompletedArgs{T}"/> object.</param>
    public delegate void ServiceCompletedAction<T>(ServiceCompletedArgs<T> args);

    /// <summary>
    /// Enumerates any service specific Status Subcodes that are supported.
    /// </summary>
    public enum StatusSubcodes
    {
        /// <summary>
        /// No subcode.
        /// </summary>
        None,

        /// <summary>
        /// The project failed to compile.
        /// </summary>
        CompilationFailed,

        /// <summary>
        /// The session provided was not valid any longer.
        /// </summary>
        ExpiredSession,

        /// <summary>
        /// The request failed because the license is not valid.
        /// </summary>
        NoValidLicense,
    }
}

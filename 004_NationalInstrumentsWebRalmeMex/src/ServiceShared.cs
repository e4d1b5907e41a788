using System;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// Provides the results of a service call to the client.
    /// </summary>
    /// <typeparam name="T">The type of the result passed to the method.</typeparam>
    /// <param name="result">The result of the service call.</param>
    /// <param name="error">The exception that resulted from the service call.</param>
    public delegate void ServiceComplete<T>(T result, Exception error);

    /// <summary>
    /// Enumeration describing various error codes that may be returned by various
    /// services. Each service uses only a subset of these defined in the Services XML.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// Default error state.
        /// </summary>
        None,

        /// <summary>
        /// the service received a request but internally something unexpected happened
        /// </summary>
        InternalError,

        /// <summary>
        /// provided username/password are invalid
        /// </summary>
        NotAuthenticated,

        /// <summary>
        /// user doesn't have rights to perform requested action
        /// </summary>
        NotAuthorized,

        /// <summary>
        /// the service is currently restricted to community members with beta access and the provided user doesn't have beta access
        /// </summary>
        NoBetaAccess,

        /// <summary>
        /// the project provided is incorrect either because it doesn't exist or due to insufficient permissions
        /// </summary>
        ProjectNotFound,

        /// <summary>
        /// the project provided doesn't have a file corresponding to the RTEntryPoint (or filename) provided
        /// </summary>
        FileNotFound,

        /// <summary>
        /// unable to compile project
        /// </summary>
        CompilationFailed,

        /// <summary>
        /// unable to deploy project to thin client
        /// </summary>
        DeployThinClientFailed,

        /// <summary>
        /// the user name or password (or the remember me token) given to sign in was not accepted
        /// </summary>
        InvalidUserNameOrPassword,

        /// <summary>
        /// the session (or the remember me token) given to sign in has expired
        /// </summary>
        ExpiredSession,
    }
}

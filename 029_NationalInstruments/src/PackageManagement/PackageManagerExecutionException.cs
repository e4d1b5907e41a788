using System;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Core;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Thrown when the package manager (its command line, its session or one of its requests) fails.
    /// </summary>
    public class PackageManagerExecutionException : UserVisibleException
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public PackageManagerExecutionException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates the exception with its message and the failure that caused it.
        /// </summary>
        public PackageManagerExecutionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates the exception for a failure of a package manager session.
        /// </summary>
        public PackageManagerExecutionException(string message, Exception innerException, PackageManager packageManager)
            : base(message, innerException)
        {
            PackageManager = packageManager;
        }

        /// <summary>
        /// Gets the session that failed, if any.
        /// </summary>
        public PackageManager PackageManager { get; }

        /// <summary>
        /// Gets the message of the failure as the user is shown it (<see cref="UserVisibleException.UserVisibleMessage"/>).
        /// </summary>
        public string UserVisibleErrorMessage => UserVisibleMessage;
    }
}

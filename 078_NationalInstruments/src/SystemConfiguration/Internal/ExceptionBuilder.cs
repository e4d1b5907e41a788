using System;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SystemConfiguration.Internal
{
    /// <summary>
    /// Factory for building exceptions.
    /// </summary>
    class ExceptionBuilder
    {
        #region Fields

        /// <summary>
        /// Not read by any code in this file.
        /// </summary>
        protected const int StackFramesToSkip = 2;

        #endregion Fields

        /// <summary>
        /// Checks the SysCfg error code and throws the SystemConfigurationException.
        /// </summary>
        /// <param name="status">The status code returned from the SysCfg function.</param>
        /// <exception cref="SystemConfigurationException">Thrown if the <paramref name="status"/> 
        /// is less than zero.</exception>
        public static void CheckErrorAndThrow(int status)
        {
            // A zero handle asks for the status description without tying it to any object.
            CheckErrorAndThrow(status, System.IntPtr.Zero);
        }

        /// <summary>
        /// Checks the SysCfg error code and throws the SystemConfigurationException.
        /// </summary>
        /// <param name="status">The status code returned from the SysCfg function.</param>
        /// <param name="handle">The handle to the object that the error occurred on.</param>
        /// <exception cref="SystemConfigurationException">Thrown if the <paramref name="status"/> 
        /// is less than zero.</exception>
        public static void CheckErrorAndThrow(int status, SessionHandle handle)
        {
            // DangerousGetHandle does not add a reference, so the SessionHandle must stay alive
            // until the message has been fetched.
            CheckErrorAndThrow(status, handle.DangerousGetHandle());
        }

        /// <summary>
        /// Checks the sys cfg error and throws.
        /// </summary>
        /// <param name="status">The status code returned from the SysCfg function.</param>
        /// <param name="sessionHandle">Session handle</param>
        /// <param name="brokenDependencies">The list of broken dependencies.</param>
        /// <exception cref="SystemConfigurationException">Thrown if the <paramref name="status"/> 
        /// is less than zero.</exception>
        public static void CheckErrorAndThrow(int status, SessionHandle sessionHandle, DependencyEnumeratorHandle brokenDependencies)
        {
            // Zero and positive statuses pass silently, so native warnings never throw.
            if (status < 0)
            {
                // An invalid enumerator means the failure named no broken dependencies, so control
                // falls through to the plain exception.
                if (!brokenDependencies.IsInvalid)
                {
                    // The collection is built before the message so the dependencies are captured
                    // while the enumerator handle is still in use.
                    var dependencies = new DependencyCollection(brokenDependencies, sessionHandle);

                    string message = GetErrorMessage(status, sessionHandle.DangerousGetHandle());
                    var ex = new BrokenDependenciesException(message, status, dependencies);
                    throw Trace(ex);
                }

                // This runs only when the enumerator is invalid, because the branch above always
                // throws.
                CheckErrorAndThrow(status, sessionHandle.DangerousGetHandle());
            }
        }

        /// <summary>
        /// Checks the success and throws a SysCfgException and uses a detailed description instead of what is returned from the NI-SysCfg api.
        /// </summary>
        /// <param name="status">The status code returned from the SysCfg function.</param>
        /// <param name="sessionHandle">The session handle.</param>
        /// <param name="detailedDescription">The detailed description to use in place of the message returned from NISysCfgGetStatusDescription</param>
        /// <exception cref="SystemConfigurationException">Thrown if the <paramref name="status"/> 
        /// is less than zero.</exception>
        public static void CheckErrorAndThrow(int status, SessionHandle sessionHandle, string detailedDescription)
        {
            // The caller's description is kept alongside the native message, not substituted for
            // it; FailedOperationException receives both.
            if (status < 0)
            {
                string message = GetErrorMessage(status, sessionHandle.DangerousGetHandle());
                var ex = new FailedOperationException(message, status, detailedDescription);
                throw Trace(ex);
            }
        }

        /// <summary>
        /// Checks the error and throws.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <param name="handle">The handle.</param>
        private static void CheckErrorAndThrow(int status, IntPtr handle)
        {
            // Every public overload ends up here or repeats this same negative-status test.
            if (status < 0)
            {
                throw SystemConfigurationError(status, handle);
            }
        }

        /// <summary>
        /// Throws the exception.
        /// </summary>
        /// <param name="e">The exception to throw.</param>
        /// <returns>The thrown exception.</returns>
        protected static Exception Trace(Exception e)
        {
            // Returns rather than throws so callers write "throw Trace(...)", letting the compiler
            // see the throw at the call site. This is the single hook every exception passes
            // through.
            return e;
        }

        /// <summary>
        /// Creates a shared classes runtime error.
        /// </summary>
        /// <param name="error">The shared classes runtime error code.</param>
        /// <param name="handle">The handle.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception SystemConfigurationError(int error, IntPtr handle)
        {
            string message = GetErrorMessage(error, handle);

            return Trace(new SystemConfigurationException(message, error));
        }

        /// <summary>
        /// Throws an ArgumentNullException.
        /// </summary>
        /// <param name="argumentName">Name of the argument.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception ArgumentNull(string argumentName)
        {
            return Trace(new ArgumentNullException(argumentName));
        }

        /// <summary>
        /// Throws an IndexOutOfRangeException.
        /// </summary>
        /// <returns>The exception to throw.</returns>
        public static Exception IndexOutOfRange()
        {
            return IndexOutOfRange("Value must be non-negative and less than the size of the collection.");
        }

        /// <summary>
        /// Throws an IndexOutOfRangeException.
        /// </summary>
        /// <param name="message">The message to include.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception IndexOutOfRange(string message)
        {
            return Trace(new IndexOutOfRangeException(message));
        }

        /// <summary>
        /// Throws an ObjectDisposedException.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception ObjectDisposed(string typeName)
        {
            return Trace(new ObjectDisposedException(typeName));
        }

        /// <summary>
        /// Throws an ObjectDisposedException.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception ObjectDisposed(object obj)
        {
            // A null object still yields an ObjectDisposedException, with an empty type name.
            return Trace(new ObjectDisposedException(obj != null ? obj.GetType().FullName : string.Empty));
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        /// <returns>The exception to throw.</returns>
        public static Exception MethodNotSupported()
        {
            return NotSupported("The method or operation is not supported.");
        }

        /// <summary>
        /// Throws a NotSupportedException.
        /// </summary>
        /// <param name="message">The message to include.</param>
        /// <returns>The exception to throw.</returns>
        public static Exception NotSupported(string message)
        {
            return Trace(new NotSupportedException(message));
        }

        // One thing to be aware of: SysCfg can only access one
        // detailed error message per thread id at a time. Users should beware
        // of the multithreaded code they write so that this is not a problem.
        private static string GetErrorMessage(int error, IntPtr handle)
        {
            // Any failure while fetching or marshaling the description turns into a fixed message,
            // so error reporting itself never throws.
            string message;
            try
            {
                IntPtr messageBuffer;
                // The native call's own status is ignored; only an exception from the call or from
                // marshaling reaches the fallback.
                NativeMethods.NISysCfgGetStatusDescription(handle, error, out messageBuffer);
                // The buffer belongs to the native side and is freed inside MarshalStringAndFree.
                message = SysCfgUtil.MarshalStringAndFree(messageBuffer);
            }
            catch (Exception)
            {
                message = string.Format(CultureInfo.InvariantCulture, "Could not get error message.");
            }

            return message;
        }
    }
}

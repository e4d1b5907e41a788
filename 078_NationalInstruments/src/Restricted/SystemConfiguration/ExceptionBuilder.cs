/*
 * Turns negative native status codes into managed exceptions, and builds the standard argument,
 * index, disposal and not-supported exceptions. Each CheckErrorAndThrow overload returns quietly
 * for zero or positive status. For negative status it fetches a description from the native
 * library, through the session pointer when one is given, and throws SystemConfigurationException
 * or a more specific subclass. Every exception passes through Trace, which returns it unchanged,
 * so callers write throw ExceptionBuilder.X(...).
 */
using System;
using System.Globalization;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.Restricted.SystemConfiguration
{
    internal class ExceptionBuilder
    {
        protected const int StackFramesToSkip = 2;

        /// <summary>
        /// Passes a zero pointer, so the description lookup runs without a session.
        /// </summary>
        public static void CheckErrorAndThrow(int status)
        {
            CheckErrorAndThrow(status, IntPtr.Zero, null);
        }

        public static void CheckErrorAndThrow(int status, SessionHandle handle)
        {
            CheckErrorAndThrow(status, handle.DangerousGetHandle());
        }

        public static void CheckErrorAndThrow(int status, SessionHandle handle, Exception inner)
        {
            CheckErrorAndThrow(status, handle.DangerousGetHandle(), inner);
        }

        /// <summary>
        /// A nonnegative status returns without touching either handle.
        /// </summary>
        public static void CheckErrorAndThrow(int status, SessionHandle sessionHandle, DependencyEnumeratorHandle brokenDependencies)
        {
            if (status < 0)
            {
                // A valid enumerator means the native call reported which dependencies broke, so
                // the error becomes a BrokenDependenciesException carrying them; otherwise the
                // generic path is used.
                if (!brokenDependencies.IsInvalid)
                {
                    DependencyCollection dependencyCollection = new DependencyCollection(brokenDependencies, sessionHandle);
                    string errorMessage = GetErrorMessage(status, sessionHandle.DangerousGetHandle());
                    BrokenDependenciesException exception = new BrokenDependenciesException(errorMessage, status, dependencyCollection);

                    throw Trace(exception);
                }
                else
                {
                    CheckErrorAndThrow(status, sessionHandle.DangerousGetHandle());
                }
            }
        }

        /// <summary>
        /// Same check as the generic path, but it throws a FailedOperationException that carries
        /// the caller's detail string along with the native description.
        /// </summary>
        public static void CheckErrorAndThrow(int status, SessionHandle sessionHandle, string detailedDescription)
        {
            if (status < 0)
            {
                string errorMessage = GetErrorMessage(status, sessionHandle.DangerousGetHandle());
                FailedOperationException exception = new FailedOperationException(errorMessage, status, detailedDescription);

                throw Trace(exception);
            }
        }

        /// <summary>
        /// Shared core for the overloads that take a session handle, with inner defaulting to null.
        /// </summary>
        private static void CheckErrorAndThrow(int status, IntPtr handle, Exception inner = null)
        {
            if (status < 0)
            {
                throw SystemConfigurationError(status, handle, inner);
            }
        }

        protected static Exception Trace(Exception e)
        {
            return e;
        }

        private static Exception SystemConfigurationError(int error, IntPtr handle, Exception inner = null)
        {
            string message = GetErrorMessage(error, handle);

            // Both branches end with HResult equal to the status: the int constructor casts to
            // ErrorCode and forwards to the same three-argument constructor that the inner branch
            // calls directly.
            SystemConfigurationException ex =
                inner != null
                ? new SystemConfigurationException(message, inner, (ErrorCode)error)
                : new SystemConfigurationException(message, error);

            return Trace(ex);
        }

        public static Exception ArgumentNull(string argumentName)
        {
            return Trace(new ArgumentNullException(argumentName));
        }

        public static Exception IndexOutOfRange()
        {
            return IndexOutOfRange("Value must be non-negative and less than the size of the collection.");
        }

        public static Exception IndexOutOfRange(string message)
        {
            return Trace(new IndexOutOfRangeException(message));
        }

        public static Exception ObjectDisposed(string typeName)
        {
            return Trace(new ObjectDisposedException(typeName));
        }

        public static Exception ObjectDisposed(object obj)
        {
            // A null argument gives an empty type name instead of a NullReferenceException.
            return Trace(new ObjectDisposedException(obj != null ? obj.GetType().FullName : String.Empty));
        }

        public static Exception MethodNotSupported()
        {
            return NotSupported("The method or operation is not supported.");
        }

        public static Exception NotSupported(string message)
        {
            return Trace(new NotSupportedException(message));
        }

        /// <summary>
        /// Never throws, because any failure in the native lookup or in marshaling yields the fixed
        /// fallback text.
        /// </summary>
        private static string GetErrorMessage(int error, IntPtr handle)
        {
            string detailedString;

            try
            {
                IntPtr pStr = IntPtr.Zero;
                // The returned pointer is copied into a managed string and released by
                // MarshalStringAndFree.
                NativeMethods.NISysCfgGetStatusDescription(handle, error, out pStr);
               
                detailedString = SysCfgUtil.MarshalStringAndFree(pStr);
            }
            catch (Exception)
            {
                detailedString = String.Format(CultureInfo.InvariantCulture, "Could not get error message.");
            }

            return detailedString;
        }
    }
}

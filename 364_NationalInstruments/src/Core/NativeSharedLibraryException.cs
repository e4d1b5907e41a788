using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A native shared library could not be loaded; <see cref="ErrorCode"/> is the Win32 error code.
    /// </summary>
    [Serializable]
    public class NativeSharedLibraryException : Exception
    {
        /// <summary>
        /// Creates the exception with its message and the Win32 error code.
        /// </summary>
        public NativeSharedLibraryException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Gets the Win32 error code of the failure.
        /// </summary>
        public int ErrorCode { get; }
    }
}

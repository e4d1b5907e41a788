using System;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// A failed request to Systems Management Server or a malformed answer; its HResult is the error code.
    /// </summary>
    public class SystemsManagementException : Exception
    {
        public SystemsManagementException(ErrorCode errorCode)
            : this(errorCode, "Systems Management error " + errorCode + ".")
        {
        }

        public SystemsManagementException(ErrorCode errorCode, string message)
            : this(errorCode, message, null)
        {
        }

        public SystemsManagementException(ErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
            HResult = (int)errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }
    }
}

using System;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// An error that a service call reports, with its <see cref="ErrorCode"/>.
    /// </summary>
    public class ServiceException : Exception
    {
        public ServiceException(string message, ErrorCode errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ServiceException(string message, Exception innerException, ErrorCode errorCode)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }
    }
}

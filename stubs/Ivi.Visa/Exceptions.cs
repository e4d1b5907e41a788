// Stand-in for Ivi.Visa (IVI Foundation VISA.NET shared components): the exceptions that
// NationalInstruments.Visa throws.
using System;

namespace Ivi.Visa
{
    [Serializable]
    public class VisaException : Exception
    {
        public VisaException(string message)
            : base(message)
        {
        }

        public VisaException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A failure that the native VISA library reported with an error status.</summary>
    [Serializable]
    public class NativeVisaException : VisaException
    {
        public NativeVisaException(int errorCode, string message)
            : base(message)
        {
            ErrorCode = errorCode;
            HResult = errorCode;
        }

        public int ErrorCode { get; private set; }
    }

    /// <summary>An I/O operation timed out; carries the bytes that were transferred before it did.</summary>
    [Serializable]
    public class IOTimeoutException : VisaException
    {
        public IOTimeoutException(long actualCount, byte[] receivedData)
            : base("Timeout expired before operation completed.")
        {
            ActualCount = actualCount;
            ReceivedData = receivedData;
        }

        public long ActualCount { get; private set; }

        /// <summary>The bytes received before the timeout, or null when none were.</summary>
        public byte[] ReceivedData { get; private set; }
    }
}

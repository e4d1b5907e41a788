using System;

namespace NationalInstruments.BRAROLIN
{
    /// <summary>
    /// A driver error with its code and the transfer count of the call that failed.
    /// </summary>
    public class GpibException : Exception
    {
        private readonly GpibError _errorCode;
        private readonly int _count;

        public GpibException(string message, GpibError errorCode, int count)
            : base(message)
        {
            _errorCode = errorCode;
            _count = count;
        }

        public GpibError ErrorCode
        {
            get { return _errorCode; }
        }

        public int Count
        {
            get { return _count; }
        }
    }
}

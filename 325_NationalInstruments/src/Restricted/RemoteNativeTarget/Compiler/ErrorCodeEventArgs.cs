/*
 * Event arguments that carry a single integer error code, fixed at construction and read through
 * ErrorCode.
 */
using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class ErrorCodeEventArgs : EventArgs
    {
        private readonly int _errorCode;

        public ErrorCodeEventArgs(int errorCode)
        {
            _errorCode = errorCode;
        }

        public int ErrorCode
        {
            get { return _errorCode; }
        }
    }
}

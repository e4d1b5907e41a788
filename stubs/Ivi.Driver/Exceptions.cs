// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the exceptions the drivers throw.
using System;

namespace Ivi.Driver
{
    /// <summary>An error an IVI-C driver reported, with its status code.</summary>
    public class IviCDriverException : Exception
    {
        public IviCDriverException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>The status code the driver returned.</summary>
        public int ErrorCode { get; }
    }

    /// <summary>The driver or instrument does not support the operation.</summary>
    public class OperationNotSupportedException : Exception
    {
        public OperationNotSupportedException()
            : base("The operation is not supported.")
        {
        }

        public OperationNotSupportedException(string message)
            : base(message)
        {
        }

        public OperationNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A repeated-capability selector is not valid.</summary>
    public class SelectorNameException : Exception
    {
        public SelectorNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation needs a repeated-capability selector and none was given.</summary>
    public class SelectorNameRequiredException : Exception
    {
        public SelectorNameRequiredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation did not complete within the time allowed.</summary>
    public class MaxTimeExceededException : Exception
    {
        public MaxTimeExceededException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation is not allowed in the session's simulation state.</summary>
    public class SimulationStateException : Exception
    {
        public SimulationStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

// Stand-in for the IVI Foundation's IVI.NET shared components (Ivi.Driver): the exceptions the drivers throw.
using System;

namespace Ivi.Driver
{
    /// <summary>An error an IVI-C driver reported, with its status code.</summary>
    public class IviCDriverException : Exception
    {
        public IviCDriverException(string message)
            : base(message)
        {
        }

        public IviCDriverException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public IviCDriverException(string message, Exception innerException)
            : base(message, innerException)
        {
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
        public SelectorNameException(string message)
            : base(message)
        {
        }

        public SelectorNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation needs a repeated-capability selector and none was given.</summary>
    public class SelectorNameRequiredException : Exception
    {
        public SelectorNameRequiredException(string message)
            : base(message)
        {
        }

        public SelectorNameRequiredException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation did not complete within the time allowed.</summary>
    public class MaxTimeExceededException : Exception
    {
        public MaxTimeExceededException(string message)
            : base(message)
        {
        }

        public MaxTimeExceededException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation is not allowed in the session's simulation state.</summary>
    public class SimulationStateException : Exception
    {
        public SimulationStateException(string message)
            : base(message)
        {
        }

        public SimulationStateException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The instrument could not be reset.</summary>
    public class ResetFailedException : Exception
    {
        public ResetFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A file the driver read is not in the format it expects.</summary>
    public class FileFormatException : Exception
    {
        public FileFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The instrument did not identify itself as one the driver supports.</summary>
    public class IdQueryFailedException : Exception
    {
        public IdQueryFailedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The instrument reported an error in its status.</summary>
    public class InstrumentStatusException : Exception
    {
        public InstrumentStatusException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>An option of the option string has a value the driver does not accept.</summary>
    public class InvalidOptionValueException : Exception
    {
        public InvalidOptionValueException(string message)
            : base(message)
        {
        }

        public InvalidOptionValueException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The instrument did not answer within the I/O timeout.</summary>
    public class IOTimeoutException : Exception
    {
        public IOTimeoutException(string message)
            : base(message)
        {
        }

        public IOTimeoutException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>Communication with the instrument failed.</summary>
    public class IOException : Exception
    {
        public IOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The operation cannot start while another one is pending.</summary>
    public class OperationPendingException : Exception
    {
        public OperationPendingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The option string lacks an option the driver needs.</summary>
    public class OptionMissingException : Exception
    {
        public OptionMissingException(string message)
            : base(message)
        {
        }

        public OptionMissingException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A repeated-capability selector is not well formed.</summary>
    public class SelectorFormatException : Exception
    {
        public SelectorFormatException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public SelectorFormatException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A repeated-capability selector does not follow the hierarchy of the capabilities.</summary>
    public class SelectorHierarchyException : Exception
    {
        public SelectorHierarchyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A range in a repeated-capability selector is not valid.</summary>
    public class SelectorRangeException : Exception
    {
        public SelectorRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A software trigger was sent while the trigger source is not software.</summary>
    public class TriggerNotSoftwareException : Exception
    {
        public TriggerNotSoftwareException(string message)
            : base(message)
        {
        }

        public TriggerNotSoftwareException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The instrument gave a response the driver cannot interpret.</summary>
    public class UnexpectedResponseException : Exception
    {
        public UnexpectedResponseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>The option string names an option the driver does not know.</summary>
    public class UnknownOptionException : Exception
    {
        public UnknownOptionException(string message)
            : base(message)
        {
        }

        public UnknownOptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A physical name is not one the instrument has.</summary>
    public class UnknownPhysicalNameException : Exception
    {
        public UnknownPhysicalNameException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>A value is outside the range the driver or instrument accepts.</summary>
    public class OutOfRangeException : ArgumentOutOfRangeException
    {
        public OutOfRangeException(string message)
            : this(message, (Exception)null)
        {
        }

        public OutOfRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public OutOfRangeException(string paramName, object actualValue, string message)
            : base(paramName, actualValue, message)
        {
        }
    }

    /// <summary>The driver or instrument does not support a value it was given.</summary>
    public class ValueNotSupportedException : Exception
    {
        public ValueNotSupportedException(string message)
            : base(message)
        {
        }

        public ValueNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>An instance of the underlying driver could not be created.</summary>
    public class ClassCreationException : Exception
    {
        public ClassCreationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

using NationalInstruments.Core;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the error that occurs when the hardware for a requested system
    /// is not available locally.
    /// </summary>
    [StableApi]
    [Serializable]
    public class AvailableHardwareNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotFoundException"/>
        /// class.
        /// </summary>
        public AvailableHardwareNotFoundException()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotFoundException"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A string message describing the error condition.
        /// </param>
        public AvailableHardwareNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotFoundException"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A string message describing the error condition.
        /// </param>
        /// <param name="exception">
        /// An exception to report as the inner exception.
        /// </param>
        public AvailableHardwareNotFoundException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotFoundException"/>
        /// class.
        /// </summary>
        /// <param name="missingDriver">
        /// A <see cref="HardwareDriverPackageInfo"/> with the info of the missing driver.
        /// </param>
        public AvailableHardwareNotFoundException(HardwareDriverPackageInfo missingDriver)
            : base(string.Empty)
        {
            // Message stays empty. The missing driver is the payload for this case.
            MissingDriver = missingDriver;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotFoundException"/>
        /// class using the specified serialization info and streaming context.
        /// </summary>
        /// <param name="info">
        /// An object describing the contextual information required to serialize the object.
        /// </param>
        /// <param name="context">
        /// An object describing the context of the source or destination.
        /// </param>
        protected AvailableHardwareNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the <see cref="HardwareDriverPackageInfo"/> with the info of the missing driver.
        /// </summary>
        public HardwareDriverPackageInfo MissingDriver { get; }
    }
}

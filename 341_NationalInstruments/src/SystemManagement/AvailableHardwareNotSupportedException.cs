using NationalInstruments.Core;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents the error that occurs when the hardware for a requested system
    /// is not supported by the current software and operating system version.
    /// </summary>
    [Serializable]
    public class AvailableHardwareNotSupportedException : AvailableHardwareNotFoundException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class.
        /// </summary>
        public AvailableHardwareNotSupportedException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A string message describing the error condition.
        /// </param>
        public AvailableHardwareNotSupportedException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class.
        /// </summary>
        /// <param name="message">
        /// A string message describing the error condition.
        /// </param>
        /// <param name="exception">
        /// An exception to report as the inner exception.
        /// </param>
        public AvailableHardwareNotSupportedException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class.
        /// </summary>
        /// <param name="hardwareInfo">
        /// An <see cref="AvailableHardwareInfo"/> with the info of the hardware that
        /// the exception is being thrown for.
        /// </param>
        public AvailableHardwareNotSupportedException(AvailableHardwareInfo hardwareInfo)
        {
            // HardwareInfo is required by this overload. Message is left at the empty string set
            // by the base parameterless constructor.
            Verifier.VerifyArgumentIsNotNull(hardwareInfo, "hardwareInfo");
            HardwareInfo = hardwareInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class.
        /// </summary>
        /// <param name="hardwareInfo">
        /// An <see cref="AvailableHardwareInfo"/> with the info of the hardware that
        /// the exception is being thrown for.
        /// </param>
        /// <param name="missingDriver">
        /// A <see cref="HardwareDriverPackageInfo"/> with the info of the missing driver.
        /// </param>
        public AvailableHardwareNotSupportedException(AvailableHardwareInfo hardwareInfo, HardwareDriverPackageInfo missingDriver) : base(missingDriver)
        {
            // The base constructor has already stored the missing driver before this null check
            // runs.
            Verifier.VerifyArgumentIsNotNull(missingDriver, "missingDriver");
            Verifier.VerifyArgumentIsNotNull(hardwareInfo, "hardwareInfo");
            HardwareInfo = hardwareInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableHardwareNotSupportedException"/>
        /// class using the specified serialization info and streaming context.
        /// </summary>
        /// <param name="info">
        /// An object describing the contextual information required to serialize the object.
        /// </param>
        /// <param name="context">
        /// An object describing the context of the source or destination.
        /// </param>
        protected AvailableHardwareNotSupportedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets the <see cref="AvailableHardwareInfo"/> with the info of the hardware
        /// that the exception is being thrown for.
        /// </summary>
        public AvailableHardwareInfo HardwareInfo { get; }
    }
}

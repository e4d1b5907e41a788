/*
 * Collects static factory methods that each construct one System or IVI driver exception from a
 * description and, where given, an inner exception or error code. Each returns the result as
 * Exception, so a caller writes throw with it.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    internal class FgenExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// The ArgumentNullException, ArgumentOutOfRangeException and ArgumentException
        /// constructors that take an inner exception treat description as the message, so no
        /// parameter name is set.
        /// </summary>
        internal static Exception ArgumentNull(string description, Exception innerException) => new ArgumentNullException(description, innerException);

        internal static Exception ArgumentOutOfRange(string description, Exception innerException) => new ArgumentOutOfRangeException(description, innerException);

        internal static Exception InvalidArgument(string description, Exception innerException) => new ArgumentException(description, innerException);

        /// <summary>
        /// The native error code travels with the exception alongside its description.
        /// </summary>
        internal static Exception IviCDriver(string description, int errorCode) => new Ivi.Driver.IviCDriverException(description, errorCode);

        /// <summary>
        /// Three overloads cover no message, a message, and a message with an inner exception.
        /// </summary>
        internal static Exception OperationNotSupported() => new Ivi.Driver.OperationNotSupportedException();
        internal static Exception OperationNotSupported(string description) => new Ivi.Driver.OperationNotSupportedException(description);
        internal static Exception OperationNotSupported(string description, Exception innerException) => new Ivi.Driver.OperationNotSupportedException(description, innerException);

        internal static Exception OverflowException(string description, Exception innerException) => new OverflowException(description, innerException);

        internal static Exception SelectorName(string description, Exception innerException) => new Ivi.Driver.SelectorNameException(description, innerException);

        internal static Exception SelectorNameRequired(string description, Exception innerException) => new Ivi.Driver.SelectorNameRequiredException(description, innerException);

        internal static Exception MaxTimeExceeded(string description, Exception innerException) => new Ivi.Driver.MaxTimeExceededException(description, innerException);

        /// <summary>
        /// Returns an Ivi.Driver.SimulationStateException.
        /// </summary>
        internal static Exception SimulationSateException(string description, Exception innerException) => new Ivi.Driver.SimulationStateException(description, innerException);
    }
}

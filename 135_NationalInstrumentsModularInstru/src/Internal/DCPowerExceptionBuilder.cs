/*
 * Each factory puts a description, and an inner exception where one is given, into a framework or
 * IVI.NET exception and returns it typed as Exception. IviCDriver is the exception: it keeps its
 * own type so callers can reach the status code. The argument, handle and disposed factories take
 * no description; their message is a fixed text from DCPowerResourceString, and only a parameter
 * or object name varies. Nothing here throws or logs; each call only constructs an exception.
 */
using System;
using Ivi.Driver;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    /// <summary>
    /// Builds the exceptions the driver throws. The methods return the exception rather than throw it, so call sites
    /// write "throw DCPowerExceptionBuilder.X(...)". Each IviDriverX kind is the IVI.NET XException.
    /// </summary>
    internal static class DCPowerExceptionBuilder
    {
        /// <summary>
        /// ArgumentNullException takes the parameter name first and the message second, the reverse
        /// of the ArgumentException order used for the handle error.
        /// </summary>
        internal static Exception ArgumentNull(string paramName) => new ArgumentNullException(paramName, DCPowerResourceString.ArgumentNull);

        internal static Exception ArgumentOutOfRange(string paramName) => new ArgumentOutOfRangeException(paramName, DCPowerResourceString.ArgumentOutOfRange);

        /// <summary>
        /// The description becomes the exception's message, not its FileName, which stays unset.
        /// </summary>
        internal static Exception FileNotFound(string description, Exception innerException) => new System.IO.FileNotFoundException(description, innerException);

        /// <summary>
        /// This is the same exception type as OperationNotValid, so a catch cannot tell the two
        /// apart by type; only the message differs.
        /// </summary>
        internal static Exception InvalidIAsyncResult(string description) => new InvalidOperationException(description);

        /// <summary>The parameter name is that of the session constructor that takes a handle.</summary>
        internal static Exception InvalidInstrumentHandle() => InvalidInstrumentHandle(null);

        /// <summary>
        /// Here the message comes first and the parameter name second; innerException is null when
        /// this is reached through the overload with no arguments.
        /// </summary>
        internal static Exception InvalidInstrumentHandle(Exception innerException) => new ArgumentException(DCPowerResourceString.InvalidInstrumentHandle, "instrumentHandle", innerException);

        internal static Exception IOException(string description, Exception innerException) => new System.IO.IOException(description, innerException);

        /// <summary>Keeps the native status code with the message so callers can inspect it.</summary>
        internal static IviCDriverException IviCDriver(string description, int errorCode) => new IviCDriverException(description, errorCode);

        /// <summary>
        /// Each two-argument IviDriverX factory passes description and innerException to the
        /// IVI.NET exception unchanged, adding no text of its own.
        /// </summary>
        internal static Exception IviDriverClassCreation(string description, Exception innerException) => new ClassCreationException(description, innerException);

        internal static Exception IviDriverInstrumentStatus(string description, Exception innerException) => new InstrumentStatusException(description, innerException);

        internal static Exception IviDriverInvalidOptionValue(string description, Exception innerException) => new InvalidOptionValueException(description, innerException);

        internal static Exception IviDriverMaxTimeExceeded(string description, Exception innerException) => new MaxTimeExceededException(description, innerException);

        /// <summary>
        /// This overload leaves InnerException null, for a failure with no underlying cause.
        /// </summary>
        internal static Exception IviDriverOperationNotSupported(string description) => new OperationNotSupportedException(description);

        internal static Exception IviDriverOperationNotSupported(string description, Exception innerException) => new OperationNotSupportedException(description, innerException);

        internal static Exception IviDriverOptionMissing(string description, Exception innerException) => new OptionMissingException(description, innerException);

        internal static Exception IviDriverOutOfRange(string description, Exception innerException) => new OutOfRangeException(description, innerException);

        internal static Exception IviDriverSelectorName(string description, Exception innerException) => new SelectorNameException(description, innerException);

        internal static Exception IviDriverSelectorNameRequired(string description, Exception innerException) => new SelectorNameRequiredException(description, innerException);

        internal static Exception IviDriverUnknownOption(string description, Exception innerException) => new UnknownOptionException(description, innerException);

        internal static Exception IviDriverValueNotSupported(string description, Exception innerException) => new ValueNotSupportedException(description, innerException);

        /// <summary>
        /// The framework adds the object name to the fixed closed-session text when it builds
        /// Message.
        /// </summary>
        internal static Exception ObjectDisposed(string objectName) => new ObjectDisposedException(objectName, DCPowerResourceString.ObjectDisposed);

        internal static Exception OperationNotValid(string description, Exception innerException) => new InvalidOperationException(description, innerException);
    }
}

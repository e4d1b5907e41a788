/*
 * Builds the exceptions this driver throws, mostly Ivi.Driver exception types plus a few standard
 * .NET ones. Most factories pass their text through GetCompleteErrorDescription, which puts a
 * resource prefix in front of it, while a few hand the text over untouched. Each method returns
 * the exception rather than throwing it, so callers write throw ScopeExceptionBuilder.X(...), as
 * ScopeParameterCheck does.
 */
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    using Ivi.Driver;
    using System;
    using System.Globalization;

    internal static class ScopeExceptionBuilder
    {
        /// <summary>
        /// Formats the message as "prefix: description" using the current culture. With the
        /// description "timeout", the result is the ExceptionMessagePrefix resource text, then a
        /// colon and a space, then "timeout".
        /// </summary>
        private static string GetCompleteErrorDescription(string errorDescription)
        {
            return string.Format(CultureInfo.CurrentCulture, "{0}: {1}", new object[] { ScopeResourceString.ExceptionMessagePrefix, errorDescription });
        }

        internal static Exception IviDriverSelectorFormat(string description)
        {
            return new SelectorFormatException(GetCompleteErrorDescription(description));
        }

        internal static Exception IviDriverSelectorFormat(string description, Exception innerException)
        {
            return new SelectorFormatException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverIOTimeout(string description, Exception innerException)
        {
            return new IOTimeoutException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverOperationNotSupported(string description)
        {
            return new OperationNotSupportedException(GetCompleteErrorDescription(description));
        }

        internal static Exception IviDriverOperationNotSupported(string description, Exception innerException)
        {
            return new OperationNotSupportedException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverOutOfRange(string description, Exception innerException)
        {
            return new OutOfRangeException(GetCompleteErrorDescription(description), innerException);
        }

        /// <summary>
        /// IviCDriverException is also the type that UncategorizedError below produces.
        /// </summary>
        internal static Exception IviCDriver(string description)
        {
            return new IviCDriverException(GetCompleteErrorDescription(description));
        }

        internal static Exception IviDriverValueNotSupported(string description, Exception innerException)
        {
            return new ValueNotSupportedException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverOptionMissing(string description, Exception innerException)
        {
            return new OptionMissingException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverInvalidOptionValue(string description, Exception innerException)
        {
            return new InvalidOptionValueException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverSelectorNameRequired(string description, Exception innerException)
        {
            return new SelectorNameRequiredException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverSelectorName(string description, Exception innerException)
        {
            return new SelectorNameException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception IviDriverUnknownOption(string description, Exception innerException)
        {
            return new UnknownOptionException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception FileNotFound(string description, Exception innerException)
        {
            return new System.IO.FileNotFoundException(GetCompleteErrorDescription(description), innerException);
        }

        internal static Exception OperationNotValid(string description)
        {
            return new InvalidOperationException(GetCompleteErrorDescription(description));
        }

        internal static Exception OperationNotValid(string description, Exception innerException)
        {
            return new InvalidOperationException(GetCompleteErrorDescription(description), innerException);
        }

        /// <summary>
        /// Delegates to IviCDriver, so uncategorized errors share the IviCDriverException type and
        /// the same prefixed message.
        /// </summary>
        internal static Exception UncategorizedError(string description)
        {
            return ScopeExceptionBuilder.IviCDriver(description);
        }

        internal static Exception IOException(string description, Exception innerException)
        {
            return new System.IO.IOException(GetCompleteErrorDescription(description), innerException);
        }

        /// <summary>
        /// The object name goes into ObjectDisposedException's name slot, and only the message gets
        /// the prefix.
        /// </summary>
        internal static Exception ObjectDisposed(string objectName)
        {
            return new ObjectDisposedException(objectName, GetCompleteErrorDescription(ScopeResourceString.ObjectDisposed));
        }

        /// <summary>
        /// The message comes from the ArgumentNull resource, with the prefix added; the caller
        /// supplies only the parameter name.
        /// </summary>
        internal static Exception ArgumentNull(string paramName)
        {
            return new ArgumentNullException(paramName, GetCompleteErrorDescription(ScopeResourceString.ArgumentNull));
        }

        /// <summary>
        /// No prefix is added here, so the message is used exactly as given.
        /// ScopeParameterCheck.ValidatePropertyNotNull uses this overload.
        /// </summary>
        internal static Exception ArgumentNull(string paramName, string message)
        {
            return new ArgumentNullException(paramName, message);
        }

        /// <summary>
        /// Here the first argument becomes ArgumentNullException's message, not its parameter name,
        /// because this constructor takes a message and an inner exception.
        /// </summary>
        internal static Exception ArgumentNull(string description, Exception innerException)
        {
            return new ArgumentNullException(GetCompleteErrorDescription(description), innerException);
        }

        /// <summary>
        /// Follows the same pattern as ArgumentNull(paramName): a fixed resource message with the
        /// prefix added.
        /// </summary>
        internal static Exception ArgumentOutOfRange(string paramName)
        {
            return new ArgumentOutOfRangeException(paramName, GetCompleteErrorDescription(ScopeResourceString.ArgumentOutOfRange));
        }

        /// <summary>
        /// Unlike most factories here, this one does not prefix the description.
        /// </summary>
        internal static Exception InvalidArgument(string description, string paramName)
        {
            return new ArgumentException(description, paramName);
        }

        internal static Exception InvalidInstrumentHandle(Exception ex)
        {
            // The parameter name is fixed to "instrumentHandle", whichever argument was actually
            // bad.
            return new ArgumentException(GetCompleteErrorDescription(ScopeResourceString.InvalidInstrumentHandle), "instrumentHandle", ex);
        }

        internal static Exception InvalidInstrumentHandle()
        {
            // Passes a null inner exception to the overload above.
            return ScopeExceptionBuilder.InvalidInstrumentHandle(null);
        }

        internal static Exception InvalidDataType(Type type)
        {
            // The type is joined to the resource text by string concatenation, which uses the
            // type's ToString, and the prefix is then added to the whole.
            return new InvalidOperationException(GetCompleteErrorDescription(ScopeResourceString.TypeNotSupported + type));
        }

        /// <summary>
        /// Produces the same exception type and message form as OperationNotValid(description).
        /// </summary>
        internal static Exception InvalidIAsyncResult(string description)
        {
            return new InvalidOperationException(GetCompleteErrorDescription(description));
        }
    }
}

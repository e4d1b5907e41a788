/*
 * Builds exceptions for the library but does not throw them: callers throw what comes back, as
 * ErrorChecker does with VisaError. Each factory wraps a fixed message, and for native lookup
 * failures it also keeps the original exception as the inner one. The result goes through
 * ExceptionBuilderBase.Trace or through its InvalidArgument and ArgumentOutOfRange helpers.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// Creates the exceptions of the VisaNS library; the general ones come from <see cref="ExceptionBuilderBase"/>.
    /// </summary>
    internal sealed class ExceptionBuilder : ExceptionBuilderBase
    {
        private static readonly string VisaNotFoundMessage = "The NI-VISA library cannot be found.  Either VISA is not installed, or VISA is improperly installed.";
        private static readonly string VisaOperationNotFoundMessage = "This operation is not available in the NI-VISA library currently installed on the system.";
        private static readonly string FormattedIoNotSupportedMessage = "The session does not support formatted I/O.";
        private static readonly string IndefiniteLengthFormatNotSupportedMessage = "Indefinite length block data is only supported when writing.";
        private static readonly string SizeOutOfRangeMessage = "The size must be greater than zero.";
        /// <summary>
        /// {0} takes the resource name and {1} the expected resource type.
        /// </summary>
        private static readonly string ResourceTypeMismatchMessage = "The resource {0} is not a {1} resource.";

        private ExceptionBuilder()
        {
        }

        /// <summary>
        /// Rewraps a missing native library with a message that names VISA, and keeps the original
        /// as InnerException.
        /// </summary>
        public static Exception VisaNotFound(DllNotFoundException inner)
        {
            return ExceptionBuilderBase.Trace(new DllNotFoundException(VisaNotFoundMessage, inner));
        }

        /// <summary>
        /// Raised when the installed library lacks an entry point; the original exception is kept
        /// as the inner one.
        /// </summary>
        public static Exception VisaOperationNotFound(EntryPointNotFoundException inner)
        {
            return ExceptionBuilderBase.Trace(new EntryPointNotFoundException(VisaOperationNotFoundMessage, inner));
        }

        /// <summary>
        /// A failing status of the native library, with its description.
        /// </summary>
        public static Exception VisaError(int status, string description)
        {
            // Casting status to VisaStatusCode keeps any int, so a code with no named member still
            // carries its number.
            return ExceptionBuilderBase.Trace(new VisaException(description, (VisaStatusCode)status));
        }

        public static Exception FormattedIoNotSupported(string argumentName)
        {
            return InvalidArgument(argumentName, FormattedIoNotSupportedMessage);
        }

        public static Exception IndefiniteLengthFormatNotSupported(string argumentName)
        {
            // argumentName is appended in parentheses, giving for example "…only supported when
            // writing. (format)".
            return ExceptionBuilderBase.Trace(new NotSupportedException(IndefiniteLengthFormatNotSupportedMessage + " (" + argumentName + ")"));
        }

        public static Exception SizeOutOfRange(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, SizeOutOfRangeMessage);
        }

        public static Exception ResourceTypeMismatch(string resourceName, string expectedResourceName)
        {
            // Formats with the invariant culture and always reports the argument as
            // "resourceName", giving for example "The resource X is not a GPIB INTFC resource."
            return InvalidArgument("resourceName", string.Format(System.Globalization.CultureInfo.InvariantCulture, ResourceTypeMismatchMessage, resourceName, expectedResourceName));
        }
    }
}

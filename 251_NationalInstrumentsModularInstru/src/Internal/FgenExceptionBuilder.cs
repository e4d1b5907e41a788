/*
 * Static factories that turn a description, and optionally an inner exception or integer code,
 * into the matching .NET or IVI exception type. Most hand the new exception back so the caller
 * decides where to throw it. The last four throw the exception they build instead, so control
 * leaves at the call and their return value is never reached.
 */
using System;
using Ivi.Driver;
using NationalInstruments.Restricted;

namespace NationalInstruments.ModularInstruments.DrateMex.Internal
{
    /// <summary>
    /// Exception builder class which provides methods to handle the
    /// various Fgen exceptions.
    /// 
    /// THIS IS AN INTERNAL PART OF THE MODINST LIBRARY AND SHOULD NOT
    /// BE CALLED DIRECTLY AS IT IS SUPPORTED ACROSS MULTIPLE PLATFORMS
    /// WHICH MAY INVOLVE DIFFERENTIAL INSTALLATION AND DEPLOYMENT OF THIS
    /// LIBRARY.
    /// </summary>
    internal class FgenExceptionBuilder : ExceptionBuilderBase
    {
        /// <summary>
        /// The description goes in as the exception message, not as a parameter name, because this
        /// constructor overload takes a message and an inner exception.
        /// </summary>
        internal static Exception ArgumentNull(string description, Exception innerException)
        {
            return new ArgumentNullException(description, innerException);
        }

        internal static Exception ArgumentOutOfRange(string description, Exception innerException)
        {
            return new ArgumentOutOfRangeException(description, innerException);
        }

        internal static Exception InvalidArgument(string description, Exception innerException)
        {
            return new ArgumentException(description, innerException);
        }

        /// <summary>
        /// This builder takes no inner exception; it passes the integer error code to the exception
        /// along with the description.
        /// </summary>
        internal static Exception IviCDriver(string description, int errorCode)
        {
            return new IviCDriverException(description, errorCode);
        }

        /// <summary>
        /// These three overloads differ only in how much context they pass on: none, a message, or
        /// a message with its cause.
        /// </summary>
        internal static Exception OperationNotSupported()
        {
            return new OperationNotSupportedException();
        }

        internal static Exception OperationNotSupported(string description)
        {
            return new OperationNotSupportedException(description);
        }

        internal static Exception OperationNotSupported(
            string description, Exception innerException)
        {
            return new OperationNotSupportedException(description, innerException);
        }

        internal static Exception OverflowException(string description, Exception innerException)
        {
            return new OverflowException(description, innerException);
        }

        /// <summary>
        /// This throws rather than returns, so callers that write "throw SelectorName(...)" never
        /// reach their own throw.
        /// </summary>
        internal static Exception SelectorName(string description, Exception innerException)
        {
            throw new SelectorNameException(description, innerException);
        }

        internal static Exception SelectorNameRequired(string description, Exception innerException)
        {
            throw new SelectorNameRequiredException(description, innerException);
        }

        internal static Exception MaxTimeExceeded(string description, Exception innerException)
        {
            throw new MaxTimeExceededException(description, innerException);
        }
        
        internal static Exception SimulationSateException(string description, Exception innerException)
        {
            throw new SimulationStateException(description, innerException);
        }
    }
}

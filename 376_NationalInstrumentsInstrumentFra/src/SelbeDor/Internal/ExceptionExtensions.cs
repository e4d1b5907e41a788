using NationalInstruments.InstrumentFramework.Debug;
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    ///     This class is used to extend the Exception class.
    /// </summary>
    public static class ExceptionExtensions
    {
        /// <summary>
        ///     Gets the driver error code from a DriverException.
        /// </summary>
        /// <param name="e">
        ///     The exception that needs to be converted.
        /// </param>
        /// <returns>
        ///     The driver error code, if it is a DriverException.
        ///     Otherwise the error code of the inner exception, if it has one.
        ///     Otherwise zero.
        /// </returns>
        /// <remarks>
        ///     After IVI-C renaming, the driver exception examined is IviCDriverException
        /// </remarks>
        public static int GetErrorCodeFromException(this Exception e)
        {
            int errorCodeFromException = 0;
            // Only an IviCDriverException carries a driver code. Any other exception is unwrapped
            // through its InnerException chain, and the first IVI-C exception found supplies the
            // code. If none is found, the result is 0.
            if (e is Ivi.Driver.IviCDriverException)
            {
                errorCodeFromException = (e as Ivi.Driver.IviCDriverException).ErrorCode;
            }
            else if (e.InnerException != null)
            {
                errorCodeFromException = GetErrorCodeFromException(e.InnerException);
            }

            return errorCodeFromException;
        }

        /// <summary>
        ///     Gets the corresponding monitor flags for a specified exception.
        /// </summary>
        /// <param name="e">
        ///     The monitor error exception.
        /// </param>
        /// <returns>
        ///     The flags that represent the actions that should be taken when the given exception is thrown.
        /// </returns>
        public static MonitorModeExceptionFlags GetFlagsForMonitorModeException(this Exception e)
        {
            MonitorModeExceptionFlags flags = MonitorModeExceptionFlags.None;
            int driverErrorCode = e.GetErrorCodeFromException();

            // Non-negative codes get no flags, so the exception is rethrown. This includes the 0
            // returned when no IVI-C exception is in the chain.
            if (driverErrorCode >= 0)
            {
                return MonitorModeExceptionFlags.None;
            }

            if (Constants.DriverErrorCodesToBeSuppressed.Contains(driverErrorCode))
            {
                flags = MonitorModeExceptionFlags.DoNotRethrow;
            }

            // A code can appear in both lists. The OR keeps DoNotRethrow and adds the mode change,
            // so both actions apply.
            if (Constants.DriverErrorCodesRequiringMonitorModeChange.Contains(driverErrorCode))
            {
                flags |= MonitorModeExceptionFlags.RequiresMonitorModeChange;
            }

            return flags;
        }
    }
}

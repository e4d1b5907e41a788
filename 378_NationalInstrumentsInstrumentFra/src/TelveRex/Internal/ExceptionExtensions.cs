/*
 * Maps an exception to monitor-mode flags by its driver error code.
 * GetFlagsForMonitorModeException gets the code from GetErrorCodeFromException, then checks it
 * against two constant code lists: one adds SuppressException and the other adds
 * ChangeMonitorModeToSimulated.
 */
using System;
using System.Linq;

using Ivi.Driver;
using NationalInstruments.InstrumentFramework.Debug;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    public static class ExceptionExtensions
    {
        public static int GetErrorCodeFromException(this Exception e)
        {
            var result = 0;
            var dre = e as IviCDriverException;

            if (dre != null)
            {
                result = dre.ErrorCode;
            }
            else if (e.InnerException != null)
            {
                // Walks the inner-exception chain until an IviCDriverException is found; a chain
                // without one yields 0, which the flags method treats as no error.
                result = GetErrorCodeFromException(e.InnerException);
            }

            return result;
        }

        public static MonitorModeExceptionFlags GetFlagsForMonitorModeException(this Exception e)
        {
            MonitorModeExceptionFlags flags = 0;
            var errorCode = e.GetErrorCodeFromException();

            // Only report errors. Return no flags for warnings.
            if (errorCode >= 0)
            {
                return 0;
            }

            if (Constants.DriverErrorCodesToBeSuppressed.Contains(errorCode))
            {
                flags = MonitorModeExceptionFlags.SuppressException;
            }
            
            if (Constants.DriverErrorCodesRequiringMonitorModeChange.Contains(errorCode))
            {
                // Uses |= so a code found in both lists gets both flags.
                flags |= MonitorModeExceptionFlags.ChangeMonitorModeToSimulated;
            }

            return flags;
        }
    }
}

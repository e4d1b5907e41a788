namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System;
    using NationalInstruments.InstrumentFramework.Debug;

    public static class ExceptionExtensions
    {
        // Get the error code returned by driver - if exception hold an inner exception, recursively obtain it
        public static int GetErrorCodeFromException(this Exception e)
        {
            int errorCode = 0;

            // Only the first IviCDriverException found walking down the inner-exception chain
            // supplies the code; the search stops there.
            if (e is Ivi.Driver.IviCDriverException)
            {
                errorCode = (e as Ivi.Driver.IviCDriverException).ErrorCode;
            }
            else if (e.InnerException != null)
            {
                errorCode = GetErrorCodeFromException(e.InnerException);
            }
            
            return errorCode;
        }

        public static MonitorModeExceptionFlags GetFlagsForMonitorModeException(this Exception e)
        {
            MonitorModeExceptionFlags exceptionHandlingFlags = MonitorModeExceptionFlags.NoFlags;
            int errorCode = e.GetErrorCodeFromException();

            // Driver errors are negative, so zero (no driver exception in the chain) or a positive
            // warning code yields no flags.
            if (errorCode >= 0)
            {
                // This will never happen as function call should not fail in monitor mode for supported versions of driver
                return MonitorModeExceptionFlags.NoFlags;
            }

            if (Constants.DriverErrorCodesToBeSuppressed.Contains(errorCode))
            {
                exceptionHandlingFlags = MonitorModeExceptionFlags.SuppressException;
            }

            if (Constants.DriverErrorCodesRequiringMonitorModeChange.Contains(errorCode))
            {
                // OR-ed so an error code listed in both sets both suppresses the exception and
                // switches to simulated monitoring.
                exceptionHandlingFlags |= MonitorModeExceptionFlags.ChangeMonitorModeToSimulated;
            }

            return exceptionHandlingFlags;
        }
    }
}

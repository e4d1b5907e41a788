using System;

namespace NationalInstruments.MeasurementStudio.Interfaces80
{
    /// <summary>
    /// The host's error service: reports an exception to the user or to the log.
    /// </summary>
    public interface IMsError
    {
        void HandleException(Exception exception, string suggestion, ErrorType errorType);
    }
}

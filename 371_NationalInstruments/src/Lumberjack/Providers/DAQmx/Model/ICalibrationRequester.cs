namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// This calibration requester is used to request calibration, then properly configure the subsystem
    /// model on completion.
    /// </summary>
    public interface ICalibrationRequester
    {
        /// <summary>
        /// Calibration requesters will add tasks to the <paramref name="calibrationRequestBuilder"/>.
        /// Tasks are executed in parallel when possible.
        /// </summary>
        /// <param name="calibrationRequestBuilder">Send calibration requests via <see cref="ICalibrationRequestBuilder"/>.</param>
        void ConfigureCalibrationRequest(ICalibrationRequestBuilder calibrationRequestBuilder);

        /// <summary>
        /// Called when calibration is complete. The calibration requester is responsible for updating its
        /// model with calibration results.
        /// </summary>
        /// <param name="result">A result of calibration. This value is null if calibration failed or timed out for this requester in particular.</param>
        void CompleteCalibrationRequest(double? result);
    }
}

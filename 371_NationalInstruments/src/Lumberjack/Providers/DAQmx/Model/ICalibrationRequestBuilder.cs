namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// We use this interface to prepare calibration tasks in parallel
    /// </summary>
    public interface ICalibrationRequestBuilder
    {
        /// <summary>
        /// Adds a scaling calibration task for the supplied channel.
        /// </summary>
        /// <param name="channel">The identifier of the channel to be calibrated.</param>
        /// <param name="dataSource">The format of the data provided by <see cref="ICalibrationResult.Values"/>, pre-scaling or post-scaling.</param>
        /// <param name="operation">The operation to be performed to determine the calibration value.</param>
        /// <param name="samplesPerChannel">The number of samples to acquire per channel to compute <paramref name="operation"/>.</param>
        /// <param name="timeout">An optional deadline to fail the operation if it takes too long.</param>
        void AddScalingCalibrationRequest(string channel, CalibrationDataSource dataSource,
            CalibrationRequestOperation operation, ulong samplesPerChannel, double timeout = -1);

        /// <summary>
        /// Adds an offset null calibration task for the supplied channel.
        /// </summary>
        /// <param name="channel">The identifier of the channel to be calibrated.</param>
        /// <param name="samplesPerChannel">The number of samples to acquire per channel before averaging them to compute the calibration value.</param>
        /// <param name="timeout">An optional deadline to fail the operation if it takes too long.</param>
        void AddBridgeOffsetNullCalibrationRequest(string channel, ulong samplesPerChannel, double timeout);

        /// <summary>
        /// Adds a shunt calibration task for the supplied channel.
        /// </summary>
        /// <param name="channel">The identifier of the channel to be calibrated.</param>
        /// <param name="shuntResistance">The resistance provided by the shunt (non-zero positive).</param>
        /// <param name="shuntLocation">The physical location of the shunt operation resistor relative to the device's circuitry.</param>
        /// <param name="shuntSource">The source of the shunt resistor.</param>
        /// <param name="samplesPerChannel">The number of samples to acquire per channel before averaging them to compute the calibration value.</param>
        /// <param name="timeout">An optional deadline to fail the operation if it takes too long.</param>
        void AddBridgeShuntCalibrationRequest(string channel, double shuntResistance, ShuntElementLocation shuntLocation,
            ShuntCalibrationSource shuntSource, ulong samplesPerChannel, double timeout);
    }
}

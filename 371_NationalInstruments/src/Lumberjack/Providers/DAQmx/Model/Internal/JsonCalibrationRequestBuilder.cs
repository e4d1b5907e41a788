/*
 * Collects channels into a single calibration request, then compiles it into a message id and a
 * JSON configuration for one processing element. The first Add call fixes the operation and
 * processing element, and later calls must match them or throw; scaling requests must also share a
 * data source. Scaling requests merge sample counts and timeouts across channels, while the bridge
 * calls keep only the last values. Compiling reads the collected state and leaves it in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class JsonCalibrationRequestBuilder : ICalibrationRequestBuilder
    {
        /// <summary>
        /// A set, so adding the same channel twice lists it once, although its samples and timeout
        /// are still merged.
        /// </summary>
        private readonly HashSet<string> _channels = new HashSet<string>();

        private CalibrationDataSource _dataSource;
        private CalibrationRequestOperation _operation;
        private DAQmxProcessingElementType _processingElement;
        private ulong _samplesPerChannel;
        private double _timeout;

        // Shunt Calibration parameters
        private double _shuntResistance;
        /// <summary>
        /// Only the last bridge shunt call's values are kept; they are read only when compiling a
        /// shunt calibration.
        /// </summary>
        private ShuntElementLocation _shuntLocation;
        private ShuntCalibrationSource _shuntSource;

        public void AddScalingCalibrationRequest(string channel, CalibrationDataSource dataSource, CalibrationRequestOperation operation,
            ulong samplesPerChannel, double timeout)
        {
            // Validation runs before anything is stored, so a mismatching call throws and leaves
            // the request as it was.
            ValidateAndSetOperationAndProcessingElementType(operation, DAQmxProcessingElementType.ScalingAndCalibration);

            // The first channel seeds data source, timeout and sample count; later channels must
            // use the same data source.
            if (!_channels.Any())
            {
                _dataSource = dataSource;
                _timeout = timeout;
                _samplesPerChannel = samplesPerChannel;
            }
            else
            {
                if (_dataSource != dataSource)
                {
                    throw new ArgumentException("Multiple calibration data sources requested for a single calibration request!");
                }
            }

            _channels.Add(channel);

            // Example: samples of 100 and then 50 keep 100. Timeouts of 5 then 10 give 10; a later
            // -1 (infinite) sets -1, and once -1 the check below keeps it there.
            _samplesPerChannel = Math.Max(samplesPerChannel, _samplesPerChannel);
            if (_timeout != -1d)
            {
                // Timeout can be set to infinite by consumer. Otherwise, we use the max timeout for calibration request.
                _timeout = timeout == -1d ? -1d : Math.Max(timeout, _timeout);
            }
        }

        public void AddBridgeOffsetNullCalibrationRequest(string channel, ulong samplesPerChannel, double timeout)
        {
            ValidateAndSetOperationAndProcessingElementType(CalibrationRequestOperation.OffsetNullCalibration,
                DAQmxProcessingElementType.DAQmx);

            _channels.Add(channel);
            // Offset-null calls overwrite samples and timeout instead of taking the maximum, so
            // the last call wins.
            _samplesPerChannel = samplesPerChannel;
            _timeout = timeout;
        }

        public void AddBridgeShuntCalibrationRequest(string channel, double shuntResistance, ShuntElementLocation shuntLocation, ShuntCalibrationSource shuntSource, ulong samplesPerChannel, double timeout)
        {
            ValidateAndSetOperationAndProcessingElementType(CalibrationRequestOperation.ShuntCalibration, DAQmxProcessingElementType.DAQmx);

            _channels.Add(channel);
            _shuntResistance = shuntResistance;
            _shuntLocation = shuntLocation;
            _shuntSource = shuntSource;
            _samplesPerChannel = samplesPerChannel;
            _timeout = timeout;
        }

        public bool TryCompileCalibrationMessage(out DAQmxProcessingElementType processingElement, out string messageId, out string messageArgs)
        {
            CalibrationRequestJsonConfiguration result;
            var retVal = TryCompileCalibrationMessage(out processingElement, out messageId, out result);
            // The string is whatever the configuration object's ToString produces, or null when
            // compiling fails.
            messageArgs = result != null ? result.ToString() : null;

            return retVal;
        }

        internal bool TryCompileCalibrationMessage(out DAQmxProcessingElementType processingElement, out string messageId, out CalibrationRequestJsonConfiguration messageArgs)
        {
            // Nothing to send when no channel was added or the processing element still holds the
            // enum's default value; outputs are cleared and false returned.
            if (!_channels.Any() || _processingElement == default(DAQmxProcessingElementType))
            {
                messageId = null;
                messageArgs = null;
                processingElement = DAQmxProcessingElementType.None;

                return false;
            }

            // Bridge operations are matched by operation first and share one message id; only then
            // does the processing element select the scaling message.
            if (_operation == CalibrationRequestOperation.OffsetNullCalibration)
            {
                messageId = "PerformBridgeCalibration";

                messageArgs = new OffsetNullCalibrationRequestJsonConfiguration(_channels, _operation, _samplesPerChannel, _timeout);
            }
            else if (_operation == CalibrationRequestOperation.ShuntCalibration)
            {
                messageId = "PerformBridgeCalibration";
                messageArgs = new ShuntCalibrationRequestJsonConfiguration(_channels, _operation,
                    _shuntResistance, _shuntLocation, _shuntSource, _samplesPerChannel, _timeout);
            }
            else if (_processingElement == DAQmxProcessingElementType.ScalingAndCalibration)
            {
                messageId = "Get Calibration Statistics";

                messageArgs = new ScalingAndCalibrationPECalibrationRequestJsonConfiguration(_channels, _dataSource, _operation, _samplesPerChannel, _timeout);
            }
            else
            {
                // Any other combination of operation and processing element is rejected rather
                // than sent.
                throw new InvalidOperationException(string.Format("Unknown calibration request! Operation = {0}, PE type: {1}",
                    _operation, _processingElement));
            }

            processingElement = _processingElement;
            return true;
        }

        /// <summary>
        /// Checks apply only once a channel exists, so the first call records its operation and
        /// processing element unchecked. A differing operation raises ArgumentException; a
        /// differing processing element raises InvalidOperationException.
        /// </summary>
        private void ValidateAndSetOperationAndProcessingElementType(CalibrationRequestOperation operation, DAQmxProcessingElementType processingElementTypeForRequest)
        {
            if (_channels.Any())
            {
                if (_operation != operation)
                {
                    throw new ArgumentException("Multiple calibration operations requested for a single calibration request!");
                }

                if (processingElementTypeForRequest != _processingElement)
                {
                    throw new InvalidOperationException("Multiple PEs targeted for a single calibration request!");
                }
            }

            _operation = operation;
            _processingElement = processingElementTypeForRequest;
        }
    }
}

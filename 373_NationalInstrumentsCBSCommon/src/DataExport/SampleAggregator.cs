using System;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// Steps every resampler in lockstep and writes one row per output time. All rows share one
    /// timestamp grid: start plus sampleCount times increment.
    /// </summary>
    class SampleAggregator
    {
        #region Private fields

        private readonly List<LastValueResampler> _resamplers;
        private readonly IExportAdaptor _adaptor;
        private readonly PrecisionDateTime _startTime;
        private readonly PrecisionTimeSpan _increment;

        #endregion

        #region Constructors

        public SampleAggregator(List<LastValueResampler> resamplers, IExportAdaptor adaptor, PrecisionDateTime startTime, PrecisionTimeSpan increment)
        {
            _resamplers = resamplers;
            _adaptor = adaptor;
            _startTime = startTime;
            _increment = increment;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Aggregates samples for multiple resamplers with some relationship to one another into the adaptor provided.
        /// Used for exporting data to file formats that are not tolerant of the timestamps changing for all channels.
        /// </summary>
        public void Aggregate(CancellationToken cancellationToken)
        {
            // Setup the objects we will use as we iterate over the sample times
            var outOfBoundsCount = 0;
            var sampleCount = 0;
            var resampleTime = _startTime; // Will be incremented by the sample interval for each iteration
            // One array is reused for every row, so the adaptor gets the same instance on each
            // ExportElement call.
            double[] currentValues = new double[_resamplers.Count];

            // If all resamplers are out of point just throw the out of sample boundary case in there
            while (outOfBoundsCount != _resamplers.Count)
            {
                // If cancelation requested stop iterating and return
                if (cancellationToken.IsCancellationRequested) { return; }

                outOfBoundsCount = 0;
                var outOfSampleBoundary = 0;
                var resamplerListCount = 0;

                // Get the latest value for the current sample time from all the resamplers while checking if we've ended
                foreach (LastValueResampler resampler in _resamplers)
                {
                    if (!resampler.IsNextSourceValue)
                    {
                        outOfBoundsCount++;
                    }

                    if (resampler.IsOutOfBounds)
                    {
                        outOfSampleBoundary++;
                    }

                    // Store the value for the export adaptor
                    currentValues[resamplerListCount] = resampler.CurrentValue;

                    resampler.MoveNext();
                    resamplerListCount++;
                }


                // If all of the resamplers are out of bounds we should terminate our iteration here
                if (outOfSampleBoundary == _resamplers.Count)
                {
                    // Stops before exporting, so no row made up only of NaN is written.
                    break;
                }

                // Pass the values off to our export adaptor to write to the file
                _adaptor.ExportElement(resampleTime, currentValues);

                // Move on to the next sample time
                sampleCount++;
                // Multiplied from the start rather than added each pass, so rounding error doesn't
                // build up over many rows.
                resampleTime = _startTime + _increment * sampleCount;
            }
        }

        #endregion
    }
}

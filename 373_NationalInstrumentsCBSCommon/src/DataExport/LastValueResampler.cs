using System;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// This class aids in resampling one IResamplerSource into another.  Currently it treats all .
    /// channels as stairstep and doesn't attempt to interpolate .
    /// </summary>
    class LastValueResampler
    {
        #region Private fields

        private readonly double _roundingErrorEpsilon;

        private PrecisionDateTime _resampledStartTime;
        private PrecisionTimeSpan _resampledIncrement;
        /// <summary>
        /// Starts at -1 so the MoveNext call in the constructor lands on output index 0 and
        /// positions the source for the first output time.
        /// </summary>
        private long _resampledIndex = -1;
        private long _currentSourceIndex;
        private readonly IResamplerSource _source;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a resampler for a new output channel.
        /// </summary>
        /// <param name="source">The source data for this output channel.</param>
        /// <param name="resampledStartTime">The starting time of samples in this output channel.</param>
        /// <param name="resampledIncrement">The time between output samples in this channel.</param>
        public LastValueResampler(IResamplerSource source, PrecisionDateTime resampledStartTime, PrecisionTimeSpan resampledIncrement)
        {
            _source = source;
            _resampledStartTime = resampledStartTime;
            _resampledIncrement = resampledIncrement;
            // One ten-thousandth of a source sample, added to the index ratio
            // before flooring so a ratio that should be whole but lands just below it still floors
            // up.
            _roundingErrorEpsilon = 1.0 / 10000.0;

            // Initialize source index and value.
            MoveNext();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Sets the starting time of samples in this output channel.
        /// </summary>
        public PrecisionDateTime ResampledStartTime
        {
            // The epsilon is a fraction of a source sample, so it does not depend on the
            // output increment.
            set { _resampledStartTime = value; }
        }

        /// <summary>
        /// Sets the time between output samples in this channel.
        /// </summary>
        public PrecisionTimeSpan ResampledIncrement
        {
            set { _resampledIncrement = value; }
        }

        /// <summary>
        /// Gets the last sample for the current resampled sample time.
        /// </summary>
        public double CurrentValue
        {
            get
            {
                // NaN marks every output time after the source has no more samples.
                if (IsOutOfBounds)
                {
                    return double.NaN;
                }
                return _source.GetCurrentValue();
            }
        }

        public bool IsNextSourceValue
        {
            get { return _source.IsNext; }
        }

        /// <summary>
        /// Determines if the current output index is beyond the end of the input values.
        /// </summary>
        public bool IsOutOfBounds { get; private set; }

        #endregion

        #region Public methods

        /// <summary>
        /// Advances to the next index in the output sequence.
        /// </summary>
        public void MoveNext()
        {
            // Output times are derived from the index, never accumulated. Example: with output and
            // source both starting together, a 1 s output increment and a 0.25 s source increment,
            // index 3 gives an offset of 3 s and sourceIndex 12.
            ++_resampledIndex;

            // Calculate input timestamp for current output index.
            PrecisionTimeSpan offset = _resampledIncrement * _resampledIndex;

            // Find the integer index of the input sample before the current resampled timestamp.
            // Rounding errors caused by the calculation of the offset and using floating points can cause the timestamps to shift slightly,
            // so use use _roundingErrorEpsilon to adjust the computed sourceIndex. 
            // After this point, the floating point calculations needed to calculate the differences in times must be done because the relatively small differences in time are needed for accuracy.
            long sourceIndex = (long)Math.Floor(((_resampledStartTime + offset) - _source.StartTime).TotalSeconds / _source.Increment.TotalSeconds + _roundingErrorEpsilon);

            // If we have to move forward in the input sequence to reach the next output location,
            // advance until we're at or just before the next input location.
            if (sourceIndex > 0 && _currentSourceIndex < sourceIndex)
            {
                while (_currentSourceIndex < sourceIndex)
                {
                    if (_source.IsNext)
                    {
                        _source.GetNextValue();
                        _currentSourceIndex++;
                    }
                    else
                    {
                        // Once the source runs dry the resampler stays out of bounds, because
                        // nothing here clears the flag.
                        _currentSourceIndex = sourceIndex;
                        IsOutOfBounds = true;
                        break;
                    }
                }
            }
        }
        #endregion
    }
}

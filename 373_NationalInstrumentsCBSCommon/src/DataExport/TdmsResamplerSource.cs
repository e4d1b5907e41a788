using System;
using NationalInstruments.CBSCommon.UsiDotNetApi;

namespace NationalInstruments.CBSCommon.DataExport
{
    /// <summary>
    /// IResamplerSource over a UsiChannel that pulls values through a block cache instead of one
    /// read per sample.
    /// </summary>
    class TdmsResamplerSource : IResamplerSource
    {
        private readonly UsiChannel _channel;
        private readonly double _wfIncrement;
        private readonly UsiChannelReadCache _readCache;
        /// <summary>
        /// Counts samples consumed. IsNext stays true while at least one more sample remains after
        /// this one, so a channel with zero samples never reports a next value.
        /// </summary>
        private ulong _index;

        /// <summary>
        /// Creates a resampler source for a TDMS-based waveform channel.
        /// </summary>
        /// <param name="channel">The TDMS channel from which to get data.</param>
        public TdmsResamplerSource(UsiChannel channel)
        {
            _channel = channel;

            // We don't need any of this stuff, but UsiChannel doesn't have a method for returning just the start time.
            // Therefore it mooches off another.
            channel.GetWaveformProperties(out var wfDataType, out var wfIncrement, out var wfStartOffset, out _, out _, out _, out var wfStartTime);

            // Cache these off because they don't change, and we've gone to the trouble of retrieving them.
            _wfIncrement = wfIncrement;
            // Start time plus start offset, the same sum UsiChannelExtensions.GetWaveformStartTime
            // produces.
            StartTime = new PrecisionDateTime((DateTime)wfStartTime) + new PrecisionTimeSpan(wfStartOffset);
            _readCache = new UsiChannelReadCache(_channel);
        }

        #region IResamplerSource implementation

        /// <summary>
        /// The time at which the first value of data begins in the waveform.
        /// </summary>
        public PrecisionDateTime StartTime { get; }

        /// <summary>
        /// The increment between samples in the waveform represented by this data source.
        /// </summary>
        public PrecisionTimeSpan Increment => new PrecisionTimeSpan(_wfIncrement);

        /// <summary>
        /// Determines if the resampler has reached the End of the UsiChannel data source
        /// </summary>
        public bool IsNext => _index + 1 < _channel.DataCount;

        /// <summary>
        /// Gets the next value in the waveform for this resampler source.
        /// Must only be called if <see cref="TdmsResamplerSource.IsNext"/> is true.
        /// </summary>
        /// <returns>The next sample value.</returns>
        public double GetNextValue()
        {
            // The index advances even when the cache reports the end, in which case NaN is
            // returned.
            ++_index;
            if (_readCache.MoveNext())
            {
                return _readCache.CurrentValue;
            }
            return double.NaN;
        }

        /// <summary>
        /// Gets the current sample value for this resampler source.
        /// </summary>
        /// <returns>The current sample value.</returns>
        public double GetCurrentValue()
        {
            return _readCache.CurrentValue;
        }
        #endregion


        /// <summary>
        /// This class abstracts pulling data from the UsiChannel to better optimize the time it takes to  
        /// export TDMS files. Experimentation yielded that 1048576 is the ideal value pulled from the UsiChannel.
        /// </summary>
        #region UsiChannelReadCache
        private class UsiChannelReadCache
        {
            // This value was found by experimentation and minimize the IO needed to perform a TDMS export
            static readonly UInt64 _defaultChannelDataCacheSize = 1048576;
            private readonly UsiChannel _channel;
            /// <summary>
            /// Captured once, so samples appended to the channel later are not seen by this cache.
            /// </summary>
            private readonly ulong _channelDataCount;
            private double[] _cache;
            private ulong _cacheReadIndex;
            private ulong _cacheSize;
            private ulong _channelReadCount;
            private double _lastValue;

            /// <summary>
            /// This constructor for the cache which contains a channel and is then able to spoon feed the data to either TDMS resampler
            /// </summary>
            /// <param name="channel"> UsiChannel is necessary to retrieve TDMS data </param>
            public UsiChannelReadCache(UsiChannel channel)
            {
                _channel = channel;
                _channelDataCount = _channel.DataCount;
                _channelReadCount = 0;
                _cacheSize = 0;
                _cacheReadIndex = 0;
                FillCache();
            }

            /// <summary>
            /// Increments the index knowing we've exported a value.
            /// Uses a cache of values read because of the expensive
            /// IO operations involved in TDMS resampling
            /// </summary>
            /// <returns>True if successful, False if the end of the Cache or TDMS channel is reached</returns>
            public bool MoveNext()
            {
                _cacheReadIndex++;
                // The absolute position is block start plus position in block. Example: with 10
                // samples in total, the tenth MoveNext gives 0 + 10 >= 10 and returns false.
                if (_channelReadCount + _cacheReadIndex >= _channelDataCount)
                {
                    return false;
                }
                else if (_cacheSize == _cacheReadIndex)
                {
                    // A fully consumed block triggers the next read. FillCache advances the block
                    // start by the old block size and resets the in-block index.
                    FillCache();
                }
                return true;
            }

            /// <summary>
            /// This property gets the value of the current cache value and is safer than its data array counterpart.
            /// </summary>
            public double CurrentValue
            {
                get
                {
                    // This is a workaround for a bug in TDMS causing length errors in if the first if statment is triggered.
                    if (_channelReadCount + _cacheReadIndex >= _channelDataCount)
                    {
                        _cache = null;
                        return _lastValue;
                    }
                    else
                    {
                        return _cache[_cacheReadIndex];
                    }

                }
            }

            private void FillCache()
            {
                // Example: with 1500000 samples, the first read takes 1048576. The second starts
                // at 1048576 with 451424 remaining, which is below the block size, so it reads
                // exactly those.
                _channelReadCount += _cacheSize;
                ulong dataCountRemaining = _channelDataCount - (_channelReadCount);

                if (dataCountRemaining < _defaultChannelDataCacheSize)
                {
                    _cache = _channel.GetData<double>(_channelReadCount, dataCountRemaining);
                    _cacheSize = dataCountRemaining;
                    _cacheReadIndex = 0;
                }
                else
                {
                    _cache = _channel.GetData<double>(_channelReadCount, _defaultChannelDataCacheSize);
                    _cacheSize = _defaultChannelDataCacheSize;
                    _cacheReadIndex = 0;
                }

                // This is the workaround for the bug
                _lastValue = _cache.Length > 0 ? _cache[_cache.Length - 1] : double.NaN;
            }
        }
        #endregion
    }

    #region UsiChannelExtension
    /// <summary>
    /// CBSCommon does not include a GetWaveformStartTime method as other extensions do, so we've added our own minimally invasively to this portion of the code
    /// </summary>
    static class UsiChannelExtensions
    {
        /// <summary>
        /// Returns false with a default value when the waveform properties can't be read. Otherwise
        /// returns start time plus start offset.
        /// </summary>
        public static bool GetWaveformStartTime(this UsiChannel usiChannel, out PrecisionDateTime waveformStartTimePlusStartOffset)
        {
            if (!usiChannel.GetWaveformProperties(
                out var dataType,
                out var increment,
                out var startOffset,
                out var unitDescription,
                out var textEncoding,
                out var siUnit,
                out var startTime))
            {
                waveformStartTimePlusStartOffset = default(PrecisionDateTime);
                return false;
            }

            waveformStartTimePlusStartOffset =
                new PrecisionDateTime((DateTime)startTime) + new PrecisionTimeSpan(startOffset);
            return true;
        }
    }
    #endregion
}

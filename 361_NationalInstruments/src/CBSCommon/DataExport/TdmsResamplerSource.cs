/*
 * Adapts one channel's stored waveform to the resampler source interface. The start time is the
 * waveform's absolute time plus its offset, and the step is its increment. Values come through a
 * nested cache that fetches blocks from GetData. Separately, _index counts the samples consumed so
 * that IsNext can compare it with the channel's data count.
 */
using System;
using NationalInstruments.CBSCommon.UsiDotNetApi;

namespace NationalInstruments.CBSCommon.DataExport
{
	internal class TdmsResamplerSource : IResamplerSource
	{
		private ulong _index;

		private readonly UsiChannel _channel;
		private readonly UsiChannelReadCache _readCache;
		private readonly double _waveformIncrement;

		public TdmsResamplerSource(UsiChannel channel)
		{
			_channel = channel;

			int ignore1;
			string ignore2, ignore3, ignore4;
			object absoluteTime;
			double waveformOffsetInSeconds;

			channel.GetWaveformProperties(
				out ignore1,
				out _waveformIncrement,
				out waveformOffsetInSeconds,
				out ignore2,
				out ignore3,
				out ignore4,
				out absoluteTime);

			StartTime = new PrecisionDateTime((DateTime) absoluteTime) +
						new PrecisionTimeSpan(waveformOffsetInSeconds);
			Increment = new PrecisionTimeSpan(_waveformIncrement);
			_readCache = new UsiChannelReadCache(_channel);
		}

		public PrecisionDateTime StartTime { get; }

		public PrecisionTimeSpan Increment { get; }

		/// <summary>
		/// With 3 samples, IsNext is true at indices 0 and 1 and false at 2, the last sample.
		/// </summary>
		public bool IsNext => _index + 1 < _channel.DataCount;

		public double GetNextValue()
		{
			_index++;
			return _readCache.MoveNext() ? _readCache.CurrentValue : double.NaN;
		}

		public double GetCurrentValue()
		{
			return _readCache.CurrentValue;
		}

		private class UsiChannelReadCache
		{
			private static readonly ulong
				_defaultChannelDataCacheSize =
					1024 * 1024; // Read 1M elements in one go


			private readonly UsiChannel _channel;
			private readonly ulong _channelDataCount;

			private double[] _cache;
			private ulong _cacheReadIndex;
			private ulong _cacheSize;
			private ulong _channelReadCount;
			private double _lastValue;

			public UsiChannelReadCache(UsiChannel channel)
			{
				_channel = channel;
				_channelDataCount = _channel.DataCount;
				_channelReadCount = 0;
				_cacheSize = 0;
				_cacheReadIndex = 0;
				FillCache();
			}

			public bool MoveNext()
			{
				_cacheReadIndex++;
				// The absolute position is the block start plus the index within the block; at or
				// past the data count, nothing is refilled.
				if (_channelReadCount + _cacheReadIndex < _channelDataCount)
				{
					// For 2,500,000 samples the blocks hold 1,048,576, 1,048,576 and 402,848
					// values; reaching index 1,048,576 triggers the next read.
					if (_cacheSize == _cacheReadIndex)
					{
						// End of the cached block reached
						FillCache();
					}

					return true;
				}

				return false;
			}

			public double CurrentValue
			{
				get
				{
					if (_channelReadCount + _cacheReadIndex >= _channelDataCount)
					{
						// If we are out of bound, return last valid value
						_cache = null;
						return _lastValue;
					}

					return _cache[_cacheReadIndex];
				}
			}

			/// <summary>
			/// Moves the block start past the block just consumed; this is zero on the first call
			/// from the constructor. It then reads up to 1,048,576 values and keeps the block's
			/// last value, or NaN for an empty block, for reads past the end.
			/// </summary>
			private void FillCache()
			{
				_channelReadCount += _cacheSize;
				var remainingItemCount = _channelDataCount - _channelReadCount;
				if (remainingItemCount < _defaultChannelDataCacheSize)
				{
					_cache = _channel.GetData<double>(_channelReadCount, remainingItemCount);
					_cacheSize = remainingItemCount;
					_cacheReadIndex = 0;
				}
				else
				{
					_cache = _channel.GetData<double>(_channelReadCount, _defaultChannelDataCacheSize);
					_cacheSize = _defaultChannelDataCacheSize;
					_cacheReadIndex = 0;
				}

				// ReSharper disable once PossibleNullReferenceException
				_lastValue = _cache.Length > 0 ? _cache[_cache.Length - 1] : double.NaN;
			}
		}
	}
}

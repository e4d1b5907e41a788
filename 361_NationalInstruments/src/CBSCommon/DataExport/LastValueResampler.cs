/*
 * Steps through a source series at its own increment and reports, at each step, the last source
 * sample at or before the current time. The constructor and MoveNext both call
 * ScanToCorrectSourceLocation to keep the source in step. Once the source runs out, CurrentValue
 * returns NaN.
 */
namespace NationalInstruments.CBSCommon.DataExport
{
	internal class LastValueResampler
	{
		private PrecisionDateTime _resampledStartTime;
		private PrecisionDateTime _nextSourceIncrementTime;
		private PrecisionDateTime _currentTime;

		private PrecisionTimeSpan _resampledIncrement;

		private readonly IResamplerSource _source;

		public LastValueResampler(IResamplerSource source,
								  PrecisionDateTime resampledStartTime,
								  PrecisionTimeSpan resampledIncrement)
		{
			_source = source;
			_resampledStartTime = resampledStartTime;
			_resampledIncrement = resampledIncrement;
			_currentTime = _resampledStartTime;
			_nextSourceIncrementTime = source.StartTime + source.Increment;

			ScanToCorrectSourceLocation();
		}

		public PrecisionDateTime ResampledStartTime
		{
			set { _resampledStartTime = value; }
		}

		public PrecisionTimeSpan ResampledIncrement
		{
			set { _resampledIncrement = value; }
		}

		public double CurrentValue
		{
			get
			{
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

		public bool IsOutOfBounds { get; private set; }

		public void MoveNext()
		{
			_currentTime += _resampledIncrement;
			ScanToCorrectSourceLocation();
		}

		private void ScanToCorrectSourceLocation()
		{
			// With source start 0 s, source increment 1 s and resampled increment 0.4 s, times 0,
			// 0.4 and 0.8 keep sample 0. At 1.2 the boundary at 1 is passed, sample 1 is read and
			// the next boundary becomes 2.
			while (_currentTime >= _nextSourceIncrementTime)
			{
				_nextSourceIncrementTime += _source.Increment;
				if (_source.IsNext)
				{
					_source.GetNextValue();
				}
				else
				{
					// Never cleared afterwards, so every later step stays out of bounds.
					IsOutOfBounds = true;
					break;
				}
			}
		}
	}
}

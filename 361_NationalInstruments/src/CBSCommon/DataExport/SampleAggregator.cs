/*
 * Merges several resampled channels into rows that share one time column and hands them to an
 * export adaptor in chunks. Each pass stores every resampler's current value in its column and
 * advances it. The pass then adds one timestamp, starting at the start time and growing by the
 * increment. Looping stops once each resampler has reported no next source value, or when all are
 * out of bounds in one pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Threading;

namespace NationalInstruments.CBSCommon.DataExport
{
	internal class SampleAggregator
	{
		private readonly List<LastValueResampler> _resamplers;
		private readonly IExportAdaptor _adaptor;
		private readonly PrecisionDateTime _startTime;
		private readonly PrecisionTimeSpan _increment;

		public SampleAggregator(List<LastValueResampler> resamplers,
								IExportAdaptor adaptor,
								PrecisionDateTime startTime,
								PrecisionTimeSpan increment)
		{
			_resamplers = resamplers;
			_adaptor = adaptor;
			_startTime = startTime;
			_increment = increment;
		}

		public void Aggregate(CancellationToken cancellationToken)
		{
			int count = 0;
			var currentResampledRow = _startTime;
			// Holds indices, so a resampler that keeps reporting no next value is counted once.
			var resamplersWithNoNextValue = new HashSet<int>();
			var timeElements = new List<PrecisionDateTime>();
			var dataElements = new List<IList<double>>(_resamplers.Count);

			for (int i = 0; i < _resamplers.Count; i++)
			{
				dataElements.Add(new List<double>(10000));
			}

			while (resamplersWithNoNextValue.Count != _resamplers.Count)
			{
				int resamplerOutOfBoundsCount = 0;
				int resamplerIndex = 0;
				foreach (var resampler in _resamplers)
				{
					cancellationToken.ThrowIfCancellationRequested();
					if (!resampler.IsNextSourceValue)
					{
						resamplersWithNoNextValue.Add(resamplerIndex);
					}

					if (resampler.IsOutOfBounds)
					{
						resamplerOutOfBoundsCount++;
					}

					// Out-of-bounds resamplers add NaN, so every column stays as long as the time
					// list.
					dataElements[resamplerIndex].Add(resampler.CurrentValue);
					resampler.MoveNext();

					resamplerIndex++;
				}

				if (resamplerOutOfBoundsCount == _resamplers.Count)
				{
					// The values just added for this row have no matching timestamp and are
					// dropped so the columns stay aligned with the time array.
					foreach (var el in dataElements)
					{
						el.RemoveAt(el.Count - 1);
					}
					break;
				}

				cancellationToken.ThrowIfCancellationRequested();

				// Snap to the next full second if just below it
				RoundDateTimeToFullSecondsIfFractionalPartIsNearFullSecond(ref currentResampledRow);

				timeElements.Add(currentResampledRow);

				// Flushes at 1,000,001 rows; the lists are then cleared and refilled rather than
				// reallocated.
				if (timeElements.Count > 1000000)
				{
					_adaptor.ExportElement(timeElements.ToArray(), dataElements, cancellationToken);
					timeElements.Clear();
					foreach (var el in dataElements)
					{
						el.Clear();
					}
				}

				count++;
				// Builds on the rounded value, so a snap to a whole second carries into every
				// later row.
				currentResampledRow = currentResampledRow + _increment;
			}

			cancellationToken.ThrowIfCancellationRequested();

			if (timeElements.Any())
			{
				_adaptor.ExportElement(timeElements.ToArray(), dataElements, cancellationToken);
			}

		}

		private void RoundDateTimeToFullSecondsIfFractionalPartIsNearFullSecond(ref PrecisionDateTime dateTime)
		{
			// A time of 12.99999995 s has a fractional part above 0.9999999 and becomes 13 s with
			// zero fraction; 12.9999999 s is left unchanged.
			if (dateTime.FractionalSeconds > 0.9999999)
			{
				dateTime = new PrecisionDateTime(dateTime.WholeSeconds + 1, 0);
			}
		}
	}
}

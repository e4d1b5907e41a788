/*
 * Describes an analog waveform as two dimensions: a time buffer and a buffer of its samples.
 * Decompose and GetDimensionDataTypes both switch on the same timing summary, so the time buffer
 * produced matches the type reported for dimension 0. Compose copies the samples into a new
 * waveform and rebuilds timing from the first buffer. GetValueObserver hooks the waveform's
 * Changed event through the attach and detach handlers and filters out label changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	public struct AnalogWaveformDescriptor<TData> : IOpMultiSample<AnalogWaveform<TData>>, IOpObservable<AnalogWaveform<TData>>
	{
		/// <summary>
		/// Each known-types list pairs one time representation with TData; Compose accepts buffers
		/// matching any of the five.
		/// </summary>
		private static readonly ReadOnlyCollection<Type> s_knownTypesPrecisionTiming =
			new Type[]
			{
				typeof(PrecisionDateTime),
				typeof(TData)
			}.ToReadOnlyCollection();

		private static readonly ReadOnlyCollection<Type> s_knownTypesPrecisionTimeSpan =
			new Type[]
			{
				typeof(PrecisionTimeSpan),
				typeof(TData)
			}.ToReadOnlyCollection();

		private static readonly ReadOnlyCollection<Type> s_knownTypesTimestamp =
			new Type[]
			{
				typeof(DateTime),
				typeof (TData)
			}.ToReadOnlyCollection();

		private static readonly ReadOnlyCollection<Type> s_knownTypesTimeSpan =
			new Type[]
			{
				typeof(TimeSpan),
				typeof(TData)
			}.ToReadOnlyCollection();

		private static readonly ReadOnlyCollection<Type> s_knownTypesIndexBased =
			new Type[]
			{
				typeof(int),
                typeof(TData)
			}.ToReadOnlyCollection();

		public AnalogWaveform<TData> GetDefaultValue()
		{
			// A zero-sample waveform given the shared empty-waveform timing.
			return new AnalogWaveform<TData>(0)
			       	{
			       		PrecisionTiming = CommonDescriptorOperations.EmptyWaveformDefaultTiming
			       	};
		}

		public ReadOnlyCollection<Type> GetDimensionDataTypes(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			DalneLix.NotNull(value.GuardParam("value"));

			IWaveformTimingInternal timing = GetTiming(value);
			return GetDimensionDataTypes(timing, decomposeOption);
		}

		public IList<IBuffer> Decompose(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			DalneLix.NotNull(value.GuardParam("value"));

			IBuffer timeBuffer = DecomposeTime(value, decomposeOption);

			// The flag passed to GetBuffer is true unless decomposeOption contains
			// DisableVolatileDataCopyTrait.
			bool disableCopyOnRead = !TraitGroup.Contains(decomposeOption, NamedValueTrait.DisableVolatileDataCopyTrait);
			Buffer<TData> buffer = value.GetBuffer(disableCopyOnRead);

			// Order matters: Compose reads the time buffer at index 0 and the samples at index 1.
			return new IBuffer[] { timeBuffer, buffer };
		}

		public AnalogWaveform<TData> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			dimensionValues.GuardParam("dimensionValues").NotNull().NoNullElements().BufferTypesAndSizesMatch(
				s_knownTypesPrecisionTiming,
				s_knownTypesTimestamp,
				s_knownTypesPrecisionTimeSpan,
				s_knownTypesTimeSpan,
				s_knownTypesIndexBased
				);

			Buffer<TData> data = dimensionValues[1].AssertType<Buffer<TData>>();
			AnalogWaveform<TData> result = new AnalogWaveform<TData>(data.Size);
            // Copies straight into the new waveform's backing storage, honoring the segment's
            // offset into its array.
            ArraySegment<TData> target = result.GetService<IAnalogWaveformService2<TData>>().GetBuffer();
            data.CopyTo(target.Array, target.Offset);

			IBuffer samplingBuffer = dimensionValues[0];
			// The rebuilt timing is assigned to the property for its kind, precise or standard; if
			// it is neither, the waveform keeps the timing it was constructed with.
			IWaveformTimingInternal timing = samplingBuffer.ReconstructTiming();
			PrecisionWaveformTiming precisionTiming = timing as PrecisionWaveformTiming;
			if (precisionTiming != null)
			{
				result.PrecisionTiming = precisionTiming;
			}
			WaveformTiming preciseTiming = timing as WaveformTiming;
			if (preciseTiming != null)
			{
				result.Timing = preciseTiming;
			}
			return result;
		}

		public IValueObserver<AnalogWaveform<TData>> GetValueObserver(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			ValueObserver<AnalogWaveform<TData>> observer = new ValueObserver<AnalogWaveform<TData>>(
				this,
				decomposeOption,
				AttachHandler,
				DetachHandler,
				ShouldObserve);
			observer.ObservedValue = value;
			return observer;
		}

		private static IWaveformTimingInternal GetTiming(AnalogWaveform<TData> value)
        {
	        // Precision timing wins once initialized, so a waveform that has it uses it for both
	        // type reporting and decomposition.
	        if (value.IsPrecisionTimingInitialized)
	        {
                return value.PrecisionTiming;
	        }
            return value.Timing;
        }

		/// <summary>
		/// Kinds not listed fall to the index-based types, matching the default branch of
		/// DecomposeTime.
		/// </summary>
		private static ReadOnlyCollection<Type> GetDimensionDataTypes(IWaveformTimingInternal timing, Trait decomposeOption)
		{
			switch (timing.SummarizeTiming(decomposeOption))
			{
				case WaveformTimingKind.PrecisionDateTime:
					return s_knownTypesPrecisionTiming;
				case WaveformTimingKind.DateTime:
					return s_knownTypesTimestamp;
				case WaveformTimingKind.PrecisionTimeSpan:
					return s_knownTypesPrecisionTimeSpan;
				case WaveformTimingKind.TimeSpan:
					return s_knownTypesTimeSpan;
				case WaveformTimingKind.Index:
				default:
					return s_knownTypesIndexBased;
			}
		}

		private static IBuffer DecomposeTime(AnalogWaveform<TData> value, Trait decomposeOption)
		{
			IBuffer result;
			IWaveformTimingInternal timing = GetTiming(value);
			switch (timing.SummarizeTiming(decomposeOption))
			{
				case WaveformTimingKind.PrecisionDateTime:
					result = value.GetPrecisionTimeStampBuffer();
					break;
				case WaveformTimingKind.DateTime:
					result = value.GetTimeStampBuffer();
					break;
				case WaveformTimingKind.PrecisionTimeSpan:
					// Relative timing becomes an interval buffer of SampleCount entries built from
					// the time offset and the sample interval.
					result = SequenceBufferPool.CreateIntervalBuffer(
						value.SampleCount, Unit.None,
						value.PrecisionTiming.TimeOffset, value.PrecisionTiming.SampleInterval);
					break;
				case WaveformTimingKind.TimeSpan:
					result = SequenceBufferPool.CreateIntervalBuffer(
						value.SampleCount, Unit.None,
						value.Timing.TimeOffset, value.Timing.SampleInterval);
					break;
				case WaveformTimingKind.Index:
				default:
					// Fallback: an interval buffer starting at 0 with interval 1, marked as an
					// index buffer and carrying the original timing object as a named "Timing"
					// trait.
					result = SequenceBufferPool.CreateIntervalBuffer(
						value.SampleCount, Unit.None,
						0, 1);
					result.Traits.Add(IndexBufferTrait.Instance);
					result.Traits.Add(new NamedValueTrait("Timing", timing));
					break;
			}
			return result;
		}

		private static object AttachHandler(AnalogWaveform<TData> value, EventHandler handler)
		{
		    // Adapts the untyped handler to the typed Changed event; the adapter is returned as
		    // the token because DetachHandler needs that same delegate instance to unsubscribe.
		    EventHandler<WaveformChangedEventArgs<TData>> converted =
		        (sender, e) => handler(sender, e);

            IAnalogWaveformService2<TData> service = value.GetService<IAnalogWaveformService2<TData>>();
			service.Changed += converted;
			return converted;
		}

		private static void DetachHandler(AnalogWaveform<TData> value, object attachToken)
		{
			// The token must be the adapter made by AttachHandler; a newly created lambda would
			// not match the subscribed delegate.
			EventHandler<WaveformChangedEventArgs<TData>> converted = attachToken.AssertType<EventHandler<WaveformChangedEventArgs<TData>>>();
			IAnalogWaveformService2<TData> service = value.GetService<IAnalogWaveformService2<TData>>();
			service.Changed -= converted;
		}

		private static bool ShouldObserve(EventArgs eventArgs)
		{
			WaveformChangedEventArgs<TData> typedArgs = eventArgs.AssertType<WaveformChangedEventArgs<TData>>();
		    // Every change type except Label is passed on to observers.
		    return typedArgs.ChangeType != WaveformChangeType.Label;
		}

		public override string ToString()
		{
            return GetType().GetDisplayName();
		}
	}
}

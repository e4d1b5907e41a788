/*
 * Describes ComplexWaveform values so the data infrastructure can split one into a timing buffer
 * and a data buffer, rebuild a waveform from such a pair, and watch a waveform for changes. The
 * timing buffer's element type depends on how CommonDescriptorOperations.SummarizeTiming
 * classifies the waveform's timing together with the trait: PrecisionDateTime, PrecisionTimeSpan
 * or an int index, each with its own static type list. Decompose and GetDimensionDataTypes share
 * this classification, so the reported types match the buffers produced, and Compose accepts any
 * of the three layouts. Observation connects a ValueObserver to the Changed event of the
 * waveform's service through private static callbacks.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Data type descriptor for <see cref="ComplexWaveform{TData}"/>.
    /// </summary>
    /// <typeparam name="TData">Data type of <see cref="ComplexWaveform{TData}"/>.</typeparam>
    public struct ComplexWaveformDescriptor<TData> :
        IOpMultiSample<ComplexWaveform<TData>>,
        IOpObservable<ComplexWaveform<TData>>
    {
        /// <summary>
        /// Layout for timing by absolute timestamps: the timing buffer comes first and the sample
        /// data second. The other two lists keep the same order.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _withPrecisionDateTimeTiming = new Type[]
        {
            typeof(PrecisionDateTime),
            typeof(TData),
        }.ToReadOnlyCollection();
        static readonly ReadOnlyCollection<Type> _withPrecisionTimeSpanTiming = new Type[]
        {
            typeof(PrecisionTimeSpan),
            typeof(TData),
        }.ToReadOnlyCollection();
        /// <summary>
        /// Layout for index timing, which is also the fallback for any timing kind not matched
        /// below.
        /// </summary>
        static readonly ReadOnlyCollection<Type> _withIndexTiming = new Type[]
        {
            typeof(int),
            typeof(TData),
        }.ToReadOnlyCollection();

        #region Default value
        /// <summary>
        /// Gets an empty <see cref="ComplexWaveform{TData}"/> with default timing.
        /// </summary>
        /// <returns>A default value <see cref="ComplexWaveform{TData}"/>.</returns>
        /// <seealso cref="CommonDescriptorOperations.EmptyWaveformDefaultTiming"/>
        /// <seealso cref="ComplexWaveform{TData}.PrecisionTiming"/>
        public ComplexWaveform<TData> GetDefaultValue()
        {
            // A waveform with zero samples and the shared empty-waveform timing from
            // CommonDescriptorOperations.
            return new ComplexWaveform<TData>(0)
            {
                PrecisionTiming = CommonDescriptorOperations.EmptyWaveformDefaultTiming
            };
        }
        #endregion Default value

        #region IOpMultiSample apis
        /// <inheritdoc cref="IOpMultiSample{TValue}.GetDimensionDataTypes(TValue, Trait)" />
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ComplexWaveform<TData> value, Trait decomposeOption)
        {
            // Only the timing and the trait decide the result, and the samples are not inspected.
            value.NotNull(nameof(value));
            return GetDimensionDataTypes(value.PrecisionTiming, decomposeOption);
        }

        /// <inheritdoc cref="IOpMultiSample{TValue}.Decompose(TValue, Trait)" />
        public IList<IBuffer> Decompose(ComplexWaveform<TData> value, Trait decomposeOption)
        {
            // Validate input
            value.NotNull(nameof(value));

            // Timing
            var timing = CreateBufferFromWaveformTime(value, decomposeOption);

            // Data
            var bufferForDataBuffer = !decomposeOption.Contains(NamedValueTrait.DisableVolatileDataCopyTrait);
            // The flag is true unless the decompose trait contains DisableVolatileDataCopyTrait,
            // and GetBuffer receives it, so callers choose through the trait how the samples are
            // handed over.
            var dataBuffer = value.GetBuffer(bufferForDataBuffer);

            // Timing goes at index 0 and data at index 1, matching the type lists and what Compose
            // expects.
            return new IBuffer[] { timing, dataBuffer };
        }

        /// <inheritdoc cref="IOpMultiSample{TValue}.Compose(IList{IBuffer}, Trait)" />
        public ComplexWaveform<TData> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Validate input
            // Types are as follows: 0|timing, 1|TData
            // 0 => PrecisionDateTime|PrecisionTimeSpan|int
            dimensionValues.NotNull(nameof(dimensionValues)).NoNullElements().BufferTypesAndSizesMatch(_withPrecisionDateTimeTiming, _withPrecisionTimeSpanTiming, _withIndexTiming);

            // Both slots are read only after validation has matched one of the three two-buffer
            // layouts, so slot 1 holds TData samples.
            var dataBuffer = dimensionValues[1].AssertType<Buffer<TData>>();
            // The new waveform is sized to the data buffer. The data is then copied into the
            // waveform's own underlying array, at the offset its service reports.
            var result = new ComplexWaveform<TData>(dataBuffer.Size);
            var tmp = result.GetService<IComplexWaveformService2<TData>>().GetBuffer();
            dataBuffer.CopyTo(tmp.Array, tmp.Offset);

            var timingBuffer = dimensionValues[0];
            // Timing is rebuilt from the first buffer. If the rebuilt object is not a
            // PrecisionWaveformTiming, the waveform keeps the timing it was constructed with.
            IWaveformTimingInternal composedTiming = CommonDescriptorOperations.ReconstructTiming(timingBuffer);
            if (composedTiming is PrecisionWaveformTiming precisionTiming)
            {
                result.PrecisionTiming = precisionTiming;
            }
            return result;
        }
        #endregion IOpMultiSample apis

        #region IOpObservable API
        /// <inheritdoc cref="IOpObservable{TValue}.GetValueObserver(TValue, Trait)" />
        public IValueObserver<ComplexWaveform<TData>> GetValueObserver(ComplexWaveform<TData> value, Trait decomposeOption)
        {
            // The observer receives this descriptor, the trait and the three callbacks, and the
            // observed value is assigned after construction.
            var result = new ValueObserver<ComplexWaveform<TData>>(
                this,
                decomposeOption,
                Subscribe,
                Unsubscribe,
                ValidateObservableValue);
            result.ObservedValue = value;
            return result;
        }
        #endregion IOpObservable API

        #region Object Apis
        /// <summary>
        /// Returns the display name of the data type as its string representation.
        /// </summary>
        /// <returns>Display name of the data type.</returns>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }
        #endregion Object Apis

        private static ReadOnlyCollection<Type> GetDimensionDataTypes(PrecisionWaveformTiming timing, Trait trait)
        {
            // Any kind other than the two precision kinds, including Index, gets the index layout.
            switch (CommonDescriptorOperations.SummarizeTiming(timing, trait))
            {
                case WaveformTimingKind.PrecisionDateTime:
                    return _withPrecisionDateTimeTiming;
                case WaveformTimingKind.PrecisionTimeSpan:
                    return _withPrecisionTimeSpanTiming;
                case WaveformTimingKind.Index:
                default:
                    return _withIndexTiming;
            }
        }

        private static IBuffer CreateBufferFromWaveformTime(ComplexWaveform<TData> value, Trait trait)
        {
            IBuffer result;
            var precisionTiming = value.PrecisionTiming;
            switch (CommonDescriptorOperations.SummarizeTiming(precisionTiming, trait))
            {
                case WaveformTimingKind.PrecisionDateTime:
                    // For absolute timing, the waveform supplies its own buffer of per-sample
                    // timestamps.
                    result = value.GetPrecisionTimeStampBuffer();
                    break;
                case WaveformTimingKind.PrecisionTimeSpan:
                    // For relative timing, this is an interval buffer of SampleCount entries built
                    // from the timing's TimeOffset and SampleInterval.
                    result = SequenceBufferPool.CreateIntervalBuffer(
                        value.SampleCount,
                        Unit.None,
                        precisionTiming.TimeOffset,
                        precisionTiming.SampleInterval);
                    break;
                case WaveformTimingKind.Index:
                default:
                    // For the index fallback, this is an interval buffer of SampleCount entries
                    // with a start of 0 and a step of 1.
                    result = SequenceBufferPool.CreateIntervalBuffer(
                        value.SampleCount,
                        Unit.None,
                        0,
                        1);
                    // The index trait marks the buffer as indices, and the Timing trait keeps the
                    // original timing object with the buffer, because the indices alone do not
                    // carry it.
                    result.Traits.Add(IndexBufferTrait.Instance);
                    result.Traits.Add(new NamedValueTrait("Timing", precisionTiming));
                    break;
            }
            return result;
        }

        private static object Subscribe(ComplexWaveform<TData> value, EventHandler handler)
        {
            // Wraps the untyped handler in a typed delegate for the service's Changed event, and
            // returns the wrapper as the subscription token.
            var result = new EventHandler<WaveformChangedEventArgs<TData>>(handler.Invoke);
            var service = value.GetService<IComplexWaveformService2<TData>>();
            service.Changed += result;
            return result;
        }

        private static void Unsubscribe(ComplexWaveform<TData> value, object subscription)
        {
            // Expects the token returned by Subscribe, and removes that same delegate from the
            // same waveform's service.
            var handler = subscription.AssertType<EventHandler<WaveformChangedEventArgs<TData>>>();
            var service = value.GetService<IComplexWaveformService2<TData>>();
            service.Changed -= handler;
        }

        private static bool ValidateObservableValue(EventArgs arg)
        {
            var triggerArg = arg.AssertType<WaveformChangedEventArgs<TData>>();
            // Label-only changes are rejected, so the observer does not treat them as value
            // changes, while every other change type passes.
            return triggerArg.ChangeType != WaveformChangeType.Label;
        }
    }
}

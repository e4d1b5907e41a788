namespace NationalInstruments.DataInfrastructure.Primitives
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using NationalInstruments.DataInfrastructure.Descriptors;
    using NationalInstruments.DataInfrastructure.Internal;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents a data type that provides the behavior for <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" />s.
    /// </summary>
    /// <remarks>
    /// The <see cref="DigitalWaveformDescriptor" /> type exposes information about the following operations
    /// that are specified in the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"/> interface:
    /// 
    /// <list type="table">
    /// <listheader>
    /// <term>Operation</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.GetDimensionDataTypes"/></term>
    /// <description>Gets the ordered list of buffer element types for all dimensions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Compose"/></term>
    /// <description>Composes an instance of <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform"/> from component dimensions.</description>
    /// </item>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1.Decompose"/></term>
    /// <description>Decomposes an instance of <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform"/> into its component dimensions.</description>
    /// </item>
    /// </list>
    /// 
    /// <para>
    /// The <see cref="DigitalWaveformDescriptor" /> type extends the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IDataTypeDescriptor`1"> IDataTypeDescriptor</see> interface
    /// with the following interfaces:
    /// <list type="table">
    /// <listheader>
    /// <term>Interface</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term><see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IOpObservable`1" /></term>
    /// <description>Specifies that <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" /> allows callers to observe changes
    /// by subscribing to the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IValueObserver`1.ValueChanged"/> event of the
    /// <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IValueObserver`1" /> for the value data type.</description>
    /// </item>
    /// </list>
    /// </para>
    /// </remarks>
    public struct DigitalWaveformDescriptor : IOpMultiSample<DigitalWaveform>, IOpObservable<DigitalWaveform>
    {
        /// <summary>
        /// Each list gives the order of the Decompose buffers: timing at index 0, then the
        /// DigitalSample series at index 1. Compose accepts any one of these five layouts.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> PrecisionDateTimeTimingTypes = new[] { typeof(PrecisionDateTime), typeof(DigitalSample) }.ToReadOnlyCollection();
        private static readonly ReadOnlyCollection<Type> DateTimeTimingTypes = new[] { typeof(DateTime), typeof(DigitalSample) }.ToReadOnlyCollection();
        private static readonly ReadOnlyCollection<Type> PrecisionTimeSpanTimingTypes = new[] { typeof(PrecisionTimeSpan), typeof(DigitalSample) }.ToReadOnlyCollection();
        private static readonly ReadOnlyCollection<Type> TimeSpanTimingTypes = new[] { typeof(TimeSpan), typeof(DigitalSample) }.ToReadOnlyCollection();
        private static readonly ReadOnlyCollection<Type> IndexTimingTypes = new[] { typeof(int), typeof(DigitalSample) }.ToReadOnlyCollection();

        #region IDataTypeDescriptor<DigitalWaveform> Members

        /// <summary>
        /// Returns the default value for <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" />.
        /// </summary>
        /// <returns>The default value.</returns>
        public DigitalWaveform GetDefaultValue()
        {
            // A waveform with no samples. The second argument is the sample size.
            var result = new DigitalWaveform(0, 1);
            result.PrecisionTiming = CommonDescriptorOperations.EmptyWaveformDefaultTiming;
            return result;
        }

        /// <summary>
        /// Gets the ordered collection of buffer element types for all dimensions.
        /// </summary>
        /// <remarks>
        /// For regular waveforms, the list of buffer element types include the timing element type and DigitalSample.
        /// </remarks>
        /// <param name="value">The value to be decomposed.</param>
        /// <param name="decomposeOption">Contains trait information that can guide the timing summary.</param>
        /// <returns>The ordered collection of buffer element types for all dimensions.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(DigitalWaveform value, Trait decomposeOption)
        {
            value.GuardParam("value").NotNull();

            // Precision timing wins when it has been initialized; otherwise the standard timing is
            // summarized.
            var timing = GetTiming(value);

            var result = GetTimingSummaryTypes(timing, decomposeOption);
            return result;
        }

        /// <summary>
        /// Gets the ordered list of dimension values for the waveform.
        /// </summary>
        /// <param name="value">The value to be decomposed.</param>
        /// <param name="decomposeOption">Contains trait information that can guide the timing summary.</param>
        /// <returns>
        /// The ordered list of dimension values for the waveform. This list has size 2.
        /// </returns>
        public IList<IBuffer> Decompose(DigitalWaveform value, Trait decomposeOption)
        {
            value.GuardParam("value").NotNull();

            var buffer1 = GetTimingBuffer(value, decomposeOption);
            // The sample series always comes second, matching the type lists above.
            var buffer2 = value.GetBuffer(true);

            return new[] { buffer1, buffer2 };
        }

        /// <summary>
        /// Composes an instance of <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" /> from the component dimensions.
        /// </summary>
        /// <param name="dimensionValues">The ordered list of component dimension values.</param>
        /// <param name="composeOption">Contains trait information that can guide the compose operation.</param>
        /// <returns>A composed instance of <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" />.</returns>
        public DigitalWaveform Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            ValidationExtensions.BufferTypesAndSizesMatch(dimensionValues.GuardParam("dimensionValues").NotNull().NoNullElements(), PrecisionDateTimeTimingTypes, DateTimeTimingTypes, PrecisionTimeSpanTimingTypes, TimeSpanTimingTypes, IndexTimingTypes);

            // Index 1 is always the sample series; the timing buffer is read separately below.
            var sampleSeriesBuffer = dimensionValues[1].AssertType<Buffer<DigitalSample>>();

            var bufferSize = sampleSeriesBuffer.Size;

            // The "Largest Sample Size" trait, when present, sets the per-sample width. Otherwise
            // the width is the largest sample's count, or 0 when there are no samples.
            var defaultSampleSize = 0;
            for (var i = 0; i < bufferSize; i++)
            {
                defaultSampleSize = Math.Max(defaultSampleSize, sampleSeriesBuffer[i].Count);
            }

            var maxSampleSize = NamedValueTrait.GetNamedTrait(sampleSeriesBuffer.Traits, TraitScope.BufferScope, "Largest Sample Size").GetValueOrDefault(t => t.Value.AssertType<int>(), defaultSampleSize);

            // Samples are preallocated at the full width, and the states are copied into them
            // below.
            var result = new DigitalWaveform(bufferSize, maxSampleSize);

            // Compose by samples and then compose at the waveform.
            for (var i = 0; i < bufferSize; i++)
            {
                var waveformSample = result.Samples[i];
                var dataSample = sampleSeriesBuffer[i];

                // j is fixed at this sample's count; states past that count keep their
                // preallocated values.
                for (int j = dataSample.Count, k = 0; k < j; k++)
                {
                    waveformSample.States[k] = dataSample[k];
                }
            }

            var timingBuffer = dimensionValues[0];
            // The reconstructed timing may be either kind; whichever cast succeeds sets the
            // matching property.
            var summaryTiming = CommonDescriptorOperations.ReconstructTiming(timingBuffer);
            var resultPrecision = summaryTiming as PrecisionWaveformTiming;
            if (resultPrecision != null)
            {
                result.PrecisionTiming = resultPrecision;
            }

            var resultTiming = summaryTiming as WaveformTiming;
            if (resultTiming != null)
            {
                result.Timing = resultTiming;
            }

            return result;
        }

        #endregion IDataTypeDescriptor<DigitalWaveform> Members

        #region IOpObservable<DigitalWaveform> Members

        /// <summary>
        /// Gets the <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IValueObserver`1" /> for <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" />.
        /// </summary>
        /// <param name="value">The value to be observed.</param>
        /// <param name="decomposeOption">Contains trait information passed to the observer.</param>
        /// <returns>A <see cref="T:NationalInstruments.DataInfrastructure.Descriptors.IValueObserver`1" /> for <see cref="T:NationalInstruments.DataInfrastructure.DigitalWaveform" />.</returns>
        public IValueObserver<DigitalWaveform> GetValueObserver(DigitalWaveform value, Trait decomposeOption)
        {
            // The three handlers attach to and detach from the waveform's change service and
            // filter its events.
            var result = new ValueObserver<DigitalWaveform>(this, decomposeOption, AttachServiceHandler, DetachServiceHandler, ServiceHandlerFilter);
            result.ObservedValue = value;
            return result;
        }

        #endregion IOpObservable<DigitalWaveform> Members

        /// <summary>
        /// Obtains a String representing this data type.
        /// </summary>
        /// <returns>A String containing the name of this data type.</returns>
        public override string ToString()
        {
            return this.GetType().GetDisplayName();
        }

        private static IWaveformTimingInternal GetTiming(DigitalWaveform value)
        {
            if (value.IsPrecisionTimingInitialized)
            {
                return value.PrecisionTiming;
            }

            // Used when precision timing was never set, which includes Index-style timing.
            return value.Timing;
        }

        private static ReadOnlyCollection<Type> GetTimingSummaryTypes(IWaveformTimingInternal timing, Trait decomposeOption)
        {
            switch (CommonDescriptorOperations.SummarizeTiming(timing, decomposeOption))
            {
                case WaveformTimingKind.PrecisionDateTime:
                    {
                        return PrecisionDateTimeTimingTypes;
                    }

                case WaveformTimingKind.DateTime:
                    {
                        return DateTimeTimingTypes;
                    }

                case WaveformTimingKind.PrecisionTimeSpan:
                    {
                        return PrecisionTimeSpanTimingTypes;
                    }

                case WaveformTimingKind.TimeSpan:
                    {
                        return TimeSpanTimingTypes;
                    }

                default:
                // Unknown kinds are treated as index timing, so the type list and the buffer from
                // GetTimingBuffer always agree.
                case WaveformTimingKind.Index:
                    {
                        return IndexTimingTypes;
                    }
            }
        }

        private static IBuffer GetTimingBuffer(DigitalWaveform value, Trait decomposeOption)
        {
            var realValue = GetTiming(value);

            IBuffer result;
            switch (CommonDescriptorOperations.SummarizeTiming(realValue, decomposeOption))
            {
                case WaveformTimingKind.PrecisionDateTime:
                    {
                        result = value.GetPrecisionTimeStampBuffer();
                        break;
                    }

                case WaveformTimingKind.DateTime:
                    {
                        result = value.GetTimeStampBuffer();
                        break;
                    }

                case WaveformTimingKind.PrecisionTimeSpan:
                    {
                        // One interval entry per sample, starting at the time offset and stepping
                        // by the sample interval.
                        result = SequenceBufferPool.CreateIntervalBuffer(value.Samples.Count, Unit.None, value.PrecisionTiming.TimeOffset, value.PrecisionTiming.SampleInterval);
                        break;
                    }

                case WaveformTimingKind.TimeSpan:
                    {
                        result = SequenceBufferPool.CreateIntervalBuffer(value.Samples.Count, Unit.None, value.Timing.TimeOffset, value.Timing.SampleInterval);
                        break;
                    }

                default:
                // Kinds without their own case fall through to index timing, like
                // GetTimingSummaryTypes.
                case WaveformTimingKind.Index:
                    {
                        // Indexes 0, 1, 2 and so on, one per sample.
                        result = SequenceBufferPool.CreateIntervalBuffer(value.Samples.Count, Unit.None, 0, 1);
                        result.Traits.Add(IndexBufferTrait.Instance);
                        // The original timing object travels in a trait so that Compose can
                        // rebuild it from an index buffer.
                        result.Traits.Add(new NamedValueTrait("Timing", realValue));
                        break;
                    }
            }

            return result;
        }

        private static object AttachServiceHandler(DigitalWaveform observedValue, EventHandler handler)
        {
            // The returned delegate is the context that DetachServiceHandler later removes. It
            // must be the same instance, or the removal does nothing.
            var result = new DigitalWaveformChangedEventHandler(handler.Invoke);
            var service = observedValue.GetService<IDigitalWaveformService>();
            service.Changed += result;
            return result;
        }

        private static void DetachServiceHandler(DigitalWaveform observedValue, object observerContext)
        {
            // The context must be the object that AttachServiceHandler returned.
            var handler = observerContext.AssertType<DigitalWaveformChangedEventHandler>();
            var service = observedValue.GetService<IDigitalWaveformService>();
            service.Changed -= handler;
        }

        private static bool ServiceHandlerFilter(EventArgs eventArgs)
        {
            var args = eventArgs.AssertType<DigitalWaveformChangedEventArgs>();

            // Metadata (label) changes don't necessarily change the behavior of an observer.
            return args.ChangeType != DigitalChangeType.Metadata;
        }
    }
}

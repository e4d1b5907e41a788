/*
 * Describes Spectrum values to the data infrastructure: how to create an empty spectrum, split one
 * into a frequency-axis buffer and a sample buffer, rebuild one from such buffers, and observe it
 * for changes. Decompose and Compose are counterparts that depend on the buffer order fixed by
 * DimensionDataTypes. Observation subscribes to the Changed event of the spectrum's
 * ISpectrumService and filters out label-only changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
    /// <summary>
    /// Contains operations for <see cref="Spectrum{TData}"/>.
    /// </summary>
	/// <typeparam name="TData">The element type of the spectrum.</typeparam>
	public struct SpectrumDescriptor<TData> :
        IOpMultiSample<Spectrum<TData>>, 
        IOpObservable<Spectrum<TData>>
    {
        #region IOpMultiSample

        /// <inheritdoc/>
        public Spectrum<TData> GetDefaultValue()
        {
            // The spectrum has zero samples, and its start frequency and increment keep whatever
            // the Spectrum constructor sets.
            return new Spectrum<TData>(0);
        }

        /// <inheritdoc/>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(Spectrum<TData> value, Trait decomposeOption)
        {
            value.NotNull();
            return DimensionDataTypes;
        }

        /// <inheritdoc/>
        public IList<IBuffer> Decompose(Spectrum<TData> value, Trait decomposeOption)
        {
            value.NotNull();
            // The frequency axis is built as a unitless interval buffer from SampleCount,
            // StartFrequency and FrequencyIncrement, so it has one entry per sample.
            var startFreq = SequenceBufferPool.CreateIntervalBuffer(
                value.SampleCount,
                Unit.None,
                value.StartFrequency,
                value.FrequencyIncrement);

            // Samples are copied unless the caller passes DisableVolatileDataCopyTrait, in which
            // case GetBuffer is asked for no copy.
            bool makeCopy = !decomposeOption.Contains(NamedValueTrait.DisableVolatileDataCopyTrait);
            var dataBuffer = value.GetBuffer(makeCopy);
            return new IBuffer[] { startFreq, dataBuffer };         
        }

        /// <inheritdoc/>
        public Spectrum<TData> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            dimensionValues.NotNull().NoNullElements();
            dimensionValues.GuardParam(nameof(dimensionValues)).BufferTypesAndSizesMatch(DimensionDataTypes);

            // The new spectrum's sample count comes from the data buffer. Its samples are copied
            // into the spectrum's own backing array at the segment's offset, so the input buffer
            // is not kept.
            var dataSegment = dimensionValues[1].AssertType<Buffer<TData>>();
            var spectrumToCompose = new Spectrum<TData>(dataSegment.Size);
            ArraySegment<TData> dataBuffer = spectrumToCompose.GetService<ISpectrumService<TData>>().GetBuffer();
            dataSegment.CopyTo(dataBuffer.Array, dataBuffer.Offset);

            var frequencySegment = dimensionValues[0].AssertType<Buffer<double>>();
            // An empty frequency buffer leaves StartFrequency at the constructor default.
            if (frequencySegment.Size > 0)
            {
                spectrumToCompose.StartFrequency = frequencySegment[0];
            }

            // The step is read from the frequency buffer's Interval trait at buffer scope. Without
            // that trait, FrequencyIncrement keeps its default, and no step is derived from the
            // element values.
            var interval = (double?)NamedValueTrait.GetNamedValue(frequencySegment.Traits, TraitScope.BufferScope, "Interval");
            if (interval != null)
            {
                spectrumToCompose.FrequencyIncrement = interval.Value;
            }

            return spectrumToCompose;
        }

        /// <inheritdoc/>
        public IValueObserver<Spectrum<TData>> GetValueObserver(Spectrum<TData> value, Trait decomposeOption)
        {
            var observer = new ValueObserver<Spectrum<TData>>(
                                this,
                                decomposeOption,
                                HookupObservableObject,
                                HookdownObservableObject,
                                ShouldHandlePropertyChange)
            {
                ObservedValue = value
            };
            return observer;
        }
        #endregion

        /// <summary>
        /// Decompose emits, and Compose reads, the double frequency axis at index 0 and the TData
        /// samples at index 1.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> DimensionDataTypes = 
            new[] { typeof(double), typeof(TData) }.ToReadOnlyCollection();

        /// <summary>
        /// Returns the name of the type.
        /// </summary>
        public override string ToString()
        {
            return GetType().GetDisplayName();
        }

        /// <summary>
        /// The plain EventHandler is wrapped in a typed handler and subscribed. That wrapper is
        /// returned as the token, which HookdownObservableObject casts back and unsubscribes.
        /// </summary>
        private static object HookupObservableObject(Spectrum<TData> value, EventHandler eventHandler)
        {
            EventHandler<SpectrumChangedEventArgs<TData>> genericEventHandler = eventHandler.Invoke;

            var service = value.GetService<ISpectrumService<TData>>();
            service.Changed += genericEventHandler;

            return genericEventHandler;
        }

        private static void HookdownObservableObject(Spectrum<TData> value, object opaqueEventHandler)
        {
            var genericEventHandler = opaqueEventHandler.AssertType<EventHandler<SpectrumChangedEventArgs<TData>>>();
            var service = value.GetService<ISpectrumService<TData>>();
            service.Changed -= genericEventHandler;
        }

        private static bool ShouldHandlePropertyChange(EventArgs eventArgs)
        {
            var extendedArgs = eventArgs.AssertType<SpectrumChangedEventArgs<TData>>();
            // The change arguments are expected to be SpectrumChangedEventArgs. Only Label changes
            // return false; every other change type is passed on.
            return extendedArgs.ChangeType != SpectrumChangeType.Label;
        }
    }
}

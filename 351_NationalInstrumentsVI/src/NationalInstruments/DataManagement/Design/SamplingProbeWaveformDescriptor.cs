using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Describes how a sampling probe waveform is split into its timing and sample buffers.
    /// </summary>
    public struct SamplingProbeWaveformDescriptor : IOpObservable<SamplingProbeWaveform>, IOpMultiSample<SamplingProbeWaveform>, IDataTypeDescriptor<SamplingProbeWaveform>
    {
        internal static IBuffer[] DecomposeCore(SamplingProbeWaveform value, Trait decomposeOption)
        {
            // The sample buffer carries the waveform's extended properties as a "Metadata" trait
            // so that consumers get them along with the samples.
            IBuffer sampleBuffer = value.Sample.GetReadable();
            sampleBuffer.Traits.Add(new NamedValueTrait("Metadata", value.ExtendedProperties));
            // The order is timing first, then sample, and it must match GetDimensionDataTypes.
            return new IBuffer[] { value.Timing.GetReadable(), sampleBuffer };
        }

        /// <summary>
        /// Gets an empty waveform.
        /// </summary>
        public SamplingProbeWaveform GetDefaultValue()
        {
            // Both buffers are null, so callers must not decompose this default value.
            return new SamplingProbeWaveform(null, null, ValriTor.Unset, default(double?));
        }

        /// <summary>
        /// Gets the data types of the timing and sample dimensions.
        /// </summary>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(SamplingProbeWaveform value, Trait decomposeOption)
        {
            Type sampleType = value.Sample.DataType;
            Type timingType = value.Timing.DataType;
            // Same order as DecomposeCore: timing, then sample.
            return new ReadOnlyCollection<Type>(new Type[] { timingType, sampleType });
        }

        /// <summary>
        /// Splits the waveform into its timing and sample buffers.
        /// </summary>
        public IList<IBuffer> Decompose(SamplingProbeWaveform value, Trait decomposeOption)
        {
            return DecomposeCore(value, decomposeOption);
        }

        /// <summary>
        /// Composing a waveform from buffers is not supported.
        /// </summary>
        public SamplingProbeWaveform Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // The descriptor only reads waveforms; nothing is rebuilt from buffers.
            throw new NotSupportedException("SamplingProbeWaveformDescriptor.Compose() is not supported.");
        }

        /// <summary>
        /// Gets the observer of the waveform, creating it when needed.
        /// </summary>
        public IValueObserver<SamplingProbeWaveform> GetValueObserver(SamplingProbeWaveform value, Trait decomposeOption)
        {
            // One observer is cached on the waveform, so later calls return the same one whatever
            // their decomposeOption is.
            if (value.Observer == null)
            {
                value.Observer = new SamplingProbeWaveformObserver(value, decomposeOption);
            }
            return value.Observer;
        }
    }

    internal class SamplingProbeWaveformObserver : IValueObserver<SamplingProbeWaveform>
    {
        public SamplingProbeWaveformObserver(SamplingProbeWaveform value, Trait decomposeOption)
        {
            ObservedValue = value;
            DecomposeOption = decomposeOption;
        }

        public SamplingProbeWaveform ObservedValue { get; set; }

        public Trait DecomposeOption { get; private set; }

        public event EventHandler<ObservedValueChangedEventArgs> ObservedValueChanged;

        public void NotifyChanged()
        {
            var handler = ObservedValueChanged;
            // No event is raised once the waveform is disposed, since decomposing it would read
            // freed buffers.
            if (handler != null && !ObservedValue.IsDisposed)
            {
                handler(this, new ObservedValueChangedEventArgs(SamplingProbeWaveformDescriptor.DecomposeCore(ObservedValue, DecomposeOption)));
            }
        }
    }
}

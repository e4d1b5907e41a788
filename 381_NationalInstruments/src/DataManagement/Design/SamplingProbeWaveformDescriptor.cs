using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Descriptor
    /// </summary>
    public struct SamplingProbeWaveformDescriptor :
         IOpObservable<SamplingProbeWaveform>,
         IOpMultiSample<SamplingProbeWaveform>,
         IDataTypeDescriptor<SamplingProbeWaveform>
    {
        internal static IBuffer[] DecomposeCore(SamplingProbeWaveform value, Trait decomposeOption)
        {
            IBuffer SampleBuffer = value.Sample.GetReadable();
            // The extended properties, including the line names, travel with the sample buffer as
            // a "Metadata" trait.
            SampleBuffer.Traits.Add(new NamedValueTrait("Metadata", value.ExtendedProperties));

            // The order here is timing first, then samples. It must match GetDimensionDataTypes.
            return new IBuffer[]
            {
                value.Timing.GetReadable(),
                SampleBuffer
            };
        }

        #region IDataTypeDescriptor<SamplingProbeWaveform> Members

        /// <summary>
        /// Gets the default value.
        /// </summary>
        /// <returns>The default value.</returns>
        public SamplingProbeWaveform GetDefaultValue()
        {
            // This waveform has empty buffers and an unset data type, so SignalCount is 0 and
            // TextValue is "[]".
            return new SamplingProbeWaveform(null, null, ValriTor.Unset, null);
        }

        /// <summary>
        /// Gets a read-only list of data types corresponding to the dimension types of a value (beginning with dimension 0).
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="decomposeOption">Must be <see cref="Trait.DecomposeOption.Decompose"/>.</param>
        /// <returns>A read-only list of data types corresponding to the dimension types of a value (beginning with dimension 0).</returns>
        /// <remarks>
        /// For <see cref="Trait.DecomposeOption.Decompose"/>, the data types must be the same as those in the
        /// read-only list of data type descriptors returned by
        /// <see cref="IDataTypeDescriptor{TData}.GetDimensionDescriptors"/>. Specifically, each of the data types in the
        /// returned collection must return <b>true</b> for
        /// <see cref="Type.IsInstanceOfType"/> when tested against the corresponding
        /// data type descriptor.
        /// </remarks>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(SamplingProbeWaveform value, Trait decomposeOption)
        {
            Type sampleType = value.Sample.DataType;
            Type timingType = value.Timing.DataType;
            // Timing is dimension 0 and the sample is dimension 1, the same order DecomposeCore
            // returns.
            return new ReadOnlyCollection<Type>(new[] { timingType, sampleType });
        }

        /// <summary>
        /// Decomposes the waveform into its timing buffer followed by its sample buffer.
        /// </summary>
        /// <param name="value">Value to decompose</param>
        /// <param name="decomposeOption">Option for how to decompose data</param>
        /// <returns>List of <see cref="IBuffer"/>s</returns>
        public IList<IBuffer> Decompose(SamplingProbeWaveform value, Trait decomposeOption)
        {
            return DecomposeCore(value, decomposeOption);
        }

        /// <summary>
        /// Composing a waveform from a list of <see cref="IBuffer"/>s is not supported.
        /// </summary>
        /// <param name="dimensionValues">Value to compose from</param>
        /// <param name="composeOption">Option for how to compose data</param>
        /// <returns>Never returns; always throws <see cref="NotSupportedException"/>.</returns>
        public SamplingProbeWaveform Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            throw new NotSupportedException("SamplingProbeWaveformDescriptor.Compose() is not supported.");
        }

        /// <summary>
        /// Gets an <see cref="IValueObserver{TData}"/> corresponding to this <see cref="IOpObservable{TData}"/>.
        /// </summary>
        /// <param name="value">Value containing the data to be observed</param>
        /// <param name="decomposeOption">Option for how to decompose data</param>
        /// <returns>Value observer of the given value</returns>
        public IValueObserver<SamplingProbeWaveform> GetValueObserver(SamplingProbeWaveform value, Trait decomposeOption)
        {
            // One observer is created on first request and cached on the waveform.
            // NotifyValueChanged reports through it, and later calls reuse it even if the
            // decompose option differs.
            if (value.Observer == null)
            {
                value.Observer = new SamplingProbeWaveformObserver(value, decomposeOption);
            }

            return value.Observer;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a <see cref="DigitalWaveform"/> Descriptor that is forced to return 
    /// a single <see cref="Buffer{T}"/> with zero copy transition data.
    /// </summary>
    public struct ForcedZeroCopyCompressedDigitalWaveformDescriptor : IDataTypeDescriptor<DigitalWaveform>, IOpMultiSample<DigitalWaveform>
    {
        #region Data

        /// <summary>
        /// All members delegate to this shared descriptor, so the struct carries no state of its
        /// own.
        /// </summary>
        private static readonly DigitalWaveformDescriptor _descriptor = new DigitalWaveformDescriptor();

        #endregion

        /// <summary>
        /// Returns an instance of this type.
        /// </summary>
        /// <returns>An instance of this type.</returns>
        public DigitalWaveform GetDefaultValue() => _descriptor.GetDefaultValue();

        /// <summary>
        /// Returns the data types for the dimension values.
        /// </summary>
        /// <param name="value">The value whose dimension data types are requested.</param>
        /// <param name="decomposeOption">An option to control decomposition of the primary value.</param>
        /// <returns>The return type of the <see cref="IOpMultiSample{T}.Decompose"/> method.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(DigitalWaveform value, Trait decomposeOption) 
            => _descriptor.GetDimensionDataTypes(value, BufferExtensions.UpdateWaveformDecomposeOption(decomposeOption));

        /// <summary>
        /// Decomposes a typed value into <see cref="IDataTypeDescriptor{TData}.GetDimensionDataTypes(Trait)"/> array.
        /// </summary>
        /// <param name="value">A value to decompose.</param>
        /// <param name="decomposeOption">An option to control decomposition of the value.</param>
        /// <returns>An array of <see cref="Buffer{T}"/> objects with a length of two.</returns>
        public IList<IBuffer> Decompose(DigitalWaveform value, Trait decomposeOption)
        {
            var decomposeAsBufferedValue = BufferExtensions.UpdateWaveformDecomposeOption(decomposeOption, out var treatPrimitivesAsBufferedData);
            var waveformDimensionBuffers = _descriptor.Decompose(value, decomposeAsBufferedValue);
            IBuffer timeDimensionValue;
            var extendedProperties = "NI.TransitionsToCompressData";
            // A waveform carrying this extended property gets its time dimension from the stored
            // transition list, not from the time buffer built by the descriptor.
            if (value.ExtendedProperties.Contains(extendedProperties))
            {
                // The cast throws if the property holds anything other than an IList<uint>.
                IList<uint> transitionBufferToCompress = (IList<uint>)value.ExtendedProperties[extendedProperties];
                timeDimensionValue = BufferPool.Default.GetBuffer(
                    transitionBufferToCompress, Unit.None);
                // The "Interval" trait is copied from the replaced time buffer so consumers still
                // see the interval.
                timeDimensionValue.Traits.Add(NamedValueTrait.GetNamedTrait(
                    waveformDimensionBuffers[0].Traits, TraitScope.BufferScope, "Interval"));
                // The time buffer is padded until both dimensions have the same size. For example,
                // 5 samples and 3 transitions give a deficiency of 2.
                int bufferDeficiency = waveformDimensionBuffers[1].Size - timeDimensionValue.Size;
                if (bufferDeficiency > 0)
                {
                    // The cast truncates to whole seconds. Irregular timing always steps by 1.
                    uint intervalInSeconds = value.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular ?
                        (uint)value.PrecisionTiming.SampleInterval.TotalSeconds : 1;
                    // Padding continues one past the last transition, so the transition list must
                    // not be empty when padding is needed.
                    uint start = transitionBufferToCompress[timeDimensionValue.Size - 1] + 1;
                    using (var transitionBuffer = timeDimensionValue)
                    using (var timeDimensionBuffer = SequenceBufferPool.CreateIntervalBuffer<uint, uint, UInt32Descriptor>(bufferDeficiency, NationalInstruments.DataInfrastructure.Unit.None, start, intervalInSeconds, 1))
                    {
                        // The transition and padding buffers are disposed at the end of the using
                        // block, after the join.
                        timeDimensionValue = BufferExtensions.JoinBuffers(new IBuffer[] { transitionBuffer, timeDimensionBuffer }, null, false);
                    }
                }
                // Only the value buffer from the descriptor is returned, so the time buffer it
                // built is disposed here.
                waveformDimensionBuffers[0].Dispose();
            }
            else if (treatPrimitivesAsBufferedData && waveformDimensionBuffers[0].DataType == typeof(PrecisionDateTime))
            {
                // Primitive time stamps are replaced by an interval buffer of equal length that
                // starts at the LabVIEW epoch and steps by the sample interval.
                PrecisionTimeSpan intervalTimeSpan = value.PrecisionTiming.SampleInterval;
                timeDimensionValue = SequenceBufferPool.CreateIntervalBuffer(
                    waveformDimensionBuffers[0].Size,
                    NationalInstruments.DataInfrastructure.Unit.None,
                    LVTimeStampFormatter.LVEpoch,
                    intervalTimeSpan);
                waveformDimensionBuffers[0].Dispose();
            }
            else
            {
                // The time buffer from the descriptor is returned as is, and the caller takes
                // ownership of it.
                timeDimensionValue = waveformDimensionBuffers[0];
            }
            // The result always has two buffers: time first, then values.
            return new IBuffer[]
            {
                timeDimensionValue,
                waveformDimensionBuffers[1]
            };
        }

        /// <summary>
        /// Composes a previously decomposed type.
        /// </summary>
        /// <param name="dimensionValues">The result of a previous <see cref="Decompose"/> call.</param>
        /// <param name="composeOption">An option which controls how the value is composed.</param>
        /// <returns>The composed value.</returns>
        public DigitalWaveform Compose(IList<IBuffer> dimensionValues, Trait composeOption) => _descriptor.Compose(dimensionValues, composeOption);
        
        /// <summary>
        /// Returns a string representation of this type.
        /// </summary>
        /// <returns>A string representation of this type.</returns>
        public override string ToString() => GetType().GetDisplayName();
    }
}

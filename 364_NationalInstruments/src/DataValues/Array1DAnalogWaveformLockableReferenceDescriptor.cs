using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides a <see cref="IDataTypeDescriptor{TData}"/> implementation for <see cref="Array1DAnalogWaveformLockableReference{TData}"/>.
    /// </summary>
    [CLSCompliant(false)]
    internal struct Array1DAnalogWaveformLockableReferenceDescriptor<TData> : IDataTypeDescriptor<Array1DAnalogWaveformLockableReference<TData>>, IOpMultiSample<Array1DAnalogWaveformLockableReference<TData>>
    {
        /// <summary>
        /// Gets the element data types of the dimension.
        /// </summary>
        /// <remarks>
        /// This is used by data translators to determine whether they can translate if this is a preferred dimension between an output and input in a system.
        /// </remarks>
        /// <param name="value">The value.</param>
        /// <param name="decomposeOption">The decompose option.</param>
        /// <returns>ReadOnlyCollection&lt;IDataType&gt;.</returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(Array1DAnalogWaveformLockableReference<TData> value, Trait decomposeOption)
        {
            // Always the same two types, a timestamp and the sample type, whatever the value or
            // option.
            return _dimensionDataTypes;
        }

        /// <summary>
        /// Decomposes the specified value into multiple dimensions.
        /// </summary>
        /// <remarks>
        /// A user can pass in a trait to denote the type of Decomposition to perform. This affects the returned dimensions.
        /// </remarks>
        /// <param name="value">The value to decompose.</param>
        /// <param name="decomposeOption">The decompose option.</param>
        /// <returns>A list of IBuffers.</returns>
        public IList<IBuffer> Decompose(Array1DAnalogWaveformLockableReference<TData> value, Trait decomposeOption)
        {
            // Decomposes one waveform into a timing buffer followed by a sample buffer.
            var helper = value.Helper;
            // The reference is added before the data is read, so the shared waveforms stay alive
            // while the buffers exist; the lifetime trait below carries that reference.
            helper.AddReference();

            var state = helper.Value[value.Index];
            var data = state.GetService<IAnalogWaveformService2<TData>>().GetBuffer();
            // The store wraps the waveform's sample array without copying it.
            var store = new Array1DAnalogWaveformLockableReferenceDataStore(helper, data.Array);
            var buffer = store.CreateBuffer<TData>(Unit.None);
            buffer.Traits.Add(store.CachedLifetimeProviderTrait);

            // The waveform's extended properties travel on the data buffer as a "Metadata" trait.
            buffer.Traits.Add(new NamedValueTrait("Metadata", state.ExtendedProperties));

            // When the option contains the index buffer trait, the timing buffer also carries
            // sample indices.
            var includeIndices = TraitGroup.Contains(decomposeOption, IndexBufferTrait.Instance);
            // The timing buffer is sized from the data buffer, so both buffers hold the same
            // number of samples.
            var timeBuffer = state.PrecisionTiming.GetBuffer(buffer.Size).UpdateWaveformTimingBuffer(state, includeIndices);

            // Order matters: timing first, then data, matching the order of the dimension types.
            return new IBuffer[]
            {
                timeBuffer,
                buffer
            };
        }

        /// <summary>
        /// No default value literal is available for the serializeable analog waveform lockable reference, so attempting to auto initialize a shared terminal would throw an exception.
        /// </summary>
        /// <returns>Never returns, always throws an exception.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public Array1DAnalogWaveformLockableReference<TData> GetDefaultValue()
        {
            // There is no default value, so this always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Not used for analog waveform lockable reference, so always throws an exception.
        /// </summary>
        /// <param name="dimensionValues">The dimension values.</param>
        /// <param name="composeOption">The compose option.</param>
        /// <exception cref="System.NotSupportedException"></exception>
        public Array1DAnalogWaveformLockableReference<TData> Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            // Composing back into a reference is not supported and always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Defines the list of types that are the element data types of the dimension.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _dimensionDataTypes = new[]
        {
            typeof(PrecisionDateTime),
            typeof(TData)
        }.ToReadOnlyCollection();

        /// <summary>
        /// Data store that wraps <see cref="Array1DAnalogWaveformLockableReference{TData}"/>.
        /// </summary>
        private sealed class Array1DAnalogWaveformLockableReferenceDataStore:
            Array1DLockableDataStore<AnalogWaveform<TData>[], TData>
        {
            /// <summary>
            /// Gets the array.
            /// </summary>
            /// <value>The array.</value>
            private readonly TData[] _array;

            /// <summary>
            /// Initializes a new instance of the <see cref="Array1DAnalogWaveformLockableReferenceDataStore"/> class.
            /// </summary>
            /// <param name="helper">The helper.</param>
            /// <param name="array">The array.</param>
            public Array1DAnalogWaveformLockableReferenceDataStore(LockableDataStoreHelper<AnalogWaveform<TData>[]> helper, TData[] array) : base(helper)
            {
                _array = array;
            }

            /// <summary>
            /// Gets the array.
            /// </summary>
            /// <returns>TData[].</returns>
            protected override TData[] GetArray()
            {
                return _array;
            }
        }
    }
}

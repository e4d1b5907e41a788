using System;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Structure used to wrap a dynamic (leaseable) reference to an array of analog waveform data.
    /// </summary>
    [DataTypeDescriptor(typeof(Array1DAnalogWaveformLockableReferenceDescriptor<>))]
    internal struct Array1DAnalogWaveformLockableReference<TData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Array1DAnalogWaveformLockableReference{TData}"/> struct.
        /// </summary>
        /// <param name="helper">The helper.</param>
        /// <param name="index">The index.</param>
        public Array1DAnalogWaveformLockableReference(LockableDataStoreHelper<AnalogWaveform<TData>[]> helper, int index)
        {
            // Index is not checked here; it is used later to pick one waveform out of
            // Helper.Value.
            Helper = helper;
            Index = index;
        }

        /// <summary>
        /// Gets the helper.
        /// </summary>
        /// <value>The helper.</value>
        public LockableDataStoreHelper<AnalogWaveform<TData>[]> Helper { get; }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; }
    }
}

using System;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Native specific ProbeHitEventArgs class
    /// </summary>
    public class NativeProbeHitEventArgs : ProbeHitEventArgs
    {
        /// <summary>
        /// Buffered result container for the probe hit results.
        /// </summary>
        private readonly NativeDataBuffer _cachedResult;
        /// <summary>
        /// The native type the buffer was produced with. It is converted to an ValriTor on every
        /// DataType read.
        /// </summary>
        private readonly NativeDataType _cachedResultType;

        /// <summary>
        /// Constructor for NativeProbeHitEventArgs
        /// </summary>
        /// <param name="probeId">probe Id of the probe</param>
        /// <param name="cloneId">Clone Id of the data</param>
        /// <param name="cachedValue">cached value</param>
        /// <param name="cachedValueType">cached value type</param>
        internal NativeProbeHitEventArgs(string probeId, int cloneId, NativeDataBuffer cachedValue, NativeDataType cachedValueType) : base(probeId, cloneId)
        {
            // Neither argument is checked for null. A null cachedValue makes every property below
            // throw when read. This class never disposes the buffer.
            _cachedResult = cachedValue;
            _cachedResultType = cachedValueType;
        }

        /// <summary>
        /// SignalData of probe, which is the clrvalue.
        /// It throws if cachedValue is null.
        /// </summary>
        public override object SignalData => _cachedResult.GetManagedValue();

        /// <summary>
        /// Timestamp when when the cached value updated.
        /// </summary>
        public override DateTime LastUpdateTime => _cachedResult.GetLastUpdateTime();

        /// <summary>
        /// The ValriTor of the clrvalue
        /// </summary>
        public ValriTor DataType => _cachedResult.GetValriTorFromNativeDataType(_cachedResultType);

        /// <summary>
        /// NativeTypeCode of the clrValue
        /// </summary>
        public NativeTypeCode DataTypeCode => _cachedResult.DataTypeCode;

        /// <summary>
        /// This method gets value from the probe by using the custom data reader.
        /// </summary>
        /// <param name="customDataReader">Custom data reader provided by the user to read data from the underlying memory owned by the probe.</param>
        /// <param name="value">Out parameter representing the managed value for the probe.</param>
        public bool TryGetManagedValueUsingCustomReader(BufferToRawDataCopier customDataReader, out Object value)
        {
            // Delegates to the buffer. The return value and the out value come from applying the
            // custom reader to the buffer's memory.
            return _cachedResult.TryGetManagedValueUsingCustomReader(customDataReader, out value);
        }
    }
}

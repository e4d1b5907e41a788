using System;
using System.Globalization;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This is a buffer pool used to create "offsetting buffers".
    /// Offsetting buffers are computed buffers that fetch their values from an index buffer and add an offset stored with them.
    /// They enable storing a timestamp with an initial offset and computing values on demand. They also allow storing numeric buffers
    /// with an offset.
    /// </summary>
    internal sealed class OffsettingBufferPool : BufferPool
    {
        /// <summary>
        /// The private constructor keeps Default as the only instance. Stores report Default as
        /// their pool.
        /// </summary>
        private OffsettingBufferPool()
        {
        }

        /// <summary>
        /// Get the global OffsettingBufferPool.
        /// </summary>
        public static OffsettingBufferPool Default => _instance;

        private static readonly OffsettingBufferPool _instance = new OffsettingBufferPool();

        /// <summary>
        /// Create a register buffer that is a buffer of times.
        /// The offset can only be a double or timestamp.
        /// </summary>
        public IBuffer CreateBuffer(IBuffer indexBuffer, object offset)
        {
            var offsetType = offset.GetValriTor();
            if (offsetType.IsTimestamp())
            {
                // Timestamp offset: each double index value is added as seconds. For example,
                // offset T with index values 0, 0.5 and 1 reads as T, T+0.5 s and T+1 s.
                return CreateBuffer<double, PrecisionDateTime>(indexBuffer, (PrecisionDateTime)offset,
                    OffsetHelper.GetTimeAndDoubleAdditionDescriptor());
            }
            else if (offsetType.IsNumeric() && offset is IConvertible)
            {
                // Integer offsets are widened to double. For numeric types, the culture argument
                // has no effect on the conversion.
                var finalOffset = Convert.ToDouble(offset, CultureInfo.CurrentCulture);
                return CreateBuffer<double, double>(indexBuffer, finalOffset, new DoubleDescriptor());
            }
            else
            {
                // Values that are neither timestamp nor numeric are rejected here, before any
                // store is built.
                throw new ArgumentException("offset must be numeric i8-i64, u8-u64, double or PrecisionDateTime");
            }
        }

        /// <summary>
        /// Create a buffer with an index offset.
        /// </summary>
        private static IBuffer CreateBuffer<TData, TOffset>(IBuffer indexBuffer, TOffset offset,
            IOpAddition<TOffset, TData> ops)
        {
            var store = new OffsettingBufferStore<TData, TOffset>(indexBuffer, offset, ops);
            // Built through the shared instance, so the buffer's pool matches the store's
            // BufferPool. The unit is copied from the index buffer.
            return _instance.CreateBuffer(store, indexBuffer.Unit);
        }
    }
}

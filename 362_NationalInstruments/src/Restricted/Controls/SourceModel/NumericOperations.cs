/*
 * Adapts a struct operations descriptor to INumericOperations. One shared _ops instance is created
 * for each closed generic type, and it is probed once for optional capabilities (infinity,
 * signedness, bounds). Members that depend on a missing capability fall back to bounds or default
 * values.
 */
using NationalInstruments.DataInfrastructure.Descriptors;

namespace NationalInstruments.Restricted.Controls.SourceModel
{
    internal class NumericOperations<TValue, TOperations> : INumericOperations<TValue>
        where TOperations : struct, IDataTypeDescriptor<TValue>, IOpComparison<TValue>, IOpNumeric<TValue>
    {
        private static readonly TOperations _ops = new TOperations();
        /// <summary>
        /// Each cast yields null when TOperations lacks that interface; the members below test for
        /// null before use.
        /// </summary>
        private static readonly IOpInfinity<TValue> _opsInfinity = _ops as IOpInfinity<TValue>;
        private static readonly IOpSigned<TValue> _opsSigned = _ops as IOpSigned<TValue>;
        private static readonly IOpBounded<TValue> _opsBounded = _ops as IOpBounded<TValue>;

        public TValue MaxValue => _opsBounded != null ? _opsBounded.MaxValue : default(TValue);

        public TValue MinValue => _opsBounded != null ? _opsBounded.MinValue : default(TValue);

        public bool IsInfinite(TValue value)
        {
            return _ops.IsInfinite(value);
        }

        public bool IsDefined(TValue value)
        {
            return _ops.IsDefined(value);
        }

        public int Compare(TValue left, TValue right)
        {
            return _ops.Compare(left, right);
        }

        /// <summary>
        /// Without infinity support this falls back to MaxValue, which itself is default(TValue)
        /// for unbounded types.
        /// </summary>
        public TValue Infinity => _opsInfinity != null ? _opsInfinity.Infinity : MaxValue;

        public TValue NegativeInfinity
        {
            get
            {
                // Negative infinity needs both capabilities; infinity without negation falls back
                // to MinValue.
                if (_opsInfinity != null && _opsSigned != null)
                {
                    return _opsSigned.Negate(_opsInfinity.Infinity);
                }
                return MinValue;
            }
        }

        public TValue Zero => _ops.Zero;
    }
}

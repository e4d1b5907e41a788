/*
 * Exposes a record's values and overflow flags, held in two parallel in-memory arrays, as a lazy
 * sequence of Datum items. Item i pairs element i of each array. If either array is null, nothing
 * is yielded, and the two lengths are asserted equal before enumeration.
 */
using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Implementation of Grouped Datum that works with In-memory buffers.
    /// </summary>
    public sealed class InMemoryGroupedDatum : IGroupedDatum
    {
        /// <summary>
        /// The arrays are stored by reference, not copied, so changes the caller makes later show
        /// up in the next enumeration.
        /// </summary>
        public InMemoryGroupedDatum(RecordId id, int[] overflow, double[] value)
        {
            _overflow = overflow;
            _value = value;
            Id = id;
        }

        #region IGroupedDatum implementation

        public RecordId Id { get; private set; }

        /// <summary>
        /// Description of <see cref="IGroupedDatum.Data(CancellationToken)"/>
        /// </summary>
        public IEnumerable<Datum> Data(CancellationToken cancellationToken)
        {
            if (_value == null || _overflow == null)
                yield break;
            Log.Assert(3162101556, _value.Length == _overflow.Length, "Value and overflow arrays must have the same length");
            for (int i = 0; i < _value.Length; ++i)
            {
                yield return Datum.Create(_value[i], _overflow[i]);
            }
        }

        #endregion

        private readonly double[] _value;
        private readonly int[] _overflow;
    }
}

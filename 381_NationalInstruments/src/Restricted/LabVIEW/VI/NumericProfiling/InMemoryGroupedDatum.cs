using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Build Datum from in-memory double and integer array.
    /// </summary>
    public sealed class InMemoryGroupedDatum : IGroupedDatum
    {
        private readonly double[] _value;
        private readonly int[] _overflow;

        /// <summary>
        /// Constructor for given id and in-memroy data.
        /// </summary>
        public InMemoryGroupedDatum(int id, int[] overflow, double[] value)
        {
            _overflow = overflow;
            _value = value;
            Id = id;
        }

        /// <summary>
        /// Id of the data.
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the sequence of data which is combination of value and overflow.
        /// </summary>
        public IEnumerable<Datum> Data(CancellationToken cancellationToken)
        {
            // A missing array yields an empty sequence instead of throwing.
            if (_value == null || _overflow == null)
            {
                yield break;
            }

            // Only asserted: if overflow is shorter, indexing throws, and if it is longer, its
            // extra entries are ignored.
            Log.Assert(
                0xbc79d734,
                _value.Length == _overflow.Length,
                "Value and overflow arrays must have the same length");

            // Unlike the file-backed version, this loop never checks the cancellation token.
            for (var i = 0; i < _value.Length; i++)
            {
                yield return Datum.Create(_value[i], _overflow[i]);
            }
        }
    }
}

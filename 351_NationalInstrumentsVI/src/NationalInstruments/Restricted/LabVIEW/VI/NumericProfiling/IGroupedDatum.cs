using System.Collections.Generic;
using System.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// A set of datum, arranged by groups that are accessed using a RecordId. This
    /// interface is returned by EnumerateByGroup.
    /// </summary>
    public interface IGroupedDatum
    {
        /// <summary>
        /// The id assigned by NumericProfileDataSet to this terminal.
        /// </summary>
        RecordId Id { get; }

        /// <summary>
        /// Return all data that has been collected. This enumerable blocks until data is recorded.
        /// </summary>
        /// <param name="cancellationToken">Used to cancel block on returned enumerable.</param>
        /// <returns>Enumeration of Datum.</returns>
        IEnumerable<Datum> Data(CancellationToken cancellationToken);
    }
}

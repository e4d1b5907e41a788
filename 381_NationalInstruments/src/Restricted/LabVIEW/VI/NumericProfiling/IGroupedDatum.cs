using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Interface for a group of numeric data points sharing the same id
    /// </summary>
    public interface IGroupedDatum
    {
        /// <summary>
        /// Id of the group
        /// </summary>
        int Id { get; }

        /// <summary>
        /// Enumerates the data points of the group
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Enumerable list of data points</returns>
        IEnumerable<Datum> Data(CancellationToken cancellationToken);
    }
}

using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Represents an abstraction for a driver map provider.
    /// </summary>
    internal interface IDriverMapProvider
    {
        /// <summary>
        /// Enumerates the driver maps found by the driver map provider.
        /// </summary>
        /// <param name="cancellationToken">the token which can be monitored for exiting the operation prematurely.</param>
        /// <returns>The stream of xml containing the driver map contents.</returns>
        IEnumerable<Stream> EnumerateDriverMaps(CancellationToken cancellationToken);
    }
}

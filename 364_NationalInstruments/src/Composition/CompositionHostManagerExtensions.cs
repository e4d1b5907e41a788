using System;
using System.Linq;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Provides more advanced methods for ICompositonHost.
    /// </summary>
    public static class CompositionHostManagerExtensions
    {
        /// <summary>
        /// Gets the first host in the host manager.
        /// </summary>
        /// <param name="hostManager">The host manager to get the first host of.</param>
        /// <param name="filter">Func which filters hosts.</param>
        /// <returns>First host, if any.</returns>
        public static ICompositionHost GetFirstHost(this ICompositionHostManager hostManager, Func<ICompositionHost, bool> filter)
        {
            // Disposed hosts are always skipped; a null filter accepts every live host.
            Func<ICompositionHost, bool> hostFilter = host =>
                !host.IsDisposed && (filter == null || filter(host));

            // Returns null when the manager has no live host that passes the filter.
            return hostManager.Hosts.FirstOrDefault(hostFilter);
        }
    }
}

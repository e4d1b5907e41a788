/*
 * Gets distributable non-project hardware items from an optional shared provider. An empty
 * sequence comes back when the provider is missing, when IsNiMaxInstalled is false, or when the
 * query throws UserVisibleException. That exception is logged and swallowed, while any other
 * exception reaches the caller.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Wrapper around IDistributableNonProjectHardwareItemProvider with logging.
    /// </summary>
    internal class DistributableNonProjectHardwareItemProviderHelper
    {
        private ICompositionHost _host;

        public DistributableNonProjectHardwareItemProviderHelper(ICompositionHost host)
        {
            _host = host;
        }

        public async Task<IEnumerable<NonProjectHardwareItemInfo>> GetNonProjectItemsFromProviderAsync()
        {
            // The OrDefault lookup returns null instead of throwing when no provider is exported.
            var catalogItemProvider = _host.GetSharedExportedValueOrDefault<IDistributableNonProjectHardwareItemProvider>();
            if ((catalogItemProvider != null) && catalogItemProvider.IsNiMaxInstalled)
            {
                try
                {
                    return await catalogItemProvider.FindDistributableItemsAsync();
                }
                catch (NationalInstruments.Core.UserVisibleException e)
                {
                    NationalInstruments.Core.Log.ReportErrorInternal(366151519u, "Error when querying for non-project items: " + e.Message);
                }
            }

            // Reached when the provider is missing, unavailable, or failed with a logged
            // UserVisibleException.
            return Enumerable.Empty<NonProjectHardwareItemInfo>();
        }
    }
}

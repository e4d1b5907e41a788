using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Provides shared discovery utility methods for SystemApi Backend components.
    /// </summary>
    public static class SystemApiDiscoveryUtilities
    {
        /// <summary>
        /// Refreshes the given properties of the resource and tells whether any of their values changed.
        /// </summary>
        /// <param name="content">The base resource to refresh.</param>
        /// <param name="tags">Properties to refresh.</param>
        public static async Task<bool> RefreshPropertiesAsync(ISystemModelContent content, AttributeTag[] tags)
        {
            // Without a matching discovery entry there is nothing to refresh, so the call reports
            // no change rather than failing.
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            if (discoveryContent == null)
            {
                return false;
            }

            var host = content.Curator.Host;
            try
            {
                // The compare runs inside the deployment operation so both snapshots come from the
                // same back end and resource; an InvalidStateException from it is caught below.
                return await host.GetSharedExportedValue<IDeploymentManager>().ExecuteAsync<bool>(
                    new DeploymentOperation<ISystemApiBackEnd, bool>(async (backEnd, resource, theContent) =>
                    {
                        var originalBag = backEnd.GetBagForResource(resource);
                        // The old values are copied into a list before the refresh, since a lazy
                        // query would read the bag only after it had been repopulated.
                        List<SysProperty> originalValues = Enumerable.Where(tags, p => originalBag.ContainsProperty(p))
                            .Select(p => originalBag.GetProperty(p))
                            .ToList();

                        var refreshedBag = await backEnd.ExecutePopulateRefreshAsync(resource, tags);
                        if (refreshedBag == null)
                        {
                            // A null refreshed bag is treated as no change, not as every property
                            // having been removed.
                            return false;
                        }

                        var refreshedValues = Enumerable.Where(tags, p => refreshedBag.ContainsProperty(p))
                            .Select(p => refreshedBag.GetProperty(p));
                        // Tags missing from either bag are skipped, so a property that appears or
                        // disappears shifts the sequence and counts as a change, and the order of
                        // the tags decides the compare.
                        return !originalValues.SequenceEqual(refreshedValues);
                    }), discoveryContent);
            }
            catch (InvalidStateException)
            {
                // If we are not currently deployed, then we cannot refresh.  Return false to say No refresh occurred
                return false;
            }
        }
    }
}

using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helpers to apply (that is, to schedule and do) a set of Dfir transforms.
    /// </summary>
    public static class DfirTransformSchedulerHelper
    {
        /// <summary>
        /// Applies transforms in a DFIR Transforms list to each DfirRoot in the given hierarchy.
        /// </summary>
        public static async Task ApplyTransformsAsync(
            IEnumerable<DfirRoot> hierarchy,
            IEnumerable<IDfirTransformBase> transforms,
            CompileCancellationToken cancellationToken,
            ProgressToken progressToken,
            IScheduledActivityManager scheduledActivityManager)
        {
            // One scheduler serves the whole hierarchy; each DfirRoot gets its own stack built
            // from the same transform list.
            var scheduler = new DfirTransformScheduler();
            foreach (var itemDfirRoot in hierarchy)
            {
                // Checked between roots, so a cancellation stops the walk before the next root
                // starts.
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                await scheduler.DoTransformsAsync(itemDfirRoot, transforms, cancellationToken, progressToken, scheduledActivityManager);
            }
        }
    }
}

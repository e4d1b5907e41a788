using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods to help retrieve probes from content
    /// </summary>
    public static class ProbeExtensions
    {
        /// <summary>
        /// Gets the probes that are active for this content
        /// </summary>
        /// <returns>Enumerable of the probes</returns>
        public static IEnumerable<T> GetProbes<T>(this Content content) where T : Probe
        {
            var probeManager = ProbeManager.GetProbeManager(content);
            // Content outside a real project has no manager, so it simply has no probes rather
            // than an error.
            return probeManager == null ? Enumerable.Empty<T>() : probeManager.GetProbesForModel(content).OfType<T>();
        }

        /// <summary>
        /// Adds a probe to the project
        /// </summary>
        /// <param name="content">Content to associate the probe to, its identity must be rooted in the top-level VIEditModel</param>
        /// <param name="probe">Probe to add</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
        public static void AddProbe(this Content content, Probe probe)
        {
            var probeManager = ProbeManager.GetProbeManager(content);
            if (probeManager == null)
            {
                throw new System.InvalidOperationException("Cannot add probe to object not within a project.");
            }
            // Adding is a user transaction, so it can be undone.
            using (var tx = probeManager.TransactionManager.BeginTransaction("Adding probe", TransactionPurpose.User))
            {
                probeManager.AddProbe(probe);
                tx.Commit();
            }
        }

        /// <summary>
        /// Remove the probes associated with the content
        /// </summary>
        /// <param name="content">The content from which the probes are to be cleared.</param>
        /// <returns>bool, true if any probes were deleted</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
        public static bool ClearProbes(this Content content)
        {
            var probeManager = ProbeManager.GetProbeManager(content);
            bool anyDeleted = false;
            // Outside a project there is nothing to clear and false is returned.
            if (probeManager != null)
            {
                using (var tx = probeManager.TransactionManager.BeginTransaction("Clearing probes", TransactionPurpose.User))
                {
                    anyDeleted = probeManager.DeleteProbes(content);
                    tx.Commit();
                }
            }
            return anyDeleted;
        }
    }
}

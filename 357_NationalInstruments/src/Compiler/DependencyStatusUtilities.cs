using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;
#pragma warning disable 1591
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Static utilities for DependencyStatus
    /// </summary>
    public static class DependencyStatusUtilities
    {
        /// <summary>
        /// Evaluate the status of each dependency in the <see cref="DfirRoot"/>.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> for which to evaluate <see cref="DependencyStatus"/>.</param>
        /// <returns></returns>
        public static IEnumerable<DfirDependencyEntry> EvaluateStatusOfDependencies(this DfirRoot dfirRoot)
        {
            var allDependencies = new List<DfirDependencyEntry>();

            // Enabled and Disabled statuses only apply when there are dependency sources.
            foreach (var dependency in dfirRoot.Dependencies)
            {
                // A dependency with several sources yields one entry per distinct status, so the
                // same dependency can appear both Enabled and Disabled.
                var dependencySources = dfirRoot.GetDependencySources(dependency);
                if (dependencySources.Any())
                {
                    // Distinct removes duplicate entries when several sources share a status; for
                    // example, three enabled sources give a single Enabled entry.
                    allDependencies.AddRange(dependencySources.Select(d => new DfirDependencyEntry(dependency, GetDependencyStatus(dependency, d))).Distinct());
                }
                else
                {
                    // With no sources the entry is created without a status, since Enabled and
                    // Disabled only apply when sources exist.
                    allDependencies.Add(new DfirDependencyEntry(dependency));
                }
            }
            return allDependencies;
        }

        internal static DependencyStatus GetDependencyStatus(DfirDependency dependency, DfirElement dfirElement)
        {
            // Only the source element's enabled state decides the status; the dependency argument
            // does not affect the result.
            if (!dfirElement.IsEnabled())
            {
                return DependencyStatus.Disabled;
            }

            return DependencyStatus.Enabled;
        }
    }
}

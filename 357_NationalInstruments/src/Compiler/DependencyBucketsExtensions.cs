using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extensions for DependencyBuckets that are specific to the LV dependency mechanism
    /// </summary>
    public static class DependencyBucketsExtensions
    {
        /// <summary>
        /// Gets executable dependencies that are brand new
        /// </summary>
        internal static IEnumerable<SpecAndQNameWithDependencyStatus> BrandNewCallDependencies(this DependencyBuckets<DependencyChanges> allDependencyChanges)
        {
            // Signature changes come first, then runnable existence; code and existence buckets
            // are left out.
            return allDependencyChanges[DependencyType.Signature].BrandNew.Concat(allDependencyChanges[DependencyType.RunnableExistence].BrandNew);
        }

        /// <summary>
        /// Gets executable dependency that are outdated
        /// </summary>
        internal static IEnumerable<SpecAndQNameWithDependencyStatus> OutdatedCallDependencies(this DependencyBuckets<DependencyChanges> allDependencyChanges)
        {
            // Same order and buckets as BrandNewCallDependencies.
            return allDependencyChanges[DependencyType.Signature].Outdated.Concat(allDependencyChanges[DependencyType.RunnableExistence].Outdated);
        }
    }
}

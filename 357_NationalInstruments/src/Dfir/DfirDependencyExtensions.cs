using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods to help with writing programs that use <see cref="DfirDependency"/>s.
    /// </summary>
    public static class DfirDependencyExtensions
    {
        /// <summary>
        /// Projects a sequence of dependencies into a sequence of compile specifications.
        /// </summary>
        /// <param name="dependencies">A sequence of values to project.</param>
        /// <returns>A sequence whose elements are the result of invoking <see cref="DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration"/> on each element of <paramref name="dependencies"/>.</returns>
        public static IEnumerable<CompileSpecification> SelectCompileSpecifications(this IEnumerable<DfirDependency> dependencies)
        {
            // Each dependee name is converted on its own, so dependencies that share a dependee
            // give repeated specifications.
            return dependencies.Select(dep => DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dep.DependeeName));
        }

        /// <summary>
        /// Filters a sequence of dependencies to those dependencies representing a signature invalidation source.
        /// </summary>
        /// <param name="dependencies">A sequence of values to filter.</param>
        /// <returns>A sequence whose elements are of type <see cref="CompileInvalidationDfirDependency"/> and relate to signature invalidation.</returns>
        public static IEnumerable<CompileInvalidationDfirDependency> OfSignatureType(this IEnumerable<DfirDependency> dependencies)
        {
            // HasFlag matches any dependency whose properties include Signature, even when other
            // flags are set as well.
            return dependencies.OfType<CompileInvalidationDfirDependency>().Where(d => d.InvalidationProperties.HasFlag(InvalidationProperties.Signature));
        }

        /// <summary>
        /// Filters a sequence of dependencies to those dependencies representing a code invalidation source.
        /// </summary>
        /// <param name="dependencies">A sequence of values to filter.</param>
        /// <returns>A sequence whose elements are of type <see cref="CompileInvalidationDfirDependency"/> and relate to code invalidation.</returns>
        internal static IEnumerable<CompileInvalidationDfirDependency> OfCodeType(this IEnumerable<DfirDependency> dependencies)
        {
            // A dependency is included when its properties contain the SemanticRevisionId flag,
            // whatever else is set.
            return dependencies.OfType<CompileInvalidationDfirDependency>().Where(d => d.InvalidationProperties.HasFlag(InvalidationProperties.SemanticRevisionId));
        }

        /// <summary>
        /// Filters a sequence of dependencies to those dependencies representing a signature invalidation source.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to filter.</param>
        /// <returns>A sequence of type <see cref="DfirDependencyEntry"/> whose whose underlying <see cref="DfirDependency"/> is of type <see cref="CompileInvalidationDfirDependency"/> and relates to signature invalidation.</returns>
        internal static IEnumerable<DfirDependencyEntry> OfSignatureType(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            // The pattern test drops entries whose dependency is of another type, and null
            // dependencies as well.
            return dependencyEntries.Where(d => d.Dependency is CompileInvalidationDfirDependency cid && cid.InvalidationProperties.HasFlag(InvalidationProperties.Signature));
        }

        /// <summary>
        /// Filters a sequence of dependers with dependencies to those dependencies representing a signature invalidation source.
        /// </summary>
        /// <param name="dependerDependencies">A sequence of values to filter.</param>
        /// <returns>A sequence of type <see cref="DependerAndDependency"/> whose underlying <see cref="DfirDependency"/> is of type <see cref="CompileInvalidationDfirDependency"/> and relates to signature invalidation.</returns>
        internal static IEnumerable<DependerAndDependency> OfSignatureType(this IEnumerable<DependerAndDependency> dependerDependencies)
        {
            return dependerDependencies.Where(d => d.Dependency is CompileInvalidationDfirDependency cid && cid.InvalidationProperties.HasFlag(InvalidationProperties.Signature));
        }

        /// <summary>
        /// Projects a sequence of dependency entries into a sequence of compile specifications.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to project.</param>
        /// <returns>A sequence whose elements are the result of invoking <see cref="DfirDependencyEntry.CompileSpecification"/> on each element of <paramref name="dependencyEntries"/>.</returns>
        public static IEnumerable<CompileSpecification> SelectCompileSpecifications(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            return dependencyEntries.Select((entry) => entry.CompileSpecification);
        }

        /// <summary>
        /// Projects a sequence of dependency entries into a sequence of pairs of dependee names and dependency statuses.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to project.</param>
        /// <returns>A sequence whose elements are the result of invoking <see cref="ToDependeeNameWithDependencyStatus"/> on each element of <paramref name="dependencyEntries"/>.</returns>
        public static IEnumerable<DependeeNameWithDependencyStatus> SelectDependeeNamesWithDependencyStatus(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            return dependencyEntries.Select(ToDependeeNameWithDependencyStatus);
        }

        /// <summary>
        /// Projects a sequence of dependency entries into a sequence of pairs of dependee names and dependency statuses, but does not return any Intermediate Dependencies that are in the sequence.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to project.</param>
        /// <returns>A sequence whose elements are the result of invoking <see cref="ToDependeeNameWithDependencyStatus"/> on each remaining element of <paramref name="dependencyEntries"/>.</returns>
        public static IEnumerable<DependeeNameWithDependencyStatus> SelectDependeeNamesWithDependencyStatusExcludingIntermediateDependencies(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            // Intermediate type computation dependencies are dropped before the projection, and
            // subclasses of that type are dropped too.
            return dependencyEntries.Where((d) => !(d.Dependency is IntermediateTypeComputationDependency)).Select(ToDependeeNameWithDependencyStatus);
        }

        /// <summary>
        /// Converts a DfirDependencyEntry to a DependeeNameWithDependencyStatus.
        /// </summary>
        /// <param name="dependencyEntry">The entry to convert.</param>
        /// <returns>A new DependeeNameWithDependencyStatus.</returns>
        public static DependeeNameWithDependencyStatus ToDependeeNameWithDependencyStatus(this DfirDependencyEntry dependencyEntry)
        {
            return new DependeeNameWithDependencyStatus(dependencyEntry.Dependency.DependeeName, dependencyEntry.DependencyStatus);
        }

        /// <summary>
        /// Projects and collects the distinct set of specs from a sequence of depender and dependency pairs.
        /// </summary>
        /// <param name="dependerDependencies">A sequence of values to project.</param>
        /// <returns>The set of distinct compile specifications.</returns>
        internal static IReadOnlyCollection<CompileSpecification> SelectDistinctCallerCompileSpecifications(this IEnumerable<DependerAndDependency> dependerDependencies)
        {
            // Duplicate dependers are merged by the specification's own equality.
            return dependerDependencies.Select((d) => d.Depender).ToHashSet();
        }

        /// <summary>
        /// Projects and collects the distinct set of specs from a sequence of depender and dependency pairs.
        /// </summary>
        /// <param name="dependerDependencies">A sequence of values to project.</param>
        /// <returns>The set of distinct compile specifications.</returns>
        internal static IReadOnlyCollection<CompileSpecification> SelectDistinctCompileSpecifications(this IEnumerable<DependerAndDependency> dependerDependencies)
        {
            // This returns exactly what SelectDistinctCallerCompileSpecifications returns:
            // distinct dependers.
            return dependerDependencies.Select((d) => d.Depender).ToHashSet();
        }

         /// <summary>
         /// Projects a sequence of dependency entries into a sequence of dependencies.
         /// </summary>
         /// <param name="dependencyEntries">A sequence of values to project.</param>
         /// <returns>A sequence whose elements are the result of invoking <see cref="DfirDependencyEntry"/> on each element of <paramref name="dependencyEntries"/>.</returns>
        public static IEnumerable<DfirDependency> SelectDependencies(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            return dependencyEntries.Select((entry) => entry.Dependency);
        }

        /// <summary>
        /// Filters a sequence of dependency entries to those of a certain type of dependency.
        /// </summary>
        /// <typeparam name="TDependency">Type of dependency to filter on.</typeparam>
        /// <param name="dependencyEntries">A sequence of values to filter.</param>
        /// <returns>A sequence whose elements are of type <see cref="DfirDependencyEntry"/> containing an underlying dependency of type <typeparamref name="TDependency"/>.</returns>
        public static IEnumerable<DfirDependencyEntry> OfDependencyType<TDependency>(this IEnumerable<DfirDependencyEntry> dependencyEntries) where TDependency : DfirDependency
        {
            // Subclasses of TDependency also pass the test.
            return dependencyEntries.Where((entry) => entry.Dependency is TDependency);
        }

        /// <summary>
        /// Filters a sequence of dependency entries to those of a certain type of dependency.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to filter.</param>
        /// <param name="dependencyType">The type of the dependency.</param>
        /// <returns>A sequence whose elements are of type <see cref="DfirDependencyEntry"/> whose underlying <see cref="DfirDependency"/> has the specified DependencyType.</returns>
        public static IEnumerable<DfirDependencyEntry> OfDependencyType(this IEnumerable<DfirDependencyEntry> dependencyEntries, string dependencyType)
        {
            // Uses ordinal, case-sensitive string equality on the dependency type name.
            return dependencyEntries.Where((entry) => entry.Dependency.DependencyType == dependencyType);
        }

        /// <summary>
        /// Filters a sequence of dependency entries to those of a certain type of dependency.
        /// </summary>
        /// <param name="dependencyEntries">A sequence of values to filter.</param>
        /// <param name="dependencyTypes">The desired types of the dependency.</param>
        /// <returns>A sequence whose elements are of type <see cref="DfirDependencyEntry"/> whose underlying <see cref="DfirDependency"/> has one of the DependencyTypes specified in the <paramref name="dependencyTypes"/> collection.</returns>
        public static IEnumerable<DfirDependencyEntry> OfDependencyType(this IEnumerable<DfirDependencyEntry> dependencyEntries, IEnumerable<string> dependencyTypes)
        {
            // The wanted types are collected into a set once, so each entry is checked with a
            // single lookup instead of a scan of the list; duplicate entries in the list do no
            // harm.
            var typesHash = dependencyTypes.ToHashSet();
            return dependencyEntries.Where((entry) => typesHash.Contains(entry.Dependency.DependencyType));
        }

        /// <summary>
        /// Filter source set
        /// </summary>
        /// <param name="sources">set of dependency sources</param>
        /// <param name="dependencyType">the kind of dependency you are looking for</param>
        /// <returns>filtered hash set</returns>
        public static IEnumerable<DependentSource> OfDependencyType(this IEnumerable<DependentSource> sources, string dependencyType)
        {
            return sources.Where((source) => source.Dependency.DependencyType == dependencyType);
        }

        /// <summary>
        /// Projects a sequence of dependencies into a sequence of dependency entries with status <see cref="DependencyStatus.Enabled"/>.
        /// </summary>
        /// <param name="dependencies">A sequence of values to project.</param>
        /// <returns>A sequence whose elements are the result of invoking <see cref="DfirDependency"/> on each element of <paramref name="dependencies"/>.</returns>
        public static IEnumerable<DfirDependencyEntry> CreateEnabledDfirDependencyEntries(this IEnumerable<DfirDependency> dependencies)
        {
            // Every dependency gets the Enabled status, whatever it was before.
            return dependencies.Select(CreateEnabledDfirDependencyEntry);
        }

        /// <summary>
        /// Converts a dependency into a dependency entry with status <see cref="DependencyStatus.Enabled"/>.
        /// </summary>
        /// <param name="dependency">The dependency to convert.</param>
        /// <returns>A new DfirDependencyEntry with DependencyStatus == DependencyStatus.Enabled.</returns>
        public static DfirDependencyEntry CreateEnabledDfirDependencyEntry(this DfirDependency dependency)
        {
            return new DfirDependencyEntry(dependency, DependencyStatus.Enabled);
        }

        /// <summary>
        /// Maps target names to dependency types
        /// </summary>
        /// <param name="dependencyEntries"></param>
        /// <returns></returns>
        public static IReadOnlyDictionary<DependeeNameWithDependencyStatus, HashSet<string>> MapTargetNamesToDependencyTypes(this IEnumerable<DfirDependencyEntry> dependencyEntries)
        {
            Dictionary<DependeeNameWithDependencyStatus, HashSet<string>> mapping = new Dictionary<DependeeNameWithDependencyStatus, HashSet<string>>();
            foreach (DfirDependencyEntry d in dependencyEntries)
            {
                // The key combines the dependee name with the entry's status, so one dependee with
                // two different statuses gives two keys.
                var dependeeNameWithDependencyStatus = d.ToDependeeNameWithDependencyStatus();
                if (!mapping.TryGetValue(dependeeNameWithDependencyStatus, out var dependencyTypes))
                {
                    // A set is created the first time a key appears and reused after that, so
                    // repeated dependency types for the same key are stored once.
                    dependencyTypes = new HashSet<string>();
                    mapping[dependeeNameWithDependencyStatus] = dependencyTypes;
                }
                dependencyTypes.Add(d.Dependency.DependencyType);
            }

            return mapping;
        }

        /// <summary>
        /// Wheres the needed at runtime.
        /// </summary>
        /// <param name="dependencies">The dependencies.</param>
        /// <returns></returns>
        public static IEnumerable<DfirDependency> WhereNeededAtRuntime(this IEnumerable<DfirDependency> dependencies)
        {
            // Only dependencies built with mustBeDeployed set to true pass; those from the
            // name-only constructor are always left out.
            return dependencies.Where(NeededAtRuntime);
        }

        /// <summary>
        /// Wheres the needed at runtime.
        /// </summary>
        /// <param name="dependers">The dependencies.</param>
        internal static IEnumerable<DependerAndDependency> WhereNeededAtRuntime(this IEnumerable<DependerAndDependency> dependers)
        {
            return dependers.Where((d) => NeededAtRuntime(d.Dependency));
        }

        /// <summary>
        /// Neededs at runtime.
        /// </summary>
        /// <param name="dependency">The dependency.</param>
        /// <returns></returns>
        private static bool NeededAtRuntime(DfirDependency dependency)
        {
            return dependency.IsDependencyNeededAtRuntime;
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.ExecutionFramework
{
    /// <summary>
    /// Calculates the bottom-up orderings of built packages.
    /// </summary>
    /// <remarks>
    /// By using this, someone could perform a topological sort which has the property where
    /// all child nodes will occur before a parents in the output list. This means that
    /// building would generally be done sequentially in the order of the output list.
    /// </remarks>
    public abstract class BuiltPackageHierarchyCalculator
    {
        /// <summary>
        /// Gets a <see cref="IBuiltPackage"/> for the given <see cref="IRuntimeEntityIdentity"/>.
        /// </summary>
        protected abstract IBuiltPackage? GetBuiltPackage(IRuntimeEntityIdentity packageIdentity);

        /// <summary>
        /// Gets a collection of <see cref="IRuntimeEntityIdentity"/> for the dependencies of a given built package.
        /// </summary>
        protected abstract IEnumerable<IRuntimeEntityIdentity> GetDependencyIdentities(IBuiltPackage builtPackage);

        /// <summary>
        /// Calculates the bottom-up hierarchy of a <see cref="IBuiltPackage"/>
        /// </summary>
        public ICollection<IBuiltPackage> CalculateBottomUpHierarchy(IEnumerable<IBuiltPackage> topLevelPackages)
        {
            var hierarchy = new List<IBuiltPackage>();
            var rootAndDependencies = new Dictionary<IRuntimeEntityIdentity, IBuiltPackage>();

            foreach (var topLevelPackage in topLevelPackages)
            {
                // A top-level package already reached as a dependency of an earlier one is
                // skipped. Each package therefore appears once in the output.
                if (!rootAndDependencies.ContainsKey(topLevelPackage.RuntimeEntityIdentity))
                {
                    CalculateBottomUpHierarchyRecursive(topLevelPackage, hierarchy, rootAndDependencies);
                }
            }

            // The list is wrapped so callers get a separate collection object.
            return new Collection<IBuiltPackage>(hierarchy);
        }

        /// <summary>
        /// Does the recursive work of <see cref="CalculateBottomUpHierarchy(IEnumerable{IBuiltPackage})"/>
        /// </summary>
        /// <param name="builtPackage">The <see cref="IBuiltPackage"/> to find dependencies for.</param>
        /// <param name="hierarchy">The hierarchy being built (output)</param>
        /// <param name="rootAndDependencies">
        /// an accumulator to make sure each IBuiltPackage is processed once
        /// </param>
        private void CalculateBottomUpHierarchyRecursive(
            IBuiltPackage builtPackage,
            List<IBuiltPackage> hierarchy,
            Dictionary<IRuntimeEntityIdentity, IBuiltPackage> rootAndDependencies)
        {
            // The package is recorded before its dependencies are visited. A dependency cycle then
            // stops at the already-recorded package instead of recursing without end. Removing
            // this ordering would also let the duplicate-key Add throw.
            rootAndDependencies.Add(builtPackage.RuntimeEntityIdentity, builtPackage);

            foreach (var dependencyIdentity in GetDependencyIdentities(builtPackage))
            {
                if (!rootAndDependencies.ContainsKey(dependencyIdentity))
                {
                    var dependency = GetBuiltPackage(dependencyIdentity);

                    // Identities that GetBuiltPackage cannot resolve are left out of the output.
                    // Their own dependencies are not walked either.
                    if (dependency != null)
                    {
                        CalculateBottomUpHierarchyRecursive(dependency, hierarchy, rootAndDependencies);
                    }
                }
            }

            // Adding after the loop gives a post-order. For example, if A depends on B and B
            // depends on C, the list is [C, B, A].
            hierarchy.Add(builtPackage);
        }
    }
}

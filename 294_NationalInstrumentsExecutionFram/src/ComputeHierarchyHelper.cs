using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Computes the dependency hierarchy of built packages
	/// </summary>
	public static class ComputeHierarchyHelper
	{
		/// <summary>
		/// Returns the specified packages and all of their dependencies, with every dependency
		/// listed before the packages that depend on it
		/// </summary>
		/// <param name="topLevelPackages">The packages at the top of the hierarchy</param>
		/// <param name="getBuildPackageDelegate">Resolves a dependency identity to a built package</param>
		public static ICollection<IBuiltPackage> CalculateHierarchyBottomUp(IBuiltPackage[] topLevelPackages, GetBuiltPackage getBuildPackageDelegate)
		{
			List<IBuiltPackage> rootAndDependenciesBottomUp = new List<IBuiltPackage>();
			Dictionary<IRuntimeEntityIdentity, IBuiltPackage> rootAndDependencies = new Dictionary<IRuntimeEntityIdentity, IBuiltPackage>();
			foreach (IBuiltPackage topLevelPackage in topLevelPackages)
			{
				// Skips a top-level package already reached as a dependency of an earlier one;
				// otherwise the Dictionary.Add in the recursive method would throw on the
				// duplicate identity.
				if (!rootAndDependencies.ContainsKey(topLevelPackage.RuntimeEntityIdentity))
					CalculateHierarchyBottomUpRecursive(topLevelPackage, getBuildPackageDelegate, rootAndDependenciesBottomUp, rootAndDependencies);
			}
			return new Collection<IBuiltPackage>(rootAndDependenciesBottomUp);
		}

		/// <summary>
		/// Returns the specified package and all of its dependencies, with every dependency
		/// listed before the packages that depend on it
		/// </summary>
		/// <param name="topLevelPackage">The package at the top of the hierarchy</param>
		/// <param name="getBuildPackageDelegate">Resolves a dependency identity to a built package</param>
		public static ICollection<IBuiltPackage> CalculateHierarchyBottomUp(IBuiltPackage topLevelPackage, GetBuiltPackage getBuildPackageDelegate)
		{
			return CalculateHierarchyBottomUp(new IBuiltPackage[] { topLevelPackage }, getBuildPackageDelegate);
		}

		private static void CalculateHierarchyBottomUpRecursive(IBuiltPackage builtPackage, GetBuiltPackage getBuildPackageDelegate, List<IBuiltPackage> rootAndDependenciesBottomUp, Dictionary<IRuntimeEntityIdentity, IBuiltPackage> rootAndDependencies)
		{
			// The package is registered before its dependencies are visited, so a dependency cycle
			// ends instead of recursing forever. It is appended only after all its dependencies,
			// which gives the bottom-up order.
			rootAndDependencies.Add(builtPackage.RuntimeEntityIdentity, builtPackage);
			foreach (IRuntimeEntityIdentity dependency in builtPackage.GetDependencies())
			{
				if (!rootAndDependencies.ContainsKey(dependency))
				{
					IBuiltPackage dependencyPackage = getBuildPackageDelegate(dependency);
					// A dependency the delegate cannot resolve is left out of the result without
					// an error.
					if (dependencyPackage != null)
						CalculateHierarchyBottomUpRecursive(dependencyPackage, getBuildPackageDelegate, rootAndDependenciesBottomUp, rootAndDependencies);
				}
			}
			rootAndDependenciesBottomUp.Add(builtPackage);
		}
	}
}

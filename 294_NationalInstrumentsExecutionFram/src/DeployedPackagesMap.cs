using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// This class implements a map of deployed packages that can be thought of as a symbol table
	/// for the targets on which the packages were deployed for this session.
	/// </summary>
	internal sealed class DeployedPackagesMap
	{
		/// <summary>
		/// One lock guards both dictionaries, so they are never seen out of step with each other.
		/// </summary>
		private readonly object _lock = new object();

		// This table maps runtime names to PackageTokenAndEditorName objects.
		// This provides an expedient way of mapping runtime names to package references for
		// package lookup purposes
		private readonly Dictionary<string, PackageTokenAndEditorName> _deployedPackagesMap = new ();

		// This dictionary maps editor to a hashset of runtime names.
		// This dictionary must be kept in sync with _deployedPackageMap because it allows the deployed
		// packages map to store packages on a per editor name basis as well.
		// Practically, this is necessary because the dynamic VI editor would remove a previously
		// deployed dynamic VI and this would be indistinguishable from another editor doing the same.
		private readonly Dictionary<CompilableDefinitionName, ISet<string>> _editorNameToRuntimeNamesMap = new ();

		/// <summary>
		/// Constructor
		/// </summary>
		public DeployedPackagesMap()
		{
		}

		public bool IsDeployed(string runtimeName)
		{
			lock (_lock)
			{
				return _deployedPackagesMap.ContainsKey(runtimeName);
			}
		}

		/// <summary>
		/// Get all runtime names associated with an editor name.
		/// </summary>
		/// <param name="editorName">The editor name to get associated runtime names with.</param>
		/// <returns>An enumerable of associated runtime names.</returns>
		public IEnumerable<string> GetAllRuntimeNamesForEditorName(CompilableDefinitionName editorName)
		{
			lock (_lock)
			{
				// A copy is returned, so callers can enumerate it without holding the lock.
				return _editorNameToRuntimeNamesMap.TryGetValue(editorName, out var runtimeNames)
					? runtimeNames.ToList()
					: Enumerable.Empty<string>();
			}
		}

		/// <summary>
		/// Add package to the map.
		/// </summary>
		/// <param name="package">The package to add to the deployed packages map</param>
		/// <param name="runtimeName">The runtime name of the package to add to the map</param>
		public void AddPackageToMap(IBuiltPackage package, string runtimeName)
		{
			lock (_lock)
			{
				var entityIdentity = package.RuntimeEntityIdentity.EditorName;
				// Re-adding a runtime name replaces its entry and removes that runtime name from the
				// old editor's set.
				RemovePackageFromMapCore(runtimeName);
				_deployedPackagesMap[runtimeName] = new PackageTokenAndEditorName(package);

				if (!_editorNameToRuntimeNamesMap.TryGetValue(entityIdentity, out var runtimeNames))
				{
					runtimeNames = new HashSet<string>();
					_editorNameToRuntimeNamesMap[entityIdentity] = runtimeNames;
				}
				runtimeNames.Add(runtimeName);
			}
		}

		/// <summary>
		///	Remove a package from both maps.
		/// </summary>
		/// <param name="runtimeName">The runtime name of the package</param>
		public void RemovePackageFromMap(string runtimeName)
		{
			lock (_lock)
			{
				RemovePackageFromMapCore(runtimeName);
			}
		}

		private void RemovePackageFromMapCore(string runtimeName)
		{
			if (_deployedPackagesMap.TryGetValue(runtimeName, out var packageTokenAndEditorName))
			{
				var editorName = packageTokenAndEditorName.EditorName;

				// Every deployed runtime name has an editor-name set created in AddPackageToMap,
				// so this indexer is expected to find one.
				_editorNameToRuntimeNamesMap[editorName].Remove(runtimeName);
				_deployedPackagesMap.Remove(runtimeName);
			}
		}

		/// <summary>
		/// Removes all packages from the map.
		/// </summary>
		public void ClearAllPackagesFromMap()
		{
			lock (_lock)
			{
				_deployedPackagesMap.Clear();
				_editorNameToRuntimeNamesMap.Clear();
			}
		}

		/// <summary>
		/// Removes packages from the map which pass the predicate
		/// </summary>
		public void ClearPackagesFromMapWhere(Func<string, bool> predicate)
		{
			lock (_lock)
			{
				// Keys are copied first, because removing entries while enumerating the dictionary
				// would throw.
				foreach (var packageName in _deployedPackagesMap.Keys.Where(predicate).ToList())
				{
					RemovePackageFromMapCore(packageName);
				}
			}
		}

		/// <summary>
		/// Determine if the package is in the map.
		/// </summary>
		/// <param name="package">The package to look for in the map</param>
		/// <param name="runtimeName">The runtime name of the package to look for in the map</param>
		/// <returns>True when package with given run-time name is in map, false if not</returns>
		public bool IsPackageInMap(IBuiltPackage package, string runtimeName)
		{
			lock (_lock)
			{
				if (_deployedPackagesMap.TryGetValue(runtimeName, out var token))
				{
					// Only a matching runtime name and a matching token count as present; a
					// different build under the same runtime name does not.
					return token.BuiltPackageToken == package.Token;
				}
			}

			return false;
		}

		/// <summary>
		/// Represents the package name and token.
		/// </summary>
		private struct PackageTokenAndEditorName
		{
			public PackageTokenAndEditorName(IBuiltPackage builtPackage)
			{
				EditorName = builtPackage.RuntimeEntityIdentity.EditorName;
				BuiltPackageToken = builtPackage.Token;
			}

			public CompilableDefinitionName EditorName { get; }

			public BuiltPackageToken BuiltPackageToken { get; }
		}
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	/// <summary>
	/// Service used to locate Addons in the addons folder via traversal.
	/// </summary>
	[Export(typeof(IPackageLocator))]
	public class PackageLocatorService : IPackageLocator
	{
		[Import]
		public ICompositionHost Host { get; set; }

		//The HashSet is used to prevent duplicates from being retrieved which can happen if multiple install locations or sibling install locations both have access to the same OnDemand installNames.
		private readonly HashSet<string> _installedPackages = new HashSet<string>();

		/// <summary>
		/// Helper method that recursively traverses the current directories and all subdirectories and adds them to list of InstalledPackages if they appear to be packages.
		/// </summary>
		/// <param name="currentDirectory">Directory that is traversed and added into the installNames.></param>
		/// <param name="currentPackageInfo">Store directories that could potentially lead to a package being created.</param>
		private void TraverseAddonsDirectoryHelper(string currentDirectory, List<string> currentPackageInfo)
		{
			// The list acts as a path stack: each level pushes its folder name here and pops it on
			// exit.
			currentPackageInfo.Add(LongPath.GetFileName(currentDirectory));
			// A package is recognised only at exactly UriElementCount levels deep and only if that
			// folder holds a .niaddon file; otherwise descent continues, including below that
			// depth.
			if (currentPackageInfo.Count == AbstractedPackageReference.UriElementCount && LongPathDirectory.EnumerateFiles(currentDirectory, "*.niaddon").Any())
			{
				var packageBuilder = new StringBuilder("ref:/");
				foreach (var pathpiece in currentPackageInfo)
				{
					packageBuilder.Append("/");
					packageBuilder.Append(pathpiece);
				}

				// The set drops duplicates reached through several install locations.
				_installedPackages.Add(packageBuilder.ToString());
			}
			else
			{
				foreach (var directory in LongPathDirectory.EnumerateDirectories(currentDirectory))
				{
					TraverseAddonsDirectoryHelper(LongPath.Combine(currentDirectory, directory), currentPackageInfo);
				}
			}

			// Popping here keeps the list balanced for the caller's next sibling.
			currentPackageInfo.RemoveAt(currentPackageInfo.Count - 1);
		}

		/// <summary>
		/// Traverses the starting root directory and checks its subdirectories in order to see which packages are installed.
		/// </summary>
		/// <param name="rootDirectory">The directory that is checked for its subdirectories.></param>
		private void TraverseAddonsDirectory(string rootDirectory)
		{
			// Missing install locations are skipped instead of throwing.
			if (!LongPathDirectory.Exists(rootDirectory))
			{
				return;
			}

			foreach (var directory in LongPathDirectory.EnumerateDirectories(rootDirectory))
			{
				TraverseAddonsDirectoryHelper(LongPath.Combine(rootDirectory, directory), new List<string>());
			}
		}

		private HashSet<string> _installLocations;

		private void TraverseAllAddonDirectories()
		{
			if (_installLocations == null)
			{
				// Addon locations are read from the host once and cached; later changes to them
				// are not picked up.
				_installLocations = Host.GetAddonLocations().ToHashSet();
			}

			foreach (var installDirectory in _installLocations)
			{
				TraverseAddonsDirectory(installDirectory);
			}
		}
		
		/// <summary>
		/// Gets an enumeration of all installer downloader packages visible
		/// from a set of install locations.
		/// </summary>
		/// <param name="searchLocations">A set of PackageSearchLocations to search</param>
		public IEnumerable<AbstractedPackageReference> GetInstalledPackages(PackageSearchLocation searchLocations)
		{
			// Results are rebuilt from disk on every call into this shared set, so the rebuild is
			// serialized and a copy is enumerated. searchLocations is not consulted.
			List<string> snapshot;
			lock (_installedPackages)
			{
				_installedPackages.Clear();
				TraverseAllAddonDirectories();
				snapshot = _installedPackages.ToList();
			}
			
			foreach (var installedPackages in snapshot)
			{
				// Folder paths that do not parse as package references are silently skipped.
				if (AbstractedPackageReference.TryParse(installedPackages, out AbstractedPackageReference result))
				{
					yield return result;
				}
			}
		}

		/// <summary>
		/// Determines if a specific installer downloader package is installed and visible
		/// from the currently running application.
		/// </summary>
		public bool IsPackageInstalled(string package)
		{
			// A full rescan runs per query, so cost grows with the size of the add-on folders.
			lock (_installedPackages)
			{
				_installedPackages.Clear();
				TraverseAllAddonDirectories();
				return _installedPackages.Contains(package);
			}
		}
	}
}

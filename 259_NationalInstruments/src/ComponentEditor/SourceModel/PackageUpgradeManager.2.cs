using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

using static NationalInstruments.ComponentEditor.SourceModel.DistributionMemberContentExtensions;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	[Export(typeof(IPackageUpgradeManager))]
	public class PackageUpgradeManager : IPackageUpgradeManager
    {
		private readonly Dictionary<QualifiedName, System.Tuple<QualifiedName, NameMappingInformation>> _nameMappingDictionary;

		/// <summary>
		/// Constructor
		/// </summary>
		public PackageUpgradeManager()
		{
		    _nameMappingDictionary = new Dictionary<QualifiedName, System.Tuple<QualifiedName, NameMappingInformation>>();
		}

		/// <summary>
		/// Tries to add a file name mapping.
		/// </summary>
		/// <param name="oldFileName">Old file name</param>
		/// <param name="newFileName">New file name</param>
		/// <param name="nameMappingInformation">Information about the string mapping</param>
		/// <returns>Returns true if added, otherwise returns false</returns>
		public bool TryAddFileNameMapping(QualifiedName oldFileName, QualifiedName newFileName, NameMappingInformation nameMappingInformation)
		{
			// Empty names are rejected before taking the lock.
			if (oldFileName.IsEmpty || newFileName.IsEmpty)
			{
				return false;
			}

			lock (_nameMappingDictionary) {
				// The first mapping for an old name wins; later duplicates are refused, not
				// overwritten.
				if (_nameMappingDictionary.ContainsKey(oldFileName)) {
					return false;
				}

				_nameMappingDictionary.Add(oldFileName, new System.Tuple<QualifiedName, NameMappingInformation>(newFileName, nameMappingInformation));
			}

		    return true;
	    }

		/// <summary>
		/// Tries to remove a file name mapping.
		/// </summary>
		/// <param name="oldFileName">Old file name</param>
		/// <returns>Returns true if removed, otherwise returns false</returns>
		public bool TryRemoveFileNameMapping(QualifiedName oldFileName)
	    {
		    // All access to the dictionary is guarded by locking the dictionary itself.
		    lock (_nameMappingDictionary) {
				if (!_nameMappingDictionary.ContainsKey(oldFileName))
				{
					return false;
				}

				_nameMappingDictionary.Remove(oldFileName);
			}

		    return true;
		}

	    /// <summary>
	    /// Loads the upgrade files 
	    /// </summary>
	    /// <param name="upgradeFilePaths">Paths to the upgrade files</param>
	    public void LoadUpgradeFiles(IEnumerable<string> upgradeFilePaths)
	    {
		    foreach (var upgradeFile in upgradeFilePaths)
		    {
				// Each file adds its mappings through TryAddFileNameMapping, so earlier files take
				// precedence on duplicate old names.
				UpgradeFileLoader.AddNameMappingToUpgradeManager(upgradeFile, this);
			}
		}

		/// <summary>
		/// Gets the name mapping dictionary.
		/// </summary>
		public Dictionary<QualifiedName, System.Tuple<QualifiedName, NameMappingInformation>> FileNameMappings
	    {
		    get {
			    lock (_nameMappingDictionary) {
				    // Returns a snapshot copy so callers can enumerate without holding the lock;
				    // later changes are not reflected.
				    return new Dictionary<QualifiedName, System.Tuple<QualifiedName, NameMappingInformation>>(_nameMappingDictionary);
			    }
		    }
	    }
	}
}

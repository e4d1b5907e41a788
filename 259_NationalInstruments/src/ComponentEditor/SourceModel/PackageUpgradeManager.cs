using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;

using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Class that handles how dependencies should be upgraded when new connections are made.
    /// </summary>
    [Export(typeof(IPackageUpgradeManager))]
    public class PackageUpgradeManager : IPackageUpgradeManager
    {
        /// <summary>
        /// Every read and write goes through a lock on this dictionary itself.
        /// </summary>
        private readonly Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>> _nameMappingDictionary;

        /// <summary>
        /// Construct an instance of PackageUpgradeManager.
        /// </summary>
        public PackageUpgradeManager()
        {
            _nameMappingDictionary = new Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>>();
        }

        /// <summary>
        /// A dictionary of strings mapping file names.
        /// </summary>
        public Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>> FileNameMappings
        {
            get
            {
                lock (_nameMappingDictionary)
                {
                    // Returns a copy so callers can enumerate without holding the lock. Changes
                    // made to the copy never reach the manager.
                    return new Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>>(_nameMappingDictionary);
                }
            }
        }

        /// <summary>
        /// Attempts to add a file name mapping to the upgraded manager.
        /// </summary>
        public bool TryAddFileNameMapping(QualifiedName oldFileName, QualifiedName newFileName, NameMappingInformation nameMappingInformation)
        {
            // Empty names are rejected on either side, so no mapping ever has an empty key or
            // target.
            if (oldFileName.IsEmpty || newFileName.IsEmpty)
            {
                return false;
            }

            lock (_nameMappingDictionary)
            {
                // The first mapping registered for an old name wins. Later ones are refused rather
                // than overwriting it.
                if (_nameMappingDictionary.ContainsKey(oldFileName))
                {
                    return false;
                }

                _nameMappingDictionary.Add(oldFileName, Tuple.Create(newFileName, nameMappingInformation));
            }

            return true;
        }

        /// <summary>
        /// Attempts to remove a file name mapping.
        /// </summary>
        public bool TryRemoveFileNameMapping(QualifiedName oldFileName)
        {
            lock (_nameMappingDictionary)
            {
                if (!_nameMappingDictionary.ContainsKey(oldFileName))
                {
                    return false;
                }

                _nameMappingDictionary.Remove(oldFileName);
            }

            return true;
        }

        /// <summary>
        /// Loads upgrade files into the upgrade manager.
        /// </summary>
        public void LoadUpgradeFiles(IEnumerable<string> upgradeFilePaths)
        {
            // Paths are handed over in order, one at a time. The lock is not held across files.
            foreach (var filePath in upgradeFilePaths)
            {
                UpgradeFileLoader.AddNameMappingToUpgradeManager(filePath, this);
            }
        }
    }
}

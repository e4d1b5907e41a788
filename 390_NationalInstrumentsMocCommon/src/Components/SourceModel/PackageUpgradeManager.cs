/*
 * Holds a thread-safe table that maps each old qualified file name to one new name plus its
 * NameMappingInformation. Additions reject empty names and any old name already present, and
 * removals reject unknown names. Every access locks the dictionary itself, and FileNameMappings
 * returns a copy so callers can enumerate without holding the lock. LoadUpgradeFiles passes each
 * upgrade file path, together with this instance, to UpgradeFileLoader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Class which manages the upgrading of a package.
    /// </summary>
    [Export(typeof(IPackageUpgradeManager))]
    public class PackageUpgradeManager : IPackageUpgradeManager
    {
        /// <summary>
        /// Key is the old file name, and the tuple holds the new name and its mapping information;
        /// the dictionary also serves as the lock object.
        /// </summary>
        private readonly Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>> _nameMappingDictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageUpgradeManager"/> class.
        /// </summary>
        public PackageUpgradeManager()
        {
            _nameMappingDictionary = new Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>>();
        }

        /// <inheritdoc/>
        public bool TryAddFileNameMapping(QualifiedName oldFileName, QualifiedName newFileName, NameMappingInformation nameMappingInformation)
        {
            if (oldFileName.IsEmpty || newFileName.IsEmpty)
            {
                return false;
            }

            lock (_nameMappingDictionary)
            {
                // The first mapping for an old name wins; a later attempt returns false and leaves
                // the existing entry untouched.
                if (_nameMappingDictionary.ContainsKey(oldFileName))
                {
                    return false;
                }
                else
                {
                    _nameMappingDictionary.Add(oldFileName, Tuple.Create(newFileName, nameMappingInformation));
                }
            }

            return true;
        }

        /// <inheritdoc/>
        public bool TryRemoveFileNameMapping(QualifiedName oldFileName)
        {
            lock (_nameMappingDictionary)
            {
                if (!_nameMappingDictionary.ContainsKey(oldFileName))
                {
                    return false;
                }
                else
                {
                    _nameMappingDictionary.Remove(oldFileName);
                }
            }

            return true;
        }

        /// <param name="upgradeFilePaths"><inheritdoc cref="IPackageUpgradeManager.LoadUpgradeFiles"/></param>
        public void LoadUpgradeFiles(IEnumerable<string> upgradeFilePaths)
        {
            foreach (var upgradeFilePath in upgradeFilePaths)
            {
                UpgradeFileLoader.AddNameMappingToUpgradeManager(upgradeFilePath, this);
            }
        }

        /// <inheritdoc/>
        public Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>> FileNameMappings
        {
            get
            {
                lock (_nameMappingDictionary)
                {
                    // Copy taken under the lock, so later additions or removals do not show up in
                    // what the caller received.
                    return new Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>>(_nameMappingDictionary);
                }
            }
        }
    }
}

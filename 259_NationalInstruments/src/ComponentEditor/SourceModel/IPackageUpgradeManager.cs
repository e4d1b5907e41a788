using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Manages file name mappings used when upgrading packages.
    /// </summary>
    public interface IPackageUpgradeManager
    {
        /// <summary>
        /// Tries to add a file name mapping.
        /// </summary>
        /// <param name="oldFileName">The old file name.</param>
        /// <param name="newFileName">The new file name.</param>
        /// <param name="nameMappingInformation">The mapping information.</param>
        /// <returns>True if the mapping was added.</returns>
        bool TryAddFileNameMapping(QualifiedName oldFileName, QualifiedName newFileName, NameMappingInformation nameMappingInformation);

        /// <summary>
        /// Tries to remove a file name mapping.
        /// </summary>
        /// <param name="oldFileName">The old file name.</param>
        /// <returns>True if the mapping was removed.</returns>
        bool TryRemoveFileNameMapping(QualifiedName oldFileName);

        /// <summary>
        /// Loads the upgrade files.
        /// </summary>
        /// <param name="upgradeFilePaths">The paths of the upgrade files.</param>
        void LoadUpgradeFiles(IEnumerable<string> upgradeFilePaths);

        /// <summary>
        /// Gets the file name mappings.
        /// </summary>
        Dictionary<QualifiedName, Tuple<QualifiedName, NameMappingInformation>> FileNameMappings { get; }
    }
}

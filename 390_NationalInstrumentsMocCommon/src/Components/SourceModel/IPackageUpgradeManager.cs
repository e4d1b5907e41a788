using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Defines a service for performing upgrades on package in LabVIEW G.
    /// </summary>
    public interface IPackageUpgradeManager
    {
        /// <summary>
        /// Tries to add a file name mapping to the internal list.
        /// </summary>
        /// <param name="oldFileName">The source file name who's information is being added.</param>
        /// <param name="newFileName">The new file name where the old contents will be copied to.</param>
        /// <param name="nameMappingInformation">The resource history for the file where this VI will refactor to.</param>
        /// <returns>Whether the addition was successful.</returns>
        bool TryAddFileNameMapping(QualifiedName oldFileName, QualifiedName newFileName, NameMappingInformation nameMappingInformation);

        /// <summary>
        /// Tries to remove a file name mapping from the internal list.
        /// </summary>
        /// <param name="oldFileName">The source file name to remove.</param>
        /// <returns>Whether the removal was successful.</returns>
        bool TryRemoveFileNameMapping(QualifiedName oldFileName);

        /// <summary>
        /// Loads the file names of the upgraded file names.
        /// </summary>
        /// <param name="upgradeFilePaths">The list of upgrade file paths containing a mapping of old files to new files.
        /// </param>
        void LoadUpgradeFiles(IEnumerable<string> upgradeFilePaths);

        /// <summary>
        /// Contains the mapping between filenames that were determined via the upgrade manifest.
        /// </summary>
        Dictionary<QualifiedName, System.Tuple<QualifiedName, NameMappingInformation>> FileNameMappings { get; }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The data folder name migrator.
    /// </summary>
    internal static class DataFolderNameMigrator
    {
        /// <summary>
        /// The old data folder name
        /// </summary>
        public static readonly string OldDataFolderName = LocalizationHelpers.NotLocalized("Data"); //$NON-NLS-1$
        /// <summary>
        /// Projects whose data management schema version is lower than this are recorded as using
        /// the old folder name.
        /// </summary>
        private const string OldDataFolderVersionCutoffString = "4.5.0.49153"; //$NON-NLS-1$
        private static Version _oldDataFolderVersionCutoff;
        /// <summary>
        /// The list is static and keyed by project Guid, so it stays filled across projects for the
        /// life of the process. It is not synchronized.
        /// </summary>
        private static readonly List<Guid> _projectsUsingOldDataFolderName = new List<Guid>();

        /// <summary>
        /// Migrate data folder name if necessary.
        /// </summary>
        /// <param name="project">The project.</param>
        public static void MigrateDataFolderNameIfNecessary(Project project)
        {
            // This migration has to occur no matter where we are loaded from 
            // because we may have files referenced to the old folder name even if the .lvproj is new enough
            string oldDataFolder = LongPath.Combine(project.RootDirectoryPath, OldDataFolderName);
            // Only projects flagged by CheckParsedProjectForOldDataFolderUse are moved, and only
            // while the old folder still exists on disk.
            if (_projectsUsingOldDataFolderName.Contains(project.Guid))
            {
                if (LongPathDirectory.Exists(oldDataFolder))
                {
                    // If the last migration failed, the old datafolder might still be present.
                    // We need to move it out of the way to make sure we have the right migration.
                    // After this migration the new data folder will be the only copy and old data folder will be renamed.
                    string newDataFolder = LongPath.Combine(project.RootDirectoryPath, TdmsFileManagement.DataFolderName);
                    if (LongPathDirectory.Exists(newDataFolder))
                    {
                        // The new folder is moved aside first because Move fails when the target
                        // already exists. If a folder with the _1 suffix is already there, this
                        // move throws as well.
                        LongPathDirectory.Move(newDataFolder, newDataFolder + @"_1");
                    }
                    LongPathDirectory.Move(oldDataFolder, newDataFolder);
                    // The flag is cleared only after the move succeeds, so a failed migration is
                    // tried again on the next call.
                    _projectsUsingOldDataFolderName.Remove(project.Guid); 
                }
            }
        }

        /// <summary>
        /// Check parsed project for old data folder use.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="parsedVersionInfo">The parsed version information.</param>
        public static void CheckParsedProjectForOldDataFolderUse(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            if (_oldDataFolderVersionCutoff == null)
            {
                // The cutoff is parsed lazily once and then reused.
                _oldDataFolderVersionCutoff = Version.Parse(OldDataFolderVersionCutoffString);
            }

            if (parsedVersionInfo is SourceModelFeatureSet)
            {
                // A missing data management schema means no migration is flagged.
                var dataSchema = ((SourceModelFeatureSet)parsedVersionInfo).Schemas.FirstOrDefault(f => f.FeatureSetName.Equals(DataManagementStrings.FeatureName));
                if (dataSchema != null && dataSchema.Version < _oldDataFolderVersionCutoff)
                {
                    _projectsUsingOldDataFolderName.Add(project.Guid);
                    // Marking the project dirty makes sure a save happens after the migration.
                    project.TransactionManager.DefaultDirtyState = true;  
                }
            }
        }

        /// <summary>
        /// Determines whether the project is using old DATAFOLDER.
        /// </summary>
        /// <param name="proj">The project.</param>
        /// <returns>true if the given project is using the old DATAFOLDER; false if not</returns>
        public static bool IsProjectUsingOldDataFolderName(Project proj)
        {
            return _projectsUsingOldDataFolderName.Contains(proj.Guid);
        }
    }
}

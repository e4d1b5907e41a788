/*
 * Hooks data management into project start-up as an exported IProjectInitialization. When a new
 * project is created, it deletes the temporary data folder kept under the project's Guid. After
 * source files finish loading in the background, it hands back the task from GetDataScopeAsync so
 * the caller can await it. The other hooks do nothing, and no default target is supplied.
 */
using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Exports IProjectInitialization.
    /// </summary>
    [ExportProjectInitialization(0.9f)]
    public class ProjectInitialization : IProjectInitialization
    {
        /// <inheritdoc/>
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            ClearDataFolder(project);
        }

        /// <inheritdoc/>
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <inheritdoc/>
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <inheritdoc/>
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return project.GetDataScopeAsync();
        }

        /// <inheritdoc/>
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            return null;
        }

        /// <summary>
        /// Cleans up previously recorded data when creating a project.
        /// </summary>
        private static void ClearDataFolder(Project project)
        {
            // The path is the temp folder, then the TDMS data folder name, then the project Guid,
            // which keeps each project's recorded data apart.
            string dataPath = LongPath.Combine(LongPath.GetTempPath(), TdmsFileManagement.DataFolderName,
                project.Guid.ToString());
            if (LongPathDirectory.Exists(dataPath))
            {
                try
                {
                    // The recursive flag removes files and subfolders too.
                    LongPathDirectory.Delete(dataPath, true);
                }
                catch (Exception e) when (e is UnauthorizedAccessException || e is System.IO.IOException)
                {
                    // The folder may just be in use; leave it in place.
                }
            }
        }
    }
}

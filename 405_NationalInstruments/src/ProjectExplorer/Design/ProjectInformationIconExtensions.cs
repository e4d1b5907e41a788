using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.ProjectExplorer.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.IO;
using System.Linq;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Methods for manipulating project information icons on a project.
    /// </summary>
    public static class ProjectInformationIconExtensions
    {
        /// <summary>
        /// Adds a project information icon to a project. If the icon already exists, it's value will be overwritten.
        /// </summary>
        /// <param name="project">The project to add the icon to.</param>
        /// <param name="projectIconModelName">The unique model name for this icon.</param>
        /// <param name="iconFilePath">The path to the icon's image.</param>
        /// <returns>A <see cref="ProjectInformationIcon"/></returns>
        public static ProjectInformationIcon AddProjectInformationIcon(
            this Project project,
            string projectIconModelName,
            string iconFilePath)
        {
            ProjectInformationIcon projectInformationIcon;
            // The icon must be created and its image loaded while the source file is still open;
            // the stream is disposed when the block ends.
            using (FileStream fs = LongPathFile.OpenRead(iconFilePath))
            {
                // Adds a new embedded reference every time; when the name is already in use, the
                // result depends on AddNewEmbeddedDefinitionReference.
                var projectInformationIconEnvoy = project.FindProjectExplorerEnvoy().AddNewEmbeddedDefinitionReference(
                                (BindingKeyword)ProjectInformationIcon.ModelDefinitionTypeString,
                                new QualifiedName(projectIconModelName));

                projectInformationIcon = (ProjectInformationIcon)projectInformationIconEnvoy.ReferenceDefinition;
                projectInformationIcon.IconFileExtension = LongPath.GetExtension(iconFilePath);
                projectInformationIcon.TemporaryStorageStream = fs;
                projectInformationIcon.LoadImage();
            }

            return projectInformationIcon;
        }

        /// <summary>
        /// Retrieves the Project Information Icon for this project if it exists.
        /// </summary>
        /// <param name="project">The project whose icon to retrieve.</param>
        /// <returns>A <see cref="ProjectInformationIcon"/> if it exists on the specified project. Otherwise null.</returns>
        public static ProjectInformationIcon GetProjectInformationIcon(this Project project)
        {
            ProjectInformationIcon projectIcon = null;
            if (project != null)
            {
                // A null name matches the first icon of any name, not a specific one.
                var embeddedDefinitionRef = project.GetProjectInformationIconRef(null);
                projectIcon = embeddedDefinitionRef?.ReferenceDefinition as ProjectInformationIcon;
            }
            return projectIcon;
        }

        /// <summary>
        /// Retrieves a specific Project Information Icon from the project if it exists.
        /// </summary>
        /// <param name="project">The project whose icon to retrieve.</param>
        /// <param name="projectIconModelName">The name of the project icon.</param>
        /// <returns>A <see cref="ProjectInformationIcon"/> if it exists on the specified project. Otherwise null.</returns>
        internal static ProjectInformationIcon GetProjectInformationIcon(
            this Project project,
            string projectIconModelName)
        {
            ProjectInformationIcon projectIcon = null;
            if (project != null)
            {
                var embeddedDefinitionRef = project.GetProjectInformationIconRef(projectIconModelName);
                projectIcon = embeddedDefinitionRef?.ReferenceDefinition as ProjectInformationIcon;
            }
            return projectIcon;
        }

        /// <summary>
        /// Removes a project information icon from a project.
        /// </summary>
        /// <param name="project">The project to remove the icon from.</param>
        /// <param name="projectIconModelName">The unique model name for this icon.</param>
        internal static void RemoveProjectInformationIcon(
            this Project project,
            string projectIconModelName)
        {
            var embeddedDefinitionRef = project.GetProjectInformationIconRef(projectIconModelName);
            if (embeddedDefinitionRef != null)
            {
                // The storage path is read before the envoy is removed, while the definition can
                // still be reached.
                var projectInformationIconImage = ((ProjectInformationIcon)embeddedDefinitionRef.ReferenceDefinition).StoragePath;
                embeddedDefinitionRef.RemoveFromProject();
                if (!string.IsNullOrEmpty(projectInformationIconImage))
                {
                    try
                    {
                        // A file that cannot be deleted is left on disk; the icon is already gone
                        // from the project, so failure is ignored.
                        project.StorageManager.DeleteFile(projectInformationIconImage, RecycleOption.DeletePermanently);
                    }
                    catch (IOException)
                    { }
                    catch (UnauthorizedAccessException)
                    { }
                }
            }
        }

        /// <summary>
        /// Retrieves a specific Project Information Icon from the project if it exists.
        /// </summary>
        /// <param name="project">The project whose icon to retrieve.</param>
        /// <param name="projectIconModelName">The name of the project icon.</param>
        /// <returns>
        /// A <see cref="Envoy"/> whose <see cref="EmbeddedDefinitionReference"/> property equals the
        /// project information icon of the specified name, or the default project information icon if name is null.
        /// </returns>
        private static Envoy GetProjectInformationIconRef(
            this Project project,
            string projectIconModelName)
        {
            var projectEnvoy = project.FindProjectExplorerEnvoy();
            if (projectEnvoy != null)
            {
                if (projectIconModelName != null)
                {
                    // Returns the first match if several icons share the name.
                    return (from e in projectEnvoy.Envoys
                            where e.IsEmbeddedDefinitionReferenceEnvoy()
                            where e.ModelDefinitionType == (BindingKeyword)ProjectInformationIcon.ModelDefinitionTypeString
                                && e.Name.Last == projectIconModelName
                            select e).FirstOrDefault();
                }

                return (from e in projectEnvoy.Envoys
                        where e.IsEmbeddedDefinitionReferenceEnvoy()
                        where e.ModelDefinitionType == (BindingKeyword)ProjectInformationIcon.ModelDefinitionTypeString
                        select e).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Updates the name of the project information icon file.
        /// </summary>
        /// <param name="project">The project in which to update the project information icon file name.</param>
        internal static void UpdateProjectInformationIconFileName(this Project project)
        {
            Verifier.VerifyArgumentIsNotNull(project, "project");
            Verifier.VerifyArgumentIsNotNull(project.StorageManager, "project.StorageManager");

            // With no project file name there is nothing to rename the icon after, so the step is
            // skipped.
            if (!string.IsNullOrEmpty(project.ProjectFileName))
            {
                try
                {
                    var iconImage = project.GetProjectInformationIcon(ProjectInformationIcon.ProjectIconName);
                    if (iconImage != null && !string.IsNullOrEmpty(iconImage.StoragePath))
                    {
                        var targetDirectory = project.StorageManager.GetDirectory(iconImage.StoragePath);
                        var extension = LongPath.GetExtension(iconImage.StoragePath);
                        // Renames the foreground icon after the project, e.g. project
                        // "Motor.lvproject" with icon "Old.png" becomes "Motor.png" in the same
                        // folder.
                        var iconFilePath = LongPath.Combine(
                            targetDirectory,
                            LongPath.GetFileNameWithoutExtension(project.ProjectFileName)) + extension;
                        // The move happens before the path update, so if the move throws, the icon
                        // still points at the old, existing file.
                        project.StorageManager.Move(iconImage.StoragePath, iconFilePath);

                        iconImage.InitializeStoragePath(iconFilePath);
                    }
                }
                catch (IOException)
                { }
                catch (UnauthorizedAccessException)
                { }
            }
        }
    }
}

/*
 * Holds helpers the wizards share: a per-user working folder under the roaming application data
 * directory, a check that asks the user what to do with target files already on disk or in the
 * project, and a step that selects required Visual C++ class libraries. CheckFilesExist collects
 * FileItem pairs through GetFullFilePath. On a Yes answer it deletes each file and removes each
 * project item before returning. AddRequiredVCComponents loads the class library loader for the
 * project before matching names, and updates the project only when every required name was found.
 */
namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using EnvDTE;
    using NationalInstruments.MeasurementStudio.Interfaces80;
    using NationalInstruments.MeasurementStudio.Interfaces86;
    using NationalInstruments.MeasurementStudio.Text;
    using NationalInstruments.MeasurementStudio.VisualStudio.Shell;

    #endregion Using Directives

    /// <summary>
    /// Provides helper methods shared by the wizards.
    /// </summary>
    public static class WizardHelper
    {
        #region Public Properties

        /// <summary>
        /// Gets the temporary folder used by the wizards, creating it if needed.
        /// </summary>
        public static string TempFolder
        {
            // The path is built once and cached, but the directory check runs on every read, so a
            // folder removed after the first call is created again. Example: with an application
            // data folder of C:\Data, the result is C:\Data\Measurement Studio\.
            get
            {
                if (_tempFolder == null)
                {
                    _tempFolder = StringUtility.EnsureTrailingBackslash(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) + MEASUREMENT_STUDIO;
                    // A second backslash pass is needed because the folder name was appended after
                    // the first one, and callers can then concatenate file names directly.
                    _tempFolder = StringUtility.EnsureTrailingBackslash(_tempFolder);
                }

                if (!Directory.Exists(_tempFolder))
                {
                    Directory.CreateDirectory(_tempFolder);
                }

                return _tempFolder;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Asks the user what to do with files that already exist on disk or in the project.
        /// </summary>
        public static wizardResult CheckFilesExist(IMsProjectHelper projectService, string[] files)
        {
            ParameterCheck.ValidateNotNull(projectService, "projectService");
            ParameterCheck.ValidateNotNull(files, "files");

            wizardResult result = wizardResult.wizardResultSuccess;
            // The project directory ends in a backslash so GetFullFilePath can append a relative
            // name; for C:\Proj\App.vcxproj this gives C:\Proj\.
            string projectPath = StringUtility.EnsureTrailingBackslash(
                Path.GetDirectoryName(projectService.Project.FullName));
            List<FileItem> existingItems = new List<FileItem>();
            StringBuilder fileList = new StringBuilder();

            foreach (string file in files)
            {
                // An exception while examining one entry, whether from the project lookup or from
                // GetFullFilePath's argument checks, skips only that entry.
                try
                {
                    // The project is searched by bare file name, while the disk check uses the
                    // name as given, so an entry may be found in one place and not the other.
                    ProjectItem projectItem = projectService.GetItem(Path.GetFileName(file));
                    string filePath = GetFullFilePath(file, projectPath);
                    // An entry is recorded if it exists in either place, and FileItem keeps null
                    // for the side where it is missing.
                    if (projectItem != null || !string.IsNullOrEmpty(filePath))
                    {
                        existingItems.Add(new FileItem(filePath, projectItem));
                        if (!string.IsNullOrEmpty(filePath))
                        {
                            fileList.AppendFormat("{0}" + Environment.NewLine, filePath);
                        }
                        else
                        {
                            fileList.AppendFormat("{0}" + Environment.NewLine, projectItem.Name);
                        }
                    }
                }
                catch
                {
                }
            }

            if (existingItems.Count > 0)
            {
                DialogResult answer = VsMessageBox.Show(
                    (IServiceProvider)projectService,
                    string.Format(Resources.AddItemWizard_FileNameAlreadyExists, fileList.ToString()),
                    MessageBoxButtons.YesNoCancel);

                // Cancel maps to wizardResultCancel and No maps to wizardResultBackOut. Yes clears
                // the conflicts and keeps the success result.
                switch (answer)
                {
                    case DialogResult.Cancel:
                        result = wizardResult.wizardResultCancel;
                        break;
                    case DialogResult.No:
                        result = wizardResult.wizardResultBackOut;
                        break;
                    case DialogResult.Yes:
                        foreach (FileItem item in existingItems)
                        {
                            // The file is checked again before deleting, and the file of an entry
                            // goes before its project item.
                            if (!string.IsNullOrEmpty(item.FilePath) && File.Exists(item.FilePath))
                            {
                                File.Delete(item.FilePath);
                            }

                            if (item.ProjectItem != null)
                            {
                                item.ProjectItem.Remove();
                            }
                        }

                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Selects the required class libraries and their dependencies and updates the project.
        /// </summary>
        public static void AddRequiredVCComponents(IServiceProvider serviceProvider, IMsVCProjectHelper2008 projectHelper,
            string[] requiredComponents, bool autoSetMultiByteCharacterSupport)
        {
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");
            ParameterCheck.ValidateNotNull(projectHelper, "projectHelper");
            ParameterCheck.ValidateNotNull(requiredComponents, "requiredComponents");

            IMsVCClassLibraryLoader2008 loader =
                serviceProvider.GetService(typeof(IMsVCClassLibraryLoader2008)) as IMsVCClassLibraryLoader2008;
            if (loader == null)
            {
                throw new ServiceException(typeof(IMsVCClassLibraryLoader2008),
                    MeasurementStudio.PublicResources.RepairOrReinstallMeasurementStudio, ErrorType.Warning);
            }

            // Loading for this project must come before AllClassLibraries is read, since both the
            // matching and the final Update use that list.
            loader.Load(projectHelper);

            List<string> missingComponents = new List<string>();
            foreach (string component in requiredComponents)
            {
                bool found = false;
                // Names match by exact, case-sensitive equality, and the loop does not stop at a
                // hit, so every library with that name is selected.
                foreach (IMsVCClassLibrary library in loader.AllClassLibraries)
                {
                    if (component == library.Name)
                    {
                        library.Selected = true;
                        // Only direct dependencies are marked; their own dependencies are not
                        // walked here.
                        foreach (IMsVCClassLibrary dependency in library.Dependencies)
                        {
                            if (!dependency.Selected)
                            {
                                dependency.Selected = true;
                            }
                        }

                        found = true;
                    }
                }

                if (!found)
                {
                    missingComponents.Add(component);
                }
            }

            // All missing names are gathered first so the message lists each one: for required {A,
            // B, C} with B and C absent, it shows the header, a blank line, then B and C on
            // separate lines. Throwing here means Update never runs.
            if (missingComponents.Count > 0)
            {
                StringBuilder message = new StringBuilder();
                message.Append(Resources.AddItemWizard_RequiredComponentsMissing);
                message.Append(Environment.NewLine);
                message.Append(Environment.NewLine);
                foreach (string missing in missingComponents)
                {
                    message.Append(missing);
                    message.Append(Environment.NewLine);
                }

                throw new MStudioException(message.ToString(), MeasurementStudio.PublicResources.RepairOrReinstallMeasurementStudio,
                    ErrorType.Warning);
            }

            // Update receives the whole library list with its selection flags, not only the
            // required names.
            projectHelper.Update(loader.AllClassLibraries, autoSetMultiByteCharacterSupport);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Tries the name as given first (absolute, or relative to the process's current
        /// directory), then under the project folder, and returns null if neither exists. Example:
        /// Foo.cs with C:\Proj\ checks Foo.cs, then C:\Proj\Foo.cs.
        /// </summary>
        private static string GetFullFilePath(string name, string projectPath)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");
            ParameterCheck.ValidateNotEmpty(projectPath, "projectPath");

            if (File.Exists(name))
            {
                return name;
            }

            if (File.Exists(projectPath + name))
            {
                return projectPath + name;
            }

            return null;
        }

        #endregion Private Methods

        #region Data members

        private static readonly string MEASUREMENT_STUDIO = "Measurement Studio";

        private static string _tempFolder;

        #endregion Data members

        #region Nested Types

        /// <summary>
        /// Pairs a disk path with a project item for one conflicting entry; either may be null, but
        /// CheckFilesExist creates one only when at least one side exists.
        /// </summary>
        private class FileItem
        {
            public FileItem(string filePath, ProjectItem projectItem)
            {
                _filePath = filePath;
                _projectItem = projectItem;
            }

            public string FilePath
            {
                get { return _filePath; }
            }

            public ProjectItem ProjectItem
            {
                get { return _projectItem; }
            }

            private string _filePath;
            private ProjectItem _projectItem;
        }

        #endregion Nested Types
    }
}

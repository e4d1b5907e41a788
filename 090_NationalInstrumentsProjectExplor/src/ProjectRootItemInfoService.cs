using System.ComponentModel.Composition;

using System.Windows.Media;

using NationalInstruments.ProjectExplorer.DefaultServices;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.ProjectExplorer
{
    /// <summary>
    /// The info manager for ProjectManagers
    /// </summary>
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectItemInfo")]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager")]
    public class ProjectRootItemInfoService : ProjectItemInfoDefaultService
    {
        /// <summary>
        /// Gets the image source for the Project Explorer Icon
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return ResourceHelpers.LoadBitmapImage(typeof(ProjectManager), "Images/Explorer.png");
            }
        }

        /// <summary>
        /// Returns true, allowing the root folder to have children
        /// </summary>
        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns an overriden display name. When a project is open and saved, the root is displayed with the project name,
        /// otherwise it has the Untitled text
        /// </summary>
        public override string DisplayName
        {
            get
            {   // If the project is not saved, then display "Untitled <name>".
                // A project that has never been saved has no storage path and is shown under the
                // untitled name.
                if (string.IsNullOrEmpty(AssociatedItem.Project.StoragePath))
                {
                    return Project.UntitledProjectName;
                }

                // A saved project shows the file name of its storage path.
                return AssociatedItem.Project.StorageManager.GetFileName(AssociatedItem.Project.StoragePath);
            }
        }

        /// <summary>
        /// If the project is existing, the name of the project file is returned, otherwise the display name is returned
        /// </summary>
        public override string FullPath
        {
            get
            {
                // FullPath falls back to the display name until the project is saved, which is
                // what the IProjectItemInfo contract allows.
                if (string.IsNullOrEmpty(AssociatedItem.Project.StoragePath))
                {
                    return DisplayName;
                }
                return AssociatedItem.Project.StoragePath;
            }
        }
    }
}

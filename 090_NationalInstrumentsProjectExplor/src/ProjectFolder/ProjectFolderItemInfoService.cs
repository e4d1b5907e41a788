using System.Windows.Media;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ProjectExplorer.DefaultServices;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.ProjectExplorer.Resources;

namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    /// <summary>
    /// A UI information service for the ProjectFolder
    /// </summary>
    [ExportProjectService("NationalInstruments.ProjectExplorer.IProjectItemInfo")]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.ProjectFolder.ProjectFolderData")]
    public class ProjectFolderItemInfoService : ProjectItemInfoDefaultService
    {
        private bool _isExpanded = false;

        /// <summary>
        /// Returns a different icon if the item is a regular or type filtered folder and if it is expanded
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                //If we are a folder then display a different icon if the folder has been expanded
                if (ProjectFolderItemHelpers.GetFolderTypeFromProjectItem(AssociatedItem) == ProjectFolderContainerType.Folder)
                {
                    // _isExpanded is set only by OnExpanded, so the open icon tracks the last
                    // expansion this service was told about.
                    if (_isExpanded)
                    {
                        return ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemInfoService), "Images/FolderOpen.png");
                    }
                    return ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemInfoService), "Images/Folder.png");
                }
                //if it is a TypeFilteredFolder then display a different icon as well
                else if (ProjectFolderItemHelpers.GetFolderTypeFromProjectItem(AssociatedItem) == ProjectFolderContainerType.TypeFilteredFolder)
                {
                    if (_isExpanded)
                    {
                        return ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemInfoService), "Images/TypeFilteredFolderOpen.png");
                    }
                    return ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemInfoService), "Images/TypeFilteredFolder.png");
                }
                return null;
            }
        }

        /// <summary>
        /// Renames the AssociatedItem within a transaction
        /// </summary>
        /// <param name="name">New name of the item</param>
        public override void OnRename(string name)
        {
            // The new name and the commit sit in one transaction so the rename can be undone as
            // one step. Batch rules such as ItemAddedToProjectBatchRule also see the change when
            // it commits.
            QualifiedName qName = new QualifiedName(name);

            IActiveTransaction transaction = AssociatedItem.TransactionManager.BeginTransaction("Rename folder");
            AssociatedItem.Name = qName;
            transaction.Commit();
        }

        /// <summary>
        /// Returns true, allowing folders to show the expand/collapse icon
        /// </summary>
        public override bool CanHaveChildren
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true if we are a user folder, false if we are a type-filtered folder, as these cannot have manually added items
        /// </summary>
        public override bool CanAddChildren
        {
            get
            {
                // Only plain folders accept items added by hand. A type-filtered folder places its
                // items by type.
                if (ProjectFolderItemHelpers.GetFolderTypeFromProjectItem(AssociatedItem) == ProjectFolderContainerType.Folder)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Called when the folder is expanded (or collapsed). New icons are displayed to reflect the current state
        /// </summary>
        /// <param name="isExpanded">Expansion state</param>
        /// <remarks>A forced refresh of the item is also required as otherwise the item won't repaint until focus is lost </remarks>
        public override void OnExpanded(bool isExpanded)
        {
            // The state is stored before the refresh, because the Icon getter reads it when the
            // property change fires.
            _isExpanded = isExpanded;
            ProjectManager pm = AssociatedItem.Project.GetProjectManager();
            // If there is no project manager or no tree item yet, only the stored state changes
            // and no repaint is asked for.
            if (pm != null)
            {
                ProjectExplorerItem item = pm.FindProjectItem(AssociatedItem);
                if (item != null)
                {
                    // This raises a property change with no new value so that the tree binding
                    // reads Icon again.
                    item.OnPropertyChanged("Icon"); //This forces a refresh of the UI
                }
            }
        }
    }
}

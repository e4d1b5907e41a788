/*
 * Builds the ribbon group shown for one project item and keeps its sort-type combo box in step
 * with that item. The constructor binds the buttons to the Project Explorer commands, decides
 * whether folder controls apply, shows the item's current sort type in the combo box, and then
 * makes itself the data context. After that, OnSortTypeChanged writes the user's choice back to
 * the item.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ProjectExplorer.Modeling;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.ProjectExplorer.Presentation
{
    /// <summary>
    /// Project Explorer Ribbon pane for project items from Project Explorer and project library context
    /// </summary>
    public partial class ProjectExplorerRibbonGroup : RibbonGroup
    {
        private ProjectManager _projectManager;
        private ProjectExplorerItem _currentItem;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectManager">The project manager</param>
        /// <param name="currentItem">The current item</param>
        public ProjectExplorerRibbonGroup(ProjectManager projectManager, ProjectExplorerItem currentItem)
        {
            InitializeComponent();

            _projectManager = projectManager;
            _currentItem = currentItem;

            _NewFolderButton.Command = ProjectExplorerCommands.NewFolderCommand;
            _RenameItemButton.Command = ProjectExplorerCommands.RenameItemCommand;
            _AddExistingItemButton.Command = ProjectExplorerCommands.AddExistingItemCommand;

            // Folder controls apply only when the project manager allows folders, an item exists
            // and that item can hold children.
            ShowFolderContent = !_projectManager.DisableFolderSupport && (currentItem != null) && currentItem.CanHaveChildren;

            // This must follow the ShowFolderContent assignment, because the combo box is filled
            // only when ShowFolderContent is true.
            UpdateSortTypeComboBox();

            // Setting the data context to this lets the XAML bind directly to ShowFolderContent.
            DataContext = this;
        }

        /// <summary>
        /// Is the associated item a container
        /// </summary>
        public bool ShowFolderContent { get; set; }

        private void UpdateSortTypeComboBox()
        {
            if ((_currentItem != null) && ShowFolderContent)
            {
                // If the sort type matches none of these cases, the combo box keeps whatever
                // selection it already had.
                switch (_currentItem.SortType)
                {
                    case ContainerSortType.ByName:
                        _SortType.SelectedItem = _SortType_Name;
                        break;

                    case ContainerSortType.Custom:
                        _SortType.SelectedItem = _SortType_Custom;
                        break;

                    case ContainerSortType.SameAsParent:
                        _SortType.SelectedItem = _SortType_Parent;
                        break;
                }

                // The "same as parent" option is hidden when the current item is the project root.
                _SortType_Parent.Visibility = (_currentItem is ProjectRootItem) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        internal void OnSortTypeChanged(object sender, RoutedEventArgs e)
        {
            var item = _SortType.SelectedItem as RibbonComboBoxItem;

            // These case strings must match the combo box item names exactly. An item with any
            // other name leaves the sort type unchanged.
            switch (item.Name)
            {
                case "_SortType_Name":
                    _currentItem.UpdateSortType(ContainerSortType.ByName);
                    break;

                case "_SortType_Custom":
                    _currentItem.UpdateSortType(ContainerSortType.Custom);
                    break;

                case "_SortType_Parent":
                    _currentItem.UpdateSortType(ContainerSortType.SameAsParent);
                    break;
            }
        }
    }
}

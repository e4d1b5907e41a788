/*
 * Represents a project folder in the explorer tree. It reads the folder's container type by
 * casting the envoy's definition to ProjectFolderData, and builds its sort key by putting a fixed
 * folder tag before the qualified name.
 */
using NationalInstruments.ProjectExplorer.ProjectFolder;

namespace NationalInstruments.ProjectExplorer.Modeling
{
    /// <summary>
    /// ProjectFolderItem type
    /// </summary>
    public class ProjectFolderItem : ProjectExplorerItem
    {
        internal ProjectFolderItem(ProjectFolderDataItem folderDataItem, ProjectManager projectManager) : base(folderDataItem, projectManager)
        {
        }

        /// <summary>
        /// Gets the container type of this folder.
        /// </summary>
        public ProjectFolderContainerType ContainerType
        {
            get
            { 
              // The cast throws InvalidCastException if the definition is not a ProjectFolderData.
              return ((ProjectFolderData)Envoy.Definition).FolderType; 
            }
        }

        /// <inheritdoc />
        public override string SortName
        {
            // Every folder item's key starts with the same constant text, so folder keys sort next
            // to one another.
            get { return "_folder:" + DataItem.QualifiedName; }
        }
    }
}

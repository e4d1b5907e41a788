using NationalInstruments;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// This class represents view model data for a file (or a folder) on the project diff view.
    /// </summary>
    public class ProjectDiffFileViewModel: Descriptor
    {
        private ElementViewModel _elementViewModel;

        /// <summary>
        /// Creates a child item which is a file
        /// </summary>
        /// <param name="envoy"></param>
        /// <param name="parent"></param>
        /// <param name="folderIndentation"></param>
        /// <returns></returns>
        public static ProjectDiffFileViewModel CreateFile(Envoy envoy, ProjectDiffFileViewModel parent, int folderIndentation)
        {
            return new ProjectDiffFileViewModel(envoy, parent, folderIndentation);
        }

        public static ProjectDiffFileViewModel CreateFolder(Envoy folderEnvoy, ProjectDiffFileViewModel parent, int folderIndentation)
        {
            return new ProjectDiffFileViewModel(folderEnvoy, parent, folderIndentation);
        }

        public static ProjectDiffFileViewModel CreateEmptyBlock(string name, ProjectDiffFileViewModel parent, ProjectDiffFileViewModelType fileType)
        {
            return new ProjectDiffFileViewModel(parent, name, fileType);
        }

        public static ProjectDiffFileViewModel CreateProjectRoot(string name, ProjectDiffEditControlViewModel rootViewModel)
        {
            return new ProjectDiffFileViewModel(rootViewModel, name);
        }

        /// <summary>
        /// The root has no Envoy, so IsEmptyBlock and IsFolder both report true for it. The edit
        /// control's cleanup, change and grouping passes start from its ChildItems, so it is never
        /// treated as a placeholder.
        /// </summary>
        private ProjectDiffFileViewModel(ProjectDiffEditControlViewModel rootViewModel, string name)
        {
            Parent = rootViewModel;
            ChildItems = new List<ProjectDiffFileViewModel>();
            Name = name;
            NameForSorting = Name;
            // No indentation, we are the root item.
            FolderIndentation = 0;
        }

        private ProjectDiffFileViewModel(Envoy envoy, ProjectDiffFileViewModel parent, int folderIndentation)
        {
            ChildItems = new List<ProjectDiffFileViewModel>();
            Envoy = envoy;
            Parent = parent;
            FolderIndentation = folderIndentation;

            // Only the last segment of the envoy's name is shown and used for sorting.
            Name = envoy.Name.Last;
            NameForSorting = Name;
        }

        private ProjectDiffFileViewModel(ProjectDiffFileViewModel parent, string name, ProjectDiffFileViewModelType fileType)
        {
            if (fileType == ProjectDiffFileViewModelType.Folder)
            {
                ChildItems = new List<ProjectDiffFileViewModel>();
            }
            else
            {
                ChildItems = new List<ProjectDiffFileViewModel>();
            }
            Envoy = null;
            Parent = parent;
            // A placeholder is indented one level deeper than the row it sits under.
            FolderIndentation = parent.FolderIndentation + 1;

            Name = name;
            NameForSorting = Name;
        }

        /// <summary>
        /// Child Items in the ProjectDiffControl, for our purposes these are the second layer of the view.
        /// </summary>
        public IList<ProjectDiffFileViewModel> ChildItems { get; set; }


        /// <summary>
        /// The envoy this item represents; null for an empty block.
        /// </summary>
        public Envoy Envoy { get; set; }


        /// How far indented is the envoy in the view?  Used to control layout.
        public int FolderIndentation { get; set; }  

        public bool IsSource { get; set; } // If true, this object is on the source side of the compare; if false, the target.
        public string Name { get; set; }

        /// <summary>
        /// If set by the compare view, will let us sort the items, so that in the diff view, the
        /// files are sorted first by project group then by file name, instead of displaying sorted by
        /// difference group then by project.
        /// </summary>
        public string NameForSorting { get; set; }

        /// <summary>
        /// A null Envoy counts as a folder, so placeholders and the root report true whatever type
        /// they were created with.
        /// </summary>
        public bool IsFolder => Envoy == null || Envoy.Type == "Folder"; // Note that we have client code that checks for "Folder" rather than referencing the type so this type can avoid depending on Packaging.
        /// <summary>
        /// Placeholders are exactly the rows without an envoy.
        /// </summary>
        public bool IsEmptyBlock => Envoy == null;

        /// <summary>
        /// During sorting and arrangement of file views, this will let up offset the placeholder items properly,
        /// so that differences will line up in the compare window.
        /// </summary>
        public int GroupNumber { get; set; } 

        public CompareResultChangeType? ChangeType { get; set; }
        public IList<Diff> FileNameDiff { get; set; }  

        /// <summary>
        /// Rows without a change type compare equal here, leaving the order to later keys. Rows of
        /// the same type order by GroupNumber, smaller first. Deleted rows sort after every other
        /// change type.
        /// </summary>
        public int CompareTypesForSorting(ProjectDiffFileViewModel other)
        {
            if (this.ChangeType == null || other.ChangeType == null)
            {
                return 0;
            }
            var otherChangeType = other.ChangeType.Value;
            if (otherChangeType == this.ChangeType.Value)
            {
                return this.GroupNumber - other.GroupNumber;
            }
            else if (otherChangeType == CompareResultChangeType.Deleted)
            {
                return -1;
            }
            else if (this.ChangeType == CompareResultChangeType.Deleted)
            {
                return 1;
            }
            return 0;
        }
    }

    public enum ProjectDiffFileViewModelType
    {
        File,
        Folder
    }
}

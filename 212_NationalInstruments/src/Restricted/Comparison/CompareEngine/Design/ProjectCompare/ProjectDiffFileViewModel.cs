using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Restricted.Comparison.CompareEngine.ThirdParty;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    /// <summary>
    /// Represents any element in the project tree, such as folder or file.
    /// </summary>
    [DebuggerDisplay("{Name}, NameForSorting={NameForSorting}")]
    public class ProjectDiffFileViewModel : ElementViewModel
    {
        /// <summary>
        /// If this view model is compared with something, this property signifies kind of change
        /// </summary>
        private CompareResultChangeType? _changeType;
        /// <summary>
        /// The corresponding diff view model uses this to determine whether to apply alternate colors.
        /// </summary>
        private int _groupNumber;
        /// <summary>
        /// This will be useful to differentiate groups of different color
        /// </summary>
        private int _nestingLevel;

        /// <summary>
        /// View Model type for this view model. this is required as we some times create blank file view models and file view models for the same file
        /// with file view model's type as "Empty"
        /// </summary>
        private ProjectDiffFileViewModelType _viewModelType;
        /// <summary>
        /// Set only for placeholders, by CreateEmptyBlock. GetTypeForSorting uses it so a
        /// placeholder ranks as the item it stands in for on the other side, which keeps it at the
        /// same position among its siblings.
        /// </summary>
        private ProjectDiffFileViewModelType? _otherSideViewModelType;

        /// <summary>
        /// The name for sorting of this view model.
        /// </summary>
        private string _nameForSorting = string.Empty;
        /// <summary>
        /// If this view model is compared with something, what is new name if any
        /// At this time those are used for folders only
        /// </summary>
        private IList<Diff> _fileNameDiff;
        /// <summary>
        /// Child nodes for this view model.
        /// </summary>
        private ObservableCollection<ProjectDiffFileViewModel> _childItems = new ObservableCollection<ProjectDiffFileViewModel>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="viewModelType">View model type.</param>
        /// <param name="nestingLevel">The nesting level.</param>
        private ProjectDiffFileViewModel(Envoy envoy, IViewModel parent, ProjectDiffFileViewModelType viewModelType, int nestingLevel) : base(envoy)
        {
            parent.VerifyArgumentIsNotNull("parent");
            // Must be assigned before Name is read below, because Name switches on the view model
            // type; for Envoy and Folder it reads the last segment of the envoy's name.
            _viewModelType = viewModelType;
            ParentViewModel = parent;
            NestingLevel = nestingLevel;
            // NameForSorting rejects null or empty values, so an element without a name keeps the
            // initial string.Empty instead of throwing.
            if(!string.IsNullOrEmpty(Name))
            {
                NameForSorting = Name;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="nameForSorting">The name of the file.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="viewModelType">View model type.</param>
        /// <param name="nestingLevel">The nesting level.</param>
        private ProjectDiffFileViewModel(string nameForSorting, IViewModel parent, ProjectDiffFileViewModelType viewModelType, int nestingLevel)
        {
            parent.VerifyArgumentIsNotNull("parent");
            _viewModelType = viewModelType;
            ParentViewModel = parent;
            // The setter throws on a null or empty value, so placeholders and the project root
            // always need a non-empty sorting name. This constructor passes no envoy, and Name and
            // Icon do not read Envoy for the Empty and Project types.
            NameForSorting = nameForSorting;
            NestingLevel = nestingLevel;
        }

        /// <summary>
        /// Create view model for given file path.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="nestingLevel">The nesting level.</param>
        public static ProjectDiffFileViewModel CreateFile(Envoy envoy, IViewModel parent, int nestingLevel)
        {
            var result = new ProjectDiffFileViewModel(envoy, parent, ProjectDiffFileViewModelType.Envoy, nestingLevel);
            return result;
        }

        /// <summary>
        /// Create view model for given folder path.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="nestingLevel">The nesting level.</param>
        public static ProjectDiffFileViewModel CreateFolder(Envoy folder, IViewModel parent, int nestingLevel)
        {
            var result = new ProjectDiffFileViewModel(folder, parent, ProjectDiffFileViewModelType.Folder, nestingLevel);
            return result;
        }

        /// <summary>
        /// Create an empty file view model. This view model will be used to display a non existent file on any side of
        /// grid and to position other file view models. The Position of empty file view model in folder will depend on name
        /// </summary>
        /// <param name="nameForSorting">The name of the file.</param>
        /// <param name="parent">Parent view model.</param>
        /// <param name="otherSideType">Type of the file in other side.</param>
        public static ProjectDiffFileViewModel CreateEmptyBlock(string nameForSorting, IViewModel parent, ProjectDiffFileViewModelType otherSideType)
        {
            // Placeholders always get nesting level 0. The other-side type must be set here
            // because GetTypeForSorting asserts that every Empty view model has one.
            var result = new ProjectDiffFileViewModel(nameForSorting, parent, ProjectDiffFileViewModelType.Empty, 0)
            {
                _otherSideViewModelType = otherSideType
            };
            return result;
        }

        /// <summary>
        /// Create root project file view model.
        /// </summary>
        /// <param name="nameForSorting">Typically project name.</param>
        /// <param name="parent">Parent view model.</param>
        public static ProjectDiffFileViewModel CreateProjectRoot(string nameForSorting, IViewModel parent)
        {
            var result = new ProjectDiffFileViewModel(nameForSorting, parent, ProjectDiffFileViewModelType.Project, 0);
            return result;
        }

        /// <summary>
        /// Gets the envoy.
        /// </summary>
        public Envoy Envoy => (Envoy)Element;

        /// <summary>
        /// Gets a collection of child file view model under the scope of this one.
        /// </summary>
        public ObservableCollection<ProjectDiffFileViewModel> ChildItems => _childItems;

        /// <summary>
        /// Gets or sets what is name of this element (file or folder in case of dirty user save as,
        /// only folder can be renamed in case it contains at least 1 dirty and/or new files)
        /// </summary>
        public IList<Diff> FileNameDiff
        {
            get
            {
                return _fileNameDiff;
            }
            set
            {
                // The default comparer uses the list's own Equals, which for ordinary lists is
                // reference identity. A new list with equal content still raises the notification,
                // but reassigning the same mutated instance raises nothing.
                if (!EqualityComparer<IList<Diff>>.Default.Equals(_fileNameDiff, value))
                {
                    _fileNameDiff = value;
                    NotifyPropertyChanged("FileNameDiff");
                }
            }
        }

        /// <summary>
        /// Specifies, where is this view model used, can be set on either side
        /// (gets overwritten after ChildItems is initially set)
        /// </summary>
        public bool IsSource
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the element name.
        /// </summary>
        public override string Name
        {
            get
            {
                switch (_viewModelType)
                {
                    case ProjectDiffFileViewModelType.Envoy:
                    case ProjectDiffFileViewModelType.Folder:
                        return Envoy.Name.Last;

                    case ProjectDiffFileViewModelType.Empty:
                        return string.Empty;
                    case ProjectDiffFileViewModelType.Project:
                        // The project's name is held only in NameForSorting.
                        return NameForSorting;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets the element name that is used when sorting elements.
        /// </summary>
        /// <remarks>This property is used for Project root element as name
        /// of the project is kept in file name property which will be merged and can not
        /// be directly read from view model</remarks>
        public string NameForSorting
        {
            get
            {
                return _nameForSorting;
            }
            set
            {
                value.VerifyArgumentIsNotNullOrEmpty(nameof(value));
                _nameForSorting = value;
            }
        }

        /// <summary>
        /// Lazy loads each icon once, on first use, and shares it across all instances.
        /// </summary>
        private static Lazy<System.Windows.Media.Imaging.BitmapImage> _folderIcon = new Lazy<System.Windows.Media.Imaging.BitmapImage>(() => ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemViewModel), "ProjectExplorer/Images/Folder_16x16.png"));
        private static Lazy<System.Windows.Media.Imaging.BitmapImage> _projectIcon = new Lazy<System.Windows.Media.Imaging.BitmapImage>(() => ResourceHelpers.LoadBitmapImage(typeof(ProjectFolderItemViewModel), "ProjectExplorer/Images/ProjectRoot_16x16.png"));
        public System.Windows.Media.ImageSource Icon
        {
            get
            {
                switch (_viewModelType)
                {
                    case ProjectDiffFileViewModelType.Folder:
                        return _folderIcon.Value;
                    case ProjectDiffFileViewModelType.Project:
                        return _projectIcon.Value;
                    case ProjectDiffFileViewModelType.Empty:
                        return PlatformImage.NullImage;
                    case ProjectDiffFileViewModelType.Envoy:
                        return ProjectItemViewModel.GetIconForProjectItem(PlatformImage.NullImage, Envoy);
                    default:
                        return PlatformImage.NullImage;
                }
            }
        }

        /// <summary>
        /// Compares the types of the two project tree items for sorting the folders and items to be displayed in the
        /// Project Files tree. The folders will be displayed first followed by files.
        /// </summary>
        /// <param name="other">The item to compare this one to</param>
        /// <returns>Zero (0) if the types are the same, otherwise a negative value if
        /// this item's type is supposed to be displayed before the item's type it is being compared to, or a positive value if
        /// it should be displayed after.</returns>
        public int CompareTypesForSorting(ProjectDiffFileViewModel other)
        {
            // compare the types of the two project tree items for sorting the folders and items to be
            // displayed in the Project Files tree. The folders will be displayed first followed by files.
            var type1 = GetTypeForSorting();
            var type2 = other.GetTypeForSorting();

            // Rank is Project, then Empty, then Folder, then anything else. Equal types give 0,
            // which leaves the order within a type to the caller. Example: a Folder compared with
            // a file gives -1, and the reverse gives 1.
            if (type1 == type2)
            {
                return 0; // they are the same
            }
            if (type1 == ProjectDiffFileViewModelType.Project)
            {
                return -1;
            }
            if (type2 == ProjectDiffFileViewModelType.Project)
            {
                return 1;
            }
            // Placeholders were already mapped to their other-side type, so these Empty checks
            // apply only when that other-side type was itself Empty.
            if (type1 == ProjectDiffFileViewModelType.Empty)
            {
                return -1;
            }
            if (type2 == ProjectDiffFileViewModelType.Empty)
            {
                return 1;
            }
            if (type1 == ProjectDiffFileViewModelType.Folder)
            {
                return -1;
            }
            if (type2 == ProjectDiffFileViewModelType.Folder)
            {
                return 1;
            }
            // Reached only when the types differ and neither is Project, Empty or Folder. The
            // error is reported and this item is ordered first.
            Log.ReportErrorInternal(966372277, $"couldn't compare view model types {type1} and {type2}");
            return -1;
        }

        /// <summary>
        /// Normal Type if not Empty, otherwise returns the Type of the other side
        /// </summary>
        /// <returns></returns>
        private ProjectDiffFileViewModelType GetTypeForSorting()
        {
            if (_viewModelType != ProjectDiffFileViewModelType.Empty)
            {
                return _viewModelType;
            }
            // Empty view models are created only through CreateEmptyBlock, which always sets the
            // other-side type, so Value does not throw for them.
            Log.Assert(2317006333, _otherSideViewModelType.HasValue, "no other side type for empty line!");
            return _otherSideViewModelType.Value;
        }

        /// <summary>
        /// Empty View models are those which exists only on either LHS or RHS.
        /// </summary>
        public bool IsEmptyBlock => _viewModelType == ProjectDiffFileViewModelType.Empty;

        /// <summary>
        /// Checks if this view model represents a folder.
        /// </summary>
        /// <remarks>Normally, this flag is useful during dirty user save as</remarks>
        public bool IsFolder => _viewModelType == ProjectDiffFileViewModelType.Folder;

        /// <summary>
        /// Gets or sets the change type for this view model
        /// </summary>
        public CompareResultChangeType? ChangeType
        {
            get
            {
                return _changeType;
            }
            set
            {
                var oldValue = _changeType;

                // object.Equals on the boxed nullables treats two nulls as equal, so clearing an
                // already cleared change type raises nothing.
                if (!Equals(oldValue, value))
                {
                    _changeType = value;
                    NotifyPropertyChanged("ChangeType");
                }
            }
        }

        /// <summary>
        /// The corresponding diff view model uses this to determine whether to apply alternate colors.
        /// </summary>
        public int GroupNumber
        {
            get
            {
                return _groupNumber;
            }
            set
            {
                if (_groupNumber != value)
                {
                    _groupNumber = value;
                    NotifyPropertyChanged("GroupNumber");
                }
            }
        }

        /// <summary>
        /// This will be useful to differentiate groups of different color
        /// </summary>
        public int NestingLevel
        {
            get
            {
                return _nestingLevel;
            }
            set
            {
                if (_nestingLevel != value)
                {
                    _nestingLevel = value;
                    NotifyPropertyChanged("NestingLevel");
                }
            }
        }
    }
}

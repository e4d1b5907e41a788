using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Core.IO;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ComponentEditor.Resources;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.SourceModel;
using NationalInstruments.ContextualHelp;
using System.Windows.Controls;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Backs the add dialog in one of two modes: components of the build target, or external
    /// support files from the project.
    /// </summary>
    internal class DistributionAddFileDialogViewModel : INotifyPropertyChanged
    {
        #region Privates

        /// <summary>
        /// DistributionSortedTreeViewDataItem is a special object that can either represent a node or a leaf.
        /// Nodes only contain a DisplayContent and can contain children.
        /// Leafs contain a DisplayContent and also Documentation Target that the node represents.
        /// This item is sortable. ChildItems will return a sorted representation of the children
        /// whenever requested.
        /// This data item implements IFilteredTreeViewDataItem and IFilteredTreeViewInfoTip
        /// to provide information to the filtered tree view for display.
        /// </summary>
        private class DistributionSortedTreeViewDataItem : IFilteredTreeViewDataItem, IFilteredTreeViewInfoTip
        {
            #region Factory Methods

            /// <summary>
            /// Create a new leaf data item
            /// This item represents a single document
            /// </summary>
            /// <param name="displayName">The display content to use for this item</param>
            /// <param name="groupNameForSearch">The name used for the search grouping for this item</param>
            /// <param name="documentTarget">The document target that this item represents</param>
            /// <param name="contentType">The type of content contained within the document that this item represents</param>
            /// <returns>The created data item</returns>
            public static DistributionSortedTreeViewDataItem CreateLeafDataItem(string displayName,
                string groupNameForSearch, QualifiedName documentTarget, MemberContentType contentType)
            {
                // In this call the display name is built from the target's name and the search group is
                // the type text, so items are grouped by type when searching.
                return new DistributionSortedTreeViewDataItem(displayName,
                    groupNameForSearch, documentTarget, true, contentType);
            }

            /// <summary>
            /// Create a new "internal" tree data item
            /// This is a container for some set of other data items.
            /// </summary>
            /// <param name="displayName">The display content to use for this item</param>
            /// <returns>The created data item</returns>
            public static DistributionSortedTreeViewDataItem CreateInternalDataItem(string displayName)
            {
                // Internal nodes have no target or content type, so ShowDialog maps their missing
                // content type to None.
                return new DistributionSortedTreeViewDataItem(displayName, null, QualifiedName.Empty, false, null);
            }

            #endregion

            /// <summary>
            /// Constructor for a new DistributionSortedTreeViewDataItem object
            /// </summary>
            /// <param name="displayName">The display content to use for this item</param>
            /// <param name="groupNameForSearch">The group name to use when grouping searches</param>
            /// <param name="documentTarget">The document target. Empty for nodes.</param>
            /// <param name="isLeafDataItem">True if this is a leaf data item, false if this is a node</param>
            /// <param name="contentType">Content type of this node</param>
            private DistributionSortedTreeViewDataItem(string displayName, string groupNameForSearch,
                QualifiedName documentTarget, bool isLeafDataItem, MemberContentType? contentType)
            {
                // Display names key the sorted child dictionaries, so an empty name could not be
                // placed under a parent.
                Verifier.VerifyValueIsNotNullOrEmpty(displayName, nameof(displayName));

                DisplayContent = displayName;
                GroupName = groupNameForSearch;
                ComponentName = documentTarget;
                IsLeaf = isLeafDataItem;
                // Only the display name is searchable; the group name is not added to the search
                // content.
                _searchContent.Add(DisplayContent);

                MemberContentType = contentType;
            }

            #region IFilteredTreeViewDataItem

            /// <summary>
            /// An enumeration of child items, in sorted order (nodes then leaves, alphabetical for each).
            /// </summary>
            public IList ChildItems => _sortedInternalDataItems.Values.Concat(_sortedLeafDataItems.Values).ToList();

            /// <summary>
            /// Core string content for this data item
            /// </summary>
            public string DisplayContent { get; }

            #endregion

            #region IFilteredTreeViewInfoTip & IFilteredTreeViewDataItem

            /// <summary>
            /// The name of the group under which this data item will be sorted for searching.
            /// </summary>
            public string GroupName { get; }

            /// <summary>
            /// This item is unchangeable and can't be selected
            /// </summary>
            public bool IsSelectionStateUnchangeable { get; set; }

            #endregion

            #region IFilteredTreeViewInfoTip & IFilteredTreeViewDataItem

            /// <summary>
            /// The search content that this data item contains.
            /// </summary>
            public IEnumerable<string> SearchContent => _searchContent;

            #endregion

            #region IFilteredTreeViewPlatformImage

            /// <summary>
            /// No icons for data items in this selector at this time.
            /// </summary>
            public PlatformImage Icon => (PlatformImage)(ImageSource)null;

            #endregion

            #region Internal

            /// <summary>
            /// Documentation Target for the data item
            /// </summary>
            public QualifiedName ComponentName { get; }

            /// <summary>
            /// Content type of data item
            /// </summary>
            public MemberContentType? MemberContentType { get; }

            /// <summary>
            /// Adds a child to this node.
            /// Adding a child to a leaf node is an invalid operation.
            /// </summary>
            /// <param name="child">The child to be added</param>
            internal void AddChild(DistributionSortedTreeViewDataItem child)
            {
                // A leaf has no use for children, and ChildItems would otherwise list them under a
                // document.
                if (IsLeaf)
                {
                    throw new InvalidOperationException("Cannot add a child to a leaf node.");
                }

                // A child that is null or has no name is dropped without an error.
                if (!string.IsNullOrEmpty(child?.DisplayContent))
                {
                    // intentionally not allowing duplicate initial display values
                    if (child.IsLeaf && !_sortedLeafDataItems.ContainsKey(child.DisplayContent))
                    {
                        // Keys compare ordinally and ignore case, so "Foo" and "foo" count as
                        // duplicates and only the first one added is kept.
                        _sortedLeafDataItems.Add(child.DisplayContent, child);
                    }
                    else if (!child.IsLeaf && !_sortedInternalDataItems.ContainsKey(child.DisplayContent))
                    {
                        _sortedInternalDataItems.Add(child.DisplayContent, child);
                    }
                }
            }


            /// <summary>
            /// No info tip provider for data items in this selector.
            /// </summary>
            public InfoTipProvider InfoTipProvider => null;

            /// <summary>
            /// No info tip style, matching the empty InfoTipProvider.
            /// </summary>
            public Style InfoTipStyle => null;

            /// <summary>
            /// Indicates whether this node is a leaf (i.e. has no children) or contains children of its own.
            /// </summary>
            private bool IsLeaf { get; }

            /// <summary>
            /// The sorted list of internal nodes for this node. Sorted by display names.
            /// </summary>
            private readonly SortedDictionary<string, DistributionSortedTreeViewDataItem> _sortedInternalDataItems =
                new SortedDictionary<string, DistributionSortedTreeViewDataItem>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// The sorted list of leaf nodes for this node. Sorted by display names.
            /// </summary>
            private readonly SortedDictionary<string, DistributionSortedTreeViewDataItem> _sortedLeafDataItems =
                new SortedDictionary<string, DistributionSortedTreeViewDataItem>(StringComparer.OrdinalIgnoreCase);

            /// <summary>
            /// The search content for this object.
            /// </summary>
            private readonly List<string> _searchContent = new List<string>();

            #endregion
        }

        /// <summary>
        /// Reference to the document edit site for locking, etc.
        /// </summary>
        private readonly DocumentEditSite _editSite;

        /// <summary>
        /// Root model object
        /// </summary>
        private readonly Project _project;
        /// <summary>
        /// Filled by UpdatePotentialMembers and null until Initialize runs; the item builders
        /// enumerate it without a check.
        /// </summary>
        private HashSet<Envoy> _potentialMemberEnvoys;

        /// <summary>
        /// Envoy for build target component in project
        /// </summary>
        private Envoy _targetEnvoy;

        /// <summary>
        /// Filtered tree view items
        /// </summary>
        private Collection<IFilteredTreeViewDataItem> _filteredTreeViewBindingData;

        /// <summary>
        /// Current members in the distribution document
        /// </summary>
        private readonly IEnumerable<QualifiedName> _currentMembers;

        /// <summary>
        /// Flag for if components are being added or other files are being added.
        /// </summary>
        private readonly bool _addingComponents;

        #endregion

        /// <summary>
        /// Constructor used internally
        /// </summary>
        /// <param name="editSite">Document edit site</param>
        /// <param name="project">Project for view model</param>
        /// <param name="buildTarget">Component document</param>
        /// <param name="currentMembers">Current distribution document members</param>
        /// <param name="addComponents">Adding components</param>
        private DistributionAddFileDialogViewModel(DocumentEditSite editSite, Project project, QualifiedName buildTarget,
            IEnumerable<QualifiedName> currentMembers, bool addComponents)
        {
            // _targetEnvoy and the tree data stay unset until Initialize, which runs from the
            // window's Loaded handler.
            _editSite = editSite;
            _project = project;
            _filteredTreeViewBindingData = null;
            FilteredTreeViewSelectedItems = new ObservableCollection<IFilteredTreeViewDataItem>();
            BuildTarget = buildTarget;
            _currentMembers = currentMembers;
            _targetEnvoy = null;

            _addingComponents = addComponents;
        }

        /// <summary>
        /// Factory method for components dialog
        /// </summary>
        /// <param name="editSite">Document edit site</param>
        /// <param name="activeProject">Project for project for dialog</param>
        /// <param name="buildTarget">Component name</param>
        /// <param name="currentMembers">Current members from document</param>
        /// <returns>Dialog to use</returns>
        internal static DistributionAddFileDialogViewModel CreateDialogForComponents(DocumentEditSite editSite,
            Project activeProject, QualifiedName buildTarget, IEnumerable<QualifiedName> currentMembers)
        {
            return new DistributionAddFileDialogViewModel(editSite, activeProject, buildTarget, currentMembers, true);
        }

        /// <summary>
        /// Factory method for other files dialog
        /// </summary>
        /// <param name="editSite">Document edit site</param>
        /// <param name="activeProject">Project for project for dialog</param>
        /// <param name="currentMembers">Current members from document</param>
        /// <returns>Dialog to use</returns>
        internal static DistributionAddFileDialogViewModel CreateDialogForOtherFiles(DocumentEditSite editSite,
            Project activeProject, IEnumerable<QualifiedName> currentMembers)
        {
            // Other-files mode needs no build target; the empty name is never resolved because
            // that mode reads the project's NullTarget.
            return new DistributionAddFileDialogViewModel(editSite, activeProject, QualifiedName.Empty, currentMembers, false);
        }

        /// <summary>
        /// The build target name for the parent component (used for documentation and focus) in the document
        /// </summary>
        public QualifiedName BuildTarget { get; }

        /// <summary>
        /// The binding data for the filtered tree view, the actual items for the view.
        /// </summary>
        public Collection<IFilteredTreeViewDataItem> FilteredTreeViewBindingData
        {
            get => _filteredTreeViewBindingData;
            set
            {
                // The value is assigned and the change is raised when the old value is null or the
                // reference differs; setting the same collection again does nothing.
                if (_filteredTreeViewBindingData == null || !ReferenceEquals(_filteredTreeViewBindingData, value))
                {
                    _filteredTreeViewBindingData = value;
                    OnPropertyChanged(nameof(FilteredTreeViewBindingData));
                }
            }
        }

        /// <summary>
        /// Collection of selected items in the filtered tree view
        /// </summary>
        public ObservableCollection<IFilteredTreeViewDataItem> FilteredTreeViewSelectedItems { get; }

        /// <summary>
        /// Shows the dialog based on current state of the view model.
        /// </summary>
        /// <returns>Selected files or empty set if no selection was made</returns>
        public IEnumerable<DistributionAddFileDialogResult> ShowDialog()
        {
            // The filtered tree view shares FilteredTreeViewSelectedItems, which the OK button's
            // enabled state binds to through its count.
            var configurationDialog = new DistributionAddFileDialog(this)
            {
                Title = _addingComponents ? LocalizedStrings.DistributionDocument_AddComponentDialog :
                    LocalizedStrings.DistributionDocument_AddOtherFileDialog,
                Owner = Application.Current.MainWindow,
                DataContext = this,
                SelectableChoicesFilteredTreeView =
                {
                    SelectedItems = FilteredTreeViewSelectedItems,
                    AllNodesExpandedAtStartup = true
                }
            };
            // This blocks until the dialog closes; a null result, such as a close through the
            // title bar, counts as a cancel.
            var configurationResult = configurationDialog.ShowDialog();
            /* If the configuration dialog was dismissed with Ok then return the selected items */
            if (configurationResult.HasValue && configurationResult.Value)
            {
               // The query is deferred and reads the selection when it is enumerated. Items locked
               // by IsSelectionStateUnchangeable are included only if the tree view puts them into
               // SelectedItems.
               return FilteredTreeViewSelectedItems.OfType<DistributionSortedTreeViewDataItem>()
                    .Select(d => new DistributionAddFileDialogResult(d.ComponentName, d.MemberContentType ?? MemberContentType.None));
            }
            return Enumerable.Empty<DistributionAddFileDialogResult>();
        }

        /// <summary>
        /// Initializes the DistributionAddFileDialogViewModel, populating the underlying filtered tree view.
        /// </summary>
        public void Initialize()
        {
            // The edit site may be null; a using block on a null resource is allowed and skips the
            // dispose.
            using (_editSite?.SetBusy())
            {
                // Members must be resolved before the tree is built, because both builders read
                // _potentialMemberEnvoys.
                UpdatePotentialMembers();
            }

            // The tree is built outside the busy scope, once resolution has finished.
            InitializeFilteredTreeView();
        }

        /// <summary>
        /// Gets display name for target representing a relative name, related to the project in which the distribution lives.
        /// Consider this example:
        /// A build target has a qualified name of P1\F1\F2\F3\Name. The project this distribution is under is P1\F1\F2.
        /// The relative qualified name to the project is F3\Name. This method will return you the string 'Name (F3\Name)'
        /// so that item selectors can display identical names with different relative qualified names for disambiguation.
        /// </summary>
        /// <param name="relativeQualifiedName">The relative name of the build target to the project in which the distribution lives.</param>
        public static string GetTargetDocumentDisplayName(QualifiedName relativeQualifiedName)
        {
            // Example: F3\Name gives "Name (F3\Name)", while a single-segment Name gives "Name".
            return relativeQualifiedName.IsSingle
                ? FormattableString.Invariant($"{relativeQualifiedName}")
                : FormattableString.Invariant($"{relativeQualifiedName.Last} ({relativeQualifiedName})");
        }

        /// <summary>
        /// Initializes the FilteredTreeView with all data needed for configuration.
        /// </summary>
        private void InitializeFilteredTreeView()
        {
            var baseItem = _addingComponents ? ItemsToAddForComponents() : ItemsToAddForOtherFiles();
            // The setter raises the change event so that the tree view binding picks up the new
            // items.
            FilteredTreeViewBindingData = baseItem;
        }

        /// <summary>
        /// Constructs the tree view items for components.
        /// </summary>
        private Collection<IFilteredTreeViewDataItem> ItemsToAddForComponents()
        {
            var baseItem = new Collection<IFilteredTreeViewDataItem>();

            // When the build target did not resolve, the tree is left empty.
            if (_targetEnvoy != null)
            {
                var projectDataItem = DistributionSortedTreeViewDataItem.CreateInternalDataItem(
                    _targetEnvoy.GetSelfOwningTargetScope().GetFullScopeDisplayName());

                // This stays true only when no component other than the default one exists, and
                // then the project node is locked.
                bool isUnChangeable = true;
                foreach (var documentationTargetEnvoy in _potentialMemberEnvoys)
                {
                    // Skip the '_Default' component
                    if (documentationTargetEnvoy.Name == DefaultComponentHelpers.DefaultComponentName)
                    {
                        continue;
                    }

                    // Change the state if there is atleast one component present in the project
                    isUnChangeable = false;

                    // group name is used for search grouping -- don't include name in group name
                    var groupForSearch = GetTargetDocumentDisplayName(documentationTargetEnvoy);

                    ComponentType type;
                    if (!ComponentExtensions.TryGetComponentTypeUnsafe(documentationTargetEnvoy, out type))
                    {
                        // A component whose type cannot be read is shown with the Library display
                        // name.
                        type = ComponentType.Library;
                    }

                    var documentationTarget = documentationTargetEnvoy.MakeAbsoluteQualifiedName();

                    var documentDataItem = DistributionSortedTreeViewDataItem.CreateLeafDataItem(groupForSearch,
                        ComponentExtensions.GetComponentDisplayName(type),
                        documentationTarget, MemberContentType.Component);
                    // Members that are already present are shown but locked, so they cannot be
                    // changed or added twice.
                    if (_currentMembers.Contains(documentationTarget))
                    {
                        documentDataItem.IsSelectionStateUnchangeable = true;
                    }

                    // AddChild drops a second leaf whose name matches one already there (ignoring
                    // case); display names include the folder path, so components in different
                    // folders stay distinct.
                    projectDataItem.AddChild(documentDataItem);
                }

                if (isUnChangeable)
                {
                    projectDataItem.IsSelectionStateUnchangeable = true;
                }

                baseItem.Add(projectDataItem);
            }

            return baseItem;
        }

        /// <summary>
        /// Constructs the tree view items for other files.
        /// </summary>
        private Collection<IFilteredTreeViewDataItem> ItemsToAddForOtherFiles()
        {
            var baseItem = new Collection<IFilteredTreeViewDataItem>();

            // Each file becomes a top-level leaf with no grouping node, and unlike the component
            // tree these leaves are not sorted.
            foreach (var documentationTargetEnvoy in _potentialMemberEnvoys)
            {
                var groupForSearch =
                    GetTargetDocumentDisplayName(documentationTargetEnvoy);

                var extension = LongPath.GetExtension(documentationTargetEnvoy.Name.Last);
                var memberContentType = MemberContentType.SupportFile;
                // The content type is determined by the file extension
                string memberContentTypeDescriptor = LocalizedStrings.DistributionMember_ContentType_SupportFile;
                // Extensions are compared case-sensitively, so ".RTF" falls through to
                // SupportFile.
                if (extension == ".gconversion")
                {
                    memberContentType = MemberContentType.Conversion;
                    memberContentTypeDescriptor = LocalizedStrings.DistributionMember_ContentType_Conversion;
                }
                else if (extension == ".rtf")
                {
                    memberContentType = MemberContentType.Eula;
                    memberContentTypeDescriptor = LocalizedStrings.DistributionMember_ContentType_Eula;
                }
                else if (extension == ".lc")
                {
                    memberContentType = MemberContentType.License;
                    memberContentTypeDescriptor = LocalizedStrings.DistributionMember_ContentType_License;
                }
                else if (extension == ".pal")
                {
                    memberContentType = MemberContentType.Palette;
                    memberContentTypeDescriptor = LocalizedStrings.DistributionMember_ContentType_Palette;
                }

                var documentationTarget =
                    documentationTargetEnvoy.MakeAbsoluteQualifiedName();

                var documentDataItem = DistributionSortedTreeViewDataItem.CreateLeafDataItem(groupForSearch, memberContentTypeDescriptor,
                    documentationTarget, memberContentType);
                if (_currentMembers.Contains(documentationTarget))
                {
                    documentDataItem.IsSelectionStateUnchangeable = true;
                }

                baseItem.Add(documentDataItem);
            }
            return baseItem;
        }

        /// <summary>
        /// Updates the list of potential member envoys for this distribution. 
        /// for components list, gets all components
        /// for other files list, gets all non-component files
        /// </summary>
        private void UpdatePotentialMembers()
        {
            if (_addingComponents)
            {
                // Takes the first match or null; an unresolved target gives an empty member set
                // rather than an error.
                _targetEnvoy = _project.Resolve(BuildTarget, new ResolveOptions(default(AutoResolveModes))).FirstOrDefault();
                if (_targetEnvoy == null)
                {
                    _potentialMemberEnvoys = new HashSet<Envoy>();
                    return;
                }

                // Every component definition below the target, searched breadth-first, is a
                // candidate, including the default one, which ItemsToAddForComponents then skips.
                var targetComponentEnvoys = _targetEnvoy.GetDescendantsBreadthFirst().OfType<Envoy>()
                        .Where(envoy => ComponentExtensions.IsComponentDefinitionEnvoy(envoy));

                _potentialMemberEnvoys = new HashSet<Envoy>(targetComponentEnvoys);
            }
            else
            {
                // Only envoys whose model type is the external file type count as other files.
                var targetExternalFileEnvoys = _project.NullTarget.Envoy.GetDescendantsBreadthFirst().OfType<Envoy>()
                    .Where(envoy => (envoy.ModelDefinitionType == (BindingKeyword)"NationalInstruments.ProjectExplorer.ExternalFileSupport.Modeling.ExternalFileType"));

                _potentialMemberEnvoys = new HashSet<Envoy>(targetExternalFileEnvoys);
            }
        }

        /// <summary>
        /// Gets a string that represents the short-hand display name for a potential document target in this user control.
        /// </summary>
        /// <param name="targetDocument">The potential document target</param>
        /// <returns>A display name for the target document.</returns>
        private static string GetTargetDocumentDisplayName(Envoy targetDocument)
        {
            var name = targetDocument.Name;
            return GetTargetDocumentDisplayName(name);
        }

        /// <summary>
        /// Property changed event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property on this class changes
        /// </summary>
        /// <param name="propertyName">Name to send to event</param>
        private void OnPropertyChanged(string propertyName)
        {
            // The handler is copied before the call, so a handler removed on another thread cannot
            // cause a null call.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    #region Helper class

    /// <summary>
    /// Structure used to return the result of the Add File dialog.
    /// </summary>
    internal class DistributionAddFileDialogResult
    {
        /// <summary>
        /// Name of the item.
        /// </summary>
        public QualifiedName Name { get; set; }

        /// <summary>
        /// Determines the type of member.
        /// </summary>
        public MemberContentType MemberContentType { get; set; }

        /// <summary>
        /// Ctor for the result structure.
        /// </summary>
        /// <param name="name">Name of the item.</param>
        /// <param name="memberContentType">Determines the type of content the member is.</param>
        public DistributionAddFileDialogResult(QualifiedName name, MemberContentType memberContentType)
        {
            Name = name;
            MemberContentType = memberContentType;
        }
    }
    #endregion
}

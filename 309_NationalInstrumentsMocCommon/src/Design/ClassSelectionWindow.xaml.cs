using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.MocCommon.Resources;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// A window that displays a class hierarchy in a tree and gets the selection of the user.
    /// </summary>
    public partial class ClassSelectionWindow
    {
        //
        // Note: This is partial class, its second part relates to XAML. Don't move these members to
        // another partial class.
        //
        private SourceModel.ClassHierarchyTree _classHierarchyTree;

        #region Properties

        /// <summary>
        /// Gets or sets the Class Hierarchy Tree.
        /// </summary>
        internal SourceModel.ClassHierarchyTree ClassHierarchyTree
        {
            get => _classHierarchyTree;

            set
            {
                if (!ReferenceEquals(value, _classHierarchyTree))
                {
                    _classHierarchyTree = value;
                    // The progress text is bound only when the tree is still loading; a tree that
                    // is already initialized leaves the text at its hidden default from the XAML.
                    if (!_classHierarchyTree.Initialized)
                    {
                        SetProgressTextVisibility();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the message displayed when <see cref="FilteredTreeView.ItemsSource"/> is null or empty.
        /// </summary>
        public string NoItemsMessage
        {
            get => FilteredTreeView.NoItemsMessage;
            set => FilteredTreeView.NoItemsMessage = value;
        }

        /// <summary>
        /// Gets the field which holds the tree view that browses available class types.
        /// </summary>
        public FilteredTreeView FilteredTreeView => _filteredTreeView;

        /// <summary>
        /// Gets the internal field that is used to handle confirming the display item selection.
        /// </summary>
        public System.Windows.Input.ICommand ConfirmSelectionCommand { get; private set; }
        #endregion
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassSelectionWindow"/> class.
        /// </summary>
        /// <param name="rootItem">The root item of the hierarchy, whom the children are displayed in the tree.</param>
        /// <param name="dialogTitle">The title of the dialog to be shown in the window.</param>
        /// <param name="confirmButtonLabel">The label of the confirmation button.</param>
        public ClassSelectionWindow(IFilteredTreeViewDataItem rootItem, string dialogTitle, string confirmButtonLabel)
        {
            if (rootItem == null)
            {
                throw new ArgumentNullException(nameof(rootItem));
            }

            Initialize(rootItem, dialogTitle, confirmButtonLabel);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClassSelectionWindow"/> class.
        /// </summary>
        /// <param name="rootItem">The root item of the hierarchy, whom the children are displayed in the tree.</param>
        /// <param name="selectedItem">The selected item.</param>
        /// <param name="dialogTitle">The title of the dialog to be shown in the window.</param>
        /// <param name="confirmButtonLabel">The label of the confirmation button.</param>
        public ClassSelectionWindow(IFilteredTreeViewDataItem rootItem, IFilteredTreeViewDataItem selectedItem, string dialogTitle, string confirmButtonLabel)
            : this(rootItem, dialogTitle, confirmButtonLabel)
        {
            if (selectedItem == null)
            {
                throw new ArgumentNullException(nameof(selectedItem));
            }

            // This runs after the delegating constructor has set the items source, so the selected
            // item has to belong to the tree built from rootItem.
            _filteredTreeView.SelectedItems = new List<IFilteredTreeViewDataItem> { selectedItem };
        }
        #endregion

        #region Methods

        private void Initialize(IFilteredTreeViewDataItem rootItem, string dialogTitle, string confirmButtonLabel)
        {
            InitializeComponent();
            ConfirmSelectionCommand = new RelayCommand(ConfirmSelection, CanConfirmSelection);

            Loaded += WindowLoaded;
            _filteredTreeView.ItemDoubleClicked += OnFilteredTreeViewDisplayItemDoubleClickEvent;
            // The tree view expects a sequence, so the single root item is wrapped as a
            // one-element enumerable.
            _filteredTreeView.ItemsSource = rootItem.ToEnumerable();
            _confirmButton.Content = confirmButtonLabel;
            Title = dialogTitle;
        }

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Pull our template out all the way back at the top, so we do the right thing
            _filteredTreeView.TreeViewItemTemplate = (HierarchicalDataTemplate)TryFindResource(new ComponentResourceKey(typeof(ClassSelectionWindow), "FilteredTreeViewHierarchicalDataTemplate"));
            _filteredTreeView.ItemSelectionMode = FilteredTreeView.FilteredTreeViewItemSelectionMode.LeavesOnly;
            _filteredTreeView.MultipleItemsInteractionMode = FilteredTreeView.FilteredTreeViewMultipleItemsInteractionMode.ToggleSelect;
            // Together with LeavesOnly and ToggleSelect, this makes clicks toggle a class in
            // multi-select mode while inner nodes stay selectable.
            _filteredTreeView.OnlyLeavesSelectable = false;
            _filteredTreeView.ExpandInitiallySelectedItems = true;
            // Classes that are not selectable are dimmed to half opacity one by one, without also
            // locking their children.
            _filteredTreeView.AllChildrenUnderReadonlyParentAreReadonly = false;
            _filteredTreeView.OpacityForReadonlyItem = 0.5;
            _filteredTreeView.SearchResultsDisplayMode = FilteredTreeView.FilteredTreeViewSearchDisplayMode.SimpleFilter;
            _filteredTreeView.DefaultSearchBoxText = LocalizedStrings.ClassSelectionDialog_Filter;
            _filteredTreeView.FilteredItemsCountVisibleAboveResultsTree = true;
            _filteredTreeView.ShowClearSelectionCommand = false;
            _filteredTreeView.LayoutMode = FilteredTreeView.FilteredTreeViewLayoutMode.Fixed;
            _filteredTreeView.SearchBoxIcon = FilteredTreeView.FilteredTreeViewSearchBoxIcon.Search;
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            _filteredTreeView.FocusOnSearchBox();
        }

        private void OnFilteredTreeViewDisplayItemDoubleClickEvent(object sender, FilteredTreeViewDoubleClickEventArgs e)
        {
            // A double click confirms only when the clicked item is the sole current selection, so
            // a double click that toggles the selection off does not close the dialog.
            if (((FilteredTreeViewDisplayItem)e.ClickedItem).OriginalItem is ClassHierarchyFilteredTreeViewItem viewItem
                && _filteredTreeView.SelectedItems.Count == 1
                && ReferenceEquals(_filteredTreeView.SelectedItems[0], viewItem))
            {
                ConfirmSelectionCommand.Execute(null);
            }
        }

        /// <inheritdoc/>
        protected override void InitializeSize()
        {
            base.InitializeSize();
            // Manual sizing keeps the 400 by 500 size from the XAML instead of growing the window
            // to fit a large tree.
            SizeToContent = SizeToContent.Manual;
        }

        private bool CanConfirmSelection(object parameter)
        {
            // SelectedItems may be null, so it is checked before the count; confirming needs at
            // least one selected class.
            return _filteredTreeView.SelectedItems != null && _filteredTreeView.SelectedItems.Count > 0;
        }

        private void ConfirmSelection(object parameter)
        {
            DialogResult = true;
        }

        private void SetProgressTextVisibility()
        {
            var binding = new System.Windows.Data.Binding(nameof(SourceModel.ClassHierarchyTree.Initialized))
            {
                Converter = new InvertedBooleanToVisibilityConverter(),
                ConverterParameter = Visibility.Hidden.ToString(),
                Mode = System.Windows.Data.BindingMode.OneWay,
                Source = _classHierarchyTree,
                UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged
            };
            _classListingProgressText.SetBinding(VisibilityProperty, binding);
        }
        #endregion
    }
}

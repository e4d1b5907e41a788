using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.Shell;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Windows;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.Resources;
using System.Windows.Input;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This is the base view model class used to populate the <see cref="FilteredTreeView"/> in an Add dialog box for a Distribution
    /// </summary>
    public abstract class DistributionAddDialogViewModel
    {
        /// <summary>
        /// The title of the Add dialog.
        /// </summary>
        public abstract string AddDialogTitle { get; }

        /// <summary>
        /// Method to Show the Add Dialog, asynchronously add the item selected.
        /// </summary>
        /// <param name="site">The shell document's site that we will be adding items to.</param>
        /// <param name="distribution">The distribution that we will be adding items to.</param>
        public abstract Task ShowDialogAndAddSelectedItemsAsync(DocumentEditSite site, DistributionDefinition distribution);

        /// <summary>
        /// The action that will reset the selected objects to the default.
        /// </summary>
        public virtual ICommand ResetDefaultCommand => null;

        /// <summary>
        /// The root level tree view data objects to populate the members with.
        /// </summary>
        public ICollection<IFilteredTreeViewDataItem> TreeViewItems { get; protected set; }

        /// <summary>
        /// The already selected tree view data objects to populate the members with.
        /// </summary>
        public ObservableCollection<IFilteredTreeViewDataItem> TreeViewSelectedItems { get; protected set; }

        /// <summary>
        /// Optional selector property to set how our items will show up in the <see cref="FilteredTreeView"/>
        /// </summary>
        public virtual HierarchicalDataTemplate TreeViewItemTemplate => null;
    }

    /// <summary>
    /// This is the base view model class used to populate the <see cref="FilteredTreeView"/> in an Add dialog box for a Distribution
    /// </summary>
    public abstract class DistributionAddDialogViewModel<T> : DistributionAddDialogViewModel
    {
        #region Overriden Methods and Properties
        /// <summary>
        /// This Async method gathers the necessary <see cref="IDistributionSortedTreeViewDataItem{T}"/> items to populate the Add Dialog <see cref="FilteredTreeView"/>.
        /// </summary>
        /// <param name="project">The project we are adding items from to the distribution.</param>
        /// <param name="buildTarget">The build target to get items from.</param>
        /// <param name="distribution">The distribution that we are during the operation on.</param>
        /// <returns>A collection of DistributionSortedTreeViewDataItem that will populate the add dialog.</returns>
        protected abstract Task<IEnumerable<IDistributionSortedTreeViewDataItem<T>>> GetAddDialogItemsAsync(Project project, QualifiedName buildTarget, DistributionDefinition distribution);

        /// <summary>
        /// A method used to update all the items selected in the <see cref="FilteredTreeView"/>, automatically removing those not selected from the distribution.
        /// </summary>
        /// <param name="distribution">The distribution being operated on.</param>
        /// <param name="allItems">All the items that were in the <see cref="FilteredTreeView"/>.</param>
        /// <param name="selectedItems">Only the items what were selected in the <see cref="FilteredTreeView"/>.</param>
        protected abstract void UpdateItemsInDistribution(DistributionDefinition distribution, IEnumerable<T> allItems, IEnumerable<T> selectedItems);
        #endregion

        #region Virtual Properties and Methods
        /// <summary>
        /// A virtual property to determine when to show the MessageBox explaining that the no valid build targets were in the project to add items from.
        /// </summary>
        protected virtual bool ShowNoBuildTargetErrorOnAdd => false;
        #endregion

        #region Method Implementations

        /// <inheritdoc />
        public sealed override async Task ShowDialogAndAddSelectedItemsAsync(DocumentEditSite site, DistributionDefinition distribution)
        {
            // When the no-target check is off, the empty name is passed on and later written only
            // into a distribution whose build target is still empty.
            var buildTargetName = QualifiedName.Empty;
            if (ShowNoBuildTargetErrorOnAdd)
            {
                //User hasn't configured build targets in the project, inform that they need to go back and configure
                buildTargetName = GetBuildTargetName(distribution);
                Project project = distribution.ReferencingEnvoy.Project;
                // Both an unresolved name and a name that resolves to nothing in the local project
                // count as no target; the dialog is then never shown.
                if (buildTargetName.IsEmpty || project.LocalResolve(buildTargetName).IsEmpty())
                {
                    HandleInvalidBuildTarget(site, distribution);
                    return;
                }
            }
            //Add dialog now takes in a view model.
            var okayClicked = await ShowDialogAsync(site, buildTargetName, distribution);
            if (!okayClicked)
            {
                return;
            }
            // Runs only after OK, so cancelling leaves the distribution and its build target
            // untouched.
            UpdateItems(distribution, buildTargetName);
        }

        /// <summary>
        /// Handle scenario when the build target is invalid
        /// </summary>
        protected virtual void HandleInvalidBuildTarget(DocumentEditSite site, DistributionDefinition distribution)
        {
            NIMessageBox.Show(LocalizedStrings.DistributionDocument_AddButtonNoTargetSelectedMessageBoxText);
            site.HighlightCommand(DistributionCommands.BuildTargetSwitcherShellRelayCommand);
        }

        /// <summary>
        /// Applies the selection made in the Add Dialog to the distribution.
        /// </summary>
        /// <param name="distribution">The distribution being operated on.</param>
        /// <param name="buildTargetName">The build target to set if the distribution has none.</param>
        private void UpdateItems(DistributionDefinition distribution, QualifiedName buildTargetName)
        {
            // Materialized now so the later Any checks and the update read one fixed snapshot of
            // the selection.
            var itemsSelectedInEditor = TreeViewSelectedItems
                .OfType<IDistributionSortedTreeViewDataItem<T>>()
                .Select(x => x.Content)
                .ToList();
            // This is every changeable leaf, selected ones included; it is passed as allItems, and
            // the override is expected to remove whatever is in it but not in the selected list.
            var itemsNotSelectedInEditor = GetDistributionDescendantLeaves(TreeViewItems)
                .Where(x => !x.IsSelectionStateUnchangeable) //only pull off items that can be selected by default and unselected on purpose
                .Select(x => x.Content);
            // Skips opening a transaction when the tree has no selected and no changeable leaves,
            // so an empty dialog makes no model edit.
            if(itemsSelectedInEditor.Any() || itemsNotSelectedInEditor.Any())
            {
                //Run edits inside a transaction
                using (var transaction = distribution.TransactionManager.BeginTransaction("Adding and removing members", TransactionPurpose.Model))
                {
                    // Set inside the same transaction as the membership edits so both commit or
                    // roll back together.
                    SetBuildTargetIfEmpty(buildTargetName, distribution);

                    UpdateItemsInDistribution(distribution, itemsNotSelectedInEditor, itemsSelectedInEditor);

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the build target for the distribution, attempting to resolve a unique build target if the distribution's
        /// configured build target is empty.
        /// </summary>
        private static QualifiedName GetBuildTargetName(DistributionDefinition distribution)
        {
            // A configured target always wins; resolution is attempted only when it is empty.
            var buildTargetName = distribution.BuildTarget;
            if (buildTargetName.IsEmpty)
            {
                var scope = GetSingleTargetOrNull(distribution.ReferencingEnvoy.Project,
                    distribution.ContentType);
                if (scope != null)
                {
                    buildTargetName = scope.MakeAbsoluteQualifiedName();
                }
            }

            return buildTargetName;
        }

        /// <summary>
        /// Gets the scope of the single build target that supports the content type, or null if there is none.
        /// </summary>
        private static ITargetScope GetSingleTargetOrNull(Project project, DistributionContentType contentType)
        {
            // TryGetSingleElement leaves target null when there are zero or several choices, so an
            // ambiguous project gets no automatic target, just like an empty one.
            GetBuildTargetChoices(project, contentType).TryGetSingleElement(out var target);
            if (target == null)
            {
                return null;
            }

            return target.TargetScope;
        }

        /// <summary>
        /// Get the build target choices, determined by the supported definition type of the project 'createableIn' rule.
        /// </summary>
        private static IEnumerable<ITargetScopeService> GetBuildTargetChoices(Project project, DistributionContentType contentType)
        {
            // A target must both allow component definitions to be created in it and support
            // distributions of this content type.
            return project.GetTargets(GetTargetsOptions.LocalTargetsOnly)
                 .Where(target => CreateItemsInScopeRulesHelper.IsSupportedUnderScope(target, ComponentDefinition.ModelDefinitionTypeKeyword))
                 .Where(target => PackageBuildHelpers.DoesTargetSupportDistributionsOfType(target.Envoy, contentType));
        }
        #endregion

        #region Methods for Add Dialog
        /// <summary>
        /// A method to show the Add Dialog.
        /// </summary>
        /// <param name="site">The shell document's site that we will be adding items to.</param>
        /// <param name="buildTargetName">The current build target name.</param>
        /// <param name="distribution">The distribution that we will be adding items to.</param>
        private async Task<bool> ShowDialogAsync(DocumentEditSite site, QualifiedName buildTargetName, DistributionDefinition distribution)
        {
            DistributionAddDialog configDialog;
            // The busy state covers only the item gathering; it is released before the modal
            // dialog opens so the shell is not left busy while the user chooses.
            using (site?.SetBusy())
            {
                var project = distribution.ReferencingEnvoy.Project;
                var items = await GetAddDialogItemsAsync(project, buildTargetName, distribution);
                // Both collections are replaced on every call, so reusing the view model always
                // starts from freshly gathered items and default selections.
                TreeViewItems = items.Cast<IFilteredTreeViewDataItem>().ToList();
                TreeViewSelectedItems = new ObservableCollection<IFilteredTreeViewDataItem>(
                    GetDistributionDescendantLeaves(TreeViewItems).Where(x => x.IsSelectedByDefault));
                configDialog = new DistributionAddDialog(this) { Owner = Application.Current.MainWindow };
            }
            var okayClicked = configDialog.ShowDialog();
            // ShowDialog returns null when no result was set, which counts as a cancel.
            return okayClicked.HasValue && okayClicked.Value;
        }

        /// <summary>
        /// A class represents a Branching view item to be used in filtering the UI.
        /// </summary>
        /// <remarks>This is a simpler version of NationalInstruments.Controls.Shell.SortedTreeViewDataItem / NationalInstruments.Controls.Shell.ITemplateSelector</remarks>
        protected class DistributionSortedTreeViewDataItem : IDistributionSortedTreeViewDataItem<T>
        {
            private readonly List<DistributionSortedTreeViewDataItem> _sortedDataItems = new List<DistributionSortedTreeViewDataItem>();
            private readonly List<string> _searchContent = new List<string>();
            /// <summary>
            /// Natural ordering puts "Item2" before "Item10", ignoring case in the current culture.
            /// </summary>
            private static readonly IComparer<DistributionSortedTreeViewDataItem> _naturalComparer = Comparer<DistributionSortedTreeViewDataItem>.Create(
                (x, y) => NaturalSort.Compare(x?.DisplayContent, y?.DisplayContent, StringComparison.CurrentCultureIgnoreCase));

            public DistributionSortedTreeViewDataItem(string displayName, string groupNameForSearch, T content, bool isLeafDataItem)
            {
                // An empty display name is rejected because it is also the only search text.
                Verifier.VerifyValueIsNotNullOrEmpty(displayName, nameof(displayName));
                DisplayContent = displayName;
                GroupName = groupNameForSearch;
                IsLeaf = isLeafDataItem;
                _searchContent.Add(DisplayContent);
                Content = content;
            }

            #region IFilteredTreeViewDataItem

            public string DisplayContent { get; }
            /// <inheritdoc />
            public IEnumerable<string> SearchContent => _searchContent;

            /// <inheritdoc />
            public IList ChildItems
            {
                // Children are re-sorted on every read, so items may be added in any order; a null
                // Comparer keeps insertion order.
                get
                {
                    if (Comparer != null)
                    {
                        _sortedDataItems.Sort(Comparer);
                    }
                    return _sortedDataItems;
                }
            }

            #endregion

            public string GroupName { get; }
            public bool IsSelectionStateUnchangeable { get; set; }

            //We need this property to determine when we get to leaf node in the tree view (e.g. a single member or a single entire library)
            private bool IsLeaf { get; }
            public InfoTipProvider InfoTipProvider { get; protected set; }

            public Style InfoTipStyle => null;

            public PlatformImage Icon { get; protected set; }

            /// <inheritdoc />
            public T Content { get; }

            /// <summary>
            /// Only leaves with this set start selected in the dialog.
            /// </summary>
            public bool IsSelectedByDefault { get; set; }

            public void AddChild(DistributionSortedTreeViewDataItem child)
            {
                _sortedDataItems.Add(child);
            }

            /// <summary>
            /// Gets the natural comparer of this item and all it's descendants.
            /// </summary>
            protected virtual IComparer<DistributionSortedTreeViewDataItem> Comparer => _naturalComparer;
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// A helper method used to get all the leaf nodes in the <see cref="FilteredTreeView"/>, to be used in the OK method to default the un-seleected items.
        /// </summary>
        /// <param name="treeViewItems">The root items to find sub children items for.</param>
        private IEnumerable<IDistributionSortedTreeViewDataItem<T>> GetDistributionDescendantLeaves(ICollection<IFilteredTreeViewDataItem> treeViewItems)
        {
            // A leaf means no children, whatever IsLeaf says; an empty group node therefore also
            // counts as a leaf.
            return treeViewItems.OfType<IDistributionSortedTreeViewDataItem<T>>()
                .SelectMany(GetSelfAndDescendants)
                .Where(x => x.ChildItems.Count == 0);
        }

        /// <summary>
        /// A helper method to recursively get all the descendant leaf data items within a root in the <see cref="FilteredTreeView"/>.
        /// </summary>
        /// <param name="root">The <see cref="IDistributionSortedTreeViewDataItem{T}"/> to get the descendants of.</param>
        protected IEnumerable<IDistributionSortedTreeViewDataItem<T>> GetSelfAndDescendants(
            IDistributionSortedTreeViewDataItem<T> root)
        {
            // Pre-order: each node comes before its descendants.
            return root.ChildItems.OfType<IDistributionSortedTreeViewDataItem<T>>()
                .SelectMany(GetSelfAndDescendants).Prepend(root);
        }

        /// <summary>
        /// Change the build target if empty.
        /// </summary>
        /// <param name="buildTargetName">The build target to set it to.</param>
        /// <param name="distribution">The distribution we may change.</param>
        private static void SetBuildTargetIfEmpty(QualifiedName buildTargetName, DistributionDefinition distribution)
        {
            if (distribution.BuildTarget.IsEmpty)
            {
                distribution.BuildTarget = buildTargetName;
            }
        }
        #endregion
    }
}

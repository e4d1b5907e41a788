using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Represents an SCT that represents a selection of source code files in a component.
    /// </summary>
    public sealed class ComponentSourceTableViewModel : ContentSctViewModel
    {
        /// <summary>
        /// Names are stored relative to the root namespace so they still match after the root
        /// namespace is renamed.
        /// </summary>
        readonly HashSet<QualifiedName> _collapsedEnvoyNames = new HashSet<QualifiedName>();
        bool _isRootNamespaceCollapsed;
        DocumentEditControl _componentDocumentEditControl;

        /// <summary>
        /// Constructs a new instance of <see cref="ComponentSourceTableViewModel"/>.
        /// </summary>
        public ComponentSourceTableViewModel(DataSource<IRowContent> contentDataSource)
            : base(contentDataSource, GenerateComponentSourceTableRowViewModel)
        { }

        /// <summary>
        /// Filters and, if needed, attempts to keep hierarchy by showing the tree column.
        /// </summary>
        public void FilterAndKeepHierarchyIfNeeded(IEnumerable<FilterDescription> filterDescriptions)
        {
            bool hasFilters = false;

            // Old filters are always cleared first, so an empty sequence removes all filtering.
            ComponentItemDataSource.ClearFilters();
            foreach (var filterDescription in filterDescriptions)
            {
                AddFilterDescription(filterDescription);
                hasFilters = true;
            }
            if(hasFilters)
            {
                //Save the original tree column before filtering
                var treeColumn = AllGroups[0].VisibleColumns.Any() ? AllGroups[0].VisibleColumns.First().Column as TreeColumn : null;
                Filter();
                //Add the tree column back only if it was shown before filtering
                if (treeColumn != null)
                {
                    // Restores the tree column only when it led the columns before filtering, so a
                    // table shown flat stays flat.
                    ShowTreeColumn();
                }
            }

            // Sorting runs even without filters so the order is rebuilt after clearing them.
            Sort();
        }

        /// <summary>
        /// This method is called when the selection changes within this SCT.
        /// </summary>
        /// <param name="oldSelection"> the old selection before the selection change</param>
        /// <param name="newSelection">the new selection after the selection change</param>
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            NotifySelectionChanged();
        }

        /// <summary>
        /// Overrides the RowPropertyChanged method to refresh the row icon upon receiving Icon property changes from the model
        /// </summary>
        public override void RowPropertyChanged(IRowContent row, string propertyName)
        {
            var componentSourceTableRowViewModel = (ComponentSourceTableRowViewModel)GetRowViewModel(row);

            // The model reports icon changes under this property name; the row rereads its small
            // image so the shown icon matches.
            if (propertyName == nameof(ComponentSourceTableRowViewModel.Icon))
            {
                componentSourceTableRowViewModel.Icon = componentSourceTableRowViewModel.SmallImageSource;
            }

            base.RowPropertyChanged(row, propertyName);
        }

        /// <summary>
        /// Sorts the view if the change was in the first sorted column
        /// </summary>
        /// <param name="row">The row in which the value is changed.</param>
        /// <param name="index">The column index in which the value is changed.</param>
        /// <param name="column">The column in which the value is changed.</param>
        /// <param name="oldValue">The old value in the column.</param>
        /// <param name="newValue">The new value in the column.</param>
        public override void RowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue, object newValue)
        {
            // Only a change in the primary sort column can move rows, so other edits skip the
            // re-sort. Throws if there are no sort descriptions.
            if (SortDescriptions.First().Column == column)
            {
                Sort();
            }
            base.RowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        /// <summary>
        /// Notifies this view model that it is no longer used in the UI. An inheritor can implement additional
        /// logic specific to the kind of SCT they are providing.
        /// </summary>
        /// <remarks>The view model is still in a working state for anything that is holding on to it
        /// (for example, retaining the view model for undo).</remarks>
        internal void NotifyViewModelRemoved()
        {
            // Detaches observers without tearing the view model down, so it still works when kept
            // for undo.
            ComponentItemDataSource.RemoveAllObservers();
        }

        internal void RefreshViewOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration, ComponentConfiguration inEditConfiguration)
        {
            ComponentItemDataSource.RefreshOnInEditConfigurationChanged(oldInEditConfiguration, inEditConfiguration);
        }

        internal void RefreshViewOnRootNamespaceChanged()
        {
            // The table is rebuilt before collapsed state is reapplied, because rows must exist
            // before they can be looked up and collapsed.
            ComponentItemDataSource.RefreshSourceTable();
            ApplyRecordedCollapsedRowsAndResetCollapsedState();
            // Selection resets to the first row, which the rebuilt rows then show as selected.
            this.SelectIndexOnly(0);
        }

        internal void ApplyRecordedCollapsedRowsAndResetCollapsedState()
        {
            // The root namespace is tracked by a flag instead of by name, because its own name is
            // what changed.
            if (_isRootNamespaceCollapsed)
            {
                // Collapse container if it was collapsed previously
                var rowViewModel = GetRowViewModelForEnvoy(RootNamespace);
                ExpandCollapseRowContainer(rowViewModel, false);
                _isRootNamespaceCollapsed = false;
            }

            foreach (QualifiedName namespaceName in _collapsedEnvoyNames)
            {
                // Join envoyname and root namespace name
                var qualifiedSceGlobalName = QualifiedName.Join(RootNamespace.MakeRelativeDependencyName(), namespaceName);

                // Collapse rows which were collapsed previously
                var rowViewModel = GetRowViewModelForEnvoyName(qualifiedSceGlobalName);
                // A name whose row no longer exists gives a null row view model here.
                ExpandCollapseRowContainer(rowViewModel, false);
            }
            // Recorded state is used once and then cleared, so a later refresh does not collapse
            // rows again unless they are recorded anew.
            _collapsedEnvoyNames.Clear();
        }

        /// <summary>
        /// Overrides this base method to refresh icon when the expand collapse happens
        /// </summary>
        /// <param name="row">row view model to expand or collapse</param>
        /// <param name="expand">a flag to decide if expand or collapse the row</param>
        public override void ExpandCollapseRowContainer(SctRowViewModel row, bool expand)
        {
            base.ExpandCollapseRowContainer(row, expand);

            // Expanding or collapsing can change which icon the row shows, so the small image is
            // reread after the base call.
            if ((row as ComponentSourceTableRowViewModel) is ComponentSourceTableRowViewModel componentSourceTableRowViewModel)
                componentSourceTableRowViewModel.Icon = componentSourceTableRowViewModel.SmallImageSource;
        }

        internal void RecordCollapsedRows()
        {
            // qualifiedScopeService is used to make envoy names relative to the root namespace
            var qualifiedScopeService = RootNamespace.GetScopeService().Scope;
            // Go through past Source Table, find and record envoy rows which are scoping and collapsed.
            foreach (var row in ComponentItemDataSource)
            {
                // Every row is assumed to hold a ComponentItemRowContent.
                var envoy = ((ComponentItemRowContent)row).EnvoyForRow;
                // if the row is rootnamespace, record itemname at root and don't record qualifiedsceglobalname at root way.
                // Because root namespace name should not be recorded when expanding or collapsing first time after initialization
                if (IsRowCollapsed(envoy))
                {
                    // The root namespace goes to the flag and not the name set, since its name
                    // changes between recording and reapplying.
                    if (envoy == RootNamespace)
                    {
                        // Record item name at root way
                        _isRootNamespaceCollapsed = true;
                    }
                    else if (envoy.IsScopingEnvoy())
                    {
                        // convert envoyname to be shrinked, by removing rootnamespace name so that recording is independant with previous one
                        _collapsedEnvoyNames.Add(envoy.MakeRelativeQualifiedName(qualifiedScopeService));
                    }
                }
            }
        }

        internal ComponentItemDataSource ComponentItemDataSource => DataSource as ComponentItemDataSource;


        internal ComponentDefinition ComponentDefinition => ComponentItemDataSource.ComponentDefinition;

        internal Envoy RootNamespace => ComponentDefinition.RootNamespace;

        internal DocumentEditControl ComponentDocumentEditControl
        {
            get
            {
                Document document = null;
                // The edit control is cached after the first lookup that finds one; while none is
                // found, each access searches again.
                if (_componentDocumentEditControl == null)
                {
                    var documentManager = ComponentItemDataSource?.ComponentDefinition.Host?.GetSharedExportedValue<IDocumentManager>();
                    var envoyForComponentDefinition = ComponentDefinition?.ReferencingEnvoy;
                    if (documentManager != null && envoyForComponentDefinition != null)
                    {
                        document = documentManager.GetAlreadyBoundDocument(envoyForComponentDefinition);
                    }
                    _componentDocumentEditControl = document?.ActiveEditControl;
                }

                // Falls back to the document's last active editor when there is no active edit
                // control.
                return _componentDocumentEditControl ?? document?.LastActiveEditor;
            }
        }

        internal ComponentViewModel ComponentViewModel => ComponentItemDataSource.ComponentViewModel;

        internal IEnumerable<ComponentSourceTableRowViewModel> SelectedViewModels
        {
            get
            {
                // Casts each selected row, so every row in the table must be a
                // ComponentSourceTableRowViewModel.
                return SelectedRowRanges.Indices().Select(index => (ComponentSourceTableRowViewModel)GetRowViewModel(index));
            }
        }

        internal ComponentSourceTableRowViewModel GetRowViewModelForEnvoy(Envoy envoy)
        {
            // Linear scan by envoy identity; returns null when no row holds this envoy.
            var dataRow = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow == envoy);
            if (dataRow != null)
            {
                return GetRowViewModel(dataRow) as ComponentSourceTableRowViewModel;
            }

            return null;
        }

        internal ComponentSourceTableRowViewModel GetRowViewModelForEnvoyName(QualifiedName envoyName)
        {
            // Matches on the full relative dependency name, so the caller must pass a name that
            // includes the root namespace.
            var dataRow = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow.MakeRelativeDependencyName() == envoyName);
            if (dataRow != null)
            {
                return GetRowViewModel(dataRow) as ComponentSourceTableRowViewModel;
            }

            return null;
        }

        bool IsRowCollapsed(Envoy envoy)
        {
            // Throws if no row exists for the envoy, since the lookup returns null.
            return GetRowViewModelForEnvoy(envoy).AreChildrenCollapsed;
        }

        private static ContentSctRowViewModel GenerateComponentSourceTableRowViewModel(SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            var source = (ComponentSourceTableViewModel)sctViewModel;
            var dataSource = source.ContentDataSource;
            var envoy = (content as ComponentItemRowContent)?.EnvoyForRow;

            ComponentSourceTableRowViewModel rowViewModel = null;
            if (envoy != null)
            {
                // Order matters: external and referenced files are tested before scoping envoys,
                // and anything unmatched gets the base row type.
                if (envoy.IsExternalFile())
                {
                    rowViewModel = new SupportFileRowViewModel(content, dataSource, source);
                }
                else if (envoy.IsReferencedFileEnvoy())
                {
                    rowViewModel = new FileReferenceRowViewModel(content, dataSource, source);
                }
                else if (envoy.IsScopingEnvoy() || ComponentEnvoyExtensions.IsComponentEnvoyHierarchyRoot(envoy))
                {
                    rowViewModel = new NamespaceRowViewModel(content, dataSource, source);
                }
            }

            if (rowViewModel == null)
            {
                rowViewModel = new ComponentSourceTableRowViewModel(content, dataSource, source);
            }

            // The icon is set at creation so a new row shows its image before any property change
            // arrives.
            rowViewModel.Icon = rowViewModel.SmallImageSource;

            return rowViewModel;
        }

        private void ShowTreeColumn()
        {
            // Keeps the tree column pinned while scrolling sideways.
            this.FrozenColumnCount = 1;
            foreach (var group in AllGroups)
            {
                // Assumes every group has at least one visible column; the first one is replaced
                // by the tree column of group 0.
                group.VisibleColumns.RemoveAt(0);
                group.VisibleColumns.Insert(0, AllGroups[0].TreeColumnDescriptor);
            }
        }

        internal void NotifySelectionChanged()
        {
            // Does nothing when no editor is open for the component document.
            ComponentDocumentEditControl?.RaiseEvent(new SelectionGroupChangedEventArgs(ComponentDocumentEditControl, SelectedViewModels));
        }
    }
}

/*
 * Builds the project source table's rows and relays its state to the component document. The row
 * generator turns each row content into a row view model, picking a specialised subclass from the
 * row's envoy, and each selection change is sent to the component document's edit control as a
 * selection-group event. Collapsed rows survive a root namespace change in two steps:
 * RecordCollapsedRows stores the collapsed scoping rows as names relative to the root's scope,
 * plus a flag for the root row itself, then RefreshViewOnRootNamespaceChanged rebuilds the table
 * and collapses those rows again, clearing the record.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.ComponentEditor.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Linking;
using System.Windows;
using System.Collections;

namespace NationalInstruments.ComponentEditor.Design
{
     /// <summary>
    /// The view model for the component source table that is shown in the project source tab.
    /// </summary>
    public sealed class ComponentSourceTableViewModel : ContentTableViewModel
    {
        /// <summary>
        /// Set by RecordCollapsedRows when the root namespace row is collapsed. The root row is
        /// found again by envoy rather than by relative name.
        /// </summary>
        private bool _isRootNamespaceCollapsed;

        /// <summary>
        /// Caches the first active edit control found. It stays null until one exists, so the
        /// document lookup is retried on each access until then.
        /// </summary>
        private DocumentEditControl _componentDocumentEditControl;

        /// <summary>
        /// Holds names relative to the root namespace scope, so they can be re-joined with whatever
        /// root name is current when reapplied. The set ignores duplicate names.
        /// </summary>
        private readonly HashSet<QualifiedName> _collapsedEnvoyNames = new HashSet<QualifiedName>();

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentSourceTableViewModel"/> class.
        /// </summary>
        /// <param name="contentDataSource">The components view data source.</param>
        public ComponentSourceTableViewModel(DataSource<IRowContent> contentDataSource)
            : base(contentDataSource, GenerateComponentSourceTableRowViewModel)
        {
        }

        /// <inheritdoc/>
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection,
            IEnumerable<DataRowRange> newSelection)
        {
            // The base call runs first so that SelectedRowRanges already holds the new selection
            // when NotifySelectionChanged reads SelectedViewModels.
            base.OnSelectionChanged(oldSelection, newSelection);
            NotifySelectionChanged();
        }

        /// <inheritdoc/>
        public override void RowColumnValueChanged(IRowContent row, int index, IDataColumn column, object oldValue,
            object newValue)
        {
            // Re-sorts only when the edited column is the primary sort key, and does so before the
            // base notification. First() throws if SortDescriptions is empty, so at least one sort
            // description is assumed.
            if (SortDescriptions.First().Column == column)
                Sort();
            base.RowColumnValueChanged(row, index, column, oldValue, newValue);
        }

        internal void NotifyViewModelRemoved()
        {
            ComponentItemDataSource.RemoveAllObservers();
        }

        internal void RefreshViewOnInEditConfigurationChanged(ComponentConfiguration oldInEditConfiguration, ComponentConfiguration inEditConfiguration)
        {
            ComponentItemDataSource.RefreshOnInEditConfigurationChanged(oldInEditConfiguration, inEditConfiguration);
        }

        internal void RefreshViewOnRootNamespaceChanged()
        {
            ComponentItemDataSource.RefreshSourceTable();
            // Order matters: the refresh rebuilds the rows first, so the recorded collapses are
            // applied to the new rows and the first row is then selected.
            ApplyRecordedCollapsedRowsAndResetCollapsedState();
            this.SelectIndexOnly(0);
        }

        internal void ApplyRecordedCollapsedRowsAndResetCollapsedState()
        {
            if (_isRootNamespaceCollapsed)
            {
                // The root row is looked up by envoy, using the current RootNamespace.
                var rowViewModelForEnvoy = GetRowViewModelForEnvoy(RootNamespace);
                ExpandCollapseRowContainer(rowViewModelForEnvoy, false);

                _isRootNamespaceCollapsed = false;
            }
            foreach (var envoyName in _collapsedEnvoyNames)
            {
                // Re-anchors each recorded relative name under the current root name. The result
                // is compared with each row's MakeRelativeDependencyName in
                // GetRowViewModelForEnvoyName.
                var absoluteEnvoyName = QualifiedName.Join(RootNamespace.Name, envoyName);
                var rowViewModelForEnvoy = GetRowViewModelForEnvoyName(absoluteEnvoyName);
                ExpandCollapseRowContainer(rowViewModelForEnvoy, false);
            }
            // Together with the flag reset above, this leaves no recorded state, so the next
            // RecordCollapsedRows starts from empty.
            _collapsedEnvoyNames.Clear();
        }

        /// <summary>
        /// Sets <paramref name="row"/>'s collapsed state to <paramref name="expand"/>.
        /// </summary>
        /// <param name="row">The row to modify.</param>
        /// <param name="expand">True to expand, false to collapse.</param>
        public override void ExpandCollapseRowContainer(TableRowViewModel row, bool expand)
        {
            base.ExpandCollapseRowContainer(row, expand);
            if (row is ComponentSourceTableRowViewModel rowViewModel)
            {
                // Re-reads the small icon after the expand state changes, so the row's Icon is
                // refreshed on every expand or collapse.
                rowViewModel.Icon = rowViewModel.SmallImageSource;
            }
        }

        internal void RecordCollapsedRows()
        {
            // The root namespace's scope is the reference point for the relative names recorded
            // below.
            var scope = RootNamespace.GetScopeService().Scope;

            foreach (var componentItemRowContent in ComponentItemDataSource as IEnumerable<IRowContent>)
            {
                var envoyForRow = ((ComponentItemRowContent)componentItemRowContent).EnvoyForRow;
                // Expanded rows are skipped, so only collapsed ones are recorded.
                if (!IsRowCollapsed(envoyForRow))
                    continue;
                if (envoyForRow == RootNamespace)
                {
                    _isRootNamespaceCollapsed = true;
                    continue;
                }

                // Collapsed rows whose envoy is not a scoping envoy are not recorded and will not
                // be collapsed again.
                if (!envoyForRow.IsScopingEnvoy())
                    continue;

                _collapsedEnvoyNames.Add(envoyForRow.MakeRelativeQualifiedName(scope));
            }
        }

        /// <summary>
        /// Gets the ComponentItemDataSource being displayed within the Project Source tab.
        /// </summary>
        internal ComponentItemDataSource ComponentItemDataSource
        {
            // The 'as' cast yields null if the data source is not a ComponentItemDataSource.
            get { return DataSource as ComponentItemDataSource; }
        }

        /// <summary>
        /// Gets the ComponentDefinition being displayed within the Project Source tab.
        /// </summary>
        internal ComponentDefinition ComponentDefinition
        {
            get { return ComponentItemDataSource.ComponentDefinition; }
        }

        /// <summary>
        /// Gets the root namespace envoy, the first item displayed in the project source tab.
        /// </summary>
        internal Envoy RootNamespace
        {
            get
            {
                return ComponentDefinition.RootNamespace;
            }
        }

        /// <summary>
        /// Gets the component document edit control.
        /// </summary>
        internal DocumentEditControl ComponentDocumentEditControl
        {
            get
            {
                // Local to each call. The LastActiveEditor fallback below only applies on a call
                // that performed the lookup and found no active edit control.
                Document componentDocument = null;
                if (_componentDocumentEditControl == null)
                {
                    var documentManager = ComponentItemDataSource?.ComponentDefinition.Host?.GetSharedExportedValue<IDocumentManager>();
                    var root = ComponentDefinition?.ReferencingEnvoy;
                    if (documentManager != null && root != null)
                    {
                        componentDocument = documentManager.GetAlreadyBoundDocument(root);
                    }

                    _componentDocumentEditControl = componentDocument?.ActiveEditControl;
                }

                // When a document has no ActiveEditControl, nothing is cached and its
                // LastActiveEditor is returned instead, so the next access looks the document up
                // again.
                return _componentDocumentEditControl ?? componentDocument?.LastActiveEditor;
            }
        }

        /// <summary>
        /// Gets the ComponentViewModel being displayed within the Project Source tab.
        /// </summary>
        internal ComponentViewModel ComponentViewModel
        {
            get { return ComponentItemDataSource.ComponentViewModel; }
        }

        /// <summary>
        /// Maps each selected index to its row view model. The cast holds because the generator
        /// only produces ComponentSourceTableRowViewModel or its subclasses.
        /// </summary>
        internal IEnumerable<ComponentSourceTableRowViewModel> SelectedViewModels => SelectedRowRanges.Indices().Select(index => (ComponentSourceTableRowViewModel)GetRowViewModel(index));

        internal ComponentSourceTableRowViewModel GetRowViewModelForEnvoy(Envoy envoy)
        {
            // Returns the row view model of the first row whose envoy equals the argument, or null
            // when no row matches.
            var rowViewModelForEnvoy = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow == envoy);
            return rowViewModelForEnvoy == null ? null : GetRowViewModel(rowViewModelForEnvoy) as ComponentSourceTableRowViewModel;
        }

        internal ComponentSourceTableRowViewModel GetRowViewModelForEnvoyName(QualifiedName envoyName)
        {
            // Matches on the envoy's relative dependency name, the same form produced by
            // QualifiedName.Join in ApplyRecordedCollapsedRowsAndResetCollapsedState.
            var rowViewModelForEnvoy = DataSource.OfType<ComponentItemRowContent>().FirstOrDefault(row => row.EnvoyForRow.MakeRelativeDependencyName() == envoyName);
            return rowViewModelForEnvoy == null ? null : GetRowViewModel(rowViewModelForEnvoy) as ComponentSourceTableRowViewModel;
        }

        private bool IsRowCollapsed(Envoy envoy)
        {
            var rowViewModel = GetRowViewModelForEnvoy(envoy);

            // Dereferences the lookup result directly, so callers pass envoys that come from rows
            // in the data source.
            return rowViewModel.AreChildrenCollapsed;
        }

        /// <summary>
        /// The row view model generator take a IRowContent and return the associated TableRowViewModel
        /// </summary>
        /// <param name="tableViewModel">The table's view model</param>
        /// <param name="content">The IRowContent</param>
        /// <returns></returns>
        private static ContentTableRowViewModel GenerateComponentSourceTableRowViewModel(
            TableViewModel<IRowContent> tableViewModel, IRowContent content)
        {
            // The constructor passes this generator to the base class, so the table view model it
            // receives is this type.
            var componentSourceTVM = (ComponentSourceTableViewModel) tableViewModel;

            var dataSource = componentSourceTVM.ContentDataSource;
            var envoy = (content as ComponentItemRowContent)?.EnvoyForRow;
            ComponentSourceTableRowViewModel newVM = null;

            if (envoy != null)
            {
                // The first matching check wins. For example, an envoy that is both a referenced
                // file and a scoping envoy becomes a FileReferenceRowViewModel.
                if (envoy.IsReferencedFileEnvoy())
                {
                    newVM = new FileReferenceRowViewModel(content, dataSource, componentSourceTVM);
                }
                else if (envoy.IsScopingEnvoy() || envoy.IsComponentEnvoyHierarchyRoot())
                {
                    newVM = new NamespaceRowViewModel(content, dataSource, componentSourceTVM);
                }
                else if (envoy.IsEmbeddedDefinitionReferenceEnvoy())
                {
                    newVM = new SupportFileRowViewModel(content, dataSource, componentSourceTVM);
                }
            }

            // Uses the default ComponentSourceTableRowViewModel if the envoy type was not one of the more specialized cases.
            if (newVM == null)
            {
                newVM = new ComponentSourceTableRowViewModel(content, dataSource, componentSourceTVM);
            }
            // Sets the initial icon when the row is created; ExpandCollapseRowContainer refreshes
            // it later.
            newVM.Icon = newVM.SmallImageSource;
            return newVM;
        }

        internal void NotifySelectionChanged()
        {
            // Skipped when no component document edit control can be found.
            ComponentDocumentEditControl?.RaiseEvent(new SelectionGroupChangedEventArgs(ComponentDocumentEditControl, SelectedViewModels));
        }
    }
}

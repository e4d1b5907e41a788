using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    ///  Base class for scc view-model.
    /// </summary>
    public abstract class ExternalLibraryTableViewModel : ContentSctViewModel
    {
        private DocumentEditControl _libraryDocumentEditControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryTableViewModel"/> class.
        /// </summary>
        protected ExternalLibraryTableViewModel(DataSource<IRowContent> contentDataSource, Func<SctViewModel<IRowContent>, IRowContent, ContentSctRowViewModel> rowViewModelGenerator) : base(contentDataSource, rowViewModelGenerator)
        {
        }

        /// <summary>Gets the data source.</summary>
        public ExternalLibraryDataSource LibraryDataSource => (ExternalLibraryDataSource)DataSource;

        /// <summary>
        ///  Gets the view models of all the selected rows.
        /// </summary>
        public IEnumerable<ExternalLibraryTableRowViewModel> SelectedViewModels => SelectedRowRanges.Indices().Select(index => (ExternalLibraryTableRowViewModel)((SctViewModel)this).GetRowViewModel(index));

        /// <summary>Raises the <see cref="E:RowContentAdded"/> event.</summary>
        public override void RowsAdded(IRowContent[] addedRows, int[] indices)
        {
            // Whatever was selected before is cleared, and the last added row becomes the only
            // selected and focused row.
            base.RowsAdded(addedRows, indices);
            UnselectAllSelectedRows();
            // An empty add leaves nothing selected.
            IRowContent lastRow = addedRows.LastOrDefault();
            if (lastRow != null)
            {
                SelectAndFocusRow(lastRow);
            }
        }

        /// <summary>Raises the <see cref="E:RowContentRemoved"/> event.</summary>
        public override void RowsRemoved(IRowContent[] removedRows, int[] indices)
        {
            base.RowsRemoved(removedRows, indices);
            // Observers are detached from removed rows so deleted model elements stop updating
            // rows that are gone.
            removedRows.OfType<ExternalLibraryTableRowContent>().ForEach((row) =>
            {
                row.Model.RemoveObserver(row);
            });
            UnselectAllSelectedRows();
            if (DataSource.Any())
            {
                // Try to select the row that is now where the deleted row(s) was.
                int firstRowIndex = indices[0];
                // When the removed rows were at the end, the new last row is selected instead.
                IRowContent rowToSelect = firstRowIndex < DataSource.Count ? DataSource[firstRowIndex] : DataSource.Last();
                SelectAndFocusRow(rowToSelect);
            }
        }

        /// <inheritdoc />
        public override bool UpdateSelectionWhenRowsAreAdded => false;

        private void UnselectAllSelectedRows()
        {
            var selectedViewModels = SelectedViewModels.Cast<SctRowViewModel>().ToArray();
            // Rows are deselected from last to first.
            for (int i = selectedViewModels.Length - 1; i >= 0; i--)
            {
                selectedViewModels[i].IsSelected = false;
            }
        }

        /// <inheritdoc />
        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            NotifySelectionChanged();
        }

        /// <summary> 
        /// Selects all rows in the scalable configuration table.
        /// </summary>
        public void SelectAll()
        {
            // The old selection is cleared first so SelectRange covers every row exactly once, the
            // TotalRowCount rows from 0.
            ClearSelection();
            SelectRange(DataRowRange.CreateWithLength(0, TotalRowCount));
        }

        /// <summary> 
        /// Selects and focuses the first row of the view model for the given entry point.
        /// </summary>
        protected abstract void SelectAndFocusRow(IRowContent rowToSelect);

        /// <summary>
        /// Gets the view-model that corresponds to the give entry point.
        /// </summary>
        public ExternalLibraryEntryPointViewModel GetRowViewModel(ExternalLibraryEntryPoint entryPoint)
        {
            // When no row matches, null is passed to GetOrCreateRowViewModel.
            ExternalLibraryEntryPointRowContent rowToSelect = DataSource.Cast<ExternalLibraryTableRowContent>().OfType<ExternalLibraryEntryPointRowContent>().FirstOrDefault(x => x.EntryPoint == entryPoint);
            return (ExternalLibraryEntryPointViewModel)GetOrCreateRowViewModel(rowToSelect);
        }

        /// <summary>
        /// Gets the view-model that corresponds to the give content
        /// </summary>
        public ExternalLibraryTableRowViewModel GetRowViewModelForContent(Content content)
        {
            ExternalLibraryTableRowContent rowToSelect = DataSource.OfType<ExternalLibraryTableRowContent>().FirstOrDefault(row => row.Model == content);
            // Returns null when no row wraps the given content, and also when the row view-model
            // is not an ExternalLibraryTableRowViewModel.
            return rowToSelect != null ? GetRowViewModel(rowToSelect) as ExternalLibraryTableRowViewModel : null;
        }

        /// <summary>
        /// Gets the view-model that corresponds to the give parameter
        /// </summary>
        public ExternalLibraryParameterViewModel GetRowViewModel(ExternalLibraryParameter parameter)
        {
            ExternalLibraryParameterRowContent rowToSelect = DataSource.Cast<ExternalLibraryTableRowContent>().OfType<ExternalLibraryParameterRowContent>().FirstOrDefault(x => x.Parameter == parameter);
            return (ExternalLibraryParameterViewModel)GetOrCreateRowViewModel(rowToSelect);
        }

        /// <summary>
        /// Gets the <see cref="DocumentEditControl"/> hosting this library instance.
        /// </summary>
        public DocumentEditControl LibraryDocumentEditControl
        {
            get
            {
                // The document lookup runs only until an edit control has been cached; afterwards
                // the cached control is returned.
                Document lockedDocument = null;
                if (_libraryDocumentEditControl == null)
                {
                    ExternalLibraryDataSource dataSource = DataSource as ExternalLibraryDataSource;
                    IDocumentManager documentManager = dataSource?.LibraryDefinition.Host?.GetSharedExportedValue<IDocumentManager>();
                    lockedDocument = documentManager?.GetAlreadyBoundDocument(dataSource.LibraryDefinition.ReferencingEnvoy);
                    _libraryDocumentEditControl = lockedDocument?.ActiveEditControl;
                }
                // When the document has no active edit control yet, its last active editor is used
                // and nothing is cached, so the lookup runs again on the next read.
                return _libraryDocumentEditControl ?? lockedDocument?.LastActiveEditor;
            }
        }

        private void NotifySelectionChanged()
        {
            // Selection changes are raised on the hosting edit control so other panes can follow
            // the table's selection; when no control is found nothing is raised.
            LibraryDocumentEditControl?.RaiseEvent(new SelectionGroupChangedEventArgs(LibraryDocumentEditControl, SelectedViewModels));
        }
    }
}

using System;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// TableViewModel for a library source table.
    /// </summary>
    internal class MatlabTableViewModel : ExternalLibraryTableViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MatlabTableViewModel"/> class.
        /// </summary>
        /// <param name="contentDataSource">The data source to use for populating the table.</param>
        public MatlabTableViewModel(DataSource<IRowContent> contentDataSource)
            : base(contentDataSource, GenerateLibraryInterfaceSourceTableRowViewModel)
        {
        }

        /// <summary>
        /// The cast throws if the edit control is not a MatlabDocumentEditor.
        /// </summary>
        internal MatlabDocumentEditor DocumentEditor => (MatlabDocumentEditor)LibraryDocumentEditControl;

        public int GetTreebleRowIndex(TableRowViewModel lastAddedRowViewModel)
        {
            // Maps a local row index to its index in the tree view of the first group. At least
            // one group must exist.
            return AllGroups[0].LocalToLocalTreebleIndex(GetLocalRowIndex(lastAddedRowViewModel));
        }

        /// <summary>
        /// Callback for creating <see cref="ContentTableRowViewModel "/> for rows in this table page.
        /// </summary>
        /// <param name="tableViewModel">The <see cref="TableViewModel{T}" /> of this library interface content.</param>
        /// <param name="content">The <see cref="IRowContent" /> that we need to create a row view model for.</param>
        /// <returns>A table row view model for the given content.</returns>
        private static ContentTableRowViewModel GenerateLibraryInterfaceSourceTableRowViewModel(TableViewModel<IRowContent> tableViewModel, IRowContent content)
        {
            var vm = (ExternalLibraryTableViewModel)tableViewModel;

            var ep = content as MatlabEntryPointRowContent;
            if (ep != null)
            {
                return new MatlabEntryPointViewModel(ep, ep.DataSource, vm);
            }

            var p = content as MatlabParameterRowContent;
            if (p != null)
            {
                var parameterViewModel = new MatlabParameterViewModel(p, p.DataSource, vm);
                // The parent is the entry point's row view model, so the parameter nests under its
                // function. That row must already exist.
                parameterViewModel.Parent = (TableRowViewModel)vm.GetRowViewModel(p.Parameter.EntryPoint);

                return parameterViewModel;
            }
            // Any row content that is neither an entry point nor a parameter is rejected.
            throw new InvalidOperationException("Can not add a non-member row content to a type definition table.");
        }

        protected override void SelectAndFocusRow(IRowContent rowToSelect)
        {
            var row = GetRowViewModel(rowToSelect);
            // The row is expanded before its index is taken, so the tree index and grid cell below
            // refer to a visible row. Focus goes to column 0 of the first data grid.
            this.ExpandRow(GetGlobalRowIndex(row));
            row.IsSelected = true;

            var grormatlabDocumentEditor = (MatlabDocumentEditor)LibraryDocumentEditControl;          
            var sct = grormatlabDocumentEditor.SctControl;
            sct.DataGrids.First()
                .SctDataGridCell(new TableIndex(GetTreebleRowIndex(row), 0), grormatlabDocumentEditor.SctControl)
                .Focus();
        }
    }
}

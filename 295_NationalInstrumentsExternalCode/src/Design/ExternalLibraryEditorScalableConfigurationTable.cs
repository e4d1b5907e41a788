using System.Linq;
using System.Windows.Input;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Root control for the Library Editor document
    /// </summary>
    public class ExternalLibraryEditorScalableConfigurationTable : ScalableConfigurationTable
    {
        /// <summary>
        /// The cast assumes this table is always bound to an ExternalLibraryTableViewModel; any
        /// other view-model type throws here.
        /// </summary>
        private ExternalLibraryTableViewModel LibraryTableViewModel => (ExternalLibraryTableViewModel)SctViewModel;

        /// <summary>
        /// Selects all rows in the scalable configuration table.
        /// </summary>
        public void SelectAll()
        {
            LibraryTableViewModel.SelectAll();
        }

        /// <inheritdoc/>
        public override bool DoKeyDown(Key key)
        {
            // F2 starts an edit only with exactly one selected row and a renamable last-clicked
            // column, so multi-row selections never enter in-cell rename.
            if (key == Key.F2 && SctViewModel.SelectedRowCount == 1 && CanRenameCell())
            {
                return EditCurrentCell();
            }
            else if (key == Key.Tab)
            {
                // Workaround since the default key binding for Tab is to focus the next modifiable cell, we want
                // to go to the cell below regardless of whether it is modifiable or not.
                return base.DoKeyDown(Key.Down);
            }

            return base.DoKeyDown(key);
        }

        /// <inheritdoc/>
        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // Delete is routed through DocumentCommands.Delete so the CanDeleteMemberRows check
            // decides whether the key does anything.
            this.GetInputBindings().Add(new InputBinding(DocumentCommands.Delete, new ShellKeyGesture(Key.Delete)));
            this.GetCommandBindings().Add(new CommandBinding(DocumentCommands.Delete, OnDeleteMemberRows, CanDeleteMemberRows));
        }

        /// <summary>
        /// Rename is allowed for the path and name columns, and for any writable string column.
        /// </summary>
        private  bool CanRenameCell()
        {
            // Any custom column that is not the member define path column
            return SctViewModel.LastClickedColumn == ExternalLibraryDataSource.MemberPathColumnDescriptor.Column
                || SctViewModel.LastClickedColumn == ExternalLibraryDataSource.NameTreeColumnDescriptor.Column
                // Any editable column like the description column
                || (SctViewModel.LastClickedColumn.Type == typeof(string) && !SctViewModel.LastClickedColumn.IsReadOnly);
        }
                
        private void CanDeleteMemberRows(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = ExternalLibraryCommands.CanDelete(LibraryTableViewModel.SelectedViewModels);
        }

        private void OnDeleteMemberRows(object sender, ExecutedRoutedEventArgs args)
        {
            if (SctViewModel.SelectedRowCount > 0)
            {
                // Rows come back in descending order so deleting one does not shift the indices of
                // the rows still to be deleted.
                var selectedRows = LibraryTableViewModel.GetSelectedRowViewModelsDescending().ToList();
                var epViewModels = selectedRows.OfType<ExternalLibraryEntryPointViewModel>();
                var prViewModels = selectedRows.OfType<ExternalLibraryParameterViewModel>();
                // Entry points and parameters are passed separately; rows of any other view-model
                // type in the selection are ignored.
                ExternalLibraryCommands.DeleteEntryPointAndParameterRows(LibraryTableViewModel.LibraryDataSource.LibraryDefinition, epViewModels, prViewModels);
            }
        }
    }
}

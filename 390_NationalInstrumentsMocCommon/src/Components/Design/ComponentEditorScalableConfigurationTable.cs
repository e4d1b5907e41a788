using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System.Windows.Input;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// ComponentEditor Scalable Config Table
    /// Editor-specific table with the introduction of shortcut keys
    /// </summary>
    internal class ComponentEditorScalableConfigurationTable : ScalableConfigurationTable
    {
        /// <summary>
        /// The override is left empty so typed text does not take focus away from the table, which
        /// is not editable.
        /// </summary>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Table is not editable but we still need to override this method otherwise it steals the focus
            // from the table
            // Do Nothing
        }

        /// <summary>
        /// Enable shortcut key for editing the cell
        /// Enable shortcut key for opening Component File
        /// </summary>
        public override bool DoKeyDown(Key key)
        {
            // F2 edits a cell only when exactly one row is selected and the last clicked column is
            // the path or tree column. Otherwise it falls through to the base handling.
            if (key == Key.F2)
            {
                ComponentItemDataSource componentItemDataSource = ((ComponentSourceTableViewModel)SctViewModel).ComponentItemDataSource;
                if (SctViewModel.SelectedRowCount == 1 && (SctViewModel.LastClickedColumn == componentItemDataSource.ComponentPathColumnDescriptor.Column || SctViewModel.LastClickedColumn == componentItemDataSource.ComponentTreeColumnDescriptor.Column))
                {
                    return EditCurrentCell();
                }
            }
            else if (key == Key.Return && SctViewModel.SelectedRowCount == 1)
            {
                // Return is always handled while one row is selected. Rows that are not file
                // references are consumed without doing anything.
                if (!(SctViewModel.GetRowViewModel(SctViewModel.LastSelectedRowIndex) is FileReferenceRowViewModel rowViewModel))
                {
                    return true;
                }

                // This opens the row's envoy, and an already open document is activated instead of
                // opening a second one.
                rowViewModel.ComponentItemRowContent.EnvoyForRow.Edit(new EditDocumentInfo() { ActivateExistingMode = ActivateExistingMode.Always });

                return true;
            }

            return base.DoKeyDown(key);
        }
    }
}

/*
 * Overrides key handling for the component editor's configuration table. F2 starts in-place
 * editing only when exactly one row is selected and the last clicked column is the path or tree
 * column. Return with one selected row opens a file-reference row's envoy. All other keys, and F2
 * in other cases, go to the base handler.
 */
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Shell;
using System.Windows.Input;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// A scalable configuration table with special override for rename.
	/// </summary>
	public class ComponentEditorScalableConfigurationTable : ScalableConfigurationTable
	{
		public override bool DoKeyDown(Key key)
		{
			if (key == Key.F2)
			{
				if (TableViewModel.SelectedRowCount == 1 &&
					(TableViewModel.LastClickedColumn == ComponentItemDataSource.ComponentPathColumnDescriptor.Column ||
					TableViewModel.LastClickedColumn == ComponentItemDataSource.ComponentTreeColumnDescriptor.Column))
				{
					return base.EditCurrentCell();
				}
			}
			else if (key == Key.Return && TableViewModel.SelectedRowCount == 1)
			{
				if (TableViewModel.GetRowViewModel(TableViewModel.LastSelectedRowIndex) is FileReferenceRowViewModel referenceRow)
				{
					referenceRow.ComponentItemRowContent.EnvoyForRow.Edit(new NationalInstruments.Shell.EditDocumentInfo() { ActivateExistingMode = ActivateExistingMode.ActivateExistingEvenIfCollapsed });
				}

				// Return with a single selected row is reported as handled even when that row is
				// not a file reference.
				return true;
			}

			return base.DoKeyDown(key);
		}
	}
}

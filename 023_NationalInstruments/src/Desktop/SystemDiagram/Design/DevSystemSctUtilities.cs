using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Desktop.SystemDiagram.Design
{
	/// <summary>
	/// Methods to manipulate the <see cref="DevSystem"/>.
	/// </summary>
	public static class DevSystemSctUtilities
	{
		/// <summary>
		/// Determines if the DevSystem row exists and/or is visible.
		/// </summary>
		public static void GetDevSystemRowStatus(SystemDocumentSctTableViewModel tableViewModel, out bool exists, out bool visible)
		{
			var content = FindDevSystemRowContent(tableViewModel);
			// A missing view model, data source or row reports the row as neither existing nor
			// visible.
			if (content == null)
			{
				exists = false;
				visible = false;
				return;
			}
			exists = true;
			visible = !content.Hidden;
		}

		private static SystemDocumentSctRowContent FindDevSystemRowContent(SystemDocumentSctTableViewModel tableViewModel)
		{
			// A null view model is tolerated here and yields no row.
			var dataSource = tableViewModel?.SystemDocumentSctDataSource;
			if (dataSource == null)
			{
				return null;
			}
			// SingleOrDefault returns null for no DevSystem row and throws if more than one row
			// holds DevSystemKind content.
			return dataSource.UnderlyingRows.OfType<SystemDocumentSctRowContent>()
				.SingleOrDefault(row => row.Content?.IsKind<DevSystemKind>() == true);
		}

		/// <summary>
		/// Shows the DevSystem row, if it is hidden.
		/// </summary>
		public static void ShowDevSystemRow(SystemDocumentSctTableViewModel tableViewModel)
		{
			ShowOrHideDevSystemRow(tableViewModel, true);
		}

		/// <summary>
		/// Hides the DevSystem row, if it is visible.
		/// </summary>
		public static void HideDevSystemRow(SystemDocumentSctTableViewModel tableViewModel)
		{
			ShowOrHideDevSystemRow(tableViewModel, false);
		}

		private static void ShowOrHideDevSystemRow(SystemDocumentSctTableViewModel tableViewModel, bool show)
		{
			var devSystemRowContent = FindDevSystemRowContent(tableViewModel);
			// With no DevSystem row, show and hide both do nothing.
			if (devSystemRowContent == null)
			{
				return;
			}
			devSystemRowContent.ShowOrHideRowContent(show);
			// Only showing moves the selection to the row; hiding leaves the selection alone.
			if (show)
			{
				SelectDevSystemRow(tableViewModel, devSystemRowContent);
			}
		}

		private static void SelectDevSystemRow(SystemDocumentSctTableViewModel tableViewModel, SystemDocumentSctRowContent devSystemRowContent)
		{
			// Direct cast to work around ModelDefinition.Equals being overridden instead of IDataSourceItem.Equals when creating content
			int rowIndex = tableViewModel.SystemDocumentSctDataSource.IndexOf((IRowContent)devSystemRowContent);
			// A negative index means the row is not in the data source, so no selection is made.
			if (rowIndex >= 0)
			{
				tableViewModel.SelectIndexOnly(rowIndex);
			}
		}
	}
}

/*
 * Table view model for the JavaScript library editor. It builds a row view model for each entry
 * point or parameter row content and links each parameter row to its entry point row as parent. It
 * gives drag and drop and focus handling the treeble index that grid cells are addressed by, and
 * it logs usage events for edits to the data type, name and global columns before handing the
 * value to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Library table view model
    /// </summary>
    public class JSLibraryTableViewModel : ExternalLibraryTableViewModel
    {
        /// <summary>
        /// The cast needs the base class's edit control to be a JSLibraryDocumentEditor; any other
        /// type throws InvalidCastException.
        /// </summary>
        internal JSLibraryDocumentEditor DocumentEditor => (JSLibraryDocumentEditor)LibraryDocumentEditControl;

        /// <summary>
        /// Library table view model
        /// </summary>
        public JSLibraryTableViewModel(DataSource<IRowContent> contentDataSource) : base(contentDataSource, GenerateLibraryInterfaceSourceTableRowViewModel)
        {
        }

        /// <summary>
        /// Takes the row's local index and turns it into a treeble index in the single group
        /// AllGroups[0]; the drag and drop handler uses this index to place its drop markers.
        /// </summary>
        public int GetTreebleRowIndex(SctRowViewModel lastAddedRowViewModel)
        {
            // One big group for the table
            return AllGroups[0].LocalToLocalTreebleIndex(GetLocalRowIndex(lastAddedRowViewModel));
        }

        /// <summary>
        /// Row factory given to the base constructor; it builds a view model for each content item
        /// in the table.
        /// </summary>
        private static ContentSctRowViewModel GenerateLibraryInterfaceSourceTableRowViewModel(SctViewModel<IRowContent> tableViewModel,
                                                                                                IRowContent content)
        {
            var viewModel = (ExternalLibraryTableViewModel) tableViewModel;

            switch (content)
            {
                case JSLibraryEntryPointRowContent entryPointRowContent:
                    return new JSLibraryEntryPointViewModel(entryPointRowContent, entryPointRowContent.DataSource, viewModel);
                case JSLibraryParameterRowContent parameterRowContent:
                    // Parent is set to the entry point's row view model; the drag and drop handler
                    // casts Parent to an entry point view model when it resolves parameter
                    // targets.
                    var ret = new JSLibraryParameterViewModel(parameterRowContent, parameterRowContent.DataSource, viewModel)
                    {
                        Parent = viewModel.GetRowViewModel(parameterRowContent.Parameter.EntryPoint)
                    };
                    return ret;
                default:
                    // Only entry point and parameter content are valid here; any other row content
                    // throws.
                    throw new InvalidOperationException("Can not add a non-member row content to a type definition table.");
            }
        }
        
        protected override void SelectAndFocusRow(IRowContent rowToSelect)
        {
            var global = GetRowViewModel(rowToSelect);
            // The row is expanded before its treeble index is computed below, so the index comes
            // from the expanded layout.
            this.ExpandRow(GetGlobalRowIndex(global));
            global.IsSelected = true;
            var config = DocumentEditor.SctControl;
            // Grid cells are addressed by treeble index, so focus goes to column 0 of the first
            // data viewer at that index.
            var sctDataGridCell = SctDataViewerCell.Create(config.DataViewers.First(), new TableIndex(GetTreebleRowIndex(global), 0), config);
            sctDataGridCell.Focus();
        }

        public override void SetValue(IDataColumn column, object value, IEnumerable<DataRowRange> rowRanges)
        {
            // Walks the selected view models rather than rowRanges, logging a report for each
            // selected row before base.SetValue runs.
            foreach (var vm in SelectedViewModels.Cast<ExternalLibraryTableRowViewModel>())
            {
                // Report CEIP on parameter type change
                if (column == JSLibraryDataSource.DataTypeColumnDescriptor.Column)
                {
                    // Only parameter rows are reported when the data type column is edited.
                    if (vm.RowContent is JSLibraryParameterRowContent row)
                    {
                        // The data type is read before base.SetValue is called, so the report
                        // records the type the parameter had before this edit.
                        ReportParameterCeipData("JSLibrary:ParameterDataTypeChange", row.Parameter);
                    }
                }

                // Report CEIP on row rename
                if (column == ExternalLibraryDataSource.NameTreeColumnDescriptor.Column)
                {
                    if (vm.RowContent is JSLibraryParameterRowContent parameterRow)
                    {
                        ReportParameterCeipData("JSLibrary:ParameterNameChange", parameterRow.Parameter);
                    }
                    else if (vm.RowContent is JSLibraryEntryPointRowContent entryPointRow)
                    {
                        ReportEntryPointCeipData("JSLibrary:EntryPointNameChange", entryPointRow.EntryPoint);
                    }
                }
                // Report CEIP on entry point global node and global bean data changes
                if (column == JSLibraryDataSource.JavaScriptGlobalColumnDescriptor.Column)
                {
                    // Only entry point rows are reported when the global column is edited.
                    if (vm.RowContent is JSLibraryEntryPointRowContent entryPointRow)
                    {
                        ReportEntryPointCeipData("JSLibrary:EntryPointGlobalChange", entryPointRow.EntryPoint);
                    }
                }
            }

            // The value is applied only after all reports for this edit are logged.
            base.SetValue(column, value, rowRanges);
        }

        private static void ReportParameterCeipData(string action, ExternalLibraryParameter parameter)
        {
            var usagedata = UserActionMetadataHelper.Create(action,
                CommandSourceType.UserInterface,
                JSLibraryDefinition.JSLibraryCeipLocation);
            usagedata.AddCustomMetadata(JSLibraryDefinition.JSLibraryCeipKeys.ParameterID.ToString(), parameter.Identifier.ToString());
            // The data type is recorded as the formatted string of its diagram parameter type.
            usagedata.AddCustomMetadata(JSLibraryDefinition.JSLibraryCeipKeys.ParameterDataType.ToString(), parameter.ParameterDataType.DiagramParameterType().AsFormattedString);
            UserActionUsageEvent.LogUserAction(usagedata);
        }

        private static void ReportEntryPointCeipData(string action, ExternalLibraryEntryPoint entryPoint)
        {
            var ceipData = UserActionMetadataHelper.Create(action,
                CommandSourceType.UserInterface,
                JSLibraryDefinition.JSLibraryCeipLocation);
            ceipData.AddCustomMetadata(JSLibraryDefinition.JSLibraryCeipKeys.EntryPointID.ToString(), entryPoint.Identifier.ToString());
            UserActionUsageEvent.LogUserAction(ceipData);
        }
    }
}

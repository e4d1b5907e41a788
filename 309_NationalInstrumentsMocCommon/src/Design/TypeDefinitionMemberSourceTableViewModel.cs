/*
 * Drives the member table of a type definition editor. It builds a property or function row view
 * model for each row content and keeps the table's selection in step with the editor's selection
 * tool and with the ancestor member table. After rows are added it selects and focuses the last
 * one. When the member table is hidden, the current selection is stored and cleared; when the
 * table is shown again and the ancestor table has nothing selected, the stored rows are selected
 * again. The owning document is found lazily through the host's document manager, and Uninitialize
 * must be called to detach from the type definition view model's PropertyChanged event.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Restricted.MocCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using GroupDescription = NationalInstruments.Controls.Tables.Model.GroupDescription;

namespace NationalInstruments.MocCommon.Design
{
    internal sealed class TypeDefinitionMemberSourceTableViewModel : TypeDefinitionMemberSourceTableViewModelBase
    {
        /// <summary>
        /// Looked up only on the first read of VisibleTypeDefinitionMemberEditControl, then cached
        /// for the life of this table.
        /// </summary>
        private readonly Lazy<TypeDefinitionDocument> _lazyTypeDefinitionDocument;
        /// <summary>
        /// Rows that were selected when the member table was last hidden. The list is replaced each
        /// time the table is hidden, so only the most recent hide is remembered.
        /// </summary>
        private List<TypeDefinitionMemberRowViewModel> _memberTableSelectedRows;

        /// <summary>
        /// Passes the static generator as the row view model factory and 0 as the tree column
        /// index. The PropertyChanged subscription made here is undone in Uninitialize.
        /// </summary>
        public TypeDefinitionMemberSourceTableViewModel(IDataSource<IRowContent> contentDataSource) : base(contentDataSource, GenerateTypeDefinitionSourceTableRowViewModel, 0)
        {
            _memberTableSelectedRows = new List<TypeDefinitionMemberRowViewModel>();
            _lazyTypeDefinitionDocument = new Lazy<TypeDefinitionDocument>(() => GetTypeDefinitionDocument(this));
            // TypeDefinitionViewModel is read by casting DataSource to
            // TypeDefinitionMemberItemDataSourceBase, so the data source must already be of that
            // type when the table is constructed, or the cast throws.
            TypeDefinitionViewModel.PropertyChanged += TypeDefinitionViewModelPropertyChanged;
        }

        internal override void Uninitialize()
        {
            // Unsubscribes before the base call, because the base then uninitializes the data
            // source that TypeDefinitionViewModel is read through.
            TypeDefinitionViewModel.PropertyChanged -= TypeDefinitionViewModelPropertyChanged;
            base.Uninitialize();
        }

        private void TypeDefinitionViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TypeDefinitionViewModel.ShowMemberTable))
            {
                if (!TypeDefinitionViewModel.ShowMemberTable)
                {
                    // The selection is copied into a list before ClearSelection runs.
                    // SelectedViewModels is a deferred query over the selected ranges and would be
                    // empty once the selection is cleared.
                    _memberTableSelectedRows = SelectedViewModels.Select(row => (TypeDefinitionMemberRowViewModel)row).ToList();
                    ClearSelection();
                }
                else if (!TypeDefinitionViewModel.TypeDefinitionAncestorMemberSourceTableViewModel.SelectedViewModels.Any())
                {
                    // This runs only when the ancestor table has no selection, so showing the
                    // table does not override a selection made there in the meantime.
                    foreach (TypeDefinitionMemberRowViewModel row in _memberTableSelectedRows)
                    {
                        ((SctViewModel)this).SelectRow(row);
                    }
                }
            }
        }

        internal TypeDefinitionMemberEditControl VisibleTypeDefinitionMemberEditControl
        {
            get
            {
                // Returns the first editor of the owning document that is a
                // TypeDefinitionMemberEditControl and is currently visible, or null if there is
                // none.
                return _lazyTypeDefinitionDocument.Value.Editors.OfType<TypeDefinitionMemberEditControl>().FirstOrDefault(editor => editor.IsVisible);
            }
        }

        protected override SctGroupViewModel CreateGroupViewModel(GroupDescription groupDescription)
        {
            // Groups are created as TypeDefinitionMemberTableGroupViewModel. TableGroupViewModel
            // casts the first group to the base type, and SelectAndFocus reads its column indices.
            return new TypeDefinitionMemberTableGroupViewModel(this, groupDescription, DataSource, GetOrCreateRowViewModel);
        }

        public override void RowsAdded(IRowContent[] addedRows, int[] indices)
        {
            base.RowsAdded(addedRows, indices);
            // The base does not update the selection when rows are added, so the whole selection
            // is cleared here. Then, if the member table is shown, only the last added row is
            // selected; adding three rows selects only the third.
            UnselectAllSelectedRows();
            var lastRowContent = addedRows.LastOrDefault();
            if (lastRowContent != null && TypeDefinitionViewModel.ShowMemberTable)
            {
                SelectAndFocus(lastRowContent);
            }
        }

        private void SelectAndFocus(IRowContent rowToSelect)
        {
            var rowViewModel = GetRowViewModel(rowToSelect);
            var editControl = TypeDefinitionViewModel.DocumentEditor as TypeDefinitionMemberEditControl;

            // Nothing is selected or focused unless the document editor is a member edit control
            // whose table has at least one data viewer.
            if (editControl == null)
            {
                return;
            }

            var table = editControl.SctControl;
            var dataViewer = table.DataViewers.FirstOrDefault();

            if (dataViewer == null)
            {
                return;
            }

            var parentContent = rowViewModel.Parent;
            if (parentContent != null)
            {
                // Expands the parent container first, so the row is shown before its index is
                // computed and its cell is focused.
                this.ExpandCollapseRowContainer(parentContent, expand: true);
            }

            rowViewModel.IsSelected = true;

            var index = GetTreebleRowIndex(rowViewModel);
            // With TypeDefinitionMemberTableGroupViewModel both indices are 1, so column 1 is
            // focused in tree mode and in flat mode.
            var columnIndex = IsTree ? TableGroupViewModel.MemberNameTreeColumnIndex : TableGroupViewModel.MemberPathColumnIndex;
            Controls.Primitives.Tables.TableIndex index2 = new Controls.Primitives.Tables.TableIndex(index,columnIndex);
            // Wraps the row and column index in a cell of the first data viewer and gives it
            // keyboard focus.
            SctDataViewerCell.Create(dataViewer, index2, table).Focus();
        }

        private int GetTreebleRowIndex(SctRowViewModel<IRowContent> rowViewModel)
        {
            // Uses only the first group and converts the row's local index into its treeble index
            // within that group.
            return AllGroups[0].LocalToLocalTreebleIndex(GetLocalRowIndex(rowViewModel));
        }

        public override void RowsRemoved(IRowContent[] removedRows, int[] indices)
        {
            base.RowsRemoved(removedRows, indices);
            // Each removed member row content stops observing its member, so the member no longer
            // notifies rows that have left the table.
            removedRows.OfType<TypeDefinitionMemberRowContent>().ForEach(row => row.Member.RemoveObserver(row));
        }

        protected override void UnselectAllSelectedRows()
        {
            // The selection is copied to an array because each IsSelected = false changes the
            // ranges that SelectedViewModels enumerates. Rows are then deselected from last to
            // first.
            foreach (var selected in Enumerable.Reverse(SelectedViewModels.Cast<SctRowViewModel>().ToArray()))
            {
                selected.IsSelected = false;
            }
        }

        public override void OnSelectionChanged(IEnumerable<DataRowRange> oldSelection, IEnumerable<DataRowRange> newSelection)
        {
            base.OnSelectionChanged(oldSelection, newSelection);
            // Any selection change here clears the ancestor table's selection, so the two tables
            // do not keep separate selections at the same time.
            ClearSelectionInAncestorMemberTable();

            var selectionTool = SelectionToolViewModel.GetSelectionTool(TypeDefinitionViewModel.EditControl);
            if (selectionTool != null)
            {
                // Mirrors the table into the editor's selection tool: it selects the member view
                // models of the selected rows, or deselects everything when no row is selected.
                // Nothing happens when the edit control has no selection tool.
                if (SelectedRowCount > 0)
                {
                    var selections = SelectedViewModels.Cast<TypeDefinitionMemberRowViewModel>().Select(row => row.MemberRowContent.MemberViewModel);
                    selectionTool.SelectItems(selections);
                }
                else
                {
                    selectionTool.DeselectAll();
                }
            }
        }

        private void ClearSelectionInAncestorMemberTable()
        {
            var ancestorMemberTable = TypeDefinitionViewModel.TypeDefinitionAncestorMemberSourceTableViewModel;
            // Skipped while the ancestor table is itself changing its selection, so a change it
            // started does not lead back into clearing it. The clear runs inside this table's own
            // selection-change scope.
            if (ancestorMemberTable.IsSelectionChanging == false)
            {
                using (this.BeginSelectionChange())
                {
                    ancestorMemberTable.ClearSelection();
                }
            }
        }

        private static TypeDefinitionDocument GetTypeDefinitionDocument(TypeDefinitionMemberSourceTableViewModel tableViewModel)
        {
            // Each step propagates null, so the result is null when the data source is not a
            // TypeDefinitionMemberItemDataSource or when the host, the manager or the bound
            // document is missing. Casting null yields null.
            var dataSource = tableViewModel.DataSource as TypeDefinitionMemberItemDataSource;
            var host = dataSource?.TypeDefinition.Host;
            var manager = host?.GetSharedExportedValue<IDocumentManager>();
            var document = manager?.GetAlreadyBoundDocument(dataSource.TypeDefinition.ReferencingEnvoy);
            return (TypeDefinitionDocument)document;
        }

        public TypeDefinitionMemberRowViewModel GetRowViewModel(TypeDefinitionMemberViewModel memberViewModel)
        {
            // Searches the rows one by one for the content that wraps this member view model. If
            // no row matches, null content is passed on to GetOrCreateRowViewModel.
            var content = TypeDefinitionMemberItemDataSource.Cast<TypeDefinitionMemberRowContent>().FirstOrDefault(x => x.MemberViewModel == memberViewModel);
            return (TypeDefinitionMemberRowViewModel)GetOrCreateRowViewModel(content);
        }

        private static SctRowViewModel<IRowContent> GenerateTypeDefinitionSourceTableRowViewModel(SctViewModel<IRowContent> sctViewModel, IRowContent content)
        {
            // Property and function contents are the only kinds accepted, and any other content
            // throws. Each new row's icon is set from its own small image.
            if (content is TypeDefinitionMemberPropertyRowContent propertyRowContent)
            {
                var propertyRowViewModel = new TypeDefinitionMemberPropertyRowViewModel(propertyRowContent, sctViewModel);
                propertyRowViewModel.Icon = propertyRowViewModel.SmallImageSource;
                return propertyRowViewModel;
            }
            else if (content is TypeDefinitionMemberFunctionRowContent functionRowContent)
            {
                var functionRowViewModel = new TypeDefinitionMemberFunctionRowViewModel(functionRowContent, sctViewModel);
                functionRowViewModel.Icon = functionRowViewModel.SmallImageSource;
                return functionRowViewModel;
            }
            throw new InvalidOperationException("Can not add a non-member row content to a type definition table.");
        }

        internal override void AddCommands(CreateContextMenuRoutedEventArgs contextMenuArgs)
        {
            var selectedFunctionRowViewModels = SelectedViewModels.OfType<TypeDefinitionMemberFunctionRowViewModel>();
            // Function rows take priority: if at least one function row is selected, the function
            // commands are shown even when property rows are selected as well.
            if (selectedFunctionRowViewModels.Any())
            {
                var functionRowViewModel = selectedFunctionRowViewModels.First();
                // Open Implementations is added only when exactly one function is selected and it
                // uses dynamic dispatch. Its weight of .3 places it between Open (.1) and the
                // separator (.5), ahead of Exclude (.7) and Delete (.9).
                if (selectedFunctionRowViewModels.HasExactly(1) && IsDynamicDispatchMember(functionRowViewModel))
                {
                    contextMenuArgs.Add(TypeDefinitionCommands.OpenImplementationsCommand.SetParameter(functionRowViewModel).SetWeight(.3));
                }
                AddMemberFunctionCommands(contextMenuArgs);
            }
            else if (SelectedViewModels.OfType<TypeDefinitionMemberPropertyRowViewModel>().Any())
            {
                AddMemberPropertyCommands(contextMenuArgs);
            }
        }

        private static void AddMemberFunctionCommands(CreateContextMenuRoutedEventArgs args)
        {
            args.AddCommands(
                TypeDefinitionCommands.OpenTypeDefinitionFunctionCommand.SetWeight(.1),
                CommandHelpers.SeparatorItem.SetWeight(.5),
                TypeDefinitionCommands.ExcludeTypeDefinitionFunctionCommand.SetWeight(.7),
                TypeDefinitionCommands.DeleteTypeDefinitionMemberCommand.SetWeight(.9));
        }

        private static void AddMemberPropertyCommands(CreateContextMenuRoutedEventArgs args)
        {
            // Property commands are added without weights, in the order Rename, separator, Delete.
            args.AddCommands(
                new ShellCommandInstance(TypeDefinitionCommands.RenameTypeDefinitionPropertyCommand),
                new ShellCommandInstance(CommandHelpers.SeparatorItem),
                new ShellCommandInstance(TypeDefinitionCommands.DeleteTypeDefinitionMemberCommand));
        }

        private static bool IsDynamicDispatchMember(TypeDefinitionMemberFunctionRowViewModel viewModel)
        {
            // Assumes a function row view model always holds function row content, which matches
            // how the generator pairs them.
            return ((TypeDefinitionMemberFunctionRowContent)viewModel.RowContent).MemberFunctionViewModel.IsDynamicDispatch();
        }
    }
}

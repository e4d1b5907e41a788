using NationalInstruments.Core;
using NationalInstruments.Controls;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.MocCommon.Design
{
    /// <summary>
    /// Table control for editing the members of a type definition.
    /// </summary>
    internal sealed class TypeDefinitionMemberEditorScalableConfigurationTable : ScalableConfigurationTableControl
    {
        /// <inheritdoc/>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Delete is bound here and handled below so the key removes member rows instead of
            // reaching the table's default handling.
            this.GetInputBindings().Add(new InputBinding(DocumentCommands.Delete, new ShellKeyGesture(Key.Delete)));
            this.GetCommandBindings().Add(new CommandBinding(
                DocumentCommands.Delete,
                OnDeleteMemberRows,
                CanDeleteMemberRows));
        }

        /// <inheritdoc/>
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
        }

        /// <inheritdoc/>
        public override bool DoKeyDown(Key key)
        {
            var typeDefinitionItemSource = MemberTableViewModel.TypeDefinitionMemberItemDataSource;
            if (key == Key.F2)
            {
                // F2 edits only when exactly one row is selected and the last click was in the
                // path or name column. The key is still reported handled otherwise, so the base
                // class never sees it.
                if (SctViewModel.SelectedRowCount == 1
                    && (SctViewModel.LastClickedColumn == typeDefinitionItemSource.MemberPathColumnDescriptor.Column
                        || SctViewModel.LastClickedColumn == typeDefinitionItemSource.MemberNameTreeColumnDescriptor.Column))
                {
                    EditCurrentCell();
                }

                return true;
            }
            else if (key == Key.Enter)
            {
                var selectedRows = MemberTableViewModel.SelectedViewModels.Cast<TypeDefinitionMemberRowViewModelBase>();
                // Enter opens all selected rows only if every one of them can be edited; a single
                // read-only row cancels the whole batch.
                if (!selectedRows.Any(row => !row.CanEditUnderlyingContent))
                {
                    foreach (var row in selectedRows)
                    {
                        // Edits start without awaiting, so several editors may open concurrently
                        // and failures are not observed here.
                        AsyncHelpers.IgnoreAwait(row.EditUnderlyingContentAsync());
                    }
                }

                return true;
            }

            return base.DoKeyDown(key);
        }

        /// <summary>
        /// Determines whether the delete command can execute for the members of the selected type definition.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event args.</param>
        private void CanDeleteMemberRows(object sender, CanExecuteRoutedEventArgs args)
        {
            args.CanExecute = SctViewModel.SelectedRowCount > 0;
        }

        /// <summary>
        /// Handles the Delete command for the selected members of the type definition.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The event args.</param>
        private void OnDeleteMemberRows(object sender, ExecutedRoutedEventArgs args)
        {
            if (SctViewModel.SelectedRowCount > 0)
            {
                // Functions and properties are collected separately because the delete call takes
                // them as two lists; the confirmation prompt runs asynchronously after this
                // handler returns.
                var memberFunctions = TypeDefinitionCommands.GetSelectedMemberFunctionViewModels(TypeDefinitionViewModel);
                var memberProperties = TypeDefinitionCommands.GetSelectedMemberPropertyViewModels(TypeDefinitionViewModel);
                AsyncHelpers.IgnoreAwait(TypeDefinitionViewModel.DeleteMembersWithConfirmationPromptAsync(memberFunctions, memberProperties, this.GetEditSite()));
              
                args.Handled = true;
            }
        }

        /// <summary>
        /// Gets the view model for the type definition member table.
        /// </summary>
        private TypeDefinitionMemberSourceTableViewModelBase MemberTableViewModel
        {
            get
            {
                // The cast assumes this table is always bound to a member source table view-model;
                // any other view-model throws here.
                return (TypeDefinitionMemberSourceTableViewModelBase)SctViewModel;
            }
        }

        /// <summary>
        /// Gets the view model for the type definition being edited.
        /// </summary>
        private TypeDefinitionViewModel TypeDefinitionViewModel
        {
            get
            {
                return MemberTableViewModel.TypeDefinitionViewModel;
            }
        }
    }
}

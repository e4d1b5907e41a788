/*
 * Mirrors a CompilerSymbolTable model as an observable list of UserDefinedCompilerSymbolViewModel
 * items for display. The constructor fills Items from the model. AddSymbol and DeleteSymbol only
 * change the model inside user transactions. Items then follows the model through the
 * ComponentAdded and ComponentRemoved notifications, which keep it index-aligned with
 * CompilerSymbols. A read-only flag, fixed at construction, blocks both edits, collapses the Add
 * button and is passed to every child view model. AddConfigurationPaneContent exposes this table
 * to the configuration pane through a do-nothing carrier command.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.ComponentEditor.SettingsEditor;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Represents a ViewModel for a symbol table in Source Model. 
    /// </summary>
    public class UserDefinedCompilerSymbolTableViewModel : ElementViewModel, ICompilerSymbolTableViewModel
    {
        /// <summary>
        /// Kept in the same order and count as CompilerSymbols, which the notification handlers
        /// check and rely on.
        /// </summary>
        private ObservableCollection<ICompilerSymbolViewModel> m_items = new ObservableCollection<ICompilerSymbolViewModel>();

        /// <summary>
        /// Gets items.
        /// </summary>
        public ObservableCollection<ICompilerSymbolViewModel> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// Initializes a new instance of the UserDefinedCompilerSymbolTableViewModel class.
        /// </summary>
        /// <param name="symbolsModel">Represents compiler symbol table model.</param>
        /// <param name="readOnly">Represents a stipulation which specifies 
        /// whether the system members can be modified.</param>
        public UserDefinedCompilerSymbolTableViewModel(CompilerSymbolTable symbolsModel, bool readOnly) : base(symbolsModel)
        {
            IsReadOnly = readOnly;
            // The command is always executable; in read-only mode AddSymbol simply does nothing.
            AddSymbolCommand = new ShellRelayCommand((param, host, site) => AddSymbol(), (param, host, site) => true);

            // IsReadOnly is assigned before this loop so every child receives the final flag.
            foreach (var item in symbolsModel.CompilerSymbols)
            {
                var symbolViewModel = new UserDefinedCompilerSymbolViewModel(item, IsReadOnly) { };
                Items.Add(symbolViewModel);
            }
        }

        /// <summary>
        /// Represents a stipulation which specifies whether the system members can be modified. 
        /// </summary>
        public bool IsReadOnly
        {
            get; private set;
        }

        /// <summary>
        /// Gets visibility value for Add button.
        /// </summary>
        public System.Windows.Visibility AddButtonVisibility
        {
            // For example, a table built with readOnly true reports Collapsed, so the Add button
            // is hidden.
            get { return IsReadOnly ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible; }
        }

        public CompilerSymbolTable CompilerSymbolTable
        {
            // The cast holds because the constructor passes a CompilerSymbolTable to the base as
            // Model.
            get { return (CompilerSymbolTable)Model; }
        }

        public ShellRelayCommand AddSymbolCommand
        {
            get;
        }
        /// <summary>
        /// Adds an item to table
        /// </summary>
        public void AddSymbol()
        {
            var lastItem = CompilerSymbolTable.CompilerSymbols.LastOrDefault();
            // A blank symbol is added only when the table is empty or its last symbol has a name.
            // This stops repeated clicks from stacking blank rows: if the last name is "", nothing
            // is added. Only the last symbol is checked.
            if (!IsReadOnly && (lastItem == null || !string.IsNullOrEmpty(lastItem.Name)))
            {
                using (var transaction = CompilerSymbolTable.TransactionManager.BeginTransaction("Add a compiler symbol",
                    TransactionPurpose.User))
                {
                    // Items is not touched here; the new row appears when the model raises
                    // ComponentAdded.
                    CompilerSymbolTable.AddCompilerSymbol(string.Empty, string.Empty);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Deletes an item from table.
        /// </summary>
        /// <param name="symbol">Represents the item to be deleted.</param>
        public void DeleteSymbol(CompilerSymbol symbol)
        {
            // In read-only mode the call is silently ignored. The row leaves Items through
            // ComponentRemoved, not here.
            if (!IsReadOnly)
            {
                using (var transaction = CompilerSymbolTable.TransactionManager.BeginTransaction("Delete a compiler symbol",
                   TransactionPurpose.User))
                {
                    symbol.Delete();
                    transaction.Commit();
                }
            }
        }        

        internal void UpdateView()
        {
            // Discards every existing child view model and rebuilds the list from the model's
            // current symbols.
            Items.Clear();

            foreach (var item in CompilerSymbolTable.CompilerSymbols)
            {
                var symbolViewModel = new UserDefinedCompilerSymbolViewModel(item, IsReadOnly) { };
                Items.Add(symbolViewModel);
            }
        }
        #region ElementViewModel

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // These checks ensure the notification is for this table and that the new element is a
            // CompilerSymbol already present in the model.
            Verifier.VerifyArgumentIsOfType<CompilerSymbolTable>(owner, "Something's wrong with the ModelObserver.");
            Verifier.VerifyArgumentIsOfType<CompilerSymbol>(newComponent, "Something's wrong with the ModelObserver.");
            Verifier.Verify(owner, ReferenceEquals(owner, CompilerSymbolTable), ExceptionGenerator.InvalidState,
                "Something's wrong with the ModelObserver.");
            Verifier.Verify(newComponent, CompilerSymbolTable.CompilerSymbols.Contains(newComponent), ExceptionGenerator.InvalidState,
                "Something's wrong with the ModelObserver.");

            // When this runs, the model already holds the new symbol but Items does not yet, e.g.
            // model 3 and Items 2.
            Log.Assert(0xC763CC67, CompilerSymbolTable.CompilerSymbols.Count() == 1 + Items.Count,
                "Something's wrong with the ViewModel");

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            // Inserting at the model's index keeps Items aligned with CompilerSymbols.
            Items.Insert(insertedAtIndex, new UserDefinedCompilerSymbolViewModel((CompilerSymbol)newComponent, IsReadOnly));
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            Verifier.VerifyArgumentIsOfType<CompilerSymbolTable>(owner, "Something's wrong with the ModelObserver.");
            Verifier.VerifyArgumentIsOfType<CompilerSymbol>(oldComponent, "Something's wrong with the ModelObserver.");
            Verifier.Verify(owner, ReferenceEquals(owner, CompilerSymbolTable), ExceptionGenerator.InvalidState,
                "Something's wrong with the ModelObserver.");

            // The model has already dropped the symbol while Items still holds its row, e.g. model
            // 2 and Items 3.
            Log.Assert(0xB0E4D209, CompilerSymbolTable.CompilerSymbols.Count() + 1 == Items.Count,
                "Something's wrong with the ViewModel");

            base.ComponentRemoved(owner, oldComponent, transactionItem);
            // The row is found by reference to its model element rather than by index. The cast
            // holds for every item this class creates.
            Items.RemoveWhere(compilerSymbolViewModel => ReferenceEquals(((UserDefinedCompilerSymbolViewModel)compilerSymbolViewModel).Model, oldComponent));
        }
        #endregion

        /// <summary>
        /// Adds content to a <see cref="ICommandPresentationContext"/> for a configuration pane command filter.
        /// </summary>
        /// <param name="context">The <see cref="ICommandPresentationContext"/> to which to add content.</param>
        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            // Disposing the group closes it, so the dummy command is placed inside
            // ConditionalDisableSymbolsGroup.
            using (context.AddGroup(ComponentCommands.ConditionalDisableSymbolsGroup))
            {
                // The command does nothing and is always executable. It only carries this view
                // model to the configuration-pane symbol table control, and its UniqueId replaces
                // the one set by its constructor.
                var dummyCommand = new SymbolTableDummyCommand(this) { UniqueId = "NI.CompilerSymbolTableViewModel:ConfigSymbolTableDummyCommand" };
                context.Add(dummyCommand, SymbolTableControlFactory.ForConfigurationPane);
            }
        }
    }
}

/*
 * View models for editing a table of compiler symbols as name/value rows.
 * UserDefinedCompilerSymbolTableViewModel wraps a CompilerSymbolTable model and builds one
 * UserDefinedCompilerSymbolViewModel row per CompilerSymbol. It keeps Items in step with the model
 * through the ComponentAdded and ComponentRemoved callbacks, and rebuilds every row whenever a
 * property change reaches HandlePropertyChanged. A row validates an edited name or value, writes
 * it to the model inside a user transaction, and on failure queues a message box instead of
 * changing anything. ReadOnlyCompilerSymbolTableViewModel is a fixed list of Symbol name/value
 * pairs with the add and delete UI collapsed. SymbolTableDummyCommand carries a table view model
 * into the configuration pane, where a control factory renders it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;

using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

#pragma warning disable 0067

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// The UserDefinedCompilerSymbolViewModel class manages one row in the CompilerSymbolTableView UniformGrid.
    /// </summary>
    internal class UserDefinedCompilerSymbolViewModel : ElementViewModel, ICompilerSymbolViewModel
    {
        /// <summary>
        /// The model element this row reads and writes; the same element is passed to the base
        /// class as its model.
        /// </summary>
        private readonly CompilerSymbol _compilerSymbolModel;
        
        public UserDefinedCompilerSymbolViewModel(CompilerSymbol compilerSymbolModel, bool isReadOnly)
            : base(compilerSymbolModel)
        {
            _compilerSymbolModel = compilerSymbolModel;

            // Captured once at construction and never updated, so a row does not follow later
            // permission changes; the table view model picks up new permissions by recreating its
            // rows in UpdateView.
            IsReadOnly = isReadOnly;

            // Both delegates ignore their parameters, so the command can always execute and always
            // routes to DeleteSymbol.
            DeleteSymbolCommand = new ShellRelayCommand(
                delegate (ICommandParameter param, ICompositionHost host, DocumentEditSite site) { DeleteSymbol(); },
                delegate (ICommandParameter param, ICompositionHost host, DocumentEditSite site) { return true; }
                );
        }

        #region Model Event Handlers

        /// <summary>
        /// Forwards model-side changes to the bound view-model properties, so bindings refresh even
        /// when the model changes without going through these setters.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Only "Name" and "Value" are translated; any other property name gets just the base
            // handling.
            if (propertyName.Equals("Name"))
            {
                NotifyPropertyChanged(nameof(SymbolName));
            }
            else
            {
                if (propertyName.Equals("Value"))
                {
                    NotifyPropertyChanged(nameof(Value));
                }
            }
        }

        #endregion

        #region ViewModel Properties
        
        public string SymbolName
        {
            get
            {
                return _compilerSymbolModel.Name;
            }
            set
            {
                // Assigning the current name does nothing: no validation, no transaction and no
                // dialog.
                if (value == SymbolName) return;

                // Checks run in a fixed order: characters, then names already in this table, then
                // target-defined names. The first failure shows its dialog and returns, leaving
                // the model unchanged.
                if (value.IsValidSymbolString() == false)
                {
                    ShowOneButtonErrorDialog(InvalidSymbolReason.InvalidCharactersInName, value);
                    return;
                }

                // This row's own symbol cannot cause a match, because assigning its current name
                // already returned above.
                if (IsSymbolNameDefinedInTable(value)) 
                {
                    ShowOneButtonErrorDialog(InvalidSymbolReason.DuplicateUserDefinedName, value);
                    return;
                }

                if (IsSymbolNameDefinedInFixedSymbols(value))
                {
                    ShowOneButtonErrorDialog(InvalidSymbolReason.DuplicateTargetDefinedName, value);
                    return;
                }
                // Logging a Transaction when the symbol name changes
                using (var transaction = _compilerSymbolModel.TransactionManager.BeginTransaction("Change a compiler symbol's name", TransactionPurpose.User))
                {
                    _compilerSymbolModel.Name = value;
                    transaction.Commit();
                }

                // Raised after the commit as well as any notification that arrives through
                // ModelPropertyChanged for the same change.
                NotifyPropertyChanged(nameof(SymbolName));
            }
        }

        public string Value
        {
            get
            {
                return _compilerSymbolModel.Value;
            }
            set
            {
                // As with the name, assigning the current value is a no-op.
                if (value == Value) return;

                // Values are only checked for characters; two symbols may share a value.
                if (value.IsValidSymbolString() == false) 
                {
                    ShowOneButtonErrorDialog(InvalidSymbolReason.InvalidCharactersInValue, value);
                    return;
                }
                // Logging a Transaction when the value changes
                using (var transaction = _compilerSymbolModel.TransactionManager.BeginTransaction("Change a compiler symbol's value", TransactionPurpose.User))
                {
                    _compilerSymbolModel.Value = value;
                    transaction.Commit();
                }

                NotifyPropertyChanged(nameof(Value));
            }
        }
        #endregion // ViewModel Properties

        #region Utility Components
        /// <summary>
        /// Uses == on strings, so the comparison is ordinal and case-sensitive ("DEBUG" and "debug"
        /// are distinct). The cast throws if the symbol's owner is not a CompilerSymbolTable.
        /// </summary>
        private bool IsSymbolNameDefinedInTable(string symbolName)
        {
            return ((CompilerSymbolTable)_compilerSymbolModel.Owner).Components.OfType<CompilerSymbol>()
                        .Any(symbol => symbol.Name == symbolName);
        }

        private bool IsSymbolNameDefinedInFixedSymbols(string symbolName)
        {
            return GetTargetLevelReadOnlySymbolTable().ContainsSymbol(symbolName);
        }

        /// <summary>
        /// Builds a new merged table on each call. It walks up to the owning true target scope,
        /// queries that envoy's ISymbolTableProvider services and concatenates the tables of the
        /// Target-level providers only. With no such provider the result is empty, so no name is
        /// rejected as target-defined.
        /// </summary>
        private IReadOnlySymbolTable GetTargetLevelReadOnlySymbolTable()
        {
            var envoy = ((CompilerSymbolTable)_compilerSymbolModel.Owner).GetOwningTrueTargetScope().Envoy;
            var symbolTable = new SymbolTable(Enumerable.Empty<Symbol>());
            var symbolTableProviders = envoy.QueryService<ISymbolTableProvider>().Where(provider => provider.Level == SymbolTableProviderLevel.Target);
            foreach (var provider in symbolTableProviders)
            {
                var symbolTableForProvider = provider.SymbolTableForAssociatedEnvoy;
                symbolTable.AddRange(symbolTableForProvider);
            }
            return symbolTable;
        }

        private enum InvalidSymbolReason
        {
            InvalidCharactersInName,
            InvalidCharactersInValue,
            DuplicateUserDefinedName,
            DuplicateTargetDefinedName
        }

        /// <summary>
        /// Duplicate-name messages have the rejected string formatted in with the current culture;
        /// character errors use fixed messages. The box is queued through Host.BeginInvoke, so the
        /// calling setter can return without waiting for the user.
        /// </summary>
        private void ShowOneButtonErrorDialog(InvalidSymbolReason invalidReason, string symbolString)
        {
            string message = string.Empty;

            switch (invalidReason)
            {
                case InvalidSymbolReason.DuplicateUserDefinedName:
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CompilerSymbolTable_DuplicateUserDefinedSymbolNameNotAllowed, symbolString);
                    break;
                case InvalidSymbolReason.DuplicateTargetDefinedName:
                    message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CompilerSymbolTable_DuplicateFixedSymbolNameNotAllowed, symbolString);
                    break;
                case InvalidSymbolReason.InvalidCharactersInName:
                    message = LocalizedStrings.CompilerSymbolTable_InvalidCharsInSymbolName;
                    break;
                case InvalidSymbolReason.InvalidCharactersInValue:
                    message = LocalizedStrings.CompilerSymbolTable_InvalidCharsInSymbolValue;
                    break;
                // Reached only when a value outside the four named members is cast to
                // InvalidSymbolReason.
                default:
                    throw new InvalidEnumArgumentException(nameof(invalidReason), (int)invalidReason, typeof(InvalidSymbolReason));
            }
            Host.BeginInvoke(delegate
            {
                NIMessageBox.Show(message, LocalizedStrings.CompilerSymbolTable_InvalidSymbolCaption, NIMessageBoxButton.OK);
            }, "ShowOneButtonErrorDialog");
        }
        #endregion // Utility Components

        #region DeleteSymbol Command
        /// <summary>
        /// Removes this row's symbol through its owning table inside a user transaction. The row
        /// view model is not removed here; the table view model's ComponentRemoved callback drops
        /// the matching row when the model reports the removal.
        /// </summary>
        public void DeleteSymbol()
        {
            using (var transaction = _compilerSymbolModel.TransactionManager.BeginTransaction("Delete a compiler symbol", TransactionPurpose.User))
            {
                ((CompilerSymbolTable)_compilerSymbolModel.Owner).RemoveCompilerSymbol(_compilerSymbolModel);

                transaction.Commit();
            }
        }

        public ShellRelayCommand DeleteSymbolCommand { get; }

        #endregion

        #region Read-only pieces
        /// <summary>
        /// Fixed for the lifetime of the row; see the constructor.
        /// </summary>
        public bool IsReadOnly { get; }
        #endregion
    }
    /// <summary>
    /// A snapshot: the symbols are enumerated once in the constructor, so later changes to the
    /// source sequence are not reflected in Items.
    /// </summary>
    public class ReadOnlyCompilerSymbolTableViewModel : ICompilerSymbolTableViewModel
    {
        public ReadOnlyCompilerSymbolTableViewModel(IEnumerable<Symbol> symbols)
        {
            foreach (var symbol in symbols)
            {
                Items.Add(new ReadOnlyCompilerSymbolViewModel(symbol.Name, symbol.Value));
            }
        }

        #region ViewModel Properties
        public ObservableCollection<ICompilerSymbolViewModel> Items { get; } = new ObservableCollection<ICompilerSymbolViewModel>();

        /// <summary>
        /// Always read-only, so both the add button and the delete column are collapsed.
        /// </summary>
        public bool IsReadOnly => true;

        public Visibility AddButtonVisibility => Visibility.Collapsed;

        public Visibility DeleteColumnVisibility => Visibility.Collapsed;
        #endregion // ViewModel Properties
    }

    /// <summary>
    /// The UserDefinedCompilerSymbolTableViewModel class manages the CompilerSymbolTableView UniformGrid.
    /// </summary>
    public class UserDefinedCompilerSymbolTableViewModel : ElementViewModel, ICompilerSymbolTableViewModel
    {
        /// <summary>
        /// Subscribes through PropertyChangedEventManager to Permissions on every IEnvoyPermissions
        /// service in the referencing envoy's chain, so a permission change can refresh the
        /// read-only state and the rows.
        /// </summary>
        public UserDefinedCompilerSymbolTableViewModel(CompilerSymbolTable symbolsModel) : base(symbolsModel)
        {
            var envoyPermissionsInAssociatedEnvoyChain = CompilerSymbolTable.ElementServices.ReferencingEnvoy.QueryService<IEnvoyPermissions>();
            foreach (var envoyPermissions in envoyPermissionsInAssociatedEnvoyChain)
            {
                PropertyChangedEventManager.AddListener(envoyPermissions, this, nameof(IEnvoyPermissions.Permissions));
            }

            AddSymbolCommand = new ShellRelayCommand(
                delegate (ICommandParameter param, ICompositionHost host, DocumentEditSite site) { AddSymbol(); },
                delegate (ICommandParameter param, ICompositionHost host, DocumentEditSite site) { return true; }
                );

            // Each initial row receives the IsReadOnly value computed at this moment.
            foreach (var symbol in symbolsModel.CompilerSymbols)
            {
                Items.Add(new UserDefinedCompilerSymbolViewModel(symbol, IsReadOnly));
            }
        }

        #region AddSymbol Command
        /// <summary>
        /// Does nothing when read-only. It also refuses to add while the last symbol has an empty
        /// name, which keeps at most one blank row at the end; only the last symbol is checked.
        /// Example: symbols [A, ""] add nothing, while [A] or an empty table gets a new ("", "")
        /// symbol.
        /// </summary>
        public void AddSymbol()
        {
            var lastItem = CompilerSymbolTable.CompilerSymbols.LastOrDefault();

            if (IsReadOnly == false)
            {
                if (lastItem == null || string.IsNullOrEmpty(lastItem.Name) == false)
                {
                    using (var transaction = CompilerSymbolTable.TransactionManager.BeginTransaction("Add a compiler symbol", TransactionPurpose.User))
                    {
                        CompilerSymbolTable.AddCompilerSymbol(string.Empty, string.Empty);
                        transaction.Commit();
                    }
                }
            }
        }

        public ShellRelayCommand AddSymbolCommand { get; }

        #endregion

        #region DeleteSymbol Command
        /// <summary>
        /// Guarded by IsReadOnly; the deletion goes through symbol.Delete() inside a user
        /// transaction.
        /// </summary>
        public void DeleteSymbol(CompilerSymbol symbol)
        {
            if (IsReadOnly == false)
            {
                using (var transaction = CompilerSymbolTable.TransactionManager.BeginTransaction("Delete a compiler symbol", TransactionPurpose.User))
                {
                    symbol.Delete();
                    transaction.Commit();
                }
            }
        }
        #endregion

        /// <summary>
        /// Discards every existing row and recreates them from the model, so each new row captures
        /// the current IsReadOnly.
        /// </summary>
        internal void UpdateView()
        {
            Items.Clear();

            foreach (var symbol in CompilerSymbolTable.CompilerSymbols)
            {
                Items.Add(new UserDefinedCompilerSymbolViewModel(symbol, IsReadOnly));
            }
        }

        #region Event Handlers
        /// <summary>
        /// Any property change delivered here, whichever property it names, re-raises the three
        /// permission-derived properties and rebuilds every row.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            base.HandlePropertyChanged(sender, args);
            NotifyPropertyChanged(nameof(IsReadOnly));
            NotifyPropertyChanged(nameof(AddButtonVisibility));
            NotifyPropertyChanged(nameof(DeleteColumnVisibility));
            UpdateView();
        }
        #endregion // Event Handlers
        
        #region ViewModel Properties
        public ObservableCollection<ICompilerSymbolViewModel> Items { get; } = new ObservableCollection<ICompilerSymbolViewModel>();

        /// <summary>
        /// Recomputed on each read from the referencing envoy; lacking Modify permission makes the
        /// whole table read-only.
        /// </summary>
        public bool IsReadOnly => CompilerSymbolTable.ElementServices.ReferencingEnvoy.LacksPermission(EnvoyPermissions.Modify);

        public Visibility AddButtonVisibility => IsReadOnly ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Hidden keeps the column's layout space while invisible, whereas the add button uses
        /// Collapsed and gives up its space.
        /// </summary>
        public Visibility DeleteColumnVisibility => IsReadOnly ? Visibility.Hidden : Visibility.Visible;
        #endregion // ViewModel Properties

        public CompilerSymbolTable CompilerSymbolTable => (CompilerSymbolTable)Model;

        #region Model View Connection Callbacks
        /// <summary>
        /// Runs after the model has already inserted the symbol, so the model must hold exactly one
        /// more symbol than Items (for example 3 against 2). Inserting at insertedAtIndex keeps the
        /// row order identical to the model's order.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            Verifier.VerifyArgumentIsOfType<CompilerSymbolTable>(owner, "Something's wrong with the ModelObserver.");
            Verifier.VerifyArgumentIsOfType<CompilerSymbol>(newComponent, "Something's wrong with the ModelObserver.");
            Verifier.Verify(owner, owner == CompilerSymbolTable, ExceptionGenerator.InvalidState, "Something's wrong with the ModelObserver.");
            Verifier.Verify(newComponent, CompilerSymbolTable.CompilerSymbols.Contains(newComponent), ExceptionGenerator.InvalidState, "Something's wrong with the ModelObserver.");
            Log.Assert(0xC763CC67, CompilerSymbolTable.CompilerSymbols.Count() == (1 + Items.Count), "Something's wrong with the ViewModel");

            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            Items.Insert(insertedAtIndex, new UserDefinedCompilerSymbolViewModel((CompilerSymbol)newComponent, IsReadOnly));
        }

        /// <summary>
        /// Runs after the model has removed the symbol, so Items must hold one more entry than the
        /// model. The row is found by comparing its Model with oldComponent; the cast holds because
        /// this class only ever puts UserDefinedCompilerSymbolViewModel rows into Items.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            Verifier.VerifyArgumentIsOfType<CompilerSymbolTable>(owner, "Something's wrong with the ModelObserver.");
            Verifier.VerifyArgumentIsOfType<CompilerSymbol>(oldComponent, "Something's wrong with the ModelObserver.");
            Verifier.Verify(owner, owner == CompilerSymbolTable, ExceptionGenerator.InvalidState, "Something's wrong with the ModelObserver.");
            Log.Assert(0xB0E4D209, CompilerSymbolTable.CompilerSymbols.Count() + 1 == Items.Count, "Something's wrong with the ViewModel");

            base.ComponentRemoved(owner, oldComponent, transactionItem);
            
            Items.RemoveWhere(compilerSymbolViewModel => ((UserDefinedCompilerSymbolViewModel)compilerSymbolViewModel).Model == oldComponent);
        }
        #endregion // Model View Connection Callbacks

        #region Other Methods
        /// <summary>
        /// Hosts this view model in the configuration pane. It adds a SymbolTableDummyCommand to
        /// the ConditionalDisableSymbolsGroup and pairs it with the configuration-pane control
        /// factory.
        /// </summary>
        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            using (context.AddGroup(ComponentCommands.ConditionalDisableSymbolsGroup))
            {
                // The object initializer runs after the constructor, so this UniqueId replaces the
                // one that the SymbolTableDummyCommand constructor assigns.
                var ConfigControlDummyCommand = new SymbolTableDummyCommand(this)
                {
                    UniqueId = "NI.CompilerSymbolTableViewModel:ConfigSymbolTableDummyCommand"
                };
                context.Add(ConfigControlDummyCommand, SymbolTableControlFactory.ForConfigurationPane);
            }
        }
        #endregion
    }

    /// <summary>
    /// A command whose execute delegate does nothing and whose can-execute always returns true. It
    /// only carries a table view model and a SymbolTableControl slot with an internal setter.
    /// </summary>
    public class SymbolTableDummyCommand : ShellRelayCommand
    {
        public SymbolTableDummyCommand(ICompilerSymbolTableViewModel compilerSymbolTable) :
            base(delegate { },
                delegate { return true; })
        {
            ViewModel = compilerSymbolTable;
            UniqueId = "NI.ComponentEditor:SymbolTableDummyCommand";
        }

        public ICompilerSymbolTableViewModel ViewModel { get; }

        internal SymbolTableControl Control { get; set; }
    }
}
#pragma warning restore 0067

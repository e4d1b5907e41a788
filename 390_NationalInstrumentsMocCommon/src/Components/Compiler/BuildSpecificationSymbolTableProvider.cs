using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A symbol table provider for build specification files
    /// </summary>
    internal class BuildSpecificationSymbolTableProvider : EnvoyService, ISymbolTableProvider
    {
        #region ISymbolTableProvider Members

        /// <summary>
        /// Notify subscribers that the symbol table has changed
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <summary>
        /// Gets the level of this symbol table provider
        /// </summary>
        public SymbolTableProviderLevel Level
        {
            // Reports at envoy-manager level, so the symbols come from the build specification
            // file itself rather than from a parent scope.
            get { return SymbolTableProviderLevel.EnvoyManager; }
        }

        /// <summary>
        /// Gets the symbol table for the associated envoy
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            // The envoy and its children see the same table, built from the definition's compiler
            // symbol table.
            get { return SymbolTableForChildren; }
        }

        /// <summary>
        /// Gets the symbol table for children of the associated envoy
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            // Builds a new symbol table on every read, so callers get the table as it is after the
            // latest committed change.
            get { return ((BuildSpecificationDefinition)AssociatedEnvoy.ReferenceDefinition).CompilerSymbolTable.ConvertToSymbolTable(); }
        }

        #endregion

        /// <summary>
        /// Subscribes on the envoy passed in; OnDetach unsubscribes through AssociatedEnvoy, so
        /// both must refer to the same transaction manager.
        /// </summary>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            associatedEnvoy.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            AssociatedEnvoy.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
        }

        private void OnTransactionStateChanged(object sender, TransactionEventArgs eventArgs)
        {
            // ignore uncommitted transactions
            switch (eventArgs.TransactionInfo.State)
            {
                // Undo and redo change the model as a commit does, so they must also notify
                // subscribers.
                case TransactionState.Committed:
                case TransactionState.Undone:
                case TransactionState.Redone:
                    break;
                default:
                    return;
            }

            // Fire SymbolChanged if any changes effect the symbol table
            if (eventArgs.Transactions.Any(DidTransactionChangeCompilerSymbol))
            {
                // One event is raised per batch, however many transaction items touched the symbol
                // table.
                SymbolChanged?.Invoke(
                    this,
                    new SymbolChangedEventArgs());
            }
        }

        /// <summary>
        /// Only edits that target the table or a single symbol count; other edits to the file leave
        /// subscribers alone.
        /// </summary>
        private bool DidTransactionChangeCompilerSymbol(TransactionItem transactionItem)
        {
            return transactionItem.TargetElement is CompilerSymbolTable || transactionItem.TargetElement is CompilerSymbol;
        }
    }
}

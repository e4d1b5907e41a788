using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Compiler = NationalInstruments.Compiler;

namespace NationalInstruments.ComponentEditor.Compiler
{
    /// <summary>
    /// Build specification symbol table provider factory implementation.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
    [BindsToKeyword("BuildSpecification")]
    [BindOnTargeted]
    public class BuildSpecificationSymbolTableProviderServiceInitialization : EnvoyServiceFactory
    {
        /// <summary>
        /// This method creates service.
        /// </summary>
        /// <returns>Envoy service.</returns>
        protected override EnvoyService CreateService()
        {
            // Created for envoys bound to the BuildSpecification keyword once they are targeted.
            return new BuildSpecificationSymbolTableProvider();
        }
    }

    /// <summary>
    /// Symbol table provider for build specification.
    /// </summary>
    internal class BuildSpecificationSymbolTableProvider : EnvoyService, ISymbolTableProvider
    {
        /// <summary>
        /// Method that hooks up events.
        /// </summary>
        /// <param name="associatedEnvoy">envoy.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // Attaching and detaching must stay paired; otherwise the transaction manager keeps
            // this provider alive and keeps raising events after detach.
            associatedEnvoy.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
        }

        /// <summary>
        /// Method that is called while detaching service from envoy.
        /// </summary>
        /// <param name="associatedEnvoy">envoy.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            AssociatedEnvoy.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
        }

        /// <summary>
        /// Notified when the symbol table for this provider changes.
        /// </summary>
        public event EventHandler<SymbolChangedEventArgs> SymbolChanged;

        /// <summary>
        /// Gets the level of this symbol table provider.
        /// </summary>
        public SymbolTableProviderLevel Level
        {
            // Contribution level, so this table refines symbols from the component level rather
            // than replacing them.
            get { return SymbolTableProviderLevel.Contribution; }
        }

        /// <summary>
        /// Gets the compiler symbol table for the envoy associated with this envoy service.
        ///</summary>
        /// <remarks>
        /// For implementations that can provide symbol tables for more than one contribution level,
        /// this API will return the most specific symbol table.
        ///</remarks>
        public IReadOnlySymbolTable SymbolTableForAssociatedEnvoy
        {
            get
            {
                // A build specification has a single table, so it serves both itself and its
                // children.
                return SymbolTableForChildren;
            }
        }

        /// <summary>
        /// Gets symbol table for children.
        /// </summary>
        public IReadOnlySymbolTable SymbolTableForChildren
        {
            get
            {
                // The cast throws if the envoy's definition is not a BuildSpecificationDefinition;
                // the keyword binding is what keeps that from happening.
                var buildSpecificationDefinition =
                    (BuildSpecificationDefinition) AssociatedEnvoy.ReferenceDefinition;
                var compilerSymbolTable = buildSpecificationDefinition.CompilerSymbolTable;
                // A new converted table is built on every read, so callers should not expect the
                // same instance twice.
                return compilerSymbolTable.ConvertToSymbolTable();
            }
        }

        /// <summary>
        /// Executes when source model transaction changes.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="eventArgs">event arguments.</param>
        private void OnTransactionStateChanged(object sender, TransactionEventArgs eventArgs)
        {
            switch (eventArgs.TransactionInfo.State)
            {
                // Only finished writes, undos and redos count; other states are intermediate, and
                // reacting to them could raise the event before the model has settled.
                case TransactionState.Postwrite:
                case TransactionState.RedoCompleted:
                case TransactionState.UndoCompleted:
                    break;
                default:
                    return;
            }

            // A single notification is raised per batch, however many symbol items changed.
            if (
                eventArgs.Transactions.Any(
                    transaction => DidTransactionChangeCompilerSymbol(transaction)))
            {
                SymbolChanged?.Invoke(this, new SymbolChangedEventArgs());
            }
        }

        /// <summary>
        /// Checks whether transaction item changed compiler symbol.
        /// </summary>
        /// <param name="transactionItem">transaction item.</param>
        /// <returns>true if transaction item changed a compiler symbol.</returns>
        private bool DidTransactionChangeCompilerSymbol(TransactionItem transactionItem)
        {
            // Edits to the table itself (adding or removing symbols) and edits to an individual
            // symbol both count as a change.
            return transactionItem.TargetElement is CompilerSymbolTable ||
                   transactionItem.TargetElement is CompilerSymbol;
        }
    }
}

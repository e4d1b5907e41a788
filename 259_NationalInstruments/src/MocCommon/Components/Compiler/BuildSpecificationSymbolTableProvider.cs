/*
 * Exposes a build specification definition's compiler symbol table to the compiler through an
 * envoy service. It raises SymbolChanged when a committed, undone or redone transaction targeted a
 * compiler symbol table or a compiler symbol. The factory creates the provider for envoys with the
 * BuildSpecification keyword. The provider listens to the envoy's transaction manager from attach
 * until detach. Both symbol table properties return a new conversion of the definition's table on
 * each read.
 */
using System;
using System.Linq;
using Foundation;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
	/// <summary>
	/// Provides a symbol table for the build specification
	/// </summary>
	[Preserve(AllMembers = true)]
	[ExportEnvoyServiceFactory(typeof(ISymbolTableProvider))]
	[BindsToKeyword("BuildSpecification")]
	[BindOnTargetedAttribute]
	public class BuildSpecificationSymbolTableProviderServiceInitialization : EnvoyServiceFactory
	{
		/// <inheritdoc/>
		protected override EnvoyService CreateService() => new BuildSpecificationSymbolTableProvider();
	}

	/// <summary>
	/// Symbol Table Provider used to expose the symbol table on a service
	/// </summary>
	internal class BuildSpecificationSymbolTableProvider : EnvoyService, ISymbolTableProvider
	{
		/// <inheritdoc/>
		protected override void OnAttached(Envoy associatedEnvoy)
		{
			// Without the matching removal in OnDetach, the transaction manager would keep calling
			// into a detached service.
			associatedEnvoy.TransactionManager.TransactionStateChanged += OnTransactionStateChanged;
		}

		/// <inheritdoc/>
		protected override void OnDetach(Envoy associatedEnvoy)
		{
			AssociatedEnvoy.TransactionManager.TransactionStateChanged -= OnTransactionStateChanged;
		}

		/// <inheritdoc />
		public event EventHandler<SymbolChangedEventArgs>? SymbolChanged;

		/// <summary>
		/// Gets the type of the provider regarding its positioning in the compiler's scope hierarchy
		/// </summary>
		public SymbolTableProviderLevel Level => SymbolTableProviderLevel.Parent;

		/// <inheritdoc />
		public IReadOnlySymbolTable? SymbolTableForAssociatedEnvoy => SymbolTableForChildren;

		/// <inheritdoc />
		public IReadOnlySymbolTable? SymbolTableForChildren =>
			((BuildSpecificationDefinition)AssociatedEnvoy.ReferenceDefinition).CompilerSymbolTable
			.ConvertToSymbolTable();

		/// <summary>
		/// Only committed, undone and redone states are considered, and any other state raises
		/// nothing. One event is raised per batch, however many of its items touched symbols.
		/// </summary>
		private void OnTransactionStateChanged(object? sender, TransactionEventArgs eventArgs)
		{
			switch (eventArgs.TransactionInfo.State)
			{
				case TransactionState.Committed:
				case TransactionState.Undone:
				case TransactionState.Redone:
				{
					if (eventArgs.Transactions.Any(DidTransactionChangeCompilerSymbol))
					{
						SymbolChanged?.Invoke(this, new SymbolChangedEventArgs());
					}

					break;
				}
			}
		}

		/// <summary>
		/// Changes to any other element type do not count as symbol changes.
		/// </summary>
		private bool DidTransactionChangeCompilerSymbol(TransactionItem transactionItem) =>
			transactionItem.TargetElement is CompilerSymbolTable || transactionItem.TargetElement is CompilerSymbol;
	}
}

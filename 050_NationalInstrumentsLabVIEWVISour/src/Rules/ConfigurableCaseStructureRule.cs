/*
 * Keeps each configurable case structure in a VirtualInstrument model in step with its paired
 * method call, its built-in sequence nodes and its sequence terminals after a transaction has run.
 * Execute makes fixed passes over the same transaction list: it follows bounds changes, places
 * newly added structures and diagrams, moves or deletes the partner on reparenting, aligns
 * terminals, assigns a default case and sets boolean case ranges. Each pass filters the items by
 * element type and change kind, then calls layout or property methods on the affected structure or
 * diagram. The only instance state is a selector-type expression built once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Rules
{
    /// <summary>
    /// The ConfigurableCaseStructureRule allows the paired methods and structure to be synchoronized together.
    /// </summary>
    [ExportMetadata("ModelName", "VirtualInstrument")]
    [Export(typeof(ModelBatchRule))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConfigurableCaseStructureRule : ModelBatchRule
    {
        /// <summary>
        /// Lambda x =&gt; x.SelectorType, built by reflection in the constructor;
        /// HandleBooleanRestrictions passes it to PropertyChanges to find structures whose selector
        /// type changed in this batch.
        /// </summary>
        private Expression<Func<ConfigurableCaseStructure, IDataType>> _selectorTypeExpression;
        
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public override TransactionResultStatus Execute(List<TransactionItem> transactions, TransactionContext context)
        {
            // The layout passes run first, so that movement, placement, partner reparenting and
            // terminal alignment are settled before the default case and boolean ranges are
            // assigned.
            HandleBuiltInMethodLockingAndMovement(transactions);
            HandleInitialPositioning(transactions, context);
            HandleReparenting(transactions);
            HandleBoundsChanges(transactions);

            // ensure that all have a default case
            EnsureDefaultAlwaysExists(transactions);
            
            // enforce boolean selector requirements
            HandleBooleanRestrictions(transactions);
            
            // None of the passes reports failure, so the rule always returns Success.
            return TransactionResultStatus.Success;
        }

		/// <summary>
		/// Sets the starting layout of structures and case diagrams that were added in this
		/// transaction.
		/// </summary>
		private static void HandleInitialPositioning(List<TransactionItem> transactions, TransactionContext context)
		{
			// The ParseTransaction tag test does not depend on the item, so when the parent
			// transaction carries that tag both queries yield nothing and positions are kept as
			// they were loaded; the queries run lazily inside the foreach.
			IEnumerable<ParentChildTransactionItem> pcTransactions = transactions.OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is ConfigurableCaseStructure && t.ChangeType == ParentChildChangeType.Add && context.ParentTransaction.GetTag("ParseTransaction") == null);
			foreach (ParentChildTransactionItem pcTransaction in pcTransactions)
			{
				((ConfigurableCaseStructure)pcTransaction.TargetElement).SnapPairedNodeToSide();
				((ConfigurableCaseStructure)pcTransaction.TargetElement).SnapBuiltInsToSides();
				((ConfigurableCaseStructure)pcTransaction.TargetElement).KeepSequenceTerminalsInLine();
			}
			// For each added case diagram, its built-ins and terminals are snapped, then the
			// structure takes the dimensions of the diagram's left and right sequence nodes.
			IEnumerable<ParentChildTransactionItem> cdTransactions = transactions.OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is ConfigurableCaseDiagram && t.ChangeType == ParentChildChangeType.Add && context.ParentTransaction.GetTag("ParseTransaction") == null);
			foreach (ParentChildTransactionItem cdTransaction in cdTransactions)
			{
				ConfigurableCaseDiagram diagram = (ConfigurableCaseDiagram)cdTransaction.TargetElement;
				diagram.SnapBuiltInsToSides();
				diagram.KeepSequenceTerminalsInLine();
				diagram.ConfigurableCaseStructure.ApplySequenceDimensions(diagram.LeftSequenceNode);
				diagram.ConfigurableCaseStructure.ApplySequenceDimensions(diagram.RightSequenceNode);
			}

		}

        /// <summary>
        /// Keeps a structure and its paired method call under one parent. When either one gets a
        /// new parent, the other is added to that parent's children and re-snapped. When either one
        /// is removed, its partner is deleted if it still has a parent.
        /// </summary>
        private static void HandleReparenting(List<TransactionItem> transactions)
        {
            IEnumerable<ParentChildTransactionItem> pcTransactions = transactions
                .OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is ConfigurableCaseStructure && t.ChangeType == ParentChildChangeType.Parent);
            foreach (ParentChildTransactionItem pcTransaction in pcTransactions)
            {
                var structure = (ConfigurableCaseStructure)pcTransaction.TargetElement;
                // The partner is moved only when the parents differ, so if both were reparented in
                // the same batch, neither loop adds anything again.
                if (structure.Parent != structure.PairedConfigurableMethodCall.Parent)
                {
                    structure.Parent.Children.Add(structure.PairedConfigurableMethodCall);
                    structure.SnapPairedNodeToSide();
                    structure.KeepSequenceTerminalsInLine();
                }
            }
            IEnumerable<ParentChildTransactionItem> pTransactions = transactions
                .OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is PairedConfigurableMethodCall && t.ChangeType == ParentChildChangeType.Parent);
            foreach (ParentChildTransactionItem pTransaction in pTransactions)
            {
                var node = (PairedConfigurableMethodCall)pTransaction.TargetElement;
                if (node.Parent != node.PairedStructure.Parent)
                {
                    node.Parent.Children.Add(node.PairedStructure);
                    node.PairedStructure.SnapPairedNodeToSide();
                    node.PairedStructure.KeepSequenceTerminalsInLine();
                }
            }
            IEnumerable<ParentChildTransactionItem> pcTransactionsRparented = transactions
                .OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is ConfigurableCaseStructure && t.ChangeType == ParentChildChangeType.Remove);
            foreach (ParentChildTransactionItem pcTransaction in pcTransactionsRparented)
            {
                var structure = (ConfigurableCaseStructure)pcTransaction.TargetElement;
                // A null parent means the partner is already gone, for example when both were
                // deleted together, so Delete is not called twice.
                if (structure.PairedConfigurableMethodCall.Parent != null)
                {
                    structure.PairedConfigurableMethodCall.Delete();
                }
            }
            IEnumerable<ParentChildTransactionItem> pTransactionsRparented = transactions
                .OfType<ParentChildTransactionItem>().Where(t => t.TargetElement is PairedConfigurableMethodCall && t.ChangeType == ParentChildChangeType.Remove);
            foreach (ParentChildTransactionItem pTransaction in pTransactionsRparented)
            {
                var node = (PairedConfigurableMethodCall)pTransaction.TargetElement;
                if (node.PairedStructure.Parent != null)
                {
                    node.PairedStructure.Delete();
                }
            }
        }

        /// <summary>
        /// Reacts to moves. A moved SequenceNode pulls the structure's sides to it, a moved paired
        /// call is snapped back against its structure, and a moved structure drags its paired call
        /// and built-ins with it. The casts assume that every SequenceNode in a bounds change
        /// belongs to a ConfigurableCaseStructure and a ConfigurableCaseDiagram; any other owner
        /// throws InvalidCastException.
        /// </summary>
        private static void HandleBuiltInMethodLockingAndMovement(List<TransactionItem> transactions)
        {
            // ToList materializes the bounds changes before any snapping method runs inside the
            // loop.
            List<BoundsChange<SequenceNode>> leftBuiltIns = transactions.BoundsChanges<SequenceNode>().ToList();
            foreach (BoundsChange<SequenceNode> change in leftBuiltIns)
            {
                ((ConfigurableCaseStructure)change.TargetElement.StructureBuiltInHelper.Structure).SnapSidesToBuiltIns((ConfigurableCaseDiagram)change.TargetElement.Diagram);
                ((ConfigurableCaseStructure)change.TargetElement.StructureBuiltInHelper.Structure).KeepSequenceTerminalsInLine();
            }
            // Moving the paired call by itself does not stick, because SnapPairedNodeToSide puts
            // it back against the structure's side.
            List<BoundsChange<PairedConfigurableMethodCall>> pairedMethod = transactions.BoundsChanges<PairedConfigurableMethodCall>().ToList();
            foreach (BoundsChange<PairedConfigurableMethodCall> change in pairedMethod)
            {
                change.TargetElement.PairedStructure.SnapPairedNodeToSide();
                change.TargetElement.PairedStructure.KeepSequenceTerminalsInLine();
            }
            // Handle when we move the structure
            List<BoundsChange<ConfigurableCaseStructure>> structureChanges = transactions.BoundsChanges<ConfigurableCaseStructure>().ToList();
            // Order matters here: snapping the paired node can move terminals, so the built-ins
            // are snapped and the terminals re-aligned after it.
            foreach (BoundsChange<ConfigurableCaseStructure> change in structureChanges)
            {
                // this can move the paired method call & terminals
                change.TargetElement.SnapPairedNodeToSide();
                // these can move the terminals
                change.TargetElement.SnapBuiltInsToSides();
                change.TargetElement.KeepSequenceTerminalsInLine();
            }
        }

        /// <summary>
        /// Second alignment pass. It repeats the SequenceNode query from
        /// HandleBuiltInMethodLockingAndMovement, but this time it calls the diagram-level methods.
        /// It then re-aligns the structure whenever one of its sequence-wire terminals, or one on
        /// its paired call, has moved.
        /// </summary>
        private static void HandleBoundsChanges(List<TransactionItem> transactions)
        {
            List<BoundsChange<SequenceNode>> leftBuiltIns = transactions.BoundsChanges<SequenceNode>().ToList();
            foreach (BoundsChange<SequenceNode> change in leftBuiltIns)
            {
                ((ConfigurableCaseDiagram)change.TargetElement.Diagram).KeepSequenceTerminalsInLine();
                ((ConfigurableCaseDiagram)change.TargetElement.Diagram).SnapSidesToBuiltIns();
            }
            
            // Handle the pairing of terminals
            List<BoundsChange<NodeTerminal>> terminalChanges = transactions.BoundsChanges<NodeTerminal>()
                .Where(t => t.TargetElement.Node is ConfigurableCaseStructure
                    && t.TargetElement.DataType == X3SequenceWireDataType.DataType).ToList();
            // Only terminals whose data type is the sequence wire type are matched; moves of other
            // terminals on the structure are ignored.
            foreach (BoundsChange<NodeTerminal> change in terminalChanges)
            {
                ((ConfigurableCaseStructure)change.TargetElement.Node).KeepSequenceTerminalsInLine();
            }
            // A sequence terminal moved on the paired call re-aligns the structure it belongs to,
            // since the call has no alignment method of its own here.
            List<BoundsChange<NodeTerminal>> pairedTerminalChanges = transactions.BoundsChanges<NodeTerminal>()
                .Where(t => t.TargetElement.Node is PairedConfigurableMethodCall
                    && t.TargetElement.DataType == X3SequenceWireDataType.DataType).ToList();
            foreach (BoundsChange<NodeTerminal> boundsChange in pairedTerminalChanges)
            {
                ((PairedConfigurableMethodCall)boundsChange.TargetElement.Node).PairedStructure.KeepSequenceTerminalsInLine();
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void EnsureDefaultAlwaysExists(List<TransactionItem> transactions)
        {
            List<ConfigurableCaseStructure> changedStructures = transactions
                .ParentChanges<CaseDiagram, ConfigurableCaseStructure>()
                .SelectMany<ParentChildChange<CaseDiagram, ConfigurableCaseStructure>, ConfigurableCaseStructure>(change => new List<ConfigurableCaseStructure> { change.OldParent, change.NewParent })
                .Where(structure => (structure != null))
            	.Distinct()
				.Where(structure => structure.DefaultCase == null)
            	.ToList();
            foreach (var changedStructure in changedStructures)
            {
                // A structure left with no diagrams stays without a default. Example: removing the
                // default case from a three-case structure makes the remaining NestedDiagrams[0]
                // the default.
                if (changedStructure.NestedDiagrams.Count > 0)
                {
                    changedStructure.DefaultCase = (CaseDiagram)changedStructure.NestedDiagrams[0];
                }
            }
        }

        /// <summary>
        /// Reassigns the case values of boolean-selector structures that had cases added or
        /// removed, or whose selector type changed.
        /// </summary>
        private void HandleBooleanRestrictions(List<TransactionItem> transactions)
        {
            var boolStructures = transactions
                .ParentChanges<CaseDiagram, ConfigurableCaseStructure>()
                .SelectMany(change => new List<ConfigurableCaseStructure> { change.OldParent, change.NewParent })
                .Concat(transactions
                    .PropertyChanges<ConfigurableCaseStructure, IDataType>(_selectorTypeExpression)
                    .Select(change => change.TargetElement))
                .Where(structure => (structure != null))
            	.Distinct()
            	.ToList();
            foreach (var structure in boolStructures)
            {
                // Only Boolean selectors are handled; structures with any other selector type keep
                // their ranges.
                if (structure.SelectorType == BuiltinDataType.Boolean)
                {
                    // The first case is bound to true and the second to false, whatever ranges
                    // they held before.
                    if (structure.NestedDiagrams.Count > 0)
                    {
                        ((CaseDiagram)structure.NestedDiagrams[0]).Ranges = new List<DataRange>() { DataRange.CreateSingleValueRange(true) };
                    }
                    if (structure.NestedDiagrams.Count > 1)
                    {
                        ((CaseDiagram)structure.NestedDiagrams[1]).Ranges = new List<DataRange>() { DataRange.CreateSingleValueRange(false) };
                    }
                    // Example: with four cases, cases 2 and 3 each get a single "Unused" string
                    // range, because a boolean selector has only two values.
                    if (structure.NestedDiagrams.Count > 2)
                    {
                        for (int i = 2; i < structure.NestedDiagrams.Count; i++)
                        {
                            ((CaseDiagram)structure.NestedDiagrams[i]).Ranges = new List<DataRange>() { DataRange.CreateSingleValueRange("Unused") };
                        }
                    }
                }
            }
        }

		///<inheritdoc/>
		public ConfigurableCaseStructureRule() : base()
		{
			// Builds the parameter x for the lambda stored in _selectorTypeExpression.
			var parmx = Expression.Parameter(typeof(ConfigurableCaseStructure), "x");
			// The property is resolved through the parameterless get_SelectorType getter on
			// CaseStructure. This gives x.SelectorType typed as IDataType, the form that
			// PropertyChanges expects.
			_selectorTypeExpression = Expression.Lambda<Func<ConfigurableCaseStructure, IDataType>>(Expression.Property(parmx, typeof(CaseStructure).GetMethod("get_SelectorType", new Type[] { })), new ParameterExpression[] { parmx });
		}

    }
}

/*
 * Keeps constants that are docked to node terminals attached to those terminals as diagram
 * transactions are processed, by running at the final level for diagram documents. Execute tests
 * each transaction item against a fixed sequence of change kinds and returns after the first
 * match. The handled changes are node bounds, hotspot and owner changes, added children, wire
 * terminal changes, terminal direction, usage and connection changes. Depending on the case it
 * redocks, resizes, undocks or deletes the constant and its wire, or moves them to another
 * diagram. Removing or adding wire terminals enlists a non-persisted DockedConstantDeletion item,
 * which Execute later receives and resolves through DeleteDockedConstantAndWireOrRedock. The class
 * also adds docked constants and their wires to any selection containing their node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This batch rule ensures that the mapping between constants and the nodes (wires to nodes) they
    /// are attached to is maintained across move, copy and paste.
    /// </summary>
    public class DockedConstantBatchRule : BatchRule, IProvideModelElementSelection
    {
        /// <summary>
        /// Assigned once in the static constructor and publicly readable; nothing else in this
        /// class reads it.
        /// </summary>
        public static readonly string DockedConstantsOperationTagName;
        /// <summary>
        /// Built once and reused by every Execute call, so that AsPropertyChange can recognise
        /// changes to a terminal's Direction property.
        /// </summary>
        private static readonly Expression<Func<WireableTerminal, NationalInstruments.SourceModel.Direction>> _directionExpression;

        static DockedConstantBatchRule()
        {
            var x = Expression.Parameter(typeof(WireableTerminal), "x");
            // The getter is looked up on Terminal by reflection and applied to a WireableTerminal
            // parameter; if the lookup or the type match failed, the expression factory would
            // throw and the static constructor would leave the type unusable.
            var directionPropertyGetter = typeof(Terminal).GetMethod("get_Direction");
            _directionExpression =
                Expression.Lambda<Func<WireableTerminal, NationalInstruments.SourceModel.Direction>>(
                    Expression.Property(
                        x,
                        directionPropertyGetter
                    ), x
                );

            DockedConstantsOperationTagName = "DockedConstantsOperation";
        }

        /// <summary>
        /// Override to indicate that the rule should be invoked at certain points in certain kinds of documents.
        /// </summary>
        /// <param name="context">Context in which this rule is being executed.</param>
        /// <returns>Levels at which the rule should be executed.</returns>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            // Only diagram-rooted transactions, or ones with no root set, get this rule, and then
            // only at the Final level.
            if (context.IsRootElementUnsetOrMatches<Diagram>())
            {
                return ModelBatchRuleExecuteLevels.Final;
            }
            return ModelBatchRuleExecuteLevels.None;
        }

        /// <summary>
        /// Perform the work for testing the given element.
        /// </summary>
        /// <param name="item">Transaction item to test</param>
        /// <param name="context">The context the rule is running in</param>
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // When any wireable's bounds change, each of its terminals is redocked so constants
            // follow the node; RedockConstants itself skips literals.
            var boundsChange = item.AsBoundsChange<Wireable>();
            if (boundsChange.IsValid)
            {
                RedockConstants(boundsChange.TargetElement);
                return;
            }

            var hotspotTerminalChange = item.AsTerminalHotspotChange<WireableTerminal>();
            // Only input terminals are considered, matching the input-side terminal that
            // DeleteDockedConstantAndWireOrRedock docks constants against.
            if (hotspotTerminalChange != null && hotspotTerminalChange.Direction == NationalInstruments.SourceModel.Direction.Input)
            {
                RedockConstant(hotspotTerminalChange);
                return;
            }

            var diagramChange = item.AsOwnerChange<Wireable, Diagram>();
            // Only a move between diagrams is handled here; other owner changes of wireables on
            // diagrams fall through to the later checks.
            if (diagramChange.IsValid && diagramChange.ChangeType == OwnerComponentChangeType.Reparented)
            {
                ReparentDockedConstants(diagramChange.Component, diagramChange.OldOwner, diagramChange.NewOwner);
                return;
            }

            var ownerTransaction = item as OwnerComponentTransactionItem;
            // Any ChildAdded owner item returns here, whether or not its target is a docked
            // literal, so the wire-terminal checks below never see such items.
            if (ownerTransaction != null && ownerTransaction.ChangeType == OwnerComponentChangeType.ChildAdded)
            {
                var constant = ownerTransaction.TargetElement as Literal;
                if (constant != null && constant.IsDocked)
                {
                    // A newly added docked constant is forced to a fixed 12 wide by 9 high.
                    constant.Height = 9f;
                    constant.Width = 12f;
                }

                return;
            }

            var wireTerminalOwnerChange = item.AsOwnerChange<WireTerminal, Wire>();
            if (wireTerminalOwnerChange.IsValid)
            {
                if (wireTerminalOwnerChange.ChangeType == OwnerComponentChangeType.ChildDeleted)
                {
                    // Under a Replace tag the cleanup is done immediately: if the wire has a
                    // docked constant and now connects to exactly one wireable, the constant is
                    // undocked and the hidden wire is shown again.
                    if (context.HasTag(ReplaceTag.ReplaceTagName))
                    {
                        var associatedWire = wireTerminalOwnerChange.OldOwner;
                        Literal dockedConstant = associatedWire.GetConnectedDockedConstant();

                        if (dockedConstant != null
                            && associatedWire.ConnectedWireables.HasExactly(1))
                        {
                            dockedConstant.UndockConstantTransacted();
                            associatedWire.Visible = true;
                        }
                    }
                    else
                    {
                        // Without a Replace tag the cleanup is deferred by enlisting a dummy item,
                        // which comes back through Execute and reaches the final else branch.
                        this.EnlistDummyDockedTerminalChangeTransaction(wireTerminalOwnerChange.OldOwner);
                    }
                }

                // Adding an output-direction terminal gives the wire a new end, so its docked
                // constants are re-evaluated through the same deferred item.
                if (wireTerminalOwnerChange.ChangeType == OwnerComponentChangeType.ChildAdded
                    && wireTerminalOwnerChange.Component.Direction == NationalInstruments.SourceModel.Direction.Output)
                {
                    this.EnlistDummyDockedTerminalChangeTransaction(wireTerminalOwnerChange.NewOwner);
                }

                // When a wiring gesture ends and the wire has more than one input terminal, each
                // docked literal reached through those terminals is undocked. Redocking in
                // DeleteDockedConstantAndWireOrRedock requires a wire with exactly two terminals.
                if (wireTerminalOwnerChange.ChangeType == OwnerComponentChangeType.ChildAdded
                    && context.Tags.OfType<EndWiringTransactionTag>().Any())
                {
                    var wire = wireTerminalOwnerChange.NewOwner;
                    if (wire != null && wire.InputTerminals.Count() > 1)
                    {
                        foreach (var inputTerminal in wire.InputTerminals)
                        {
                            Literal literal = inputTerminal.ConnectedWireableTerminal?.Wireable as Literal;
                            if (literal != null && literal.IsDocked)
                            {
                                literal.UndockConstantTransacted();
                            }
                        }
                    }
                }

                return;
            }

            var propChange = item.AsPropertyChange(_directionExpression);

            // Only a flip from Input to Output is handled; the reverse change or any other value
            // pair falls through.
            if (propChange.IsValid
                && propChange.OldValue == NationalInstruments.SourceModel.Direction.Input && propChange.NewValue == NationalInstruments.SourceModel.Direction.Output)
            {
                WireableTerminal terminal = propChange.TargetElement;
                // On a method call the constant is only undocked, keeping it on the diagram; on
                // any other connectable the constant and its wire are both deleted.
                if (terminal != null && terminal.Connectable is MethodCall)
                {
                    WireableTerminal otherSrc = propChange.TargetElement.GetOppositeTerminal();
                    if (otherSrc != null)
                    {
                        (otherSrc.Wireable as Literal)?.UndockConstantTransacted();
                    }
                }
                else
                {
                    Wire wire = propChange.TargetElement.ConnectedWire;
                    if (wire != null)
                    {
                        this.DeleteDockedConstantAndWire(wire);
                    }
                }

                return;
            }

            var terminalUsageChange = item.AsPropertyChange<NodeTerminal, NationalInstruments.CommonModel.TerminalUsage>("Usage");

            if (terminalUsageChange.IsValid
                && terminalUsageChange.NewValue == NationalInstruments.CommonModel.TerminalUsage.SourceConstant)
            {
                var constant = terminalUsageChange.TargetElement.GetOppositeTerminal()?.Owner as Literal;
                if (constant != null)
                {
                    constant.UndockConstantTransacted();
                }

                return;
            }

            var connectedTerminalChange = item.AsPropertyChange<NodeTerminal, WireTerminal>("ConnectedTerminal");
            if (connectedTerminalChange.IsValid && connectedTerminalChange.NewValue == null)
            {
                var constant = connectedTerminalChange.TargetElement.Owner as Literal;
                // The constant is undocked only if its output is no longer connected and it still
                // has an owner, so constants already removed from the diagram are left alone.
                if (constant != null && constant.OutputTerminal.Connected == false && constant.HasOwner)
                {
                    constant.UndockConstantTransacted();
                }

                return;
            }

            // This is hacky.
            // Out of necessity we need to check if the "ConnectedTerminal" changed before and after a transaction and they were not null;
            //      this indicates a user undo or redo operation.
            // If this is an undo operation, re-dock the already-docked constant to the end of the connected wire
            var nullableConnectedTerminalChange = item.AsPropertyChange<WireTerminal, WireableTerminal>("ConnectedTerminal");
            // This branch needs both a previous connection and a Replace tag; the constant at the
            // newly connected terminal is redocked if docking is still allowed there, otherwise
            // undocked. When the new value is null, nothing is done.
            if (nullableConnectedTerminalChange.IsValid && nullableConnectedTerminalChange.OldValue != null
                && context.HasTag(ReplaceTag.ReplaceTagName)) //for non-batch BD editing, we get a Replace tag and, repopulate, and use this approach
            {
                if (nullableConnectedTerminalChange.NewValue != null)
                {
                    var docked = nullableConnectedTerminalChange.NewValue.GetConnectedDockedConstant();
                    if (docked != null)
                    {
                        if (docked.OutputTerminal.CanDockConstantToNode(nullableConnectedTerminalChange.NewValue, true))
                        {
                            docked.SetDockedBounds(nullableConnectedTerminalChange.NewValue);
                        }
                        else
                        {
                            docked.UndockConstantTransacted();
                        }
                    }
                }
            }
            else 
            {
                // undocking/redocking constants on diagram side for non-batch, cloned BD Editors
                DockedConstantDeletion dummyTransaction = this.GetDummyTransactionForDockedConstantTerminalChange(item);
                // Only the dummy items enlisted by EnlistDummyDockedTerminalChangeTransaction
                // yield a non-null value here; all other unmatched items end with no action.
                if (dummyTransaction != null)
                {
                    this.DeleteDockedConstantAndWireOrRedock(dummyTransaction.Constant, dummyTransaction.Wire);
                }
            }
        }

        private void DeleteDockedConstantAndWire(Wire wire)
        {
            Literal constant = wire.GetConnectedDockedConstant();

            // Nothing is deleted unless the wire actually carries a docked constant; the wire is
            // deleted before the constant.
            if (constant != null)
            {
                wire.Delete();
                constant.Delete();
            }
        }

        private void DeleteDockedConstantAndWireOrRedock(Literal constant, Wire wire)
        {
            // Both halves of the dummy item must be present; otherwise the item is ignored.
            if (constant != null && wire != null)
            {
                NodeTerminal constantOutput = constant.OutputTerminal;
                WireableTerminal srcTerm = constantOutput.GetNodeInputTerminal();

                if (srcTerm != null)
                {
                    NationalInstruments.Core.Log.Assert(2282622981u, constantOutput.ConnectedWire == wire, "The wire in the transaction does not match the wire the constant is wired to.");

                    // Redocking requires a plain two-ended wire whose other end is not itself a
                    // literal; the wire is then hidden so only the docked constant shows. Any
                    // other shape undocks the constant and leaves the wire as it is.
                    if (wire.Terminals.Count() == 2 && // Only connect to wire with two terminals
                            !(srcTerm.Owner is Literal)) // Don't allow second constant
                    {
                        constant.SetDockedBounds(srcTerm);

                        wire.Visible = false;
                    }
                    else
                    {
                        constant.UndockConstantTransacted();
                    }
                }
                else
                {
                    // With no node input terminal left to dock to, the constant and its wire are
                    // both removed.
                    constant.Delete();
                    wire.Delete();
                }
            }
        }

        private void EnlistDummyDockedTerminalChangeTransaction(Wire wire)
        {
            // Some transactions will clear docked constants by setting a nulls, not changing the direction.
            // This method will clear up after those operations
            //
            // If a wire is removed from a terminal, this means there is no docked constant there. This
            // transaction will look at wires and remove constants that are (invalidly) docked to those wires.
            foreach (var literal in wire.ConnectedWireables.OfType<Literal>())
            {
                // One item is enlisted per docked literal on the wire, each with its own
                // DockedConstantDeletion carried as the item's old value, which
                // GetDummyTransactionForDockedConstantTerminalChange reads back.
                if (literal.IsDocked)
                {
                    // We use a dummy constant so this transaction item gets it's own element,
                    // otherwise a duplicate may be detected and combined.
                    wire.TransactionRecruiter.EnlistNonPersistedEditorChange
                        (
                            "DockedConstantTerminalChange",
                            new DockedConstantDeletion(literal, wire),
                            null
                        );
                }
            }
        }

        private DockedConstantDeletion GetDummyTransactionForDockedConstantTerminalChange(TransactionItem transaction)
        {
            var propTI = transaction as PropertyTransactionItem;
            // Any item that is not a property item carrying the dummy name yields null, which
            // makes the caller do nothing.
            if (propTI == null || propTI.PropertyName != "DockedConstantTerminalChange")
            {
                return null;
            }

            return propTI.OldValue as DockedConstantDeletion;
        }

        private void ReparentDockedConstants(Wireable node, Diagram oldOwner, Diagram newOwner)
        {
            if (node != null)
            {
                // A docked literal is pulled onto the diagram of the node it feeds, together with
                // its wire, and then redocked; the Contains checks keep either element from being
                // added twice.
                if (node is Literal litNode)
                {
                    if (litNode.IsDocked)
                    {
                        // Add the constant to the diagram
                        WireableTerminal srcTerm = litNode.OutputTerminal.GetNodeInputTerminal();
                        Diagram srcDiagram = srcTerm?.Wireable?.OwningDiagram;
                        if (srcDiagram != null
                            && litNode.OwningDiagram != srcDiagram)
                        {
                            if (!srcDiagram.Children.Contains(litNode))
                            {
                                srcDiagram.AddChild(litNode);
                            }

                            Wire newWire = litNode.OutputTerminal.ConnectedWire;
                            if (!srcDiagram.Children.Contains(newWire))
                            {
                                srcDiagram.AddChild(newWire);
                            }

                            RedockConstant(srcTerm);
                        }
                    }
                }
                else
                {
                    // For a non-literal node, each docked constant still owned by the old diagram
                    // follows the node to the new one, and its wire follows only if it was also
                    // still on the old diagram.
                    foreach (WireableTerminal terminal in node.Terminals)
                    {
                        Literal constant = terminal.GetConnectedDockedConstant();
                        if (constant != null && constant.Owner == oldOwner)
                        {
                            newOwner.AddChild(constant);

                            if (terminal.ConnectedWire.Owner == oldOwner)
                            {
                                newOwner.AddChild(terminal.ConnectedWire);
                            }
                        }
                    }
                }
            }
        }

        private void RedockConstants(Wireable node)
        {
            // Literals are skipped because only the node that a constant docks to carries the
            // terminals to redock against.
            if (node != null && node as Literal == null)
            {
                foreach (WireableTerminal terminal in node.Terminals)
                {
                    this.RedockConstant(terminal);
                }
            }
        }

        private void RedockConstant(WireableTerminal terminal)
        {
            if (terminal != null)
            {
                // Terminals with no docked constant are left untouched.
                Literal constant = terminal.GetConnectedDockedConstant();
                if (constant != null)
                {
                    constant.SetDockedBounds(terminal);
                }
            }
        }

        #region IProvideModelElementSelection Members

        public void AddToSelection(ElementSelection selection)
        {
            // Additions are collected first and appended after the loop, so the collection being
            // enumerated is not changed during iteration.
            List<Element> associatedElements = new List<Element>();

            foreach (Element elementIter in selection.SelectedElements)
            {
                Wireable wbl = elementIter as Wireable;

                if (wbl != null)
                {
                    foreach (WireableTerminal terminal in wbl.Terminals)
                    {
                        // Each docked constant is added together with the wire linking it to the
                        // terminal, so moving or copying the node carries both.
                        Literal constant = terminal.GetConnectedDockedConstant();
                        if (constant != null)
                        {
                            associatedElements.Add(constant);
                            associatedElements.Add(terminal.ConnectedWire);
                        }
                    }
                }
            }

            selection.SelectedElements.AddRange(associatedElements);
        }

        #endregion

    }

    /// <summary>
    /// Helper class that is used for transaction purposes.
    /// </summary>
    internal sealed class DockedConstantDeletion
    {
        /// <summary>
        /// An immutable pair set once in the constructor; a fresh instance per enlisted item keeps
        /// each dummy item distinct.
        /// </summary>
        public Literal Constant { get; private set; }
        public Wire Wire { get; private set; }

        public DockedConstantDeletion(Literal constant, Wire wire)
        {
            this.Constant = constant;
            this.Wire = wire;
        }
    }
}

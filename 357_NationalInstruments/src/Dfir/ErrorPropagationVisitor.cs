using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    // This visitor will set an error on a node if there
    // is an error on any of its terminals or any error
    // within its contents, e.g. an error on a node in
    // a diagram and the parent structure will also
    // be marked as having an error, so that we don't
    // need to search down into a structure's child nodes
    // to know if something is broken.
    internal sealed class ErrorPropagationVisitor : NodeVisitor
    {
        /// <summary>
        /// Defaults the threshold to Error, so warnings and information alone do not make
        /// HasAnyMessages return true.
        /// </summary>
        internal ErrorPropagationVisitor(DfirRoot graphRoot)
            : this(graphRoot, MessageSeverity.Error) { }

        /// <summary>
        /// A null severity means any message at all counts for HasAnyMessages.
        /// </summary>
        internal ErrorPropagationVisitor(DfirRoot graphRoot, MessageSeverity? severity)
        {
            GraphRoot = graphRoot;
            // Each visitor gets its own attribute slot, so its results never mix with those of
            // another visitor on the same graph.
            SomeErrorInThisNodeOrChildrenToken = graphRoot.CreateAttributeToken<MessageSeverity?>();
            MessageSeverityToCheckFor = severity;
        }

        private AttributeToken<MessageSeverity?> SomeErrorInThisNodeOrChildrenToken { get; set; }
        private MessageSeverity? MessageSeverityToCheckFor { get; set; }
        private DfirRoot GraphRoot { get; set; }


        // - stores (or) an "error" within this node or any of its children
        // The "error" will actually store the MessageSeverity of the message, and "clears" it if there is no message on
        // this node or any of its children.
        private void AddToErrorsForNode(Node node, MessageSeverity? severity)
        {
            MessageSeverity? childrenErrors = CheckErrorsForNodeOrChildren(node);
            MessageSeverity? combined = MaxSeverity(severity, childrenErrors);
            // Merges with the stored value rather than replacing it, so the value can only rise
            // until ClearPropagatedErrors resets it.
            node.SetAttribute(SomeErrorInThisNodeOrChildrenToken, combined);
        }

        // Returns
        // One of the following
        // - null: NoErrors
        // - MessageSeverity.Information
        // - MessageSeverity.Warning
        // - MessageSeverity.Error
        private MessageSeverity? CheckErrorsForNodeOrChildren(Node node)
        {
            return node.GetAttribute(SomeErrorInThisNodeOrChildrenToken);
        }

        private void ClearPropagatedErrors(Node node)
        {
            node.SetAttribute(SomeErrorInThisNodeOrChildrenToken, null);
        }

        // Returns true if the given graph has any messages
        // Does not store anything
        public static bool IsBroken(DfirRoot dfirRoot)
        {
            ErrorPropagationVisitor visitor = new ErrorPropagationVisitor(dfirRoot);
            // Uses the Error threshold, so a graph with only warnings is not reported as broken.
            return visitor.HasAnyMessages();
        }

        public bool HasAnyMessages()
        {
            MessageSeverity? highestMessageSeverity = HighestMessageSeverity();
            if (!highestMessageSeverity.HasValue)
            {
                return false;
            }
            else if (!MessageSeverityToCheckFor.HasValue)
            {
                return true;
            }
            else
            {
                // Relies on the enum order Information < Warning < Error, so with a Warning
                // threshold an Error also counts.
                return highestMessageSeverity >= MessageSeverityToCheckFor;
            }
        }

        //Propagate diagram messages and return highest severity with main DfirRoot
        public MessageSeverity? HighestMessageSeverity()
        {
            // Must run first: it clears the root's stored value, which would wipe out the data
            // item and non-diagram node severities if they were added before it.
            VisitStructure(GraphRoot);
            PropagateDataItemMessagesToDfirRoot();
            PropagateNonDiagramNodeMessagesToDfirRoot();
            return CheckErrorsForNodeOrChildren(GraphRoot);
        }

        // Data Item Messages at the top level of a DfirRoot will not get propagated by the VisitStructure method, and need to be handled separately.
        private void PropagateDataItemMessagesToDfirRoot()
        {
            IEnumerable<MessageSeverity?> dataItemMessageSeverities = GraphRoot.DataItems.Select(item => item.HighestMessageSeverity());
            // An empty sequence yields null, which leaves the root's stored value unchanged.
            AddToErrorsForNode(GraphRoot, dataItemMessageSeverities.MaxOrDefault(null));
        }

        //The VisitStructure method will start visiting nodes after the current non-diagram node and it will propagate
        //messages to main DfirRoot except for the ones that belongs to current or other non-diagram nodes.
        //(e.g. current node is a structure and it is collapsed in the diagram. Collapsed structure does not have target DiagramNode and
        //because of that, VisitNode will not be able to propagate error messages to main DfirRoot for current structure)
        private void PropagateNonDiagramNodeMessagesToDfirRoot()
        {
            IEnumerable<MessageSeverity?> nonDiagramNodeMessageSeverities = GraphRoot.GetAllNonDiagramNodes().Select(node => node.HighestMessageSeverity());
            // Collapsed structures have no target diagram node, so their messages reach the root
            // only through this step.
            AddToErrorsForNode(GraphRoot, nonDiagramNodeMessageSeverities.MaxOrDefault(null));
        }

        private static MessageSeverity? CalculateWhetherNodeOrTerminalsHaveErrors(Node node, bool visitTerminals)
        {
            IEnumerable<MessageSeverity?> severities = Enumerable.Empty<MessageSeverity?>();
            if (visitTerminals)
            {
                severities = node.Terminals.Select(t => t.HighestMessageSeverity());
            }
            // The node's own messages are always included; terminals are scanned only when
            // visitTerminals is true.
            severities = severities.Append(node.HighestMessageSeverity());
            MessageSeverity? combined = severities.MaxOrDefault(null);
            return combined;
        }

        protected override void VisitDiagram(Diagram diagram)
        {
            // Clearing first matters because AddToErrorsForNode merges, so a stale severity from
            // an earlier pass would otherwise survive.
            ClearPropagatedErrors(diagram);

            // calculate error's
            MessageSeverity? childErrors = null;
            foreach (Node node in diagram.Nodes)
            {
                // Each child must be visited before its stored value is read, or the value from a
                // previous pass would be used.
                node.AcceptVisitor(this);
                childErrors = MaxSeverity(childErrors, CheckErrorsForNodeOrChildren(node));
            }

            // propagate error's to diagram
            childErrors = MaxSeverity(childErrors, CalculateWhetherNodeOrTerminalsHaveErrors(diagram, false));
            AddToErrorsForNode(diagram, childErrors);
        }

        protected override void VisitNode(Node node)
        {
            ClearPropagatedErrors(node);

            // Plain nodes have no children, so their own messages and their terminals' messages
            // are the full result.
            MessageSeverity? combined = CalculateWhetherNodeOrTerminalsHaveErrors(node, true);

            AddToErrorsForNode(node, combined);
        }

        protected override void VisitStructure(Structure structure)
        {
            // Border nodes and diagrams are both children here; each is visited and then folded
            // into the structure's severity.
            ClearPropagatedErrors(structure);

            MessageSeverity? childErrors = null;
            foreach (BorderNode bn in structure.BorderNodes)
            {
                bn.AcceptVisitor(this);
                childErrors = MaxSeverity(childErrors, CheckErrorsForNodeOrChildren(bn));
            }

            foreach (Diagram diagram in structure.Diagrams)
            {
                diagram.AcceptVisitor(this);
                childErrors = MaxSeverity(childErrors, CheckErrorsForNodeOrChildren(diagram));
            }

            // Terminals are not scanned here, only the structure's own messages.
            childErrors = MaxSeverity(childErrors, CalculateWhetherNodeOrTerminalsHaveErrors(structure, false));
            AddToErrorsForNode(structure, childErrors);
        }

        protected override void VisitDisableStructure(DisableStructure disableStructure)
        {
            ClearPropagatedErrors(disableStructure);

            MessageSeverity? errors = null;

            // we can't determine what is true/enabled frame at edit time, so check if any of them are valid
            if (disableStructure.ActiveFrame != null)
            {
                // Without an active frame, border nodes and frames are skipped and only the
                // structure's own messages count.
                foreach (BorderNode bn in disableStructure.BorderNodes)
                {
                    // scan for errors on any visible/enabled border node halves/terminals, mark any severity that we find
                    MessageSeverity? childErrors = CalculateWhetherNodeOrTerminalsHaveErrors(bn, false);
                    // Only the active frame's inner terminal and outer terminal 0 are checked, so
                    // messages on other frames' halves are ignored.
                    Terminal innerT = bn.GetInnerTerminal(disableStructure.ActiveFrame.FrameIndex, 0);
                    childErrors = MaxSeverity(childErrors, innerT.HighestMessageSeverity());
                    Terminal outerT = bn.GetOuterTerminal(0);
                    childErrors = MaxSeverity(childErrors, outerT.HighestMessageSeverity());

                    // propagate error's to the border node
                    AddToErrorsForNode(bn, childErrors);

                    // we've determined what the worst messages from all the border nodes were, add them to the struct severity
                    errors = MaxSeverity(errors, childErrors);
                }

                // scan the active frame for any child node errors, and mark them on the struct
                Diagram activeDiagram = disableStructure.ActiveFrame.Diagram;
                // Only the active frame is visited; the other frames keep whatever value they held
                // before.
                activeDiagram.AcceptVisitor(this);
                errors = MaxSeverity(errors, CheckErrorsForNodeOrChildren(activeDiagram));
            }

            // scan for any terminal errors on the struct (collapsed terminal units)
            errors = MaxSeverity(errors, CalculateWhetherNodeOrTerminalsHaveErrors(disableStructure, false));

            // finally, mark the complete set of severity's on the disable struct itself
            AddToErrorsForNode(disableStructure, errors);
        }

        private static MessageSeverity? MaxSeverity(MessageSeverity? a, MessageSeverity? b)
        {
            if (!a.HasValue)
            {
                return b;
            }
            else if (!b.HasValue)
            {
                return a;
            }
            else
            {
                // On a tie either value is the same, so a is returned.
                return a >= b ? a : b;
            }
        }

        protected override void VisitDfirRoot(DfirRoot dfirRoot)
        {
            // Runs the whole pass from the root; the result is dropped because the stored
            // attributes are what matter.
            HasAnyMessages();
        }

        protected override void VisitWire(Wire wire)
        {
            ClearPropagatedErrors(wire);

            // Terminals are not scanned, so only messages on the wire itself count.
            MessageSeverity? combined = CalculateWhetherNodeOrTerminalsHaveErrors(wire, false);

            AddToErrorsForNode(wire, combined);
        }
    }
}

using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Used to transmit data between two different diagrams.
    /// </summary>
    public sealed class Wire : Node
    {
        /// <summary>
        /// Constructs a Wire structure
        /// </summary>
        /// <param name="parentDiagram">Diagram containing this wire.</param>
        private Wire(Diagram parentDiagram, IList<Terminal> terminals)
            : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // Guards the loop below; the public List overload does not check terminals itself, so
            // a null list is caught only here.
            Verifier.VerifyArgumentIsNotNull(terminals, "terminals");
            foreach(Terminal t in terminals)
            {
                // Each wire terminal takes the opposite direction of the terminal it joins, so a
                // node's output becomes this wire's input (its source) and a node's input becomes
                // a sink.
                Terminal newInput = CreateTerminal(Terminal.InvertDirection(t.Direction), t.DataType);
                newInput.ConnectTo(t);
            }
        }

        /// <summary>
        /// Copy constructor; all terminal copying is left to the base class and copyInfo.
        /// </summary>
        private Wire(Diagram newParentDiagram, Wire nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/CopyNodeInto[@name='Construct']/*" />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Diagram; any other node type throws InvalidCastException.
            Wire newWire = new Wire((Diagram)newParentNode, this, copyInfo);
            return newWire;
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/CausesRuntimeSideEffects[@name='Usage']/*" />
        public override bool CausesRuntimeSideEffects
        {
            get { return false; }
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/CausesVIInvariantSideEffects[@name='Usage']/*" />
        public override bool CausesVIInvariantSideEffects
        {
            get { return false; }
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/IsYielding[@name='Usage']/*" />
        public override bool IsYielding
        {
            get { return false; }
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/ReliesOnRuntimeState[@name='Usage']/*" />
        public override bool ReliesOnRuntimeState
        {
            get { return false; }
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/ReliesOnVIInvariantState[@name='Usage']/*" />
        public override bool ReliesOnVIInvariantState
        {
            get { return false; }
        }

        /// <summary>
        /// List of terminals which are destinations for this wire.
        /// </summary>
        public IEnumerable<Terminal> SinkTerminals
        {
            // Sinks are the wire's output terminals, which includes unconnected branch terminals
            // made by CreateBranch.
            get { return Terminals.Where(Terminal.IsOutput); }
        }

        /// <summary>
        /// A terminal providing data, i.e., a source in the data-flow graph.
        /// </summary>
        public Terminal SourceTerminal
        {
            // Single throws unless exactly one input terminal exists; the constructor makes one
            // per supplied output terminal, so a wire built from several outputs or none fails
            // here.
            get { return Terminals.Single(Terminal.IsInput); }
        }

        /// <summary>
        /// Create wire using terminals.
        /// </summary>
        /// <param name="parentDiagram">Diagram containing this wire.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public static Wire Create(Diagram parentDiagram, List<Terminal> terminals)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new Wire(parentDiagram, terminals);
        }

        /// <summary>
        /// Create wire using terminals.
        /// </summary>
        /// <param name="parentDiagram">Diagram containing this wire.</param>
        public static Wire Create(Diagram parentDiagram, params Terminal[] terminalArray)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // A call with no terminals yields a wire with no source, on which SourceTerminal
            // throws.
            return new Wire(parentDiagram, terminalArray);
        }

        /// <include file="DocExamples.xml" path="DocExample/Node/AcceptVisitor[@name='Usage']/*" />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitWire(this);
        }

        /// <summary>
        /// Creates a branching point for this wire which refers to a different
        /// place in the diagram graph. All of data-flowing on this wire branch
        /// is available for reading at the branched wire's destination.
        /// </summary>
        /// <returns>The output terminal of the branch.</returns>
        public Terminal CreateBranch()
        {
            // The new terminal is unconnected and has no data type set here, unlike terminals made
            // in the constructor.
            return CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Disconnects and removes a given output terminal from the wire 
        /// preserving all other terminals.
        /// </summary>
        /// <param name="outputTerminal">The connected terminal to be removed.</param>
        public void DestroyOutput(Terminal outputTerminal)
        {
            Verifier.VerifyArgumentIsNotNull(outputTerminal, "outputTerminal");

            // Only a detached output may be removed; removing the input or a still-connected sink
            // would leave the graph with a dangling connection.
            if (outputTerminal.IsConnected || !Terminal.IsOutput(outputTerminal))
            {
                throw new InvalidOperationException("Cannot remove connected/non-output Wire terminal.");
            }
            // Checked after the state test, so a connected terminal from another wire reports the
            // connected/non-output error instead.
            if (outputTerminal.ParentNode != this)
            {
                throw new InvalidOperationException("Terminal to be deleted belongs to some other wire.");
            }
            // Removal is by index, so indices of later terminals presumably shift; callers holding
            // indices must refresh them.
            RemoveTerminalAtIndex(outputTerminal.Index);
        }

        /// <summary>
        /// Reorder all terminals on the wire based on <paramref name="reorderedTerminals"/>. Source terminal cannot be reordered.
        /// </summary>
        /// <param name="reorderedTerminals">List of re-ordered terminals. This should exclude source terminal.</param>
        public new void ReorderTerminals(IList<Terminal> reorderedTerminals)
        {
            // Passes through to the base method; the source terminal must be left out of the list.
            base.ReorderTerminals(reorderedTerminals);
        }
    }
}

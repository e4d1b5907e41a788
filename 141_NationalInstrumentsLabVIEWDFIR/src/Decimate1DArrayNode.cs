using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A DECIMATE1DARRAY node is a polymorphic node that resizes the input array by removing elements
    /// to fit the specified length, and enables you to supply a phase.
    /// </summary>
    public sealed class Decimate1DArrayNode : Node
    {
        private Decimate1DArrayNode(Diagram parentDiagram, int numOutputs)
            : base(parentDiagram)
        {
            // Zero outputs are rejected, so the node always has at least one output terminal.
            Verifier.Verify(numOutputs, numOutputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numOutputs");
            
            // The output terminal of this node will be adapt to its type, just like many of the other nodes in this project.
            ArrayInTerminal = CreateTerminal(Direction.Input);

            for (int i = 0; i < numOutputs; i++)
            {
                // Each output is left untyped and takes its type later through adaptation.
                CreateTerminal(Direction.Output);
            }
        }

        private Decimate1DArrayNode(Diagram newParentDiagram, Decimate1DArrayNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Only the input terminal is kept as a property; outputs are found by scanning, so
            // nothing else needs remapping.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
        }

        /// <summary>
        /// Copies the Node into the new parent Node.
        /// </summary>
        /// <param name="newParentNode">The Node where this is to be copied.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new Node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new Decimate1DArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The variable representing the input array whose dimensions are being reduced
        /// based on the length and phase inputs.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// The number of output terminals on this node.
        /// </summary>
        public int NumberOfOutputs { get { return Terminals.Count(Terminal.IsOutput); } }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Creates a polymorphic DECIMATE1DARRAY node that resizes the input array by removing
        /// every nth element until the specified length is met (in order to keep the array size
        /// fixed).
        /// </summary>
        /// <param name="parentDiagram">The Diagram to create the Decimate1DArray node on.</param>
        /// <param name="numOutputs">The number of outputs to create.  Each output terminal creates another node instance
        /// that decimates its own array.  Importantly, each instance that is created gets its own output buffer, so
        /// multiple instances do not stomp each others buffers.</param>
        /// <returns>The created Decimate1DArray node.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "num", Justification = "TODO")]
        public static Decimate1DArrayNode Create(Diagram parentDiagram, int numOutputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new Decimate1DArrayNode(parentDiagram, numOutputs);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitDecimate1DArrayNode(this); }

        /// <summary>
        /// Gets the output terminal at the specified index.  The output terminal will create another instance instance
        /// of decimate that decimates its own array.  Importantly, each instance that is created gets its own output buffer, so
        /// multiple instances do not stomp each others buffers.
        /// </summary>
        /// <param name="index">The index of the terminal to retrieve.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the index is less than zero or greater than the amount of output terminals.</exception>
        /// <returns>The terminal at the specified index.</returns>
        public Terminal GetOutputTerminal(int index)
        {
            // The index counts output terminals only, so index 0 is Terminals[1], which comes
            // after the input array.
            Verifier.Verify(index, index >= 0 && index < NumberOfOutputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            // With three outputs, GetOutputTerminal(2) returns Terminals[3].
            return Terminals.Where(Terminal.IsOutput).ElementAt(index);
        }
    }
}

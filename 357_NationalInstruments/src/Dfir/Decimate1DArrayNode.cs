using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A DIR node which takes a 1D array of data and returns some of its elements to be consumed by other data nodes.
    /// </summary>
    public sealed class Decimate1DArrayNode : Node
    {
        private Decimate1DArrayNode(Diagram parentDiagram, int numberOfOutputs)
            : base(parentDiagram)
        {
            // Zero or negative output counts throw, so the node always has at least one output.
            Verifier.Verify(numberOfOutputs, numberOfOutputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfOutputs");
            // The input is created before any output, so it takes the first terminal slot.
            ArrayInTerminal = CreateTerminal(Direction.Input);

            for (int i = 0; i < numberOfOutputs; i++)
            {
                CreateTerminal(Direction.Output);
            }
        }

        private Decimate1DArrayNode(Diagram newParentDiagram, Decimate1DArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The input terminal is looked up by index in the copied terminal list. This relies on
            // the copy keeping the original terminal order.
            ArrayInTerminal = Terminals[nodeToCopy.ArrayInTerminal.Index];
        }

        /// <summary>
        /// Copies node to new diagram, with terminals taken from copyInfo
        /// </summary>
        /// <param name="newParentNode">Node where node is being copied into</param>
        /// <param name="copyInfo">Copy information about this node</param>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast requires the new parent to be a Diagram.
            return new Decimate1DArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Terminal that is being decimated.
        /// </summary>
        public Terminal ArrayInTerminal { get; private set; }

        /// <summary>
        /// Number of output terminals being created, which will output parts of the array as output
        /// </summary>
        public int NumberOfOutputs
        {
            get
            {
                // This is recounted on every call from OutputTerminals and is not stored.
                return OutputTerminals.Count();
            }
        }

        /// <summary>
        /// Creates a function that will decimate array to be used by input and output terminals
        /// </summary>
        /// <param name="parentDiagram">Parent diagram where function is being created inside</param>
        /// <param name="numberOfOutputs">Number of output terminals to be created</param>
        /// <returns>Newly created DIR function</returns>
        public static Decimate1DArrayNode Create(Diagram parentDiagram, int numberOfOutputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");

            return new Decimate1DArrayNode(parentDiagram, numberOfOutputs);
        }

        /// <summary>
        /// Calls visit on INodeVisitor visitor
        /// </summary>
        /// <param name="visitor">Visitor accepted on this node</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDecimate1DArrayNode(this);
        }

        /// <summary>
        /// Gets an output terminal by index number
        /// </summary>
        /// <param name="index">Index of the output terminal</param>
        /// <returns>Output terminal at index</returns>
        public Terminal GetOutputTerminal(int index)
        {
            // The valid range is 0 to NumberOfOutputs - 1. For example, with 3 outputs the allowed
            // indices are 0, 1 and 2.
            Verifier.Verify(index, index >= 0 && index < NumberOfOutputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            return OutputTerminals.ElementAt(index);
        }
    }
}

/*
 * Represents a node with a variable count of inputs and one cluster-array output. Its terminal
 * layout is fixed at construction: the output terminal comes first and the inputs follow. The copy
 * constructor relies on that layout and finds the output terminal in the copied terminal list by
 * the index it had in the source node.
 */
using System;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node representing a cluster array construction; has a variable number of inputs.
    /// </summary>
    public sealed class BuildClusterArrayNode : Node
    {
        public BuildClusterArrayNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram)
        {
            // Zero or negative counts are rejected, so a newly built node starts with at least one
            // input.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            ClusterArrayOutTerminal = CreateTerminal(Direction.Output);

            for (var i = 0; i < numberOfInputs; ++i)
            {
                CreateTerminal(Direction.Input);
            }
        }

        private BuildClusterArrayNode(Diagram newParentDiagram, BuildClusterArrayNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ClusterArrayOutTerminal = Terminals[nodeToCopy.ClusterArrayOutTerminal.Index];
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildClusterArrayNode((Diagram)newParentNode, this, copyInfo);
        }

        public Terminal ClusterArrayOutTerminal { get; private set; }

        public Terminal GetElementInTerminal(int index)
        {
            // The index counts only input terminals, so 0 is the first input, not the output at
            // Terminals[0].
            return InputTerminals[index];
        }

        public int NumberOfInputs => InputTerminals.Count;

        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBuildClusterArrayNode(this);
        }
    }
}

using System.Linq;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Dfir
{
    public sealed class BuildClusterNode : Node
    {
        private BuildClusterNode(Diagram parentDiagram, int numberOfInputs) : base(parentDiagram)
        {
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            // ClusterOutTerminal relies on this output being the first terminal created, at
            // Terminals[0].
            CreateTerminal(Direction.Output, "output cluster");

            for (var i = 0; i < numberOfInputs; ++i)
            {
                CreateTerminal(Direction.Input, $"element {i}");
            }
        }

        /// <summary>
        /// No state is kept beyond the terminals, and the base copy already handles those.
        /// </summary>
        private BuildClusterNode(Diagram newParentDiagram, BuildClusterNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildClusterNode((Diagram) newParentNode, this, copyInfo);
        }
        
        /// <summary>
        /// Output cluster terminal.
        /// </summary>
        public Terminal ClusterOutTerminal => Terminals[0];

        /// <summary>
        /// Number of input terminals.
        /// </summary>
        public int NumberOfInputs => InputTerminals.Count;

        /// <summary>
        /// Node factory.
        /// </summary>
        public static BuildClusterNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
            return new BuildClusterNode(parentDiagram, numberOfInputs);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBuildClusterNode(this);
        }
        
        /// <summary>
        /// Returns the input terminal taking a value at 'index', where '0'
        /// indicates the terminal added to the node first.
        /// </summary>
        /// <param name="index">The index of the element.</param>
        /// <returns>The input terminal at 'index'</returns>
        public Terminal GetElementInTerminal(int index)
        {
            Verifier.Verify(index, index >= 0 && index < NumberOfInputs, ExceptionGenerator.ArgumentOutOfRange, "index");
            return InputTerminals.ElementAt(index);
        }

    }
}

using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Visitor which calculates the weight of a loop.
    /// </summary>
    public class NodeWeightVisitor : NodeVisitor
    {
        /// <summary>
        /// The weight of a loop.
        /// </summary>
        public int Weight { get; private set; }

        /// <summary>
        /// Resets the weight to zero.
        /// </summary>
        public void ResetWeight()
        {
            // Call this between uses of one visitor; weights otherwise accumulate across every
            // diagram it visits.
            Weight = 0;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="NodeWeightVisitor"/> class.
        /// </summary>
        public NodeWeightVisitor()
        {
            Weight = 0;
        }

        #region VisitMethods

        /// <summary>
        /// Visits a node.
        /// </summary>
        /// <param name="node">The item that is being visited.</param>
        protected override void VisitNode(Node node)
        {
            // Each plain node costs 1, so a diagram of three simple nodes weighs 3.
            Weight += 1;
        }
        /// <summary>
        /// Visits a wire.
        /// </summary>
        /// <param name="wire">The elemnet that is bieng visited.</param>
        protected override void VisitWire(Wire wire)
        {
            // Wires are free; overriding here keeps them from falling through to the one-per-node
            // cost.
            Weight = Weight;
        }
        /// <summary>
        /// Visits a node structure.
        /// </summary>
        /// <param name="structure">The node structure that is bieng visited.</param>
        protected override void VisitStructure(Structure structure)
        {
            // A generic structure weighs the sum of all its diagrams, unlike a case structure,
            // where only one frame runs.
            foreach (var child in structure.Diagrams)
            {
                child.AcceptVisitor(this);
            }
        }

        /// <summary>
        /// Visits a <c>Loop</c>.
        /// </summary>
        /// <param name="loop">The element being visited.</param>
        protected override void VisitLoop(Loop loop)
        {
            // A separate visitor weighs the body so it can be scaled without scaling what this
            // visitor has already counted.
            NodeWeightVisitor visitor = new NodeWeightVisitor();
            loop.Diagram.AcceptVisitor(visitor);
            // A loop body counts ten times over: a loop holding 2 nodes adds 20, and a loop nested
            // in it multiplies by 10 again.
            this.Weight += 10 * visitor.Weight;
        }

        /// <summary>
        /// Visits a <c>CaseStructure</c>.
        /// </summary>
        /// <param name="caseStructure">The element being visited.</param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            // Starts below any real weight so even an all-empty case structure yields 0 rather
            // than staying at -1; with no diagrams at all it would add -1.
            int max_weight = -1;
            var visitor = new NodeWeightVisitor();
            foreach (var child in caseStructure.Diagrams)
            {
                // The shared visitor must be zeroed per frame, otherwise each frame's weight would
                // include all earlier frames.
                visitor.ResetWeight();
                child.AcceptVisitor(visitor);
                if (max_weight < visitor.Weight)
                {
                    max_weight = visitor.Weight;
                }
            }
            // Only the heaviest frame is charged, since at most one case runs per execution;
            // frames weighing 3 and 7 add 7.
            this.Weight += max_weight;
        }

        /// <summary>
        /// Visits a <c>Diagram</c>.
        /// </summary>
        /// <param name="diagram">The element being visited.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            foreach (var child in diagram.Nodes)
            {
                child.AcceptVisitor(this);
            }
        }

        #endregion
    }
}

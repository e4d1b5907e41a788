using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
    /// <summary> This node aggregates an element-by-element comparison of two arrays into a
    /// single Boolean result. It has two Boolean array inputs, the element by element operator
    /// and the element inequality, and one Boolean output, the operator aggregate.
    /// </summary>
    public sealed class ComparisonAggregationNode : Node, ITypePropagationImplementation
    {
        #region Construction
        /// <summary>
        /// Private constructor for node
        /// </summary>
        /// <param name="parentNode">Parent node of this node</param>
        private ComparisonAggregationNode(Node parentNode) :
            base(parentNode)
        {
            //  Create the terminals.
            CreateTerminal(Direction.Input, SolvaNia.BooleanArray1D, "Element by Element Operator");
            CreateTerminal(Direction.Input, SolvaNia.BooleanArray1D, "Element Inequality");
            CreateTerminal(Direction.Output, SolvaNia.Boolean, "operator aggregate");
        }

        /// <summary>
        /// Copy constructor for node
        /// </summary>
        /// <param name="newParentDiagram">The parent diagram of the node to copy. Allows this node to be copied into another diagram</param>
        /// <param name="nodeToCopy">The source node to be used for copying attributes</param>
        /// <param name="copyInfo">Copy info structure passed to all nodes and terminals to be copied</param>
        private ComparisonAggregationNode(Diagram newParentDiagram, ComparisonAggregationNode nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }
        #endregion

        #region Public Properties

        /// <summary> Gets the element by element operator input terminal of the Comparison Aggregation Node </summary>
        /// <returns> Returns the input terminal known as the Element By Element Operator. </returns>
        public Terminal ElementByElementOperationTerminal
        {
            get
            {
                // Terminal indices follow the creation order in the constructor; reordering
                // CreateTerminal calls there would break these accessors.
                return Terminals[0];
            }
        }

        /// <summary> Gets the element inequality input terminal of the Comparison Aggregation Node </summary>
        /// <returns> Returns the input terminal known as the Element Inequality. </returns>
        public Terminal ElementInequalityTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary> Gets the output terminal of the Comparison Aggregation Node </summary>
        /// <returns> Returns the output terminal for the Comparison Aggregation Node. </returns>
        public Terminal OperatorAggregateTerminal
        {
            get
            {
                return Terminals[2];
            }
        }
        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creates a new Comparison Aggregation Node.
        /// </summary>
        /// <param name="parentNode">Parent node of this node.</param>
        /// <returns>A new ComparisonAggregationNode.</returns>
        public static ComparisonAggregationNode Create(Node parentNode)
        {
            return new ComparisonAggregationNode(parentNode);
        }
        #endregion

        #region ITypePropagationImplementation Members
        /// <exclude/>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Input types are pulled as they arrive, but the output is always Boolean whatever the
            // inputs carry.
            SemanticAnalysisTools.PullInputTypes(this);

            OperatorAggregateTerminal.DataType = SolvaNia.Boolean;

            // Type propagation here is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
        #endregion

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy constructor rebuilds terminals through the base copy, so the index-based
            // accessors stay valid on the copy.
            return new ComparisonAggregationNode((Diagram)newParentNode, this, copyInfo);
        }
    }
}

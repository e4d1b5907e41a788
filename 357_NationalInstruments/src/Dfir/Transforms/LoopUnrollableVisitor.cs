using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// A node visitor which determines if a loop can be unrolled.
    /// </summary>
    public class LoopUnrollableVisitor : NodeVisitor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoopUnrollableVisitor"/> class.
        /// </summary>
        public LoopUnrollableVisitor()
        {
            // Every visit starts optimistic and only ever downgrades the strategy, so a fresh
            // visitor permits a plain unroll until some node rules it out.
            Strategy = UnrollingStrategy.PlainUnroll;
        }

        /// <summary>
        /// Gets the <c>UnrollingStrategy</c> to be used.
        /// </summary>
        public UnrollingStrategy Strategy { get; private set; }

        /// <summary>
        /// Resets the <c>UnrollingStrategy</c> to be the default value which is <see cref="UnrollingStrategy.PlainUnroll"/>.
        /// </summary>
        public void ResetStrategy()
        {
            // Call this before reusing one visitor on another loop, because a None left over from
            // the previous loop would short-circuit every later visit.
            Strategy = UnrollingStrategy.PlainUnroll;
        }

        #region Unsupported Node types

        /// <summary>
        /// Visits a node.
        /// </summary>
        /// <param name="node">The item that is being visited.</param>
        protected override void VisitNode(Node node)
        {
            // None is terminal: once reached, nothing may raise it back, so later nodes are not
            // even inspected.
            if (Strategy == UnrollingStrategy.None)
            {
                return;
            }

            // Only non-functional nodes block unrolling here; a functional node leaves the current
            // strategy untouched, including an earlier UnrollIntoFrames.
            if (!RuntimeBehaviorFlagsExtensions.IsFunctional(node.RuntimeBehavior))
            {
                Strategy = UnrollingStrategy.None;
            }
        }

        /// <summary>
        /// Visits a node structure.
        /// </summary>
        /// <param name="structure">The node structure that is being visited..</param>
        protected override void VisitStructure(Structure structure)
        {
            // Any nested structure other than a case structure rules out unrolling; case
            // structures have their own override below and are walked into instead.
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a block diagram.
        /// </summary>
        /// <param name="diagram">The block diagram that is being visited.</param>
        protected override void VisitDiagram(Diagram diagram)
        {
            // Stops early so a diagram under an already rejected loop is not walked at all.
            if (Strategy == UnrollingStrategy.None)
            {
                return;
            }
            foreach (var child in diagram.Nodes)
            {
                child.AcceptVisitor(this);
                // Checked after each child so the walk ends at the first node that forbids
                // unrolling rather than visiting the rest of the diagram.
                if (Strategy == UnrollingStrategy.None)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Visits a case structure.
        /// </summary>
        /// <param name="caseStructure">The CaseStructure that is being visited.</param>
        protected override void VisitCaseStructure(CaseStructure caseStructure)
        {
            if (Strategy == UnrollingStrategy.None)
            {
                return;
            }
            // Every case diagram must allow unrolling; one frame that forbids it rejects the whole
            // case structure.
            foreach (var diagram in caseStructure.Diagrams)
            {
                diagram.AcceptVisitor(this);
                if (Strategy == UnrollingStrategy.None)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Visits a data accessor.
        /// </summary>
        /// <param name="dataAccessor">The data accessor that is being visited.</param>
        protected override void VisitDataAccessor(DataAccessor dataAccessor)
        {
            // The None check comes first so a data accessor cannot lift a rejected loop back to
            // UnrollIntoFrames.
            if (Strategy == UnrollingStrategy.None)
            {
                return;
            }
            // This looping relationship should be statically known so we can unroll the loop but not the body.  This
            // causes the acceptor to be able to access the value by index without conflicting with another instance of
            // that access.
            Strategy = UnrollingStrategy.UnrollIntoFrames;
        }

        /// <summary>
        /// Visits an <c>AddArrayElementsPrimitive</c>.
        /// </summary>
        /// <param name="addArrayElementsPrimitive"> The object being visited.</param>
        protected override void VisitAddArrayElementsPrimitive(AddArrayElementsPrimitive addArrayElementsPrimitive)
        {
            // This and the array primitives and array nodes that follow reject unrolling
            // unconditionally, whatever strategy was reached before.
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>AndArrayElementsPrimitive</c>.
        /// </summary>
        /// <param name="andArrayElementsPrimitive">The object being visited.</param>
        protected override void VisitAndArrayElementsPrimitive(AndArrayElementsPrimitive andArrayElementsPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>ArrayMaxAndMinPrimitive</c>.
        /// </summary>
        /// <param name="arrayMaxAndMinPrimitive">The object being visited.</param>
        protected override void VisitArrayMaxAndMinPrimitive(ArrayMaxAndMinPrimitive arrayMaxAndMinPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>Interpolate1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="interpolate1DArrayPrimitive">The object being visited.</param>
        protected override void VisitInterpolate1DArrayPrimitive(Interpolate1DArrayPrimitive interpolate1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>IsEmptyArrayPrimitive</c>.
        /// </summary>
        /// <param name="isEmptyArrayPrimitive">The object being visited.</param>
        protected override void VisitIsEmptyArrayPrimitive(IsEmptyArrayPrimitive isEmptyArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>MultiplyArrayElementsPrimitive</c>.
        /// </summary>
        /// <param name="multiplyArrayElementsPrimitive">The object being visited.</param>
        protected override void VisitMultiplyArrayElementsPrimitive(MultiplyArrayElementsPrimitive multiplyArrayElementsPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>OrArrayElementsPrimitive</c>.
        /// </summary>
        /// <param name="orArrayElementsPrimitive">The object being visited.</param>
        protected override void VisitOrArrayElementsPrimitive(OrArrayElementsPrimitive orArrayElementsPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Reverse1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="reverse1DArrayPrimitive">The object being visited.</param>
        protected override void VisitReverse1DArrayPrimitive(Reverse1DArrayPrimitive reverse1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Rotate1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="rotate1DArrayPrimitive">The object being visited.</param>
        protected override void VisitRotate1DArrayPrimitive(Rotate1DArrayPrimitive rotate1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Search1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="search1DArrayPrimitive">The object being visited.</param>
        protected override void VisitSearch1DArrayPrimitive(Search1DArrayPrimitive search1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Sort1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="sort1DArrayPrimitive">The object being visited.</param>
        protected override void VisitSort1DArrayPrimitive(Sort1DArrayPrimitive sort1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Split1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="split1DArrayPrimitive">The object being visited.</param>
        protected override void VisitSplit1DArrayPrimitive(Split1DArrayPrimitive split1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Threshold1DArrayPrimitive</c>.
        /// </summary>
        /// <param name="threshold1DArrayPrimitive">The object being visited.</param>
        protected override void VisitThreshold1DArrayPrimitive(Threshold1DArrayPrimitive threshold1DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a <c>Transpose2DArrayPrimitive</c>.
        /// </summary>
        /// <param name="transpose2DArrayPrimitive">The object being visited.</param>
        protected override void VisitTranspose2DArrayPrimitive(Transpose2DArrayPrimitive transpose2DArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits an <c>ArraySizePrimitive</c>.
        /// </summary>
        /// <param name="arraySizePrimitive">The element being visited.</param>
        protected override void VisitArraySizePrimitive(ArraySizePrimitive arraySizePrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits an <c>ArrayToClusterPrimitive</c>.
        /// </summary>
        /// <param name="arrayToClusterPrimitive">The element being visited.</param>
        protected override void VisitArrayToClusterPrimitive(ArrayToClusterPrimitive arrayToClusterPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits a <c>BooleanArrayToNumberPrimitive</c>.
        /// </summary>
        /// <param name="booleanArrayToNumberPrimitive">The element being visited.</param>
        protected override void VisitBooleanArrayToNumberPrimitive(BooleanArrayToNumberPrimitive booleanArrayToNumberPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits a <c>ByteArrayToStringPrimitive</c>.
        /// </summary>
        /// <param name="byteArrayToStringPrimitive">The element being visited.</param>
        protected override void VisitByteArrayToStringPrimitive(ByteArrayToStringPrimitive byteArrayToStringPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits a <c>ClusterToArrayPrimitive</c>.
        /// </summary>
        /// <param name="clusterToArrayPrimitive">The element being visited.</param>
        protected override void VisitClusterToArrayPrimitive(ClusterToArrayPrimitive clusterToArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits a <c>NumberToBooleanArrayPrimitive</c>.
        /// </summary>
        /// <param name="numberToBooleanArrayPrimitive">The element being visited.</param>
        protected override void VisitNumberToBooleanArrayPrimitive(NumberToBooleanArrayPrimitive numberToBooleanArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        /// <summary>
        /// Visits a <c>StringToByteArrayPrimitive</c>.
        /// </summary>
        /// <param name="stringToByteArrayPrimitive">The element being visited.</param>
        protected override void VisitStringToByteArrayPrimitive(StringToByteArrayPrimitive stringToByteArrayPrimitive)
        {
            Strategy = UnrollingStrategy.None;
        }
        #region Array nodes

        /// <summary>
        /// Visits a build array node.
        /// </summary>
        /// <param name="buildArrayNode">The build array node.</param>
        protected override void VisitBuildArrayNode(BuildArrayNode buildArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a array index node.
        /// </summary>
        /// <param name="arrayIndexNode">the array index node.</param>
        protected override void VisitArrayIndexNode(ArrayIndexNode arrayIndexNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a decimate one dimensional array node.
        /// </summary>
        /// <param name="decimate1DArrayNode">The decimate 1D array node.</param>
        protected override void VisitDecimate1DArrayNode(Decimate1DArrayNode decimate1DArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a array subset node.
        /// </summary>
        /// <param name="arraySubsetNode">The array subset node.</param>
        protected override void VisitArraySubsetNode(ArraySubsetNode arraySubsetNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a initialize array node.
        /// </summary>
        /// <param name="initializeArrayNode">The initialize array node.</param>
        protected override void VisitInitializeArrayNode(InitializeArrayNode initializeArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a delete from array node.
        /// </summary>
        /// <param name="deleteFromArrayNode">The delete from array node.</param>
        protected override void VisitDeleteFromArrayNode(DeleteFromArrayNode deleteFromArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a interleave array node.
        /// </summary>
        /// <param name="interleaveArrayNode">The interleave array node.</param>
        protected override void VisitInterleaveArrayNode(InterleaveArrayNode interleaveArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a insert into array node.
        /// </summary>
        /// <param name="insertIntoArrayNode">The insert into array node.</param>
        protected override void VisitInsertIntoArrayNode(InsertIntoArrayNode insertIntoArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a replace array subset node.
        /// </summary>
        /// <param name="replaceArraySubsetNode">The replace array subset node.</param>
        protected override void VisitReplaceArraySubsetNode(ReplaceArraySubsetNode replaceArraySubsetNode)
        {
            Strategy = UnrollingStrategy.None;
        }

        /// <summary>
        /// Visits a reshape array node.
        /// </summary>
        /// <param name="reshapeArrayNode">The reshape array node.</param>
        protected override void VisitReshapeArrayNode(ReshapeArrayNode reshapeArrayNode)
        {
            Strategy = UnrollingStrategy.None;
        }
        #endregion

        /// <summary>
        /// Visits a <c>MethodCall</c>.
        /// </summary>
        /// <param name="methodCall">The object being visited.</param>
        protected override void VisitMethodCall(MethodCall methodCall)
        {
            // Method calls always reject unrolling, whether or not the call is dynamically
            // dispatched.
            Strategy = UnrollingStrategy.None;
        }
        #endregion
    }
}

using System;
using System.Linq;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// The AssociativeAggregator class makes computing the aggregation of associative operators easy.
    /// 
    /// It uses a set of aggregated values to compute aggregations in log time, rather
    /// than linear time.
    /// </summary>
    /// <typeparam name="AggregateType"></typeparam>
    public class AssociativeAggregator<AggregateType>
    {
        /// <summary>
        /// Branching factor of the tree: a leaf covers 16 indices and each branch level multiplies
        /// the covered range by 16, so a query touches about 16 nodes per level.
        /// </summary>
        private const int AggregationMultiplier = 16;

        /// <summary>
        /// Creates an AssociativeAggregator given an aggregator template.
        /// </summary>
        public AssociativeAggregator(AggregationTemplate<AggregateType> aggregationTemplate)
        {
            _template = aggregationTemplate;
            // The tree starts as the single shared empty leaf covering indices 0 to 15; it grows
            // only when a query reaches past the covered range.
            _topNode = IncompleteLeaf.only;
            _topNodeSize = 16;
        }

        /// <summary>
        /// Computes an aggregation for all indices [start, end].
        /// 
        /// Logarithmic time to compute the aggregation.
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public AggregateType ComputeAggregation(int start, int end)
        {
            if (start > end)
            {
                throw new ArgumentException("Start should be less than or equal to end.");
            }
            if (start < 0)
            {
                throw new ArgumentException("Start should be greater than or equal to 0.");
            }

            // expand the tree while we need to
            while(true)
            {
                // Each pass either confirms that end is covered (null) or splits the top into a
                // full part and a fresh part, which become the first two children of a new top
                // branch 16 times wider. Example: end 20 turns the 16-wide leaf into a 256-wide
                // branch.
                var possibleExpansion = _topNode.EnsureCapacity(_template, end, 0, _topNodeSize);
                if (possibleExpansion == null)
                {
                    break;
                }
                else
                {
                    _topNode = new IncompleteBranch(possibleExpansion.Item1, possibleExpansion.Item2);
                    _topNodeSize = _topNodeSize * AggregationMultiplier;
                }
            }

            // compute the aggregation starting from the top
            return _topNode.AggregatePart(_template, start, end, 0, _topNodeSize);
        }

        /// <summary>
        /// This handles aggregating parts of specific nodes.
        /// 
        /// This is used by both the subnodes and subleaves.
        /// </summary>
        private static AggregateType AggregatePartNodeImpl(AggregateNode[] nodes, AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity)
        {
            // Clip the query to this node so the child index math below stays between 0 and 15.
            s = Math.Max(nodeStart, s);
            e = Math.Min(nodeStart + nodeCapacity - 1, e);

            var subcapacity = nodeCapacity / AggregationMultiplier;

            // Example: node start 256, capacity 256, s 300 and e 400 give subcapacity 16, iStart 2
            // and iEnd 9.
            var iStart = (s - nodeStart) / subcapacity;
            var iEnd = (e - nodeStart) / subcapacity;

            // are we starting on an edge
            var isStartAtEdge = (s - nodeStart) % subcapacity == 0;
            // Uses e + 1 because e is inclusive; the end is on an edge when the range stops on the
            // last index of a child.
            var isEndAtEdge = ((e + 1) - nodeStart) % subcapacity == 0;

            // if the start and end are within the same node..
            if (iStart == iEnd)
            {
                if (isStartAtEdge && isEndAtEdge)
                {
                    // A child covered exactly uses its cached total instead of descending further.
                    return nodes[iStart].AggregateAll();
                }
                else
                {
                    return nodes[iStart].AggregatePart(template, s, e, iStart * subcapacity + nodeStart, subcapacity);
                }
            }

            AggregateType aggregation;

            // aggregate at the start
            if (isStartAtEdge)
            {
                aggregation = nodes[iStart].AggregateAll();
            }
            else
            {
                // Passing the whole s..e is fine because the child clips it to its own bounds.
                aggregation = nodes[iStart].AggregatePart(template, s, e, iStart * subcapacity + nodeStart, subcapacity);
            }

            // aggregate all the stuff in the middle
            for (var i = iStart + 1; i < iEnd; ++i)
            {
                // Compose is applied left to right, so the operator must be associative but need
                // not be commutative.
                aggregation = template.Compose(aggregation, nodes[i].AggregateAll());
            }

            // aggregate at the end.
            if (isEndAtEdge)
            {
                aggregation = template.Compose(aggregation, nodes[iEnd].AggregateAll());
            }
            else
            {
                aggregation = template.Compose(aggregation, nodes[iEnd].AggregatePart(template, s, e, iEnd * subcapacity + nodeStart, subcapacity));
            }

            return aggregation;
        }

        /// <summary>
        /// This represents a complete branch.
        /// 
        /// It caches all the aggregations of all child nodes.
        /// </summary>
        private class CompleteBranch : AggregateNode
        {
            private readonly AggregateNode[] _nodes;
            private readonly AggregateType _m;

            public CompleteBranch(AggregationTemplate<AggregateType> template, AggregateNode[] subnodes)
            {
                _nodes = subnodes;
                // The total is cached once at build time; this relies on all 16 subnodes being
                // present and complete.
                _m = _nodes[0].AggregateAll();
                for (var i = 1; i < AggregationMultiplier; ++i)
                {
                    _m = template.Compose(_m, _nodes[i].AggregateAll());
                }
            }

            public AggregateType AggregatePart(AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity)
            {
                return AggregatePartNodeImpl(_nodes, template, s, e, nodeStart, nodeCapacity);
            }

            public AggregateType AggregateAll()
            {
                return _m;
            }

            public Tuple<AggregateNode, AggregateNode> EnsureCapacity(AggregationTemplate<AggregateType> template, int end, int nodeStart, int nodeCapacity)
            {
                throw new NotImplementedException();
            }

        }

        /// <summary>
        /// This represents a complete leaf.
        /// 
        /// It caches the aggregation of the leaf.
        /// </summary>
        private class CompleteLeaf : AggregateNode
        {
            private readonly AggregateType _m;

            public CompleteLeaf(AggregateType mm)
            {
                this._m = mm;
            }

            public AggregateType AggregatePart(AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity)
            {
                // Leaves always cover exactly one multiplier's worth of indices; any other
                // capacity means the caller's bounds are out of step with the tree.
                if (nodeCapacity != AggregationMultiplier)
                {
                    throw new Exception("node capacity wrong");
                }
                // Partial leaf ranges go straight to the template, so only whole leaves are
                // cached.
                return template.Aggregate(Math.Max(nodeStart, s), Math.Min(nodeStart + nodeCapacity - 1, e));
            }

            public AggregateType AggregateAll()
            {
                return _m;
            }

            public Tuple<AggregateNode, AggregateNode> EnsureCapacity(AggregationTemplate<AggregateType> template, int end, int nodeStart, int nodeCapacity)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Represents a branch where we still need to add nodes.
        /// </summary>
        private class IncompleteBranch : AggregateNode
        {
            private readonly AggregateNode[] _nodes;
            private int _currentlyFilling;

            public IncompleteBranch(AggregateNode first)
            {
                _nodes = new AggregateNode[AggregationMultiplier];
                _currentlyFilling = 0;
                _nodes[_currentlyFilling] = first;
            }
            
            public IncompleteBranch(AggregateNode first, AggregateNode second)
            {
                _nodes = new AggregateNode[AggregationMultiplier];
                _currentlyFilling = 1;
                _nodes[0] = first;
                _nodes[_currentlyFilling] = second;
            }

            public AggregateType AggregatePart(AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity)
            {
                return AggregatePartNodeImpl(_nodes, template, s, e, nodeStart, nodeCapacity);
            }

            public AggregateType AggregateAll()
            {
                throw new NotImplementedException();
            }

            public Tuple<AggregateNode, AggregateNode> EnsureCapacity(AggregationTemplate<AggregateType> template, int end, int nodeStart, int nodeCapacity)
            {
                var subcapacity = nodeCapacity / AggregationMultiplier;
                // The highest child slot that end reaches, capped at 15 because a larger end must
                // be handled by the level above.
                var nodeEnd = Math.Min((end - nodeStart) / subcapacity, AggregationMultiplier - 1);

                // The child being filled already reaches past end, so nothing new has to be built.
                if (_currentlyFilling > nodeEnd)
                {
                    return null;
                }

                while(true)
                {
                    if (_currentlyFilling > nodeEnd)
                    {
                        throw new Exception("should not happen");
                    }

                    // Only the child currently being filled can be incomplete; the ones before it
                    // are already complete.
                    var possibleExpansion = _nodes[_currentlyFilling].EnsureCapacity(template, end, _currentlyFilling * subcapacity + nodeStart, subcapacity);
                    if (possibleExpansion == null)
                    {
                        // there doesn't need to be any more expansion.
                        if (_currentlyFilling < nodeEnd)
                        {
                            throw new Exception("should not happen");
                        }
                        return null;
                    }

                    _nodes[_currentlyFilling] = possibleExpansion.Item1;
                    _currentlyFilling++;

                    // if we've completed this node, we need to expand this level
                    if (_currentlyFilling == AggregationMultiplier)
                    {
                        // All 16 slots are full: this node becomes complete and the leftover
                        // incomplete part starts a sibling at the parent's level.
                        return new Tuple<AggregateNode, AggregateNode>(new CompleteBranch(template, _nodes), new IncompleteBranch(possibleExpansion.Item2));
                    }

                    _nodes[_currentlyFilling] = possibleExpansion.Item2;

                    // if we're done
                    if (_currentlyFilling * subcapacity - 1 == end - (nodeStart))
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Represents a leaf where we still need to add children.
        /// 
        /// Doesn't cache anything.
        /// </summary>
        private class IncompleteLeaf : AggregateNode
        {
            /// <summary>
            /// One shared instance is enough because an incomplete leaf holds no state; its
            /// position comes from the caller's nodeStart.
            /// </summary>
            public static readonly IncompleteLeaf only = new IncompleteLeaf();

            private IncompleteLeaf()
            {

            }

            public AggregateType AggregatePart(AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity)
            {
                if (nodeCapacity != AggregationMultiplier)
                {
                    throw new Exception("node capacity is wrong");
                }

                return template.Aggregate(Math.Max(s, nodeStart), Math.Min(e, nodeStart + nodeCapacity - 1));
            }

            public AggregateType AggregateAll()
            {
                throw new NotImplementedException();
            }

            public Tuple<AggregateNode, AggregateNode> EnsureCapacity(AggregationTemplate<AggregateType> template, int end, int nodeStart, int nodeCapacity)
            {
                if (nodeCapacity != AggregationMultiplier)
                {
                    throw new Exception("node capacity is wrong");
                }

                var nodeEnd = nodeStart + nodeCapacity - 1;
                // The leaf is full once end reaches its last index; the same shared leaf is then
                // returned as the incomplete part for the next 16 indices.
                if (end >= nodeEnd)
                {
                    // it's implicit that end >= nodeStart... we wouldn't be dealing with this node otherwise.

                    return new Tuple<AggregateNode, AggregateNode>(new CompleteLeaf(AggregatePart(template, nodeStart, nodeEnd, nodeStart, nodeCapacity)), this);
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        /// This represents an aggregate node.
        /// </summary>
        private interface AggregateNode
        {
            // computes the aggregation of a region of this node.
            // nodeStart is the starting point of the current node
            // nodeCapacity is the number of elements in this node
            AggregateType AggregatePart(AggregationTemplate<AggregateType> template, int s, int e, int nodeStart, int nodeCapacity);

            // aggregates all of the elements for this node fraction.
            AggregateType AggregateAll();

            // ensures that end is less than nodeStart + nodeCapacity
            // if it's not, returns a node that covers ensures that end is larger.
            // otherwise returns null.
            Tuple<AggregateNode, AggregateNode> EnsureCapacity(AggregationTemplate<AggregateType> template, int end, int nodeStart, int nodeCapacity);
        }

        private AggregationTemplate<AggregateType> _template;

        private int _topNodeSize;
        private AggregateNode _topNode;
    }

}

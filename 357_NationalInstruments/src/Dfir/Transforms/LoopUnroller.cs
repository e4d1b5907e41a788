/*
 * Unrolls the innermost For Loops of a DFIR graph. For each innermost loop, InternalTransform
 * applies its checks in order: the condition terminal must be unwired, there must be no
 * auto-indexed tunnels, the shift registers must qualify, a visitor must pick a strategy, the
 * weight must be under the limit, and a constant count must not be zero or less. Those checks
 * leave their results in the fields _strategy, _weight and _iterationCount, which
 * ComputeUnrollingFactor and the nested SingleLoopUnroller then read. SingleLoopUnroller rewrites
 * the loop index and count. It then either chains copies of the body inside the one loop through
 * shift register values, or moves each copy into order-connected frames. Leftover iterations of
 * constant loops are peeled into an epilog loop.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Dfir.Transforms
{
	public class LoopUnroller
	{
		// Fields
		private readonly NodeWeightVisitor _nodeWeightVisitor;
		/// <summary>
		/// Decides the unrolling strategy for the current target loop; it is reset before each
		/// visit so one loop's result does not leak into the next.
		/// </summary>
		private readonly LoopUnrollableVisitor _loopUnrollableVisitor;
        /// <summary>
        /// Chooses how constant-iteration loops are handled; PartiallyUnrollAll makes them use the
        /// same weight budget as loops with an unknown count.
        /// </summary>
        private readonly LoopConstantIterationLoopsStrategy _constantIterationLoopsStrategy;
        /// <summary>
        /// Used twice: as the strict upper bound a loop's weight must stay below, and as the budget
        /// divided by the weight for loops without a constant count.
        /// </summary>
        private readonly int _maxWeight;
		/// <summary>
		/// Caps the factor for loops without a constant count, and also applies when the loop
		/// weighs zero.
		/// </summary>
		private readonly int _maxUnrollFactor;
        /// <summary>
        /// Weight budget for constant-iteration loops; it can be smaller than _maxWeight, so a loop
        /// that passes the weight check can still get a factor of 1 here.
        /// </summary>
        private readonly int _maxConstantIterationLoopWeight;
        /// <summary>
        /// Caps the factor for constant-iteration loops, and also applies when the loop weighs
        /// zero.
        /// </summary>
        private readonly int _maxUnrollFactorConstantIterationLoop;
		/// <summary>
		/// Loop currently being examined by InternalTransform; every check method reads it instead
		/// of taking a parameter.
		/// </summary>
		private ForLoop _targetLoop;
		/// <summary>
		/// Starts as the constructor argument but is overwritten by HasUnrollableNodes for every
		/// loop that reaches the visitor step; the overwritten value is what SingleLoopUnroller
		/// receives.
		/// </summary>
		private UnrollingStrategy _strategy;
		/// <summary>
		/// Set by ComputeUnrollingFactor for the current loop and passed straight to
		/// SingleLoopUnroller.
		/// </summary>
		private int _unrollingFactor;
		/// <summary>
		/// Weight of the current loop's diagram, set by SatisfiesWeightConstraint and used as the
		/// divisor when computing the factor.
		/// </summary>
		private int _weight;
        /// <summary>
        /// Constant iteration count of the current loop as reported by the helper;
        /// ComputeUnrollingFactor and SingleLoopUnroller treat -1 as "no constant count".
        /// </summary>
        private int _iterationCount;

		//Constructor
        public LoopUnroller(UnrollingStrategy strategy, NodeWeightVisitor weightVisitor,
            LoopUnrollableVisitor loopUnrollableVisitor, LoopConstantIterationLoopsStrategy constantIterationLoopsStrategy,
            int maxWeight = 100, int maxUnrollFactor = 4, int maxConstantIterationLoopWeight = 50,
            int maxUnrollFactorConstantIterationLoop = 8)
        {
			_nodeWeightVisitor = weightVisitor;
			_loopUnrollableVisitor = loopUnrollableVisitor;
			_maxWeight = maxWeight;
			_maxUnrollFactor = maxUnrollFactor;
            _maxUnrollFactorConstantIterationLoop = maxUnrollFactorConstantIterationLoop;
            _maxConstantIterationLoopWeight = maxConstantIterationLoopWeight;
			_strategy = strategy;
			_targetLoop = null;
			// Starts at -1, the value the rest of the code reads as "not a constant-iteration
			// loop".
			_iterationCount = -1;
            _constantIterationLoopsStrategy = constantIterationLoopsStrategy;
		}

		/// <summary>
		/// The main transform for LoopUnroller. Picks inner most loops as the target
		/// loop for transformation, computes unrolling factor, and calls the single
		/// loop unroller for the loop to perform unrolling.
		/// </summary>
		/// <param name="dfirRoot">Caller is responsible for ensuring that ForLoopTransforms have been run.</param>
		public void InternalTransform(DfirRoot dfirRoot)
		{
			// Filled by PickInnerMostLoop; only these innermost loops are ever considered for
			// unrolling.
			List<ForLoop> loops = new List<ForLoop>();
			PickInnerMostLoop(dfirRoot, loops);

			foreach(ForLoop loop in loops)
			{
				// Every check below reads _targetLoop, so it must be set before any of them runs.
				_targetLoop = loop;
				// The order matters and && short-circuits. HasUnrollableNodes sets _strategy,
				// SatisfiesWeightConstraint sets _weight, and MayHavePositiveIterationCount sets
				// _iterationCount. Fields left stale by a failed earlier check are only read when
				// all three pass for this loop.
				if(HasUnrollableNodes() && SatisfiesWeightConstraint() && MayHavePositiveIterationCount())
				{
					// Runs only after all three checks, because it depends on _weight and
					// _iterationCount for this loop.
					ComputeUnrollingFactor();
					// A new SingleLoopUnroller per loop, so its dictionaries and frame state start
					// empty for every loop.
					var currentLoopUnroller = new SingleLoopUnroller(_targetLoop, _iterationCount, _constantIterationLoopsStrategy, _strategy, _unrollingFactor);
					currentLoopUnroller.UnrollLoop();
				}
			}
		}

		private void ComputeUnrollingFactor()
        {
            // Partial unrolling of every loop, whether constant or not, uses the general budget,
            // matching UnrollLoop sending PartiallyUnrollAll to PartialUnroll.
            if (_iterationCount == -1 || _constantIterationLoopsStrategy == LoopConstantIterationLoopsStrategy.PartiallyUnrollAll)
            {
                _unrollingFactor = ComputeUnrollingFactorForNonConstantIterationLoop();
            }
            else
            {
                _unrollingFactor = ComputeUnrollingFactorForConstantIterationLoop();
            }
        }

        private int ComputeUnrollingFactorForConstantIterationLoop()
        {
            int factor;
            // A weightless body would divide by zero, so it simply gets the largest allowed
            // factor.
            if (_weight == 0)
            {
                factor = _maxUnrollFactorConstantIterationLoop;
            }
            else
            {
                // The cast to double keeps the division from truncating before Ceiling. With the
                // defaults, a weight of 30 gives ceil(50/30) = 2, and a weight of 5 gives ceil(10)
                // = 10, capped to 8. A weight of 60 still passes the weight check but gives
                // ceil(0.83) = 1, so UnrollLoop leaves the loop unchanged.
                factor = (int)Math.Ceiling(_maxConstantIterationLoopWeight / (double)_weight);
                factor = Math.Min(factor, _maxUnrollFactorConstantIterationLoop);
            }

            return factor;
        }

        private int ComputeUnrollingFactorForNonConstantIterationLoop()
        {
            int factor;
            if (_weight == 0)
            {
                factor = _maxUnrollFactor;
            }
            else
            {
                // Since the loop already passed weight < _maxWeight, a positive weight always
                // gives at least 2 here. With the defaults, a weight of 30 gives ceil(3.33) = 4, a
                // weight of 60 gives ceil(1.67) = 2, and a weight of 99 gives ceil(1.01) = 2.
                factor = (int)Math.Ceiling(_maxWeight / (double)_weight);
                factor = Math.Min(factor, _maxUnrollFactor);
            }

            return factor;
        }

        private bool MayHavePositiveIterationCount()
        {
            // Guards against a missing target loop.
            if (_targetLoop == null)
            {
                return false;
            }

            // The out argument overwrites _iterationCount for every target loop, so it never keeps
            // the previous loop's count. A constant count of zero or less is rejected, because
            // there is no iteration to copy. Loops without a constant count pass, since their
            // count is not known here.
            if (LoopUnrollerHelperFunctions.IsConstantIterationLoop(_targetLoop, out _iterationCount) &&
                _iterationCount <= 0)
            {
                return false;
            }

            return true;
        }

		private bool SatisfiesWeightConstraint()
		{
			// Without a target loop there is nothing to weigh.
			if(_targetLoop == null)
			{
				return false;
			}
			// The visitor accumulates, so it is reset to keep earlier loops' weight out of this
			// total.
			_nodeWeightVisitor.ResetWeight();
			_targetLoop.Diagram.AcceptVisitor(_nodeWeightVisitor);
			_weight = _nodeWeightVisitor.Weight;
			// Strict comparison: a weight equal to _maxWeight, such as 100 with the defaults,
			// rejects the loop.
			return _weight < _maxWeight;
        }

		private bool HasUnrollableNodes()
		{
			// check current condVI
			if(_targetLoop.LoopCondition != null && _targetLoop.LoopCondition.InputTerminal.IsConnected)
			{
				// A wired loop condition makes the loop ineligible, and neither the shift register
				// checks nor the strategy visitor runs for it.
				return false;
			}

		// check current borderNodes
		bool isAutoIndex = true;
			// Only input-side kinds are inspected here: tunnels and left shift registers. Other
			// border nodes do not affect the result.
			foreach (BorderNode inputNode in _targetLoop.BorderNodes)
			{
				// A single auto-indexed tunnel rejects the whole loop straight away, which is why
				// later unrolling code can assert that tunnels are not auto-indexed.
				if (inputNode is Tunnel && (inputNode as Tunnel).IsAutoIndexed)
				{
					return false;
				}else if (inputNode is LeftShiftRegister)
				{
					LeftShiftRegister shiftRegister = inputNode as LeftShiftRegister;

					// This flag is combined across all left shift registers, so every one decides the
					// outcome. Each register needs a history depth of 1 and a
					// connected outer terminal.
					isAutoIndex = isAutoIndex && shiftRegister.HistoryDepth == 1 && shiftRegister.OuterTerminal.IsConnected;
				}
			}
			// With no left shift registers the flag stays true, so such a loop is not rejected
			// here.
			if(!isAutoIndex)
			{
				return false;
			}


			// Reset so the strategy found for an earlier loop cannot carry over.
			_loopUnrollableVisitor.ResetStrategy();
			_targetLoop.Diagram.AcceptVisitor(_loopUnrollableVisitor);
			// Stores the visitor's choice in _strategy, replacing whatever was there; a result of
			// None rejects the loop.
			_strategy = _loopUnrollableVisitor.Strategy;
			return _strategy != UnrollingStrategy.None;

        }

		/// <summary>
		/// Identifies the innermost loops and adds them to the list.
		/// </summary>
		/// <param name="dfirRoot">Caller is responsible for ensuring that ForLoopTransforms have been run.</param>
		private static void PickInnerMostLoop(DfirRoot dfirRoot, List<ForLoop> loops)
		{
            // Cleared first so a reused list cannot keep loops from an earlier call.
            loops.Clear();
            LoopUnrollerHelperFunctions.GetInnerMostLoops(dfirRoot, loops);
		}

        /// <summary>
        /// Class for unrolling a single loop.
        /// </summary>
        private sealed class SingleLoopUnroller
        {
            /// <summary>
            /// Loop node to unroll.
            /// </summary>
            private readonly ForLoop _forLoopPointer;

            /// <summary>
            /// Unroll factor.
            /// </summary>
            private readonly int _unrollFactor;

            /// <summary>
            /// Iteration count of the loop, if this is a constant iteration loop. Otherwise it is negative.
            /// </summary>
            private readonly int _iterationCount;

            /// <summary>
            /// Strategy to use for unrolling.
            /// </summary>
            private readonly UnrollingStrategy _unrollingStrategy;

            /// <summary>
            /// The strategy for constant iteration loops.
            /// </summary>
            private readonly LoopConstantIterationLoopsStrategy _constantIterationLoopsStrategy;

            /// <summary>
            /// Maps the left shift register of the original loop to the unrolled loop latest left shift register.
            /// </summary>
            private readonly Dictionary<LeftShiftRegister, Terminal> _currentMapping;

            /// <summary>
            /// Maps the right shift register of the original loop to the left shift registers it is feeding in the unrolled
            /// loop, subsequently revovered to act as the intermediaries between the unrolled loop copies.
            /// </summary>
            private readonly Dictionary<BorderNode, BorderNode> _originalSourceMapping;

            /// <summary>
            /// Holds the epilog loop when unrolling a constant iteration loop.
            /// </summary>
            private ForLoop _epilogLoop;

            /// <summary>
            /// Updated with autoindexing tunnel to autoindexing tunnel connections as they are disconnected.
            /// </summary>
            private readonly List<Tuple<BorderNode, BorderNode>> _wireThroughConnections;

            /// <summary>
            /// Current frame if unrolling into frame.
            /// </summary>
            private Frame _frame;

            /// <summary>
            /// Contains mapping between the border nodes of the original loop and the unrolled loop.
            /// </summary>
            private readonly Dictionary<BorderNode, BorderNode> _borderNodeMap;

            /// <summary>
            /// Ctor.
            /// </summary>
            /// <param name="targetLoop">
            /// Loop to unroll. If provided as null, then the underlying diagram is empty and unrolling does nothing.
            /// </param>
            /// <param name="iterationCount">
            /// Iteration count of the loop if it is constant. Otherwise, it is negative.
            /// </param>
            /// <param name="constantIterationLoopStrategy">
            /// Strategy to use for constant iteration loops.
            /// </param>
            /// <param name="unrollingStrategy">
            /// Strategy to use for unrolling.
            /// </param>
            /// <param name="unrollFactor">
            /// Unroll factor.
            /// </param>
            public SingleLoopUnroller(ForLoop targetLoop, int iterationCount,
                LoopConstantIterationLoopsStrategy constantIterationLoopStrategy, UnrollingStrategy unrollingStrategy, int unrollFactor)
            {
                // A null loop is allowed; UnrollLoop then returns without doing anything.
                _forLoopPointer = targetLoop;
                _iterationCount = iterationCount;
                _constantIterationLoopsStrategy = constantIterationLoopStrategy;
                _unrollingStrategy = unrollingStrategy;
                _unrollFactor = unrollFactor;
                // These collections are owned by this instance and filled during one UnrollLoop
                // call. The epilog loop gets its own instance, so its mappings never mix with the
                // main loop's.
                _currentMapping = new Dictionary<LeftShiftRegister, Terminal>();
                _originalSourceMapping = new Dictionary<BorderNode, BorderNode>();
                _wireThroughConnections = new List<Tuple<BorderNode, BorderNode>>();
                _frame = null;
                _borderNodeMap = new Dictionary<BorderNode, BorderNode>();
            }

            /// <summary>
            /// Should only call for constant iteration loops (assertion failure if called on a loop that doesn't have a constant iteration).
            /// </summary>
            /// <returns>True if the loop should be fully unrolled.</returns>
            private bool IsFullyUnrollable()
            {
                // A count of zero or less, including the -1 marker, never counts as fully
                // unrollable.
                if (_iterationCount <= 0)
                {
                    return false;
                }

                // Full unrolling happens only when the weight-based factor happens to equal the
                // constant count. For example, a count of 8 with a factor of 8 qualifies, but a
                // count of 8 with a factor of 5 goes to PartialUnrollConstantIterationLoop.
                return _unrollFactor == _iterationCount;
            }

            /// <summary>
            /// Unroll loop with full unrolling. Only unrolls a loop with a constant iteration count.
            /// </summary>
            private void FullyUnroll()
            {
                // Setting the count to 1 first means the one remaining iteration holds all the
                // copies. For example, 6 iterations with a factor of 6 become one iteration
                // containing 6 bodies.
                LoopUnrollerHelperFunctions.ModifyLoopCountOfConstantIteration(_forLoopPointer, 1);

                // None cannot reach this switch, because UnrollLoop returns early for it.
                switch (_unrollingStrategy)
                {
                    case UnrollingStrategy.UnrollIntoFrames:
                        UnrollIntoFrames();
                        break;
                    case UnrollingStrategy.PlainUnroll:
                        PlainUnroll();
                        break;
                }
            }

            private void PartialUnroll()
            {
                // The value returned by ModifyLoopCount goes to PeelLastFewIterations in the same
                // position where PartialUnrollConstantIterationLoop passes the output of its
                // remainder constant.
                var lastLoop = LoopUnrollerHelperFunctions.ModifyLoopCount(_forLoopPointer, _unrollFactor);
	            LoopPeeler.PeelLastFewIterations(lastLoop, _forLoopPointer);
                // Peeling happens before the body is copied, so the peeled loop keeps a
                // single-iteration body.
                switch (_unrollingStrategy)
                {
                    case UnrollingStrategy.PlainUnroll:
                        PlainUnroll();
                        break;
                    case UnrollingStrategy.UnrollIntoFrames:
                        UnrollIntoFrames();
                        break;
                }
				// Runs after the copies are in place and uses a named bool attribute token on the
				// DfirRoot, created on first use.
				new ForLoopHandleZeroNTransform { ZeroNHandledForLoopsAttributeToken = _forLoopPointer.DfirRoot.GetOrCreateNamedSparseAttributeToken<bool>(ForLoopHandleZeroNTransform.TokenName) }.HandleZeroN(_forLoopPointer);
            }

            private void PartialUnrollConstantIterationLoop()
            {
	            // Split of the constant count. With 10 iterations and a factor of 4: epilogCount =
	            // 2 and lastCount = 2. The main loop then runs 2 times with 4 bodies each, which
	            // is 8 iterations, and the epilog loop runs the remaining 2.
	            int epilogCount = _iterationCount % _unrollFactor;
                int lastCount = _iterationCount / _unrollFactor;

                // The count is lowered before the body is copied, so the main loop's new count
                // already accounts for the copies.
                LoopUnrollerHelperFunctions.ModifyLoopCountOfConstantIteration(_forLoopPointer, lastCount);

                if (epilogCount > 0)
                {
	                // The remainder becomes a constant on the parent diagram, outside the loop,
	                // and its output sets how many iterations the peeled epilog loop runs.
	                var constant = Constant.Create(_forLoopPointer.ParentDiagram, epilogCount);
	                _epilogLoop = LoopPeeler.PeelLastFewIterations(constant.OutputTerminal, _forLoopPointer);
                }

                switch (_unrollingStrategy)
                {
                    case UnrollingStrategy.PlainUnroll:
                        PlainUnroll();
                        break;
                    case UnrollingStrategy.UnrollIntoFrames:
                        UnrollIntoFrames();
                        break;
                }

                // Only this strategy unrolls the epilog further; with FullUnrollSmallLoops the
                // epilog stays an ordinary loop.
                if (epilogCount > 0 && _constantIterationLoopsStrategy ==
                    LoopConstantIterationLoopsStrategy.FullEnrollSmallLoopsAndEpilogLoops)
                {
                    // Passing epilogCount as both the count and the factor makes IsFullyUnrollable
                    // true for the epilog. An epilog of 1 iteration has a factor of 1, so
                    // UnrollLoop leaves it as is.
                    var epilogLoopUnroller = new SingleLoopUnroller(_epilogLoop, epilogCount, _constantIterationLoopsStrategy,
                        _unrollingStrategy, epilogCount);
                    epilogLoopUnroller.UnrollLoop();
                }
            }

            /// <summary>
            /// Plain unroll.
            /// </summary>
            private void PlainUnroll()
            {
                // Cleared before DeleteWireThroughConnections, which adds entries with Add and
                // would throw on a key left from before.
                _currentMapping.Clear();
                DeleteWireThroughConnections();

            

                // Create a copy of the loop pointed to be _forLoopPointer
                Node nodeMap;
                // Copies the loop while its body is still intact. This copy serves as the template
                // for every later body copy and is removed at the end.
                _forLoopPointer.ParentDiagram.CopyNode(_forLoopPointer).TryGetMappingFor(_forLoopPointer, out nodeMap);
                ForLoop copyLoopPointer = (ForLoop)nodeMap;

                // Unlink the last output node 

                 var loopBorderNodes = _forLoopPointer.BorderNodes.Where(BorderNode.IsOutput).ToList();
                foreach (var borderNodePointer in loopBorderNodes)
                {
                    // Tunnels need no bookkeeping here and go straight to the disconnect step
                    // below; loop conditions skip it through continue.
                    if(borderNodePointer is Tunnel)
                    {

                    }else if (borderNodePointer is RightShiftRegister)
                    {
                        RightShiftRegister borderNode = borderNodePointer as RightShiftRegister;
                        if (borderNode.InnerTerminal.IsConnected)
                        {
                            // Records which terminal inside the original body produces this
                            // register's next value. The first copy's left shift register
                            // consumers are connected to it, so it must be captured before the
                            // wire is cut below.
                            _currentMapping[borderNode.AssociatedLeftShiftRegister] =
                                WiringHelpers.GetImmediateSourceTerminal(borderNode.InnerTerminal);
                        }
                    }else if(borderNodePointer is LoopCondition)
                    {
                        continue;
                    }


					// Cutting these inner terminals leaves the original body's outputs free to
					// feed the next copy instead of the loop's output border nodes.
					if (borderNodePointer.GetInnerTerminal(0, 0).IsConnected)
					{
						// get the wire and its parent before it is split us away.
						Wire wire = (Wire)borderNodePointer.GetInnerTerminal(0, 0).ConnectedTerminal.ParentNode;
						// Get the source on of the wire
						Terminal sourceToDisconnect = WiringHelpers.GetImmediateSourceTerminal(borderNodePointer.GetInnerTerminal(0, 0));

						// The wire and source were captured on the lines above, because after this
						// disconnect the inner terminal no longer leads to them.
						borderNodePointer.GetInnerTerminal(0, 0).Disconnect();

						// If no other sinks remain, the whole wire is removed; otherwise
						// RemoveOutput is called with the source terminal and the wire stays in
						// place for its other sinks.
						if (LoopUnrollerHelperFunctions.NumberOfConnectedOutDataTerms(wire) == 0)
						{
							sourceToDisconnect.Disconnect();
							wire.RemoveFromGraph();
						}
						else
						{
							wire.RemoveOutput(sourceToDisconnect);
						}
					}
                }

                // Make copies so we can connect.
                for (int i = 0; i < _unrollFactor - 1; ++i)
                {
                    // Copy the loop 
                    Node copyLoopNodeMap;
                    // Copies the template rather than _forLoopPointer, whose diagram now also
                    // holds earlier copies; copying it would duplicate those too. Each pass adds
                    // exactly one body. A factor of 3 gives passes i = 0 and 1, for 3 bodies in
                    // total.
                    copyLoopPointer.ParentDiagram.CopyNode(copyLoopPointer).TryGetMappingFor(copyLoopPointer, out copyLoopNodeMap);
                    ForLoop copyOfCopyLoopPointer = (ForLoop)copyLoopNodeMap;

                    _borderNodeMap.Clear();

                    // The mapping pairs border nodes by index, so it relies on a copy listing its
                    // border nodes in the same order as the original loop.
                    for (int borderNodeIndex = 0; borderNodeIndex < copyOfCopyLoopPointer.BorderNodes.Count; ++borderNodeIndex)
                    {
                        _borderNodeMap.Add(copyOfCopyLoopPointer.BorderNodes[borderNodeIndex],
                            _forLoopPointer.BorderNodes[borderNodeIndex]);
                    }

                    NodeGroup nodeGroup = new NodeGroup();
                    foreach (var node in copyOfCopyLoopPointer.Diagram.Nodes)
                    {
                        nodeGroup.AddNode(node);
                    }

                    var disconnectionMap = new Dictionary<Terminal, Terminal>();
                    // Moves every node of the copy's body into the original loop's diagram. The
                    // terminal pairs cut at the copy's border come back in disconnectionMap and
                    // drive all of the rewiring below.
                    _forLoopPointer.Diagram.DisconnectAndMove(nodeGroup, disconnectionMap, new HashSet<OrderConnection>());

                    Dictionary<LeftShiftRegister, Terminal> tempCurrentMap = new Dictionary<LeftShiftRegister, Terminal>();
                    foreach (var mapping in disconnectionMap)
                    {
                        // Each cut pair may be stored in either orientation, so it is normalised
                        // into the sink side (inputTerm) and the source side (outputTerm).
                        Terminal inputTerm = mapping.Key.IsInput ? mapping.Key : mapping.Value;
                        Terminal outputTerm = mapping.Key.IsInput ? mapping.Value : mapping.Key;
                        Node inputNode = inputTerm.ParentNode;
                        Node outputNode = outputTerm.ParentNode;

                        BorderNode outputBorderNode = outputNode as BorderNode;
                        // A border node on the source side means an input border node of the copy
                        // used to feed the moved body; otherwise the moved body fed an output
                        // border node.
                        if (outputBorderNode != null )
                        {
                            if (outputBorderNode is Tunnel)
                            {
                                Tunnel outputTunnel = outputBorderNode as Tunnel;
                                Log.Assert(2639944354, !(outputTunnel).IsAutoIndexed,
                                    "Should be not autoindexed.");
                                // Finds the original loop's matching tunnel, whose inner wire the
                                // moved body must now read from.
                                BorderNode matchBorderNode = _borderNodeMap[outputBorderNode];

                                // flattens a duplicate wire split.
                                Wire wire = inputTerm.ParentNode as Wire;
                                // Joins the moved consumer's wire onto the wire leaving the
                                // original tunnel, so both bodies read the same tunnel value.
                                LoopUnrollerHelperFunctions.MergeWires(
                                    matchBorderNode.GetInnerTerminal(0, 0).ConnectedTerminal.ParentNode as Wire, wire);
                            }
                            else
                            {
                                LeftShiftRegister outputShiftRegister =
                                    (LeftShiftRegister) _borderNodeMap[outputBorderNode];
                                // The value the previous body (the original body on the first
                                // pass) produces for this register, as recorded in
                                // _currentMapping.
                                Terminal localCurrentTerminal = _currentMapping[outputShiftRegister];

                                // There is an existing wire that someone wired this shift register to from the previous iteration.
                                Wire sameWire = null;
                                if (localCurrentTerminal.IsConnected)
                                {
                                    sameWire = localCurrentTerminal.ConnectedTerminal.ParentNode as Wire;
                                }

                                Wire newWire = inputTerm.ParentNode as Wire;

                                // flatten the wire links.
                                if (sameWire != null)
                                {
                                    LoopUnrollerHelperFunctions.MergeWires(sameWire, newWire);
                                }
                                else
                                {
                                    // The data type is copied over before the direct connection.
                                    inputTerm.DataType = localCurrentTerminal.DataType;
                                    localCurrentTerminal.ConnectTo(inputTerm);
                                }
                            }
                        }
                        else
                        {
                            // Removes the excess split to a wire that might be left from input border nodes previously.
                            Wire prevWire = (Wire) outputTerm.ParentNode;
                            // Switches outputTerm from the wire's sink end to the terminal that
                            // drives the wire, the real producer inside the moved body, so that
                            // producer can be rewired.
                            Terminal prevOutputTermTerm = outputTerm;
                            outputTerm = prevWire.SourceTerminal.ConnectedTerminal;
                            prevWire.RemoveOutput(prevOutputTermTerm);

                            // Removes the wire once the cut branch was its last sink, so no orphan
                            // wire remains for the assertion further down.
                            if (LoopUnrollerHelperFunctions.NumberOfConnectedOutDataTerms(prevWire) == 0)
                            {
                                prevWire.SourceTerminal.Disconnect();
                                prevWire.RemoveFromGraph();
                            }

                            // connect the output to the input of autoindexing tunnel if the loop is complete
                            if (inputNode is Tunnel)
                            {
                                Tunnel inputTunnel = inputNode as Tunnel;
                                // Only the last pass (i == _unrollFactor - 2) wires a result to
                                // the original output tunnel, so the tunnel receives the final
                                // body's value. With a factor of 4 this is pass i = 2.
                                if (i == _unrollFactor - 2)
                                {
                                    Tunnel copyTunnel =
                                        (Tunnel) _borderNodeMap[inputTunnel];
                                    Log.Assert(732280854, !(copyTunnel).IsAutoIndexed,
                                        "Should not be autoindexed");
                                    WiringHelpers.WireTogether(outputTerm, copyTunnel.GetInnerTerminal(0, 0),
                                        SourceModelIdSource.SourceTerminal);
                                }
                            }
                            else
                            {
                                // connect the output to the input of the right shift register if the loop is complete
                                RightShiftRegister inputShiftRegister = inputNode as RightShiftRegister;
                                Log.Assert(4196624470, inputShiftRegister != null,
                                    "Should not have a null right shift register.");
                                RightShiftRegister copyShiftRegister =
                                    _borderNodeMap[inputShiftRegister] as RightShiftRegister;
                                Log.Assert(3158505366, copyShiftRegister != null,
                                    "Should not have a null right shift register.");
                                // Only the last body feeds the original right shift register.
                                // Earlier bodies pass their value on through tempCurrentMap
                                // instead.
                                if (i == _unrollFactor - 2)
                                {
                                    WiringHelpers.WireTogether(outputTerm, copyShiftRegister.InnerTerminal,
                                        SourceModelIdSource.SourceTerminal);
                                }

                                LeftShiftRegister copyRegsiterLeftSet =
                                    copyShiftRegister.AssociatedLeftShiftRegister;
                                // This body's output becomes the next body's input for that
                                // register, but only after the pass completes.
                                tempCurrentMap.Add(copyRegsiterLeftSet, outputTerm);
                            }
                        }
                    }

                    #region OriginalSource

                    // Checks that the rewiring above left no wire without sinks in the original
                    // loop's diagram.
                    Log.Assert(387874256, !LoopUnrollerHelperFunctions.HasOrphanWires(_forLoopPointer.Diagram),
                        "Shouldn't have orphan wires.");

                    // Handles the direct left-shift-register-to-output wiring that
                    // DeleteWireThroughConnections cut and recorded. Keys are the output border
                    // nodes, values are the left shift registers that fed them.
                    foreach (var original in _originalSourceMapping)
                    {
                        var oldTunnel = original.Key;
                        var oldSrText = original.Value;
                        if (oldTunnel is Tunnel)
                        {
                            LeftShiftRegister srRow = oldSrText as LeftShiftRegister;
                            Log.Assert(690916220, srRow != null, "LoopUnroller assertion failure");

                            if (i == _unrollFactor - 2)
                            {
                                // On the last pass, the tunnel receives the newest value of the
                                // register that originally fed it straight through.
                                WiringHelpers.WireTogether(_currentMapping[srRow],
                                    oldTunnel.GetInnerTerminal(0, 0), SourceModelIdSource.SourceTerminal);
                            }
                        }
                        else
                        {
                            RightShiftRegister outputShiftRegister = oldTunnel as RightShiftRegister;
                            Log.Assert(380976638, outputShiftRegister != null,
                                "Should not have a null right shift register.");
                            LeftShiftRegister inputShiftRegister = oldSrText as LeftShiftRegister;
                            Log.Assert(2298584657, inputShiftRegister != null,
                                "Should not have a null left shift register.");

                            if (i == _unrollFactor - 2)
                            {
                                WiringHelpers.WireTogether(_currentMapping[inputShiftRegister],
                                    outputShiftRegister.InnerTerminal, SourceModelIdSource.SourceTerminal);
                            }

                            LeftShiftRegister copyRegister = outputShiftRegister.AssociatedLeftShiftRegister;
                            // The pass-through value for the next body is read from
                            // _currentMapping before this pass's results are merged, so it is the
                            // previous body's value.
                            tempCurrentMap[copyRegister] = _currentMapping[inputShiftRegister];
                        }
                    }

                    #endregion

                    // The merge is deferred to the end of the pass because lookups during the pass
                    // must see the previous body's values; writing earlier would let a later pair
                    // in the same pass read this body's own output.
                    foreach (var newMapping in tempCurrentMap)
                    {
                        _currentMapping[newMapping.Key] = newMapping.Value;
                    }
                    // The copy's body now lives in the original loop, so only its empty shell is
                    // removed.
                    copyOfCopyLoopPointer.RemoveFromGraph();
                }

                // Runs after all copies are chained, so the restored direct connections bypass the
                // copies.
                ReconnectWireThroughConnections();

                // The template is no longer needed once every copy has been made from it.
                copyLoopPointer.RemoveFromGraph();
            }

            /// <summary>
            /// Unroll using frames.
            /// </summary>
            private void UnrollIntoFrames()
            {
                // Tunnels in the frame path are always treated as plain last-value tunnels, so an
                // auto-indexed tunnel is not expected here.
                Log.Assert(3638900881, LoopUnrollerHelperFunctions.LoopHasNoAutoIndexingTunnels(_forLoopPointer),
                    "Should have no autoindexing tunnels.");

                Node nodeMap;
                // Template copy taken before the original's contents move into the first frame;
                // later frames are filled from it.
                _forLoopPointer.ParentDiagram.CopyNode(_forLoopPointer).TryGetMappingFor(_forLoopPointer, out nodeMap);
                ForLoop copyLoopPointer = (ForLoop)nodeMap;

                foreach (var borderNode in _forLoopPointer.BorderNodes)
                {
                    if (borderNode is LeftShiftRegister)
                    {
                        LeftShiftRegister leftShiftRegister = borderNode as LeftShiftRegister;
                        // Every left shift register starts by supplying its own inner terminal,
                        // the value entering the iteration. Add assumes _currentMapping is empty,
                        // which holds for a fresh instance.
                        _currentMapping.Add(leftShiftRegister, leftShiftRegister.InnerTerminal);

                    }
                }

                // Unlike PlainUnroll, this loop runs the full factor: the original body is moved
                // into the first frame instead of staying where it is.
                for (int i = 0; i < _unrollFactor; ++i)
                {
                    ForLoop loopToMove;
                    if (i == 0)
                    {
                        // On the first pass the original loop's own contents are moved, so its
                        // border nodes map to themselves.
                        loopToMove = _forLoopPointer;
                    }
                    else
                    {
                        Node copyLoopNodeMap;
                        copyLoopPointer.ParentDiagram.CopyNode(copyLoopPointer).TryGetMappingFor(copyLoopPointer, out copyLoopNodeMap);
                        loopToMove = (ForLoop)copyLoopNodeMap;
                    }

                    _borderNodeMap.Clear();

                    var borderNodesCount = loopToMove.BorderNodes.Count;

                    for (int borderNodeIndex = 0; borderNodeIndex < borderNodesCount; ++borderNodeIndex)
                    {
                        
                        // Index-based pairing with the original loop, with the same order
                        // assumption as in PlainUnroll.
                        _borderNodeMap.Add(loopToMove.BorderNodes[borderNodeIndex],
                            _forLoopPointer.BorderNodes[borderNodeIndex]);
                    }

                    // The last frame is the only one whose outputs reach the original loop's
                    // output border nodes.
                    MoveLoopContentsIntoFrame(loopToMove, i == _unrollFactor - 1);

                    if (i != 0)
                    {
                        // Copy shells are removed once they are emptied; the original loop stays
                        // and now contains the chain of frames.
                        loopToMove.RemoveFromGraph();
                    }
                }
                copyLoopPointer.RemoveFromGraph();
            }

            /// <summary>
            /// Deletes connections wiring autoindexing tunnels together.
            /// </summary>
            private void DeleteWireThroughConnections()
            {
                // Clears the list before refilling it from the current wiring.
                _wireThroughConnections.Clear();

                // Delete all connections between autoindexing tunnels and therefore between loop iterations.
                foreach (var inputNode in _forLoopPointer.BorderNodes.Where(BorderNode.IsInput))
                {
                    // Only input border nodes whose inner terminal is wired can feed another
                    // border node directly.
                    if (inputNode.GetInnerTerminal(0, 0).IsConnected)
                    {
                        var wire = inputNode.GetInnerTerminal(0, 0).ConnectedTerminal.ParentNode as Wire;
                        Log.Assert(2918232146, wire != null, "Should be wired.");

            // We modify the sink terminal collection later in the loop so we have to iterate increasingly rather than just
            // do a forEach.
            for (int i = 0; i < wire.SinkTerminals.Count; i++)
            {
                // The index is re-read on each pass because DisconnectTerminals may shrink
                // SinkTerminals. A removal steps the index back so the element that slides into the freed index is still visited.
                Terminal outputTerminal = wire.SinkTerminals.ElementAt(i).ConnectedTerminal;
                            if (outputTerminal.ParentNode is BorderNode)
                            {
                                BorderNode outputNode = outputTerminal.ParentNode as BorderNode;
                                // Only sinks on this same loop's border count, meaning values
                                // wired straight from an input to an output; sinks inside the body
                                // are left alone.
                                if (outputNode.ParentStructure == _forLoopPointer)
                                {
                                    int sinkCount = wire.SinkTerminals.Count;
                                    LoopUnrollerHelperFunctions.DisconnectTerminals(inputNode.GetInnerTerminal(0, 0),
                                        outputTerminal);
                                    if (wire.SinkTerminals.Count < sinkCount)
                                    {
                                        --i;
                                    }
                                    // The cut connection is sorted by kind. Tunnel to tunnel,
                                    // tunnel to right shift register, and a register to its own
                                    // right shift register are restored later as they were. A left
                                    // shift register feeding a tunnel or another register's right
                                    // shift register is rebuilt from the newest register value.
                                    if (outputNode is Tunnel)
                                    {
                                        if(inputNode is Tunnel)
                                        {

                                            _wireThroughConnections.Add(new Tuple<BorderNode, BorderNode>(inputNode, outputNode)
                                            );

                                        }else if (inputNode is LeftShiftRegister)
                                        {
                                            // A register feeding a tunnel directly is recorded so
                                            // the last copy can wire that register's final value
                                            // to the tunnel.
                                            _originalSourceMapping.Add(outputNode, inputNode);
                                        }
                                    }
                                    else if (outputNode is RightShiftRegister)
                                    {
                                        if (inputNode is Tunnel)
                                        {
                                            _wireThroughConnections.Add(new Tuple<BorderNode, BorderNode>(inputNode, outputNode)
                                            );

                                            RightShiftRegister tunnelShiftRegister = outputNode as RightShiftRegister;

                                            // The tunnel's value becomes the starting value of the
                                            // register fed by this right shift register, for the
                                            // first copy to read.
                                            _currentMapping.Add(tunnelShiftRegister.AssociatedLeftShiftRegister,
                                                inputNode.GetInnerTerminal(0, 0));

                                        }else if (inputNode is LeftShiftRegister)
                                        {
                                            var outputShiftRegister = outputNode as RightShiftRegister;
                                            var inputShiftRegister = inputNode as LeftShiftRegister;

                                            // A register wired straight to its own right shift
                                            // register keeps its value unchanged in every copy, so
                                            // the connection is simply restored afterwards.
                                            if (inputShiftRegister == outputShiftRegister.AssociatedLeftShiftRegister)
                                            {
                                                _wireThroughConnections.Add(new Tuple<BorderNode, BorderNode>(inputNode, outputNode)
                                                );

                                            }
                                            else
                                            {
                                                // A register wired to another register's right shift
                                                // register hands its current value across. The first
                                                // copy reads this starting value, and later passes
                                                // forward it in the OriginalSource region of
                                                // PlainUnroll.
                                                _originalSourceMapping.Add(outputNode, inputNode);
                                                _currentMapping.Add(outputShiftRegister.AssociatedLeftShiftRegister,
                                                    inputShiftRegister.InnerTerminal);
                                            }
                                        }
                                      
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Reconnects the wire through connections which were disconnected earlier.
            /// </summary>
            private void ReconnectWireThroughConnections()
            {
                foreach (var connection in _wireThroughConnections)
                {
                    // Left shift registers are reconnected through InnerTerminal, and other nodes
                    // through GetInnerTerminal(0, 0).
                    if (connection.Item1 is LeftShiftRegister)
                    {
	                    var inputShiftRegister = connection.Item1 as LeftShiftRegister;
	                    WiringHelpers.WireTogether(inputShiftRegister.InnerTerminal, connection.Item2.GetInnerTerminal(0, 0), SourceModelIdSource.SourceTerminal);
                    }
                    else
                    {
						WiringHelpers.WireTogether(connection.Item1.GetInnerTerminal(0, 0), connection.Item2.GetInnerTerminal(0, 0),
							SourceModelIdSource.SourceTerminal);
                    }
                }
            }

            /// <summary>
            /// Moves the loop contents into a frame, and handles reconnection with the parent diagram.
            /// </summary>
            /// <param name="copyLoopPointer">Copy of  the loop to move.</param>
            /// <param name="lastIteration">True if the loop is the last constructed frame loop.</param>
            private void MoveLoopContentsIntoFrame(ForLoop copyLoopPointer, bool lastIteration)
            {

                var nodeGroup = new NodeGroup();
                // Gathers the copy's whole body so it can be moved into the frame in one step.
                nodeGroup.AddNodeList(copyLoopPointer.Diagram.Nodes);

                // Each frame is created on the original loop's diagram, so all frames sit inside
                // the loop that stays in the graph.
                var frame = Frame.Create(_forLoopPointer.Diagram);

                if (_frame != null)
                {
                    // The order connection from the previous frame makes the frames run in copy
                    // order.
                    Node.CreateOrderConnection(_frame, frame);
                }

                // _frame is updated before the move because ReconnectFrameContents creates its
                // tunnels on _frame.
                _frame = frame;
                var disconnectionMap = new Dictionary<Terminal, Terminal>();
                // The cut terminal pairs recorded here are what ReconnectFrameContents uses to
                // route values through new frame tunnels.
                _frame.Diagram.DisconnectAndMove(nodeGroup, disconnectionMap, new HashSet<OrderConnection>());

                // Complicated code, but uses mapping to modify the paths back to the original loop as desired.
                ReconnectFrameContents(disconnectionMap, lastIteration);
            }
        

            private void ReconnectFrameContents(Dictionary<Terminal, Terminal> disconnectionMap, bool lastIteration)
            {
	            // Register updates are collected and merged only at the end, so every lookup in
	            // this frame sees the previous frame's values.
	            var tempCurrentMap = new Dictionary<LeftShiftRegister, Terminal>();
                foreach (var mapping in disconnectionMap)
                {
                    // The cut pair is normalised into its sink and source sides, as in
                    // PlainUnroll.
                    Terminal inputTerm = mapping.Key.IsInput ? mapping.Key : mapping.Value;
                    Terminal outputTerm = mapping.Key.IsInput ? mapping.Value : mapping.Key;
                    Node inputNode = inputTerm.ParentNode;
                    Node outputNode = outputTerm.ParentNode;

                    Terminal originalOutputConnection = null;
                    Terminal inputTunnelOutputerDisconnect = null;

                    // Mimic unroller behavior and wire things back up.
                    BorderNode outputBorderNode = outputNode as BorderNode;
                    bool tunnelWireDisconnect = false;
                    if(outputBorderNode != null)
                    {
                         // The moved body's input terminal, which will be fed from the inner side
                         // of a new frame input tunnel.
                         inputTunnelOutputerDisconnect = inputTerm;

                        if (outputBorderNode is Tunnel)
                        {
                            Tunnel outputTunnel = outputBorderNode as Tunnel;
                            Log.Assert(587359346, BorderNode.IsInput(outputTunnel), "Should be input tunnel.");
                            Log.Assert(158092594, !outputTunnel.IsAutoIndexed,
                                "Should not be autoindexed.");
                            
                            // For a tunnel, the source is the original loop's matching tunnel, so
                            // every frame reads the same tunnel value.
                            var sourceNode = _borderNodeMap[outputTunnel];

                            originalOutputConnection = sourceNode.GetInnerTerminal(0, 0);
                        }
                        else
                        {
                            LeftShiftRegister outputShiftRegister = (LeftShiftRegister) _borderNodeMap[outputBorderNode];
                            // For a left shift register, the source is the newest value of the
                            // original register: its own inner terminal for the first frame, or
                            // the previous frame's output tunnel after that.
                            originalOutputConnection = _currentMapping[outputShiftRegister];
                        }

                        // A last-value input tunnel on the frame carries the source into the
                        // frame, with one data type given for each side.
                        var tunnel = _frame.CreateTunnel(Direction.Input,
                            TunnelMode.LastValue, originalOutputConnection.DataType,
                            inputTunnelOutputerDisconnect.DataType);
                        WiringHelpers.WireTogether(originalOutputConnection,
							tunnel.GetOuterTerminal(0),
							SourceModelIdSource.SourceTerminal);
						// The moved body's input hangs directly off the tunnel's inner terminal.
						tunnel.GetInnerTerminal(0, 0).ConnectTo(inputTunnelOutputerDisconnect);
                       }
                    else
                    {
                        // Here the moved body fed an output border node of the copy, so the border
                        // node is on the sink side and the producer is outputTerm.
                        outputBorderNode = inputNode as BorderNode;
                        inputTunnelOutputerDisconnect = outputTerm;
                        Log.Assert(3099350089, outputBorderNode != null, "LoopUnroller assertion failure");

                        // Two cases, if it is a right shift register point the output of the frame tunnel to the inner terminal
                        // of the shift register in the last iteration, or directly to the target border node in case of the normal
                        // tunnel.
                        if (outputBorderNode is Tunnel)
                        {
                            // Only the last frame reaches the original output tunnel. Earlier
                            // frames still get an output tunnel below, but its outer side stays
                            // unwired.
                            if (lastIteration)
                            {
                                originalOutputConnection = _borderNodeMap[outputBorderNode].GetInnerTerminal(0, 0);
                            }
                        }
                        else
                        {
                            RightShiftRegister srLeftSideNode = outputBorderNode as RightShiftRegister;
                            Log.Assert(1196685867, srLeftSideNode != null,
                                "Should not have a null right shift register.");
                            if (lastIteration)
                            {
                                RightShiftRegister srRightSideReg =
                                    _borderNodeMap[srLeftSideNode] as RightShiftRegister;
                                Log.Assert(3861826439, srRightSideReg != null,
                                    "LoopUnroller assertion failure");
                                // Only the last frame feeds the original right shift register.
                                originalOutputConnection = srRightSideReg.InnerTerminal;
                            }
                            else
                            {
                                // Earlier frames instead hand their value to the next frame
                                // through _currentMapping.
                                tunnelWireDisconnect = true;
                            }
                        }

                        Log.Assert(3017537098, inputTunnelOutputerDisconnect != null, "Should have a source.");
                        Log.Assert(2338462542, inputTunnelOutputerDisconnect.ParentNode is Wire, "Parent should be a wire.");

                        // Output tunnel carrying the moved body's value out of the frame; its
                        // outer type is given as SolvaNia.Void.
                        var tunnel = _frame.CreateTunnel(Direction.Output, TunnelMode.LastValue,
                            SolvaNia.Void, inputTunnelOutputerDisconnect.DataType);
                        
                        inputTunnelOutputerDisconnect.ConnectTo(tunnel.GetInnerTerminal(0, 0));

                        // The outer side is wired to a target only for the last frame. Earlier
                        // frames publish it as a register's next value, or leave it unwired for a
                        // plain tunnel.
                        if (originalOutputConnection != null)
                        {
                            WiringHelpers.WireTogether(tunnel.GetOuterTerminal(0), originalOutputConnection,
                                SourceModelIdSource.SourceTerminal);
                        }
                        else if (tunnelWireDisconnect)
                        {
                            var rightTunnelNode = inputNode as RightShiftRegister;
                            Log.Assert(3717082325, rightTunnelNode != null, "LoopUnroller assertion failure");
                            // Follows the copy's right shift register to the original one, then to
                            // its left register, so the next frame's lookup by original register
                            // finds this frame's output.
                            var shiftLeftNode = _borderNodeMap[rightTunnelNode] as RightShiftRegister;
                            tempCurrentMap.Add(shiftLeftNode.AssociatedLeftShiftRegister,
                                tunnel.GetOuterTerminal(0));
                        }
                    }
                }

                // The deferred merge makes this frame's outputs the inputs of the next
                // MoveLoopContentsIntoFrame call.
                foreach (var newMapping in tempCurrentMap)
                {
                    _currentMapping[newMapping.Key] = newMapping.Value;
                }
            }
        

		/// <summary>
		/// Unrolls loop with the given unrolling factor. If the factor is 1 or less, the loop is untouched.
		/// </summary>
		public void UnrollLoop()
		{
			// Nothing is changed for a null loop, a None strategy, or a factor of 1 or less, such
			// as the factor of 1 a heavy constant loop can get.
			if (_forLoopPointer == null || _unrollingStrategy == UnrollingStrategy.None || _unrollFactor <= 1)
			{
				return;
			}

			// Both rewrites run before any strategy, so the template and every copy made later
			// already contain the rewritten border nodes.
			LoopUnrollerHelperFunctions.ReplaceIndexWithShiftRegister(_forLoopPointer);
			LoopUnrollerHelperFunctions.ReplaceLoopMaxWithTunnel(_forLoopPointer);

            // -1 marks a loop without a constant count, and such a loop always goes to
            // PartialUnroll.
            if (_iterationCount != -1)
            {

                // Any other strategy value hits the default branch and leaves the loop with only
                // the two rewrites above.
                switch (_constantIterationLoopsStrategy)
                {
                    case LoopConstantIterationLoopsStrategy.PartiallyUnrollAll:
                        PartialUnroll();
                        break;
                    case LoopConstantIterationLoopsStrategy.FullUnrollSmallLoops:
                    case LoopConstantIterationLoopsStrategy.FullEnrollSmallLoopsAndEpilogLoops:
                        if (IsFullyUnrollable())
                        {
                            FullyUnroll();
                        }
                        else // not fully unrollable so do partial unrolling partially to take care of epilog loops
                        {
                            // Used when the factor does not equal the count, for example a count
                            // of 10 with a factor of 4, where two leftover iterations go to an
                            // epilog loop.
                            PartialUnrollConstantIterationLoop();
                        }
                        break;
                    default:
                        break;
                }
            } 
            else
            {
                // Without a known count, the loop is unrolled in the main loop, and the leftover
                // iterations are peeled into a separate loop by PartialUnroll.
                PartialUnroll();
            }
		}
        }
	}
}

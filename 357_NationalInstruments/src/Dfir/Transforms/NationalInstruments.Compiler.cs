using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// GlobberTransform takes Clumps within a DfirRoot that have been
    /// created in the ClumperTransform and puts them into Glob objects.
    /// </summary>
    public class GlobberTransform : IDfirTransform
    {
        /// <summary>
        /// The assigner for clumping decisions.
        /// </summary>
        private IClumpToGlobAssigner ClumpAssigner { get; set; }

        /// <summary>
        /// Gets or sets the ClumperTransform to retrieve the clumps of RootDfir from.
        /// </summary>
        /// <value>
        /// ClumperTransform holds the Clumper object, whose AllClumps property holds all of the clumps to be globbed
        /// </value>
        public ClumperTransform ClumperTransform { get; set; }

        /// <summary>
        /// Assign clumps using the longest sequence algorithm.
        /// </summary>
        /// <value>The grabber.</value>
        public static IClumpToGlobAssigner DefaultAssignClumpsToGlobs => new LongestSequenceClumpAssigner();

        /// <summary>
        /// More computationally heavyweight but smarter clump grabber.
        /// </summary>
        /// <value>The grabber.</value>
        public static IClumpToGlobAssigner DataOptimizingClumpAssigner => new MostDataClumpAssigner();

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobberTransform"/> class.
        /// </summary>
        public GlobberTransform(IClumpToGlobAssigner clumpAssigner)
        {
            // The assigner is fixed at construction; there is no setter path to replace it later.
            Verifier.VerifyArgumentIsNotNull(clumpAssigner, "clumpAssigner");

            ClumpAssigner = clumpAssigner;
        }

        /// <summary>
        /// Perform the Globbing on a DfirRoot.
        /// </summary>
        /// <param name="dfirRoot">Root to transform.</param>
        /// <param name="cancellationToken">CompileCancellationToken to check for cancellation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation check
            if (cancellationToken.IsCancellationRequested)
            {
                CompileCanceledException.ThrowIt();
            }

            Verifier.VerifyArgumentIsNotNull(dfirRoot, "dfirRoot");
            // ClumperTransform must be set before Execute, since globbing reads the clumps it
            // produced.
            Verifier.VerifyArgumentIsNotNull(ClumperTransform, "ClumperTransform");

            Globber globber = new Globber(ClumperTransform.Clumper);
            globber.Glob(ClumpAssigner);

            // Later passes read the globs back under this shared attribute name.
            SparseAttributeToken<List<Glob>> globsToken = dfirRoot.GetOrCreateNamedSparseAttributeToken<List<Glob>>(Globber.ListOfGlobsAttributeName);
            // A copied list is stored, so later changes to the globber do not touch the attribute.
            dfirRoot.SetAttribute(globsToken, globber.Globs.ToList());
        }

        /// <summary>
        /// Associates clumps to globs in a chain-like fashion, preferring the
        /// available downstream clump with the largest shareable depth.
        /// </summary>
        private sealed class LongestSequenceClumpAssigner : IClumpToGlobAssigner
        {
            /// <summary>
            /// Associates clumps to globs using the longest sequence algorithm.
            /// </summary>
            /// <param name="diagramClumps">Clumps in the scheduling model.</param>
            /// <exception cref="ArgumentNullException"><paramref name="diagramClumps"/> is null.</exception>
            public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
            {
                Verifier.VerifyArgumentIsNotNull(diagramClumps, "diagramClumps");

                foreach (var diagramClump in diagramClumps)
                {
                    // Cache the clumps of the diagram so they are not fetched repeatedly.
                    var clumpsOfDiagram = diagramClump.ClumpsOfDiagram;

                    // If there is only one clump, then there are no concerns about
                    // merging it with another.
                    if (clumpsOfDiagram.Count != 1)
                    {
                        foreach (var clump in clumpsOfDiagram)
                        {
                            var downstreamClumps = clump.DownstreamClumps;
                            // With no downstream clumps this is -1; it is never used in that case
                            // because the search then also returns -1.
                            var lastIndex = downstreamClumps.Count - 1;   // Last clump is the one we want to swap with.

                            int clumpToMoveToEndIndex;

                            // Try to find anyone that is fine to be shared.
                            if (FindBestClumpForGlob(downstreamClumps, out clumpToMoveToEndIndex))
                            {
                                Verifier.Verify(clumpToMoveToEndIndex, clumpToMoveToEndIndex >= 0 && clumpToMoveToEndIndex < downstreamClumps.Count, ExceptionGenerator.InvalidOperation, "clumpToMoveToEndIndex");

                                var clumpToMove = downstreamClumps[clumpToMoveToEndIndex];
                                // Diagram-share flags move along the chain, so only the newest
                                // clump in a chain that began at a diagram clump carries
                                // IsLastDiagramShare.
                                if (clump.IsDiagramClump || clump.IsLastDiagramShare)
                                {
                                    clumpToMove.SharesWithDiagram = true;
                                    clumpToMove.IsLastDiagramShare = true;
                                    clump.IsLastDiagramShare = false;
                                }

                                // If we're associating with someone who is already in a glob, we glob with that clump's owner.
                                var owner = clump;
                                // Only one level of Owner is followed, so this relies on each
                                // owned clump already pointing at the chain head rather than at an
                                // intermediate clump.
                                if (!owner.IsDiagramClump && owner.Owner != null)
                                {
                                    owner = owner.Owner;
                                }
                                clumpToMove.Owner = owner;
                            }

                            // The index can be -1 only when no downstream clump exists; any other
                            // failed search still yields the last index that was unavailable or
                            // scored no higher than the running best, so that clump is pushed to
                            // the end even though it was not given an owner.
                            if (clumpToMoveToEndIndex >= 0)
                            {
                                Verifier.Verify(clumpToMoveToEndIndex, (clumpToMoveToEndIndex < downstreamClumps.Count), ExceptionGenerator.InvalidOperation, "clumpToMoveToEndIndex");

                                var clumpToMove = downstreamClumps[clumpToMoveToEndIndex];
                                // Swapping the chosen clump into the last slot makes it the final
                                // downstream entry, which the later stages take as the chain
                                // continuation; diagram clumps are left in place.
                                if (!clumpToMove.IsDiagramClump && !ReferenceEquals(downstreamClumps[lastIndex], clumpToMove))
                                {
                                    downstreamClumps[clumpToMoveToEndIndex] = downstreamClumps[lastIndex];
                                    downstreamClumps[lastIndex] = clumpToMove;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Finds the available downstream clump with the greatest shareable depth.
            /// </summary>
            /// <param name="downstreamClumps">List of downstream clumps to choose from.</param>
            /// <param name="clumpToMoveToEndIndex">The index of the clump to move to the end of the downstream list.</param>
            /// <returns>True if there was a good clump to glob with, false otherwise.</returns>
            private static bool FindBestClumpForGlob(
                IList<Clump> downstreamClumps,
                out int clumpToMoveToEndIndex)
            {
                // The best index stays -1 unless some available clump has depth above 0.
                int bestSharabilityValue = 0;
                int bestSharablityIndex = -1;
                int defaultClump = -1;

                // Go through the downstream clumps; a clump must be available and the one with the deepest shareable chain is preferred.
                for (int clumpIndex = 0; clumpIndex < downstreamClumps.Count; ++clumpIndex)
                {
                    var thisClump = downstreamClumps[clumpIndex];
                    var available = thisClump.Owner == null;
                    var thisClumpScore = thisClump.MaxShareableDepth;

                    // A clump that already has an owner, or scores zero, can never be chosen, so a
                    // false result means no unowned clump has positive shareable depth.
                    if (available && thisClumpScore > bestSharabilityValue)
                    {
                        bestSharablityIndex = clumpIndex;
                        bestSharabilityValue = thisClumpScore;
                    }
                    else
                    {
                        // This branch also takes available clumps that merely failed to beat the
                        // current best, so the fallback index is the last non-winning clump, not
                        // necessarily an unavailable one.
                        defaultClump = clumpIndex;
                    }
                }

                // return true if any of the downstream clumps has non-zero sharability
                var retVal = false;
                // Because the best value starts at 0, ties at zero depth never count as a match.
                if (bestSharabilityValue > 0)
                {
                    retVal = true;
                    clumpToMoveToEndIndex = bestSharablityIndex;
                }
                else
                {
                    clumpToMoveToEndIndex = defaultClump;
                }

                return retVal;
            }
        }

        /// <summary>
        /// An assignment algorithm that traverses the downstream connections of each clump and chooses the node that has the strictly largest amount of data shared between it and this clump. 
        /// Greedy, therefore will not always find the best clumping.
        /// </summary>
        private sealed class MostDataClumpAssigner : IClumpToGlobAssigner
        {
            /// <summary>
            /// Assigns the clumps to globs as usual, but this time it will look for the most shared data and connections between clumps to clump together.
            /// </summary>
            /// <param name="diagramClumps">Clumps in the scheduling model.</param>
            public void AssignClumpsToGlobs(IList<Clump> diagramClumps)
            {
                // State is rebuilt on every call, so one assigner instance can be reused across
                // roots but not run on two lists at once.
                _fireCounts = new Dictionary<Clump, int>();
                _readyClumps = new List<Clump>();

                foreach (var diagramClump in diagramClumps)
                {
                    ProcessClumpsOfDiagram(diagramClump.ClumpsOfDiagram);
                }
            }

            /// <summary>
            /// Maps each clump to the number of its downstream clumps that still need to have "fired" before it is ready.
            /// </summary>
            private Dictionary<Clump, int> _fireCounts;

            /// <summary>
            /// List of ready clumps.
            /// </summary>
            private List<Clump> _readyClumps;

            /// <summary>
            /// Chooses the successor and moves onto it.
            /// </summary>
            /// <param name="clump">The clump.</param>
            private void ChooseSuccessor(Clump clump)
            {
                Clump chosenSuccessor = null;
                // Starting at MinValue lets any candidate win, even one with zero shared data and
                // a connection penalty.
                var maxScore = double.MinValue;
                // Deferred query, evaluated during the loop; owners set earlier in the same walk
                // are already excluded.
                var unassignedClumps = clump.DownstreamClumps.Where(c => c.Owner == null);

                // Iterate over all available downstream clumps, and choose the one with the most data shared with this clump.
                foreach (var downstreamClump in unassignedClumps)
                {
                    var total = GetDataSizeScore(clump, downstreamClump);

                    // Add a bias towards keeping the number of connections in lists small.
                    total += GetConnectionScore(downstreamClump);

                    // Strictly greater, so on equal scores the first candidate in downstream order
                    // wins.
                    if (total > maxScore)
                    {
                        maxScore = total;
                        chosenSuccessor = downstreamClump;
                    }
                }

                // Null only when every downstream clump already has an owner or there are none.
                if (chosenSuccessor != null)
                {
                    chosenSuccessor.Owner = clump;
                }
            }

            /// <summary>
            /// Processes the clump by assigning successors and necessary upstream assignments.
            /// </summary>
            /// <param name="clump">The clump.</param>
            private void ProcessClump(Clump clump)
            {
                ChooseSuccessor(clump);
                FireClump(clump);
            }

            /// <summary>
            /// Gets the connection score, which is a penalty to having a huge number of connections. This will encourage less downstream connections.
            /// </summary>
            /// <param name="clump">The clump.</param>
            /// <returns>The penalty score for the number of downstream connections.</returns>
            private double GetConnectionScore(Clump clump)
            {
                // Example: a clump with 4 downstream clumps scores -0.004.
                return -ConnectionPenalty * clump.DownstreamClumps.Count;
            }

            /// <summary>
            /// A connection penalty that deprecates clump assignments as the number of downstream connections increases. Has to be small enough so it doesn't completely negate the positive impact of sharing data.
            /// </summary>
            private const double ConnectionPenalty = 1e-3;

            /// <summary>
            /// Gets a score for the amount of data shared between the current clump and a candidate successor.
            /// </summary>
            /// <param name="currentClump">The current clump.</param>
            /// <param name="candidate">The successor.</param>
            /// <returns>The data size score.</returns>
            private double GetDataSizeScore(Clump currentClump, Clump candidate)
            {
                // Score is sum of MaxDimensionWeight**(array rank) for the terminals connected to the candidate.
                double total = 0;

                // Weight base applied per array dimension.
                const double MaxDimensionWeight = 25;

                var perimeterTerminals = currentClump.PerimeterTerminals;
                // Only wires that run directly from this clump's perimeter to the candidate's
                // perimeter count.
                foreach (Terminal perimeter in perimeterTerminals.Where(t => t.IsConnected && candidate.PerimeterTerminals.Contains(t.ConnectedTerminal)))
                {
                    // Scalars have rank 0 and thus a weight of 1.
                    var rank = 0;
                    if (perimeter.DataType.IsArray())
                    {
                        rank = perimeter.DataType.GetRank();
                    }

                    // Example: a scalar adds 1, a 1D array adds 25 and a 2D array adds 625, so
                    // higher-rank data dominates the choice.
                    total += Math.Pow(MaxDimensionWeight, rank);
                }

                return total;
            }

            /// <summary>
            /// Initializes fire counts for the current diagram.
            /// </summary>
            /// <param name="clumpsOfDiagram">The clumps of diagram.</param>
            private void InitializeFireCounts(IList<Clump> clumpsOfDiagram)
            {
                foreach (var clump in clumpsOfDiagram)
                {
                    // A clump with no downstream clumps starts at 0 and is never added by the
                    // decrement check, so it is reached only if it is the starting clump.
                    _fireCounts[clump] = clump.DownstreamClumps.Count;
                }
            }

            /// <summary>
            /// From the ready clumps list, choose the one with the best connection score, i.e. the fewest downstream connections.
            /// </summary>
            /// <param name="readyClumps">The ready clumps.</param>
            /// <returns>The clump to process</returns>
            private Clump PickClumpToProcess(IList<Clump> readyClumps)
            {
                var maxScore = double.MinValue;
                Clump clumpToProcess = null;

                foreach (var clump in readyClumps)
                {
                    var score = GetConnectionScore(clump);
                    if (score > maxScore)
                    {
                        maxScore = score;
                        clumpToProcess = clump;
                    }
                }

                // The caller only calls this with a nonempty list, and every score exceeds
                // MinValue, so a clump is always found.
                Verifier.VerifyValueIsNotNull(clumpToProcess, nameof(clumpToProcess));
                return clumpToProcess;
            }

            /// <summary>
            /// Processes the clumps of a diagram.
            /// </summary>
            /// <param name="clumpsOfDiagram">The clumps of diagram.</param>
            private void ProcessClumpsOfDiagram(IList<Clump> clumpsOfDiagram)
            {
                InitializeFireCounts(clumpsOfDiagram);
                // Firing the first clump releases its upstream clumps; this assumes the first
                // entry in the list is the starting clump and that every diagram has at least one
                // clump, or the indexer throws.
                FireClump(clumpsOfDiagram[0]);

                // This is a topological walk against the downstream direction: a clump becomes
                // ready only after all its downstream clumps have fired.
                while (_readyClumps.Count > 0)
                {
                    var clumpToProcess = PickClumpToProcess(_readyClumps);
                    _readyClumps.Remove(clumpToProcess);
                    ProcessClump(clumpToProcess);
                }
            }

            /// <summary>
            /// Fires the clump, decrementing the fire counts of upstream clumps. If a clump is "ready" (all enabling connections have fired) it is added to the ready list.
            /// </summary>
            /// <param name="clump">The clump.</param>
            private void FireClump(Clump clump)
            {
                foreach (var upstreamClump in clump.UpstreamClumps)
                {
                    // Throws if an upstream clump belongs to another diagram, because only this
                    // diagram's clumps were given counts.
                    --_fireCounts[upstreamClump];
                    // The equality test adds each clump once, when its count first reaches zero.
                    if (_fireCounts[upstreamClump] == 0)
                    {
                        _readyClumps.Add(upstreamClump);
                    }
                }
            }
        }
    }
}
namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Helper for growable nodes that need to decompose into other nodes, i.e. ArrayIndex.
    /// </summary>
    public static class GrowableArrayIndexDecompositionHelper
    {
        /// <summary>
        /// Decomposes an ArrayIndex node that indexes at multiple chunks into many ArrayIndexNodes that each index a single chunk.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>The collective list of replacement nodes.</returns>
        public static IEnumerable<Node> DecomposeMultiChunkArrayIndexNode(ArrayIndexNode node)
        {
            // A single-chunk node needs no decomposition, and an empty result means the caller
            // keeps the node.
            if (node.NumberOfChunks == 1)
            {
                return Enumerable.Empty<Node>();
            }

            DecompositionAssociator associator = DecompositionAssociator.Create();
            List<Node> replacementNodes = new List<Node>();

            // This is the terminal that was previously the last one assigned to.  Gets updated as chunks are added and filled.
            Terminal previousLastWiredIndexTerminal = null;

            // This is the dimension on which the last index was wired up.  Gets updated as chunks are added and filled.
            int lastWiredIndexDimension = 0;

            // This is the last chunk that had any connections.
            int lastWiredChunk = 0;

            // The first index is treated specially.
            // We need to not have any unconnected indices, so we default index 0 in case it's not connected at all.
            replacementNodes.AddRange(HandleUnwiredFirstIndex(node));

            // Chunks run in ascending order because an unwired chunk derives its indices from the
            // last wired chunk before it.
            for (int i = 0; i < node.NumberOfChunks; ++i)
            {
                HandleChunk(node, i, ref lastWiredChunk, ref previousLastWiredIndexTerminal, ref lastWiredIndexDimension, associator, replacementNodes);
            }

            // Call only after all replacements are built, so every new node is recorded against
            // the original.
            associator.UpdateNodes(node, replacementNodes);

            return replacementNodes;
        }

        /// <summary>
        /// Handles the unwired first index when decomposing ArrayIndexNode.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>List of replacement nodes for the ArrayIndexNode.</returns>
        internal static IEnumerable<Node> HandleUnwiredFirstIndex(ArrayIndexNode node)
        {
            // Only chunk 0 gets a default; later unwired chunks take indices from earlier ones, so
            // chunk 0 must end up wired.
            bool anyConnected = AnyIndexTerminalConnected(node, 0);
            var type = node.GetIndexTerminal(0, 0).DataType;
            if (!anyConnected)
            {
                // If no terminals were connected, wire a default value constant of the index type to the first index.
                var defaultConstant = Constant.Create(node.ParentDiagram, type.CreateDefaultValue(), type);
                defaultConstant.SetSourceModelIds(node);

                // After this, chunk 0 counts as wired, so HandleChunk treats it as a wired chunk.
                WiringHelpers.WireTogether(defaultConstant.OutputTerminal, node.GetIndexTerminal(0, 0), node.SourceModelIds);
                return EnumerableHelper.ToEnumerable(defaultConstant);
            }
            
            return Enumerable.Empty<Node>();
        }

        /// <summary>
        /// Handles the chunk by creating a single-chunk ArrayIndex node and wiring its index inputs.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="currentChunk">The chunk.</param>
        /// <param name="lastWiredChunk">The last wired chunk. This will be updated as more chunks are created.</param>
        /// <param name="previousLastWiredIndexTerminal">The previous last wired index terminal.  Like lastWiredChunk, this will be updated.</param>
        /// <param name="lastWiredIndexDimension">The last connected dimension.</param>
        /// <param name="associator">The associator.</param>
        /// <param name="replacementNodes">The replacement nodes.</param>
        private static void HandleChunk(
            ArrayIndexNode node,
            int currentChunk,
            ref int lastWiredChunk,
            ref Terminal previousLastWiredIndexTerminal,
            ref int lastWiredIndexDimension,
            DecompositionAssociator associator,
            List<Node> replacementNodes)
        {
            int numberOfDimensions = node.NumberOfDimensions;

            // Create a new ArrayIndex node, which will have the same number of Dimensions as the original node and a single chunk.
            ArrayIndexNode newArrayIndexNode = ArrayIndexNode.Create(node.ParentDiagram, numberOfDimensions, 1);
            // Every replacement reads the same input array, so the array wire fans out to each new
            // node.
            associator.UpdateConnectionsWithType(
                node.ArrayInTerminal,
                newArrayIndexNode.ArrayInTerminal);

            if (!AnyIndexTerminalConnected(node, currentChunk))
            {
                HandleUnwiredChunk(
                    node,
                    newArrayIndexNode,
                    currentChunk,
                    previousLastWiredIndexTerminal,
                    lastWiredIndexDimension,
                    lastWiredChunk,
                    associator,
                    replacementNodes);
            }
            else
            {
                HandleWiredChunk(
                    node,
                    newArrayIndexNode,
                    currentChunk,
                    associator,
                    out previousLastWiredIndexTerminal,
                    out lastWiredIndexDimension);
                // Only wired chunks move the anchor that later unwired chunks count from.
                lastWiredChunk = currentChunk;
            }

            associator.UpdateConnectionsWithType(
                node.GetElementOutTerminal(currentChunk),
                newArrayIndexNode.GetElementOutTerminal(0));

            replacementNodes.Add(newArrayIndexNode);
        }

        /// <summary>
        /// Handles an unwired chunk during chunk decomposition. The indices of the last wired chunk are reused for the
        /// dimensions before the last wired dimension, and the last wired dimension's index is incremented by the
        /// distance from the last wired chunk.
        /// </summary>
        /// <param name="originalNode">The original node.</param>
        /// <param name="newArrayIndexNode">The node that takes the place of the original node.</param>
        /// <param name="currentChunk">The chunk.</param>
        /// <param name="previousIndexTerminal">The previous terminal that was wired from to the new node.</param>
        /// <param name="lastWiredIndexDimension">The last dimension assigned to in the last wired chunk.</param>
        /// <param name="lastWiredChunk">The last wired chunk that needs to be incremented.</param>
        /// <param name="associator">The associator.</param>
        /// <param name="replacementNodes">The replacement nodes.</param>
        private static void HandleUnwiredChunk(
            ArrayIndexNode originalNode,
            ArrayIndexNode newArrayIndexNode,
            int currentChunk,
            Terminal previousIndexTerminal,
            int lastWiredIndexDimension,
            int lastWiredChunk,
            DecompositionAssociator associator,
            List<Node> replacementNodes)
        {
            int numberOfDimensions = originalNode.NumberOfDimensions;
            for (int i = 0; i < numberOfDimensions; ++i)
            {
                if (i == lastWiredIndexDimension)
                {
                    // Example: if chunk 2 was last wired and this is chunk 5, its index on that
                    // dimension is 3 more than chunk 2's.
                    int incrementAmount = currentChunk - lastWiredChunk;
                    WiringHelpers.WireTogether(
                        ScriptIncrementOnTerminalTerminal(
                            previousIndexTerminal,
                            incrementAmount,
                            associator,
                            replacementNodes),
                        newArrayIndexNode.GetIndexTerminal(0, i),
                        SourceModelIdSource.NoSourceModelId);

                    // Dimensions after the incremented one are left unwired on the new node.
                    break;
                }

                // Dimensions before it reuse the index wires of the last wired chunk, so outer
                // indices stay fixed.
                associator.UpdateConnectionsWithType(
                    originalNode.GetIndexTerminal(lastWiredChunk, i),
                    newArrayIndexNode.GetIndexTerminal(0, i));
            }
        }

        /// <summary>
        /// Sets up the associated AddNode based addition.  This will set up a new AddNode with incrementAmount set to its Y terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="incrementAmount">The increment amount.</param>
        /// <param name="associator">The associator.</param>
        /// <param name="replacementNodes">The replacement nodes.</param>
        /// <returns>The terminal we need to connect to the new chunk.</returns>
        private static Terminal ScriptIncrementOnTerminalTerminal(Terminal terminal, int incrementAmount, DecompositionAssociator associator, List<Node> replacementNodes)
        {
            var type = terminal.DataType;

            var addPrimitive = AddPrimitive.Create(terminal.ParentDiagram);
            // The adder is forced to Int32 whatever the index type, while the constant keeps the
            // terminal's type.
            addPrimitive.SetAllDataTypes(SolvaNia.Int32);

            associator.UpdateConnectionsWithType(terminal, addPrimitive.XTerminal);
            replacementNodes.Add(addPrimitive);

            var constant = Constant.Create(terminal.ParentDiagram, incrementAmount, type);
            WiringHelpers.WireTogether(
                constant.OutputTerminal,
                addPrimitive.YTerminal,
                SourceModelIdSource.NoSourceModelId);
            replacementNodes.Add(constant);

            return addPrimitive.OutputTerminal;
        }

        /// <summary>
        /// Handles the wired chunk.
        /// </summary>
        /// <param name="original">The original ArrayIndex node.</param>
        /// <param name="newNode">The new node that replaces the original ArrayIndex node.</param>
        /// <param name="chunk">The chunk we're looking at.</param>
        /// <param name="associator">The associator.</param>
        /// <param name="previousLastWiredIndexTerminal">The previous last wired index terminal.</param>
        /// <param name="lastWiredIndexDimension">The last connected dimension.</param>
        private static void HandleWiredChunk(ArrayIndexNode original, ArrayIndexNode newNode, int chunk, DecompositionAssociator associator, out Terminal previousLastWiredIndexTerminal, out int lastWiredIndexDimension)
        {
            // With no connected dimension this stays 0; callers only reach this for chunks with at
            // least one wired index.
            lastWiredIndexDimension = 0;
            for (int dimension = 0; dimension < original.NumberOfDimensions; ++dimension)
            {
                Terminal indexTerminal = original.GetIndexTerminal(chunk, dimension);
                if (indexTerminal.IsConnected)
                {
                    associator.UpdateConnections(indexTerminal, newNode.GetIndexTerminal(0, dimension));
                    lastWiredIndexDimension = dimension;
                }
            }

            // This is the terminal on the original node; the associator is assumed to rewire it to
            // its upstream source when used later.
            previousLastWiredIndexTerminal = original.GetIndexTerminal(chunk, lastWiredIndexDimension);
        }
       
        /// <summary>
        /// Finds out if any index terminal of the chunk is connected.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="chunk">The chunk.</param>
        /// <returns>True if any connected false otherwise.</returns>
        private static bool AnyIndexTerminalConnected(ArrayIndexNode node, int chunk)
        {
            bool anyConnected = false;
            // Only valid dimensions are checked, unlike the full dimension count used when wiring.
            for (int dimension = 0; dimension < node.NumberOfValidDimensions; ++dimension)
            {
                if (node.GetIndexTerminal(chunk, dimension).IsConnected)
                {
                    anyConnected = true;
                    break;
                }
            }

            return anyConnected;
        }
    }
}
namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposes any grow-able InsertIntoArray nodes into multiple InsertIntoArray nodes. This
    /// is done to simplify code generation for the various ranks of arrays.
    /// </summary>
    public class GrowableInsertIntoArrayDecomposition : IDfirTransform
    {
        /// <summary>
        /// Executes the decomposition on all <see cref="InsertIntoArrayNode"/>s.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> to decompose.</param>
        /// <param name="cancellationToken">A <see cref="CompileCancellationToken"/> to check for cancellation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The node list is copied first because the loop removes nodes from the diagram.
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().OfType<InsertIntoArrayNode>().ToList())
            {
                // Cancellation check
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                if (node.NumberOfElements > 1)
                {
                    Decompose(node);
                    // Decompose has already moved the connections, so unwiring the original leaves
                    // the replacements in place.
                    node.RemoveFromGraphWithUnwire();
                }
            }
        }

        /// <summary>
        /// Decomposes a grow-able <see cref="InsertIntoArrayNode"/> into a set of non-grow-able <see cref="InsertIntoArrayNode"/>s.
        /// </summary>
        /// <param name="node">The <see cref="InsertIntoArrayNode"/> instance to decompose.</param>
        /// <returns>The set of new replacement nodes.</returns>
        public static IEnumerable<Node> Decompose(InsertIntoArrayNode node)
        {
            if (node.NumberOfElements <= 1)
            {
                return Enumerable.Empty<Node>();
            }
            else if (node.ArrayInTerminal.DataType.IsMultiDimensional())
            {
                return DecomposeMultiDimensionalInsertIntoArray(node);
            }
            else
            {
                return DecomposeSingleDimensionInsertIntoArray(node);
            }
        }

        /// <summary>
        /// Converts a multi-dimensional growable <see cref="InsertIntoArrayNode"/> into a chain of single-element <see cref="InsertIntoArrayNode"/>s.
        /// </summary>
        /// <param name="node">The node to decompose.</param>
        /// <returns>The node that represents the decomposition.</returns>
        private static IEnumerable<Node> DecomposeMultiDimensionalInsertIntoArray(InsertIntoArrayNode node)
        {
            var associator = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();

            // Only the first connected index is used; later wired indices are ignored.
            int wiredIndexTerminal = -1;
            for (int index = 0; index < node.NumberOfValidDimensions; ++index)
            {
                if (node.GetIndexTerminal(index).IsConnected)
                {
                    wiredIndexTerminal = index;
                    break;
                }
            }

            InsertIntoArrayNode previousNode = null;
            if (wiredIndexTerminal == -1)
            {
                // With no index wired, each element is chained with the default index, so it goes
                // at each node's default position.
                for (int i = 0; i < node.NumberOfElements; ++i)
                {
                    var newIntoArray = InsertIntoArrayNode.Create(node.ParentDiagram, node.NumberOfValidDimensions, 1);
                    replacementNodes.Add(newIntoArray);

                    // Set all of the routing and wiring.
                    if (i == 0)
                    {
                        associator.UpdateConnections(node.ArrayInTerminal, newIntoArray.ArrayInTerminal);
                    }
                    else
                    {
                        WiringHelpers.WireTogether(
                            previousNode.ArrayOutTerminal,
                            newIntoArray.ArrayInTerminal,
                            SourceModelIdSource.NoSourceModelId);
                    }

                    associator.UpdateConnections(
                        node.GetElementInTerminal(i),
                        newIntoArray.GetElementInTerminal(0));
                    previousNode = newIntoArray;
                }
            }
            else
            {
                // We need to iterate from the end to the beginning so we insert the indices in the correct order.
                for (int addToTerminalsIndex = node.NumberOfElements - 1; addToTerminalsIndex >= 0; --addToTerminalsIndex)
                {
                    var newIntoArray = InsertIntoArrayNode.Create(node.ParentDiagram, node.NumberOfValidDimensions, 1);
                    replacementNodes.Add(newIntoArray);

                    // Set all of the routing and wiring.
                    if (addToTerminalsIndex == node.NumberOfElements - 1)
                    {
                        // We start with the original InsertIntoArrayNodes ArrayInTerminal.
                        associator.UpdateConnections(node.ArrayInTerminal, newIntoArray.ArrayInTerminal);
                    }
                    else
                    {
                        // Otherwise just set it to the last ArrayOut on the previous InsertIntoArray.
                        WiringHelpers.WireTogether(
                            previousNode.ArrayOutTerminal,
                            newIntoArray.ArrayInTerminal,
                            SourceModelIdSource.NoSourceModelId);
                    }

                    // Associate the wired index terminal.
                    associator.UpdateConnections(
                        node.GetIndexTerminal(wiredIndexTerminal),
                        newIntoArray.GetIndexTerminal(wiredIndexTerminal));

                    // And associate the element with slot 0, since each subsequent InsertIntoArrayNode only have one element input.
                    associator.UpdateConnections(
                        node.GetElementInTerminal(addToTerminalsIndex),
                        newIntoArray.GetElementInTerminal(0));

                    previousNode = newIntoArray;
                }
            }

            // When we get here, the previousNode is the last one created in the chain.
            associator.UpdateConnections(node.ArrayOutTerminal, previousNode.ArrayOutTerminal);

            associator.UpdateNodes(node, replacementNodes);
            return replacementNodes;
        }

        /// <summary>
        /// Converts a single dimension growable <see cref="InsertIntoArrayNode"/> into one <see cref="BuildArrayNode"/> and one <see cref="InsertIntoArrayNode"/>.
        /// </summary>
        /// <param name="node">The node to decompose.</param>
        /// <returns>The node that represents the decomposition.</returns>
        private static IEnumerable<Node> DecomposeSingleDimensionInsertIntoArray(InsertIntoArrayNode node)
        {
            // utilize BuildArray to build the array of n elements needed to insert
            var associator = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();

            var numberOfElements = node.NumberOfElements;
            // All elements go into one array, so a single insert places them together at the
            // index.
            var buildArray = BuildArrayNode.Create(node.ParentDiagram, numberOfElements, true);
            replacementNodes.Add(buildArray);

            for (var i = 0; i < numberOfElements; ++i)
            {
                associator.UpdateConnections(node.GetElementInTerminal(i), buildArray.GetElementInTerminal(i));
            }

            var newInsertIntoArray = InsertIntoArrayNode.Create(node.ParentDiagram, node.NumberOfDimensions, 1);
            associator.UpdateConnections(node.ArrayInTerminal, newInsertIntoArray.ArrayInTerminal);
            // An unwired index keeps the new node's default.
            if (node.GetIndexTerminal(0).IsConnected)
            {
                associator.UpdateConnections(node.GetIndexTerminal(0), newInsertIntoArray.GetIndexTerminal(0));
            }

            associator.UpdateConnections(node.ArrayOutTerminal, newInsertIntoArray.ArrayOutTerminal);

            // The BuildArray output drives the insert's element input.
            WiringHelpers.WireTogether(
                newInsertIntoArray.GetElementInTerminal(0),
                buildArray.ArrayOutTerminal,
                SourceModelIdSource.NoSourceModelId);

            replacementNodes.Add(newInsertIntoArray);

            associator.UpdateNodes(node, replacementNodes);

            return replacementNodes;
        }
    }
}
namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Decomposes any grow-able ReplaceArraySubset nodes into n ReplaceArraySubset nodes. This
    /// is done to simplify code generation for the various ranks of arrays.
    /// </summary>
    public class GrowableReplaceArraySubsetDecomposition : IDfirTransform
    {
        /// <summary>
        /// Executes the decomposition on all <see cref="ReplaceArraySubsetNode"/>s.
        /// </summary>
        /// <param name="dfirRoot">The <see cref="DfirRoot"/> to decompose.</param>
        /// <param name="cancellationToken">A <see cref="CompileCancellationToken"/> to check for cancellation.</param>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The node list is copied first because the loop removes nodes from the diagram.
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().OfType<ReplaceArraySubsetNode>().ToList())
            {
                // Cancellation check
                if (cancellationToken.IsCancellationRequested)
                {
                    CompileCanceledException.ThrowIt();
                }

                if (node.NumberOfChunks > 1)
                {
                    Decompose(node);
                    node.RemoveFromGraphWithUnwire();
                }
            }
        }

        /// <summary>
        /// Decomposes a grow-able <see cref="ReplaceArraySubsetNode"/> into a set of non-grow-able <see cref="ReplaceArraySubsetNode"/>s.
        /// </summary>
        /// <param name="node">The <see cref="ReplaceArraySubsetNode"/> instance to decompose.</param>
        /// <returns>The set of new replacement nodes.</returns>
        public static IEnumerable<Node> Decompose(ReplaceArraySubsetNode node)
        {
            if (node.NumberOfChunks <= 1)
            {
                return Enumerable.Empty<Node>();
            }

            var associator = DecompositionAssociator.Create();
            var replacementNodes = new List<Node>();
            var numberOfDimensions = node.NumberOfDimensions;
            bool anyConnected = AnyIndexConnectedToReplaceArraySubset(node, 0);
            var type = node.GetIndexTerminal(0, 0).DataType;
            if (!anyConnected)
            {
                var defaultIndex = Constant.Create(node.ParentDiagram, type.CreateDefaultValue(), type);
                // The default is wired onto the original node so chunk 0 reads as wired in the
                // steps that follow.
                WiringHelpers.WireTogether(defaultIndex.OutputTerminal, node.GetIndexTerminal(0, 0), SourceModelIdSource.NoSourceModelId);
                replacementNodes.Add(defaultIndex);
            }

            var currentReplaceArraySubsetNode = ReplaceArraySubsetNode.Create(node.ParentDiagram, numberOfDimensions, 1);
            associator.UpdateConnections(node.ArrayInTerminal, currentReplaceArraySubsetNode.ArrayInTerminal);
            int lastWiredIndexDimension;
            HandleWiredChunkOfReplaceArraySubset(node, currentReplaceArraySubsetNode, 0, associator, out lastWiredIndexDimension);

            // This anchor drives the increments for the unwired chunks after it.
            Terminal previousConnectedIndexTerminal = node.GetIndexTerminal(0, lastWiredIndexDimension);
            int lastConnectedIndexChunk = 0;
            replacementNodes.Add(currentReplaceArraySubsetNode);

            associator.UpdateConnections(node.GetElementInTerminal(0), currentReplaceArraySubsetNode.GetElementInTerminal(0));

            // This counts unwired chunks since the last wired one: each adds 1, and a wired chunk
            // resets it.
            int incrementAmount = 0;

            for (int i = 1; i < node.NumberOfChunks; ++i)
            {
                // Create the new node
                ReplaceArraySubsetNode nextReplaceArraySubsetNode = ReplaceArraySubsetNode.Create(node.ParentDiagram, numberOfDimensions, 1);

                // Connect the updated Element
                associator.UpdateConnections(node.GetElementInTerminal(i), nextReplaceArraySubsetNode.GetElementInTerminal(0));

                if (!AnyIndexConnectedToReplaceArraySubset(node, i))
                {
                    // In this node there were no Index terminals wired.  Find the one that needs to be incremented and insert this way.
                    for (int dimension = 0; dimension < numberOfDimensions; ++dimension)
                    {
                        if (dimension == lastWiredIndexDimension)
                        {
                            // Connect this one to something new.
                            type = previousConnectedIndexTerminal.DataType;
                            var addPrimitive = AddPrimitive.Create(node.ParentDiagram);
                            addPrimitive.SetAllDataTypes(SolvaNia.Int32);
                            associator.UpdateConnections(previousConnectedIndexTerminal, addPrimitive.XTerminal);
                            replacementNodes.Add(addPrimitive);
                            // Example: with chunk 1 wired at index k, unwired chunks 2 and 3 get
                            // k+1 and k+2.
                            incrementAmount++;

                            var constant = Constant.Create(node.ParentDiagram, incrementAmount, type);
                            WiringHelpers.WireTogether(
                                constant.OutputTerminal,
                                addPrimitive.YTerminal,
                                SourceModelIdSource.NoSourceModelId);
                            replacementNodes.Add(constant);
                            WiringHelpers.WireTogether(addPrimitive.OutputTerminal, nextReplaceArraySubsetNode.GetIndexTerminal(0, dimension), SourceModelIdSource.NoSourceModelId);

                            break;
                        }
                        else
                        {
                            // Outer dimensions repeat the last wired chunk's indices.
                            associator.UpdateConnections(
                                node.GetIndexTerminal(lastConnectedIndexChunk, dimension),
                                nextReplaceArraySubsetNode.GetIndexTerminal(0, dimension));
                        }
                    }
                }
                else
                {
                    incrementAmount = 0;
                    HandleWiredChunkOfReplaceArraySubset(node, nextReplaceArraySubsetNode, i, associator, out lastWiredIndexDimension);
                    previousConnectedIndexTerminal = node.GetIndexTerminal(i, lastWiredIndexDimension);
                    lastConnectedIndexChunk = i;
                }

                // Each node feeds the next, so the replacements apply in chunk order to one array.
                WiringHelpers.WireTogether(
                    currentReplaceArraySubsetNode.ArrayOutTerminal,
                    nextReplaceArraySubsetNode.ArrayInTerminal,
                    SourceModelIdSource.NoSourceModelId);

                currentReplaceArraySubsetNode = nextReplaceArraySubsetNode;
                replacementNodes.Add(nextReplaceArraySubsetNode);
            }

            // The final node in the chain takes over the original's output wires.
            associator.UpdateConnections(node.ArrayOutTerminal, currentReplaceArraySubsetNode.ArrayOutTerminal);

            associator.UpdateNodes(node, replacementNodes);

            return replacementNodes;
        }

        /// <summary>
        /// Handles a wired chunk on the original <see cref="ReplaceArraySubsetNode" />, updating connections to the new <see cref="ReplaceArraySubsetNode" />.
        /// </summary>
        /// <param name="original">The original <see cref="ReplaceArraySubsetNode" />.</param>
        /// <param name="newNode">The new <see cref="ReplaceArraySubsetNode" />.</param>
        /// <param name="chunk">The chunk.</param>
        /// <param name="associator">The associator.</param>
        /// <param name="lastWiredIndexDimension">The last wired dimension.</param>
        private static void HandleWiredChunkOfReplaceArraySubset(ReplaceArraySubsetNode original, ReplaceArraySubsetNode newNode, int chunk, DecompositionAssociator associator, out int lastWiredIndexDimension)
        {
            // Stays 0 when no index is connected, so dimension 0 becomes the one that is
            // incremented.
            lastWiredIndexDimension = 0;
            for (int dimension = 0; dimension < original.NumberOfDimensions; ++dimension)
            {
                Terminal indexTerminal = original.GetIndexTerminal(chunk, dimension);
                if (indexTerminal.IsConnected)
                {
                    associator.UpdateConnections(indexTerminal, newNode.GetIndexTerminal(0, dimension));
                    lastWiredIndexDimension = dimension;
                }
            }
        }

        /// <summary>
        /// Finds if any of the index terminals of a chunk of the specified <see cref="ReplaceArraySubsetNode"/> are connected.
        /// </summary>
        /// <param name="node">The <see cref="ReplaceArraySubsetNode" />.</param>
        /// <param name="chunk">The chunk.</param>
        /// <returns>True if any connected false otherwise.</returns>
        private static bool AnyIndexConnectedToReplaceArraySubset(ReplaceArraySubsetNode node, int chunk)
        {
            bool anyConnected = false;
            // Only valid dimensions are checked, unlike the full dimension count used when wiring.
            for (int dimension = 0; dimension < node.NumberOfValidDimensions; ++dimension)
            {
                if (node.GetIndexTerminal(chunk, dimension).IsConnected)
                {
                    anyConnected = true;
                    break;
                }
            }

            return anyConnected;
        }
    }
}

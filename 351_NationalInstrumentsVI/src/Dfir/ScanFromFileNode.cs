using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Scan From File VI
    /// </summary>
    public sealed class ScanFromFileNode : PluginNode, IScanFromNode
    {
        /// <summary>
        /// Format string, input file and error in; the default value terminals come after these in
        /// InputTerminals.
        /// </summary>
        private const int FixedInputTerminalCount = 3;
        /// <summary>
        /// File out and error out; the value output terminals come after these in OutputTerminals.
        /// </summary>
        private const int FixedOutputTerminalCount = 2;

        /// <summary>
        /// Default terminal info for a Scan From File node with the specified number of inputs.
        /// </summary>
        /// <param name="numberOfInputs"></param>
        /// <returns></returns>
        static private IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfInputs)
        {
            // The node needs at least one default/output pair, so zero or negative counts are
            // rejected.
            Verifier.Verify(numberOfInputs, numberOfInputs > 0, ExceptionGenerator.ArgumentOutOfRange, "numberOfInputs");

            // The order of these five entries fixes indices 0 to 4, which the terminal accessors
            // below read by position. Reordering them changes what each accessor returns.
            var terminalInfo = new List<CommonPluginNodeTerminalInfo>
            {
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = "format string"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Path,
                    Direction = Direction.Input,
                    Name = "input file",
                    Usage = TerminalUsage.Visible
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = VITypes.ByteStreamFileRefnum,
                    Direction = Direction.Output,
                    Name = "file out",
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in"
                },
                new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                },
            };
            // Each pair is appended as an input followed by its output, so the terminals
            // interleave after index 4. For two inputs the indices are 5 default 1, 6 output 1, 7
            // default 2 and 8 output 2.
            for (int i = 0; i < numberOfInputs; i++)
            {
                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Double,
                    Direction = Direction.Input,
                    Name = "default " + (i + 1).ToString()
                });
                terminalInfo.Add(new CommonPluginNodeTerminalInfo
                {
                    DataType = SolvaNia.Double,
                    Direction = Direction.Output,
                    Name = "output " + (i + 1).ToString()
                });
            }
            return terminalInfo;
        }

        private ScanFromFileNode(Diagram parentDiagram, int numberOfInputs)
            : base(parentDiagram, DefaultTerminalInfo(numberOfInputs))
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. The terminal layout comes from the node being
        /// copied, not from DefaultTerminalInfo.
        /// </summary>
        private ScanFromFileNode(Diagram newParentDiagram, ScanFromFileNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Copies the Scan From File Node into a new diagram
        /// </summary>
        /// <param name="newParentNode">DFIR node to contain the Scan From File node terminals.</param>
        /// <param name="copyInfo">Current node copy information. This includes old to new objects that have been copied from the old node into the new node.
        /// This indicates terminals used by the constant that the constant needs to reconnect to or a newly generated static class id.</param>
        /// <returns>New instance of the Scan From File node in the specified DFIR diagram</returns>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram, as the Create remarks require.
            return new ScanFromFileNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Format string terminal
        /// </summary>
        public Terminal FormatStringTerminal => Terminals[0];

        /// <summary>
        /// File reference in terminal
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[1];

        /// <summary>
        /// File reference out terminal
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// Error in Terminal
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// Error out Terminal
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[4];

        /// <summary>
        /// Default terminals
        /// </summary>
        public IEnumerable<Terminal> DefaultValueTerminals => InputTerminals.Skip(FixedInputTerminalCount);

        /// <summary>
        /// Output terminals
        /// </summary>
        public IEnumerable<Terminal> ValueOutTerminals => OutputTerminals.Skip(FixedOutputTerminalCount);

        /// <summary>
        /// Fixed terminals
        /// </summary>
        public int FixedTerminalCount => 5;

        /// <summary>
        /// Returns the runtime behavior flags for the Scan From File node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ImplicitStart | RuntimeBehaviorFlags.ImplicitStop | RuntimeBehaviorFlags.CanGoIdle;

        /// <summary>
        /// Appends a Scan From File element
        /// </summary>
        private void AddElement()
        {
            // The input is created before the output so the interleaved input/output order from
            // DefaultTerminalInfo is kept.
            CreateTerminal(Direction.Input);

            CreateTerminal(Direction.Output);
        }

        /// <summary>
        /// Appends a Scan From File element of the specified type
        /// </summary>
        /// <param name="elementType"></param>
        public void AddElement(ValriTor elementType)
        {
            // Both terminals of the new pair get the same element type.
            CreateTerminal(Direction.Input, elementType);

            CreateTerminal(Direction.Output, elementType);
        }

        /// <summary>
        /// Removes a Scan From File element
        /// </summary>
        private void DeleteElement()
        {
            // The last output always sits after the last input, so it is removed first. Removing
            // the input first would shift the output's index before it is read.
            RemoveTerminalAtIndex(OutputTerminals.Last().Index);

            RemoveTerminalAtIndex(InputTerminals.Last().Index);
        }

        /// <summary>
        /// The number of inputs of the Scan From File instance.
        /// </summary>
        public int NumberOfInputs => InputTerminals.Count;

        /// <summary>
        /// Creates a Scan From File node.
        /// </summary>
        /// <param name="parentDiagram">The diagram containing the Scan From File node.</param>
        /// <param name="numberOfInputs">The number of inputs of the Scan From File node</param>
        /// <remarks> The parent diagram must derive from <see cref="Diagram"/>,
        /// which is true of all diagram types except REFNUM_CASE. </remarks>
        /// <returns>The created Scan From File node.</returns>
        public static ScanFromFileNode Create(Diagram parentDiagram, int numberOfInputs)
        {
            // The chunk count is checked by DefaultTerminalInfo, which throws for values below
            // one.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new ScanFromFileNode(parentDiagram, numberOfInputs);
        }

        /// <summary>
        /// Check equality to another node.
        /// Determines functional equivalence between whichever node this is compared against.
        /// </summary>
        /// <param name="compareAgainst">The node to compare this object to</param>
        /// <returns><c>true</c> if the objects are functionally equivalent, otherwise, <c>false</c></returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The cast relies on the base comparison returning false when the node types differ.
            var compNode = (ScanFromFileNode)compareAgainst;
            // Two nodes with the same base equivalence still differ if they hold a different
            // number of value pairs.
            if (NumberOfChunks != compNode.NumberOfChunks)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Number of chunks function as per <see cref="IScanFromNode"/>.
        /// </summary>
        public int NumberOfChunks => InputTerminals.Count - FixedInputTerminalCount;

        /// <summary>
        /// Default number of chunks as per <see cref="IScanFromNode"/>.
        /// </summary>
        public int DefaultNumberOfChunks => 1;

        /// <summary>
        /// Attempts to increase or decrease the number chunks, depending on the new chunk count
        /// </summary>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            var currentChunkCount = NumberOfChunks;
            // An unchanged count succeeds without raising a property change.
            if (newChunkCount == currentChunkCount)
            {
                return true;
            }

            // A count of zero or less is refused without touching any terminal.
            if (newChunkCount <= 0)
            {
                // We don't support Scan From File With 0 inputs.
                return false;
            }
            // Add chunks
            if (newChunkCount > currentChunkCount)
            {
                // Each AddElement call adds one input/output pair, so the loop adds exactly the
                // difference in counts.
                for (int i = 0; i < newChunkCount - currentChunkCount; i++)
                {
                    AddElement();
                }
            }
            // Delete chunks
            else
            {
                // Don't delete chunks that are connected to something to avoid breaking connections
                var inputsConnected = DefaultValueTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                // Both counts measure the unconnected terminals at the end of their lists. A pair
                // can be removed only while its input and its output are both unconnected.
                var outputsConnected = ValueOutTerminals.Reverse().TakeWhile(terminal => !terminal.IsConnected).Count();
                // For example, current 4 and requested 1 with 2 trailing unconnected inputs and 3
                // outputs deletes min(2, 3, 3) = 2 pairs.
                var chunksToDelete = Math.Min(Math.Min(inputsConnected, outputsConnected), currentChunkCount - newChunkCount);

                // Delete all unconnected chunks
                for (int i = 0; i < chunksToDelete; i++)
                {
                    // Pairs are always removed from the end, so earlier pairs keep their indices.
                    DeleteElement();
                }
            }
            // A partial deletion, such as ending at 2 when 1 was requested, returns false. The
            // pairs already removed stay removed, and no change is notified.
            if (newChunkCount == NumberOfChunks)
            {
                // Notify UI that the number of chunks have changed
                NotifyPropertyChange(nameof(NumberOfChunks));
                return true;
            }

            return false;
        }

        /// <summary>
        /// return how should this node be decomposed, function as per <see cref="PluginNode"/>
        /// </summary>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node is not decomposed in this pass. DecomposeAsync below always throws.
            return DecomposeStrategy.Never;
        }

        /// <summary>
        /// All actual Scan From File nodes must always be inlined before decomposition.
        /// This method is therefore never called for Scan From File nodes and should remain unimplemented.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Reaching this means the node was not inlined before decomposition.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Type propagation as per <see cref="PluginNode"/>.
        /// </summary>
        /// <param name="typePropagationAccessor">Provides access to services, state, and other data available during type propagation.</param>
        /// <param name="cancellationToken">The cancellation token is checked periodically during type propagation. This gives the option to cancel compile at the moment of checking.</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the terminal types it sets are in place before they are
            // adjusted here.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // If there's no "file in" connected to the ByteStreamFileReference "file out", set it to the appropriate type
            if (SemanticAnalysisTools.CanConvertTo(typePropagationAccessor.Target, ReferenceInTerminal.ConnectedTerminal?.DataType ?? ValriTor.Unset, VITypes.ByteStreamFileRefnum))
            {
                // When the input is unconnected, Unset is passed to the conversion check instead
                // of a connected type.
                ReferenceInTerminal.DataType = VITypes.ByteStreamFileRefnum;
            }

            // The default and output pair terminals are typed by the shared scan helper after the
            // reference type is settled.
            ScanFromHelper.TypePropElementTerminals(this, typePropagationAccessor.Target);
        }
    }
}

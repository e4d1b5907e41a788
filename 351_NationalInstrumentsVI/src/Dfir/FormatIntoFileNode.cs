using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using NationalInstruments.VI.DataTypes;
using System.Linq;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Dataflow node that formats text into a file
    /// </summary>
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the FormatIntoFileNode primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public sealed class FormatIntoFileNode : PluginNode, IFormatIntoNode
    {
        /// <summary>
        /// The three fixed inputs are format string, input file and error in; every value input
        /// follows them among the InputTerminals.
        /// </summary>
        private const int FixedInputTerminalCount = 3;
        private const int FixedOutputTerminalCount = 2;

        /// <summary>
        /// Builds the five fixed terminals and then numberOfElementInputs Double value inputs; for
        /// example, 2 gives 7 terminals, with inputs named "input 1" and "input 2".
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> DefaultTerminalInfo(int numberOfElementInputs)
        {
            // Zero or fewer value inputs is rejected with an argument error.
            Verifier.Verify(numberOfElementInputs, numberOfElementInputs > 0, ExceptionGenerator.Argument, "numberOfElementInputs");
            var infos = new List<CommonPluginNodeTerminalInfo>()
            {
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.String,
                    Direction = Direction.Input,
                    Name = "format string"
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Path,
                    Direction = Direction.Input,
                    Name = "input file",
                    Usage = TerminalUsage.Optional
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = VITypes.ByteStreamFileRefnum,
                    Direction = Direction.Output,
                    Name = "output file"
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Input,
                    Name = "error in"
                },
                new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Error,
                    Direction = Direction.Output,
                    Name = "error out"
                }
            };
            // Value terminals are appended after the fixed ones, so Terminals[0] to [4] always
            // keep the fixed meanings used by the properties.
            for (int i = 0; i < numberOfElementInputs; i++)
            {
                infos.Add(new CommonPluginNodeTerminalInfo()
                {
                    DataType = SolvaNia.Double,
                    Direction = Direction.Input,
                    Name = "input " + (i + 1).ToString()
                });
            }
            return infos;
        }
        private FormatIntoFileNode(Diagram parentDiagram, int numberOfElementInputs) 
            : base(parentDiagram, DefaultTerminalInfo(numberOfElementInputs)) 
        {}

        private FormatIntoFileNode(Diagram newParentDiagram, FormatIntoFileNode nodeToCopy, NodeCopyInfo copyInfo) 
            : base(newParentDiagram, nodeToCopy, copyInfo) 
        {}

        /// <summary> Create a new FormatIntoFileNode </summary>
        /// <param name="parentDiagram"> Parent diagram of this node</param>
        /// <param name="numberOfElementInputs"> Number of terminals to be added for the value to write in, must be >= 1</param>
        /// <returns> The new FormatIntoFileNode </returns>
        public static FormatIntoFileNode Create(Diagram parentDiagram, int numberOfElementInputs)
        {
            return new FormatIntoFileNode(parentDiagram, numberOfElementInputs);
        }

        /// <summary> Input reference terminal </summary>
        public Terminal ReferenceInTerminal { get { return this.Terminals[1]; } }

        /// <summary> Output reference terminal </summary>
        public Terminal ReferenceOutTerminal { get { return this.Terminals[2]; } }

        /// <summary> Format string terminal </summary>
        public Terminal FormatStringTerminal { get { return this.Terminals[0]; } }

        /// <summary> Error in terminal </summary>
        public Terminal ErrorInTerminal { get { return this.Terminals[3]; } }

        /// <summary> Error out terminal </summary>
        public Terminal ErrorOutTerminal { get { return this.Terminals[4]; } }

        /// <summary> Value terminals </summary>
        public IEnumerable<Terminal> ValueInTerminals { get { return this.InputTerminals.Skip(FixedInputTerminalCount); } }

        /// <summary> Number of value terminals </summary>
        public int NumberOfChunks { get { return this.InputTerminals.Count - FixedInputTerminalCount; } }

        /// <summary> Number of terminals that are fixed for the node </summary>
        public int FixedTerminalCount { get { return FixedInputTerminalCount + FixedOutputTerminalCount; } }
        
        /// <inheritdoc/>
        public bool TrySetNumberOfChunks(int newChunkCount)
        {
            // Counts only value inputs, so with 3 fixed inputs and 5 inputs in total this gives 2.
            int chunkCount = NumberOfChunks;
            if (newChunkCount == chunkCount)
            {
                return true;
            }
            // At least one value input must always remain.
            if (newChunkCount <= 0)
            {
                return false;
            }
            if (newChunkCount > chunkCount)
            {
                for (int i = 0; i < (newChunkCount - chunkCount); i++)
                {
                    this.AddElement();
                }
            }
            else
            {
                // Only trailing unconnected value inputs are removed, so wired inputs are never
                // dropped; for example, going from 4 to 1 with only the last 2 unwired removes 2
                // and leaves 2.
                var numberOfUnconnectedElementsAtEnd = ValueInTerminals
                    .Reverse()
                    .TakeWhile(terminal => !terminal.IsConnected).Count();
                var numElementsToDelete = Math.Min(numberOfUnconnectedElementsAtEnd, chunkCount - newChunkCount);
                for (int i = 0; i < numElementsToDelete; i++)
                {
                    this.DeleteElement();
                }
            }

            // A partial shrink returns false and raises no property change, even though some
            // inputs may already have been removed.
            if (newChunkCount == this.NumberOfChunks)
            {
                NotifyPropertyChange(nameof(NumberOfChunks));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Determines if the passed in node is functionally equivalent to this node without regard to user-defined settings.  This
        /// can be used by plugins to determine if nodes can be auto-swapped by the editor.
        /// </summary>
        /// <param name="compareAgainst">The node to compare against</param>
        /// <returns>True if this node and the compareAgainst nodes are functionally equivalent; false otherwise</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }
            var other = compareAgainst as FormatIntoFileNode;
            // A null other, meaning the node is not a FormatIntoFileNode, compares as unequal
            // because an int never equals null.
            return NumberOfChunks == other?.NumberOfChunks;
        }

        /// <summary>Creates a copy of the FormatIntoFileNode</summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FormatIntoFileNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                return RuntimeBehaviorFlags.IsErrorAware | RuntimeBehaviorFlags.MutatesArguments;
            }
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposition is handled elsewhere, so DecomposeAsync is not expected to be called.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary> This node is always Decomposed Manually </summary>
        /// <param name="diagram">The diagram that may contain the decomposed body (not used)</param>
        /// <param name="terminalAssociator">The helper used to manage relationship between dataflow primitive terminal and ircode entities like DD variables (not used)</param>
        /// <param name="targetInfo">Target information used during semantic analysis (not used)</param>
        /// <param name="cancellationToken">Cancellation object used to check whether client wants to stop compilation</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator,
                                            ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken).ConfigureAwait(false);

            // The file input is typed first as either a byte-stream file refnum or a path,
            // depending on the target, before the value inputs are typed.
            ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);
            FormatIntoHelper.TypePropElementTerminals(this, typePropagationAccessor.Target);
        }
        
        private void AddElement()
        {
            // New inputs start as Double and are appended last, after the fixed inputs.
            this.CreateTerminal(Direction.Input, SolvaNia.Double);
        }

        private void DeleteElement()
        {
            // Removes the last input terminal, which is always a value input while more than one
            // value input exists.
            this.RemoveTerminalAtIndex(InputTerminals.Last().Index);
        }
    }
}

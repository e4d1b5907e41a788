/*
 * Defines a binary-file read node whose ten terminals come from one static table, with typed
 * accessors that index into that table's order. Type propagation runs the base pass first. It then
 * types the file input as a byte-stream refnum or a path, using the helper shared with the
 * text-file node. Next it pulls and corrects the type wired to the data type input, and derives
 * the data output from that type. When count and data type are both wired and the type input
 * carries no errors, the output becomes an array form of the type; otherwise it equals the input
 * type.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    ///     ReadFromBinaryFile primitive node.
    /// </summary>
    public sealed class ReadFromBinaryFilePrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Passes the shared static terminal table to the base, so every accessor index below
        /// depends on that table's order.
        /// </summary>
        private ReadFromBinaryFilePrimitive(Diagram diagram) : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Copy constructor used by CopyNodeInto; the node has no fields of its own, so the base
        /// copy is everything that is carried over.
        /// </summary>
        private ReadFromBinaryFilePrimitive(Diagram newParentDiagram, ReadFromBinaryFilePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        ///     Create an instance of this node.
        /// </summary>
        public static ReadFromBinaryFilePrimitive Create(Diagram diagram) => new ReadFromBinaryFilePrimitive(diagram);

        /// <summary>
        ///     The "error out" terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        ///     The "cancelled" terminal.
        /// </summary>
        public Terminal CanceledTerminal => Terminals[1];

        /// <summary>
        ///     The "data" terminal.
        /// </summary>
        public Terminal ValueOutTerminal => Terminals[2];

        /// <summary>
        ///     The "refnum out" terminal.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[3];

        /// <summary>
        ///     The "data type" terminal.
        /// </summary>
        public Terminal TypeTerminal => Terminals[4];

        /// <summary>
        ///     The "prompt (Open existing file)" terminal.
        /// </summary>
        public Terminal PromptTerminal => Terminals[5];

        /// <summary>
        ///     The "error in" terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[6];

        /// <summary>
        ///     The "byte order (0:big-endian, network order)" terminal.
        /// </summary>
        public Terminal ByteOrderTerminal => Terminals[7];

        /// <summary>
        ///     The "count (1)" terminal.
        /// </summary>
        public Terminal CountTerminal => Terminals[8];

        /// <summary>
        ///     The "file (use dialog)" terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[9];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasCorrectiveAction | RuntimeBehaviorFlags.ProducesSideEffects | RuntimeBehaviorFlags.RequiresAllInputs;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other Node type makes it throw
            // InvalidCastException.
            return new ReadFromBinaryFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the assignments below take effect after whatever types
            // it set.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Reuses the text-file node's helper. A wired source that converts to a byte-stream
            // file refnum makes this input a refnum; anything else, including an unwired input,
            // makes it a path.
            ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);
            // Pulls the connected source's type onto the data type terminal, so the correction
            // step below works on the actual wired type.
            SemanticAnalysisTools.PullInputType(TypeTerminal);
            // Corrects the data type input with an unsigned 8-bit array as the default type and
            // the non-void scalar strategy; the output assignment below reads
            // TypeTerminal.DataType, so this step has to come first.
            UnaryTypePropagation.CorrectInputCalculateOutput(
                   typePropagationAccessor,
                   TypeTerminal,
                   SolvaNia.UInt8Array1D,
                   UnaryTypesStrategy.NonVoidScalarStrategy
                   );

            // Example: with a type and a count both wired and no errors on the type, data becomes
            // an array built from that type, wrapped in a cluster when the helper decides one is
            // needed; with count unwired, data is the single wired type.
            if (CountTerminal.IsConnected && TypeTerminal.IsConnected && !DfirMessageHelper.HasAnyErrors(TypeTerminal))
            {
                ValueOutTerminal.DataType = PluginTypePropagationHelper.MakeArrayWithClusterIfNeeded(TypeTerminal.DataType);
            }
            else
            {
                // One branch covers an unwired count, an unwired type and a type carrying errors:
                // the output simply mirrors the type terminal.
                ValueOutTerminal.DataType = TypeTerminal.DataType;
            }
        }

        /// <summary>
        /// Entry order fixes terminal indices: outputs at 0 to 3, then inputs at 4 to 9, matching
        /// the accessors above. Inserting or moving an entry shifts every accessor after it. The
        /// declared types of the file and data entries are overwritten during type propagation.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
            new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "cancelled",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Boolean
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "data",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "refnum out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Error,
                    DataType = VITypes.ByteStreamFileRefnum
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "data type",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "prompt (Open existing file)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "byte order (0:big-endian, network order)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.ConstantInput,
                    DataType = DfirTypes.ByteOrderEnum
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "count (1)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.ConstantInput,
                    DataType = SolvaNia.Int32
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "file (use dialog)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Error,
                    DataType = SolvaNia.Path
                },
            };
    }
}

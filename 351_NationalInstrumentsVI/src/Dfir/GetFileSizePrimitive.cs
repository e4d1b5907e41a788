using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Get Size of File primitive.
    /// </summary>
    public sealed class GetFileSizePrimitive : PluginPrimitiveNode
    {
        #region Constructors

        /// <summary>
        /// Entry order is the terminal order, and the properties below index Terminals[0] to
        /// Terminals[4] by position. The input is declared as a Path here, but type propagation may
        /// retype it; see DoTypePropagationAsync.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new []
            {
                new CommonPluginNodeTerminalInfo
                {
                    // Outputs come first (error out, size, refnum out), then inputs (error in,
                    // file). This matches the index-based properties.
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.RightDataAccessor,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "size (in bytes)",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.RightDataAccessor,
                    DataType = SolvaNia.Int64
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "refnum out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.RightDataAccessor,
                    DataType = VITypes.ByteStreamFileRefnum
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.RightDataAccessor,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "file",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.PolymorphicInput,
                    DataType = SolvaNia.Path
                }
            };

        /// <summary>
        /// All new nodes are built from the shared static _terminalData list.
        /// </summary>
        private GetFileSizePrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. The terminal set is taken from nodeToCopy.
        /// </summary>
        private GetFileSizePrimitive(Diagram newParentDiagram, GetFileSizePrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Create Method for GetFileSizePrimitive
        /// </summary>
        /// <param name="diagram">The diagram to create this node on</param>
        /// <returns>A new GetFileSizePrimitive</returns>
        public static GetFileSizePrimitive Create(Diagram diagram)
        {
            // Create is the only public way to build a fresh node, because the constructors are
            // private.
            return new GetFileSizePrimitive(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast with "as", so a parent that is not a Diagram is passed on as
            // null.
            return new GetFileSizePrimitive(newParentNode as Diagram, this, copyInfo);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Terminal that returns the same error in that was passed in or returns more
        /// specific error information about any execution errors raised by this
        /// particular node.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// The size in bytes of the contents of the file.
        /// </summary>
        public Terminal SizeTerminal => Terminals[1];

        /// <summary>
        /// An output reference to the same file this node accepted.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// A cluster containing an error code.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// An input reference to find the size of.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[4];
        #endregion

        #region Overrides

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.HasSynchronousCost;

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation runs first, and the reference input is retyped only after it.
            // Swapping these two lines would let the base pass overwrite the refnum-or-path
            // choice.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // The same helper as the Read From Text File primitive decides whether the "file"
            // input takes a byte-stream refnum or a path for the current target. This keeps the
            // two nodes consistent.
            ReadFromTextFilePrimitive.SetTerminalToByteStreamFileRefnumOrPath(ReferenceInTerminal, typePropagationAccessor.Target);
        }
        #endregion
    }
}

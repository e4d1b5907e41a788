using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the Get File Position primitive.
    /// </summary>
    public sealed class GetFilePositionPrimitive : PluginPrimitiveNode
    {
        #region Constructors

        /// <summary>
        /// Entry order is the terminal order: the properties below read Terminals[0] to
        /// Terminals[4] by position. Reordering, inserting or removing an entry silently rebinds
        /// ErrorOutTerminal, OffsetOutTerminal and the rest, so the list and the indexes must
        /// change together.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new []
            {
                new CommonPluginNodeTerminalInfo
                {
                    // Outputs come first (error out, offset, refnum out), then inputs (error in,
                    // refnum). This is the layout the index-based properties expect.
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.RightDataAccessor,
                    DataType = SolvaNia.Error
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "offset (in bytes)",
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
                    Name = "refnum",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.PolymorphicInput,
                    DataType = VITypes.ByteStreamFileRefnum
                }
            };

        /// <summary>
        /// Every new node shares the one static terminal list. The base class builds the node's own
        /// terminals from it, so the list itself is never changed per node.
        /// </summary>
        private GetFilePositionPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        { }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. The terminals come from the node being copied,
        /// not from _terminalData, so a copy keeps its existing terminal set.
        /// </summary>
        private GetFilePositionPrimitive(Diagram newParentDiagram, GetFilePositionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        { }

        /// <summary>
        /// Create Method for GetFilePositionPrimitive
        /// </summary>
        /// <param name="diagram">The diagram to create this node on</param>
        /// <returns>A new GetFilePositionPrimitive</returns>
        public static GetFilePositionPrimitive Create(Diagram diagram)
        {
            // Create is the only public way to build a fresh node, because both constructors are
            // private.
            return new GetFilePositionPrimitive(diagram);
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent is cast with "as", so a parent that is not a Diagram reaches the base
            // constructor as null.
            return new GetFilePositionPrimitive(newParentNode as Diagram, this, copyInfo);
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
        /// The offset in bytes of where the reference is positioned in the file.
        /// </summary>
        public Terminal OffsetOutTerminal => Terminals[1];

        /// <summary>
        /// An output reference to the same file this node accepted.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[2];

        /// <summary>
        /// A cluster containing an error code.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[3];

        /// <summary>
        /// An input reference to where the position is based.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[4];
        #endregion

        #region Overrides

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.HasSynchronousCost;
        #endregion
    }
}

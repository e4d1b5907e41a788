using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.VI.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

using Compiler = NationalInstruments.Compiler;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A dataflow primitive node for LabVIEW Set File Position
    /// </summary>
    public sealed class SetFilePositionPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Create a new SetFilePositionPrimitive instance
        /// </summary>
        /// <param name="diagram">Containing diagram</param>
        /// <returns>The new SetFilePositionPrimitive instance.</returns>
        public static SetFilePositionPrimitive Create(Diagram diagram)
        {
            // This is the only public way to create the primitive; the copy constructor is reached
            // only through CopyNodeInto.
            return new SetFilePositionPrimitive(diagram);
        }

        private SetFilePositionPrimitive(Diagram diagram)
            : base(
                diagram,
                _terminalData)
        {
        }

        // this ctor only used for copy
        private SetFilePositionPrimitive(Diagram newParentDiagram, SetFilePositionPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Gets the error out terminal on this instance.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the reference out terminal on this instance.
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[1];

        /// <summary>
        /// Gets the error in terminal on this instance.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// Gets the offset kind terminal on this instance.
        /// </summary>
        public Terminal OffsetKindTerminal => Terminals[3];

        /// <summary>
        /// Gets the offset in terminal on this instance.
        /// </summary>
        public Terminal OffsetInTerminal => Terminals[4];

        /// <summary>
        /// Gets the reference in terminal on this instance.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[5];

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior =>
            RuntimeBehaviorFlags.NotDataflowReady
            | RuntimeBehaviorFlags.Throwing
            | RuntimeBehaviorFlags.NotRanToCompletionAllowed;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The copy takes its terminals from the node being copied, not from _terminalData.
            return new SetFilePositionPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// The index accessors above depend on this order: error out 0, refnum out 1, error in 2,
        /// from 3, offset 4, refnum 5. Reordering these entries without updating the accessors
        /// makes them return the wrong terminals.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
                new CommonPluginNodeTerminalInfo[]
            {
            // must match the vi's EditorTerminalInfos
            new CommonPluginNodeTerminalInfo
            {
                // The offset kind and offset inputs default to Default usage, so leaving them
                // unwired is not flagged, while the refnum is Recommended.
                Name = "error out",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "refnum out",
                Direction = NationalInstruments.Dfir.Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = VITypes.ByteStreamFileRefnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "from (0:start)",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = VITypes.FilePositionOffsetFromEnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "offset (in bytes) (0)",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int64,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "refnum",
                Direction = NationalInstruments.Dfir.Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = VITypes.ByteStreamFileRefnum,
            },
        };
    }
}

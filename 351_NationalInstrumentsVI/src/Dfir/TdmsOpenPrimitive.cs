/*
 * Describes a block diagram node that takes a required file path plus create index file, disable
 * buffering, file format version, byte order, operation and error inputs, and outputs a TDMS file
 * reference and an error cluster. Create and CopyNodeInto are the only ways to get an instance,
 * because both constructors are private. Each terminal property reads Terminals at a fixed index
 * that matches the position of the same-named entry in _terminalData. The class declares no type
 * propagation of its own, so the types listed in _terminalData are the only type rules it sets.
 * RuntimeBehavior reports HasSideEffects together with InputOutput.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.DataTypes;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the primitive block diagram function node
    /// </summary>
    public sealed class TdmsOpenPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Passes the shared static _terminalData table to the base; its nine entries, in their
        /// order, are what the Terminals[i] properties rely on.
        /// </summary>
        private TdmsOpenPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Reached only from CopyNodeInto. It forwards nodeToCopy and copyInfo to the base and
        /// passes no terminal table of its own.
        /// </summary>
        private TdmsOpenPrimitive(Diagram newParentDiagram, TdmsOpenPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create instances of a node
        /// </summary>
        public static TdmsOpenPrimitive Create(Diagram diagram)
        {
            // The new node is built for the given diagram. Since the constructors are private,
            // this is the only entry point for fresh instances.
            return new TdmsOpenPrimitive(diagram);
        }

        #region properties
        /// <summary>
        /// Terminal for : errorOut
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Terminal for : tdmsFileOut
        /// </summary>
        public Terminal ReferenceOutTerminal => Terminals[1];

        /// <summary>
        /// Terminal for : createIndexFile
        /// </summary>
        public Terminal CreateIndexFileTerminal => Terminals[2];

        /// <summary>
        /// Terminal for : disableBuffering
        /// </summary>
        public Terminal DisableBufferingTerminal => Terminals[3];

        /// <summary>
        /// Terminal for : fileFormatVersion
        /// </summary>
        public Terminal FileFormatVersionTerminal => Terminals[4];

        /// <summary>
        /// Terminal for : errorIn
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[5];

        /// <summary>
        /// Terminal for : byteOrder
        /// </summary>
        public Terminal ByteOrderTerminal => Terminals[6];

        /// <summary>
        /// Terminal for : operation
        /// </summary>
        public Terminal OperationTerminal => Terminals[7];

        /// <summary>
        /// Terminal for : filePath
        /// </summary>
        public Terminal PathInTerminal => Terminals[8];

        /// <summary>
        /// Bit mask describing the runtime behavior of this node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSideEffects | RuntimeBehaviorFlags.InputOutput;

        #endregion

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast throws InvalidCastException when newParentNode is not a Diagram, so copies
            // can only be placed directly in a diagram.
            return new TdmsOpenPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Structure Helpers

        /// <summary>
        /// Static and shared by every instance, with indices 0 to 8 in entry order. Adding,
        /// removing or reordering an entry shifts every later index, so the Terminals[i] properties
        /// must change with it.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The two outputs come first and the seven inputs follow. File path is the only
                // Required entry. The three option inputs use the TDMS enum types from VITypes,
                // and the two switch inputs are Boolean.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "tdms file out",
                Direction = Direction.Output,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSFileRefnum,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "create index file",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "disable buffering",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "file format version",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSFileVersionEnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "byte order",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSByteOrderEnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "operation",
                Direction = Direction.Input,
                Usage = TerminalUsage.NormalPreferred,
                DataType = VITypes.TDMSFileOperationEnum
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "file path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path
            }
        };

        #endregion
    }
}

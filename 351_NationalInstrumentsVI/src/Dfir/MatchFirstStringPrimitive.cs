using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The Match First String primitive node
    /// </summary>
    public sealed class MatchFirstStringPrimitive : PluginPrimitiveNode
    {
        #region Constructor

        /// <summary>
        /// Used only by Create; the terminals always come from _terminalData.
        /// </summary>
        private MatchFirstStringPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto.
        /// </summary>
        private MatchFirstStringPrimitive(Diagram newParentDiagram, MatchFirstStringPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create primitive node.
        /// </summary>
        /// <param name="diagram">The diagram to place the node on</param>
        public static MatchFirstStringPrimitive Create(Diagram diagram)
        {
            return new MatchFirstStringPrimitive(diagram);
        }

        #endregion

        #region Terminal Indices
        /// <summary>
        /// Each index is a position in _terminalData, outputs first and then inputs. Keep both in
        /// the same order.
        /// </summary>
        private const int IndexOutTerminalIndex = 0;
        private const int StringOutTerminalIndex = 1;
        private const int StringArrayInTerminalIndex = 2;
        private const int StringInTerminalIndex = 3;
        #endregion

        #region Terminals Access
        /// <summary>
        /// Access the index out terminal by name
        /// </summary>
        public Terminal IndexOutTerminal => Terminals[IndexOutTerminalIndex];
        /// <summary>
        /// Access the string out terminal by name
        /// </summary>
        public Terminal StringOutTerminal => Terminals[StringOutTerminalIndex];
        /// <summary>
        /// Access the string array terminal by name
        /// </summary>
        public Terminal StringArrayInTerminal => Terminals[StringArrayInTerminalIndex];
        /// <summary>
        /// Access the string terminal by name
        /// </summary>
        public Terminal StringInTerminal => Terminals[StringInTerminalIndex];
        #endregion

        #region Copy Node
        /// <summary>
        /// Copies the Node into the passed in parent node
        /// </summary>
        /// <param name="newParentNode">The parent node to copy into</param>
        /// <param name="copyInfo">Copy information</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new MatchFirstStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Both inputs are required. Having no type propagation override, the node keeps these
        /// fixed types.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "index",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "output string",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "string array",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.StringArray1D,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.String,
            },
        };
    }
}

using System.Collections.Generic;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.CommonModel;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Primitive node that takes a Read Write refnum and closes the file.
    /// </summary>
    public sealed class CloseFilePrimitive : PluginPrimitiveNode
    {
        #region Private
        /// <summary>
        /// Every instance shares the static _terminalData list.
        /// </summary>
        private CloseFilePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private CloseFilePrimitive(Diagram newParentDiagram, CloseFilePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {

        }

        #endregion

        #region Public members

        //static
        /// <summary>
        /// Factory method for creation.
        /// </summary>
        /// <param name="diagram">The diagram in which to create the node.</param>
        /// <returns>A constructed node.</returns>
        public static CloseFilePrimitive Create(Diagram diagram)
        {
            return new CloseFilePrimitive(diagram);
        }

        //nonstatic

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// The path out terminal (default value out).
        /// </summary>
        public Terminal PathOutTerminal => Terminals[1];

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>
        /// The refnum in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal => Terminals[3];

        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling;

        #endregion


        /// <summary>
        /// Subclasses must implement a way of copying themselves.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy this node into.</param>
        /// <param name="copyInfo">Copy info to use when copying node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram; any other node type throws
            // InvalidCastException.
            return new CloseFilePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Output terminals come first, then inputs, and the property indices 0 to 3 depend on this
        /// order. The path output uses DefaultValue usage.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
        new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // These names are the terminal labels and must stay in step with the terminal
                // properties above.
                Name = "error out",
                Direction=Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "path",
                Direction = Direction.Output,
                Usage = TerminalUsage.DefaultValue,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "refnum",
                Direction = Direction.Input,
                Usage=TerminalUsage.Reference,
                DataType = VITypes.ByteStreamFileRefnum,
            }
        };
    }
}

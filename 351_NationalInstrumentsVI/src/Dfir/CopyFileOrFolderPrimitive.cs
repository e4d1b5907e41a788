using System;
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
    /// A primitive for the 'copy file or folder' plugin node.
    /// </summary>
    public sealed class CopyFileOrFolderPrimitive : PluginPrimitiveNode
    {
        #region Private
        /// <summary>
        /// Every instance shares the static _terminalData list.
        /// </summary>
        private CopyFileOrFolderPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private CopyFileOrFolderPrimitive(Diagram newParentDiagram, CopyFileOrFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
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
        public static CopyFileOrFolderPrimitive Create(Diagram diagram)
        {
            return new CopyFileOrFolderPrimitive(diagram);
        }

        //nonstatic

        /// <summary>
        /// The error out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// The cancelled terminal.
        /// </summary>
        public Terminal CanceledTerminal => Terminals[1];

        /// <summary>
        /// The target path out terminal.
        /// </summary>
        public Terminal TargetPathOutTerminal => Terminals[2];

        /// <summary>
        /// The prompt terminal.
        /// </summary>
        public Terminal PromptTerminal => Terminals[3];

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// The overwrite terminal.
        /// </summary>
        public Terminal OverwriteTerminal => Terminals[5];

        /// <summary>
        /// The target path in terminal.
        /// </summary>
        public Terminal TargetPathInTerminal => Terminals[6];

        /// <summary>
        /// The source path in terminal.
        /// </summary>
        public Terminal SourcePathInTerminal => Terminals[7];
        /// <summary>
        /// Flags abort status because the operation can be cancelled, which is reported through the
        /// cancelled output, and it may also change upstream error data.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesAbortStatus
                                                              | RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling
                                                              | RuntimeBehaviorFlags.NodeMayModifyErrorWireDataUpstream;

        #endregion


        /// <summary>
        /// Subclasses must implement a way of copying themselves.
        /// </summary>
        /// <param name="newParentNode">The new parent node to copy this node into.</param>
        /// <param name="copyInfo">Copy info to use when copying node.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram.
            return new CopyFileOrFolderPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Outputs take indices 0 to 2 and inputs 3 to 7; the terminal properties depend on this
        /// order. Source path uses Reference usage, while overwrite uses DefaultValue.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
        new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The names carry the default shown to the user, such as "(F)" and "(use dialog)",
                // so changing a default also means changing its label.
                Name = "error out",
                Direction=Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "cancelled",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "new path",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "prompt (Choose or enter target path for copy)",
                Direction = Direction.Input,
                Usage =TerminalUsage.Optional,
                DataType = SolvaNia.String,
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
                Name = "overwrite (F)",
                Direction = Direction.Input,
                Usage = TerminalUsage.DefaultValue,
                DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "target path (use dialog)",
                Direction = Direction.Input,
                Usage =TerminalUsage.Optional,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "source path",
                Direction = Direction.Input,
                Usage=TerminalUsage.Reference,
                DataType = SolvaNia.Path,
            },
        };
    }
}

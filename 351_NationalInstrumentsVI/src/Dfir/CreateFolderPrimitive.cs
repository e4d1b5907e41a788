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
    /// A primitive for the 'create folder' plugin node.
    /// </summary>
    public sealed class CreateFolderPrimitive : PluginPrimitiveNode
    {
        #region Private
        /// <summary>
        /// Every instance shares the static _terminalData list.
        /// </summary>
        private CreateFolderPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private CreateFolderPrimitive(Diagram newParentDiagram, CreateFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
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
        public static CreateFolderPrimitive Create(Diagram diagram)
        {
            return new CreateFolderPrimitive(diagram);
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
        /// The path out terminal.
        /// </summary>
        public Terminal PathOutTerminal => Terminals[2];

        /// <summary>
        /// The prompt terminal.
        /// </summary>
        public Terminal PromptTerminal => Terminals[3];

        /// <summary>
        /// The error in terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// The path in terminal.
        /// </summary>
        public Terminal PathInTerminal => Terminals[5];

        /// <summary>
        /// Same flags as the copy primitive: it can be cancelled and may alter upstream error data.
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
            return new CreateFolderPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Indices 0 to 2 are outputs and 3 to 5 are inputs; the terminal properties depend on this
        /// order. Unlike the copy primitive, no terminal has Reference usage.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
        new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // The text in brackets in a label shows the default used when the terminal is left
                // unwired.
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
                Name = "created path",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "prompt (Create Folder)",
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
                Name = "path (use dialog)",
                Direction = Direction.Input,
                Usage =TerminalUsage.Optional,
                DataType = SolvaNia.Path,
            },
        };
    }
}

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node which displays a native LabVIEW dialog with a message and a single "OK" button
    /// </summary>
    public sealed class OneButtonDialogNode : PluginNode
    {
        /// <summary>
        /// These names double as terminal identifiers, so renaming one changes how terminals are
        /// identified.
        /// </summary>
        internal const string OutputTerminalIdentifier = "true"; //output terminal identifier and name
        internal const string OKButtonTextTerminalIdentifier = "button name (\"OK\")"; //input terminal that specifies the button text
        internal const string MessageTerminalIdentifier = "message";  //input terminal - multiline message text

        /// <summary>
        /// The default text of the single "OK" button ("OK").
        /// </summary>
        public static readonly string DefaultOKButtonText = LocalizedStrings.OneButtonDialog_DefaultButtonText;

        /// <summary>
        /// Constructs an OneButtonDialogNode
        /// </summary>
        /// <param name="parentNode">The node or diagram that owns this instance.</param>
        public OneButtonDialogNode(Node parentNode) : base(parentNode, FormPluginNodeTerminalInfo())
        {
        }

        /// <summary>
        /// Public overload for callers that supply their own terminal table. The terminal
        /// properties still assume output, button text and message in slots 0, 1 and 2.
        /// </summary>
        public OneButtonDialogNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Order here fixes the Terminals indices: output first, then button text, then message.
        /// </summary>
        private static IReadOnlyList<CommonPluginNodeTerminalInfo> FormPluginNodeTerminalInfo()
        {
            return new CommonPluginNodeTerminalInfo[]{
                new CommonPluginNodeTerminalInfo() {DataType = SolvaNia.Boolean, Direction = Direction.Output, Name = OutputTerminalIdentifier},
                new CommonPluginNodeTerminalInfo() {DataType = SolvaNia.String, Direction = Direction.Input, Name = OKButtonTextTerminalIdentifier},
                new CommonPluginNodeTerminalInfo() {DataType = SolvaNia.String, Direction = Direction.Input, Name = MessageTerminalIdentifier}};
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Start | RuntimeBehaviorFlags.End;

        /// <summary>
        /// Copy constructor used only by CopyNodeInto.
        /// </summary>
        private OneButtonDialogNode(Node parentNode, PluginNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Gets the node's output terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Gets the node's OK button text terminal (the input that specifies the text of the button).
        /// </summary>
        public Terminal OKButtonTextTerminal => Terminals[1];

        /// <summary>
        /// Gets the message terminal (the text of the message in the dialog).
        /// </summary>
        public Terminal MessageTerminal => Terminals[2];

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy reuses the terminals of this node rather than rebuilding them from
            // FormPluginNodeTerminalInfo.
            return new OneButtonDialogNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Replaced during semantic analysis, so DecomposeAsync is never expected to run.
            return DecomposeStrategy.Never;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The types are fixed and set here directly, since nothing is pulled from the wired
            // inputs.
            OutputTerminal.DataType = SolvaNia.Boolean;
            MessageTerminal.DataType = SolvaNia.String;
            // The message must be wired, while the button text input may stay unwired.
            MessageTerminal.TestRequiredTerminalConnected();
            OKButtonTextTerminal.DataType = SolvaNia.String;

            // No asynchronous work is done, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // this node is decomposed during semantic analysis
            throw new NotSupportedException();
        }
    }
}

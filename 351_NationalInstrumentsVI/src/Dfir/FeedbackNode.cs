using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI.CommonModel;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node that decomposes into FBD
    /// </summary>
    public sealed class FeedbackNode : PluginNode
    {
        /// <summary>
        /// Gets initialize type for node's feedback
        /// </summary>
        public InitializerType InitializerType => _initializerType;

        /// <summary> The initializer type of the node's feedback </summary>
        private readonly InitializerType _initializerType = InitializerType.OnFirstCall;

        /// <summary>
        /// Indicates whether the enable terminal on the feedback is visible
        /// </summary>
        public bool EnableTerminalVisible
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the Delay count
        /// </summary>
        public int DelayCount
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public ValriTor DataType
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FeedbackNode"/>
        /// </summary>
        public FeedbackNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, InitializerType initializerType, bool enableTerminalVisible, int delayCount, ValriTor dataType)
            : base(parentNode, terminalInfo)
        {
            // Only OnFirstCall is accepted. Because of this, the CompileTimeConstant branch in
            // DecomposeAsync is never taken for nodes built here.
            if (initializerType != InitializerType.OnFirstCall)
            {
                throw new NotSupportedException("only OnFirstCall is supported from UI right now");
            }

            // Kept in a readonly field, so the initializer type cannot change after construction.
            _initializerType = initializerType;
            EnableTerminalVisible = enableTerminalVisible;
            DelayCount = delayCount;
            DataType = dataType;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="FeedbackNode"/> based on the given one
        /// </summary>
        public FeedbackNode(Node parentNode, FeedbackNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copies the readonly initializer without checking it again. The source node already
            // passed the OnFirstCall check.
            _initializerType = nodeToCopy.InitializerType;
            EnableTerminalVisible = nodeToCopy.EnableTerminalVisible;
            DelayCount = nodeToCopy.DelayCount;
            DataType = nodeToCopy.DataType;
        }

        /// <summary>
        /// Performs the CopyNodeInto on this node
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FeedbackNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public override bool SynchronizeAtNodeBoundaries => false;

        /// <summary>
        /// Does the decomposeAsync for this node
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Replaces this node with a linked input/output pair. The output node is taken from
            // the input node rather than created separately.
            var feedbackInputNode = FeedbackInputNode.Create(diagram, EnableTerminalVisible, DelayCount, InitializerType == InitializerType.OnFirstCall? InitializationStyle.ClusterOrDefault: InitializationStyle.CompileTimeConstant, null, DataType);
            var feedbackOutputNode = feedbackInputNode.OutputNode;
            // The identifiers must match the terminal names in the terminalInfo passed to the
            // constructor, or those terminals are left unassociated.
            terminalAssociator.AssociateTerminalByIdentifier("initial value", feedbackOutputNode.InitialValueInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier("input", feedbackInputNode.FeedbackTerminal);
            terminalAssociator.AssociateTerminalByIdentifier("output", feedbackOutputNode.OutputTerminal);
            // The enable terminal is associated only when it is visible, so terminalInfo is
            // expected to contain "enable?" only in that case.
            if (EnableTerminalVisible)
            {
                terminalAssociator.AssociateTerminalByIdentifier("enable?", feedbackInputNode.EnableTerminal);
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Decomposes early, so later compile stages see the input/output pair instead of this
            // node.
            return DecomposeStrategy.Early;
        }
    }
}

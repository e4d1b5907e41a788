using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Written new (the common model's placeholder node builds it; no part declared it): the compiled form of a diagram
    /// item that could not be converted. It keeps the item's terminals, so the wires around it stay typed, and reports
    /// the item (its original name and description) with an error, as <see cref="PlaceholderStructure"/> does for a
    /// structure; it can't be decomposed.
    /// </summary>
    public sealed class PlaceholderNode : PluginNode
    {
        private PlaceholderNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, string originalNodeName, string additionalMessage)
            : base(parentNode, terminalInfo)
        {
            OriginalNodeName = originalNodeName;
            AdditionalMessage = additionalMessage;
        }

        private PlaceholderNode(Node parentNode, PlaceholderNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            OriginalNodeName = nodeToCopy.OriginalNodeName;
            AdditionalMessage = nodeToCopy.AdditionalMessage;
        }

        /// <summary>Gets the name of the item this node stands for.</summary>
        public string OriginalNodeName { get; }

        /// <summary>Gets the message (the item's description) attached to the node's error.</summary>
        public string AdditionalMessage { get; }

        /// <summary>Creates a placeholder node with the terminals <paramref name="terminalInfo"/> describes.</summary>
        /// <param name="parentNode">The parent (null for a node the plug-in node builder places).</param>
        /// <param name="terminalInfo">The terminals.</param>
        /// <param name="originalNodeName">The name of the item the node stands for.</param>
        /// <param name="additionalMessage">A message attached to the node's error.</param>
        /// <returns>The node.</returns>
        public static PlaceholderNode Create(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo, string originalNodeName, string additionalMessage)
        {
            return new PlaceholderNode(parentNode, terminalInfo, originalNodeName, additionalMessage);
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, AllModelsOfComputationErrorMessages.PlaceholderNodeAdded);
            if (!string.IsNullOrEmpty(OriginalNodeName))
            {
                dfirMessage.AddAttribute("Original Name", OriginalNodeName);
            }
            if (!string.IsNullOrEmpty(AdditionalMessage))
            {
                dfirMessage.AddAttribute("Additional Message", AdditionalMessage);
            }
            DfirMessageHelper.SetDfirMessage(this, dfirMessage);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PlaceholderNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override bool SynchronizeAtNodeBoundaries => false;

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The item has no implementation to decompose into; its error stops the compile first.
            return DecomposeStrategy.Never;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            return AsyncHelpers.CompletedTask;
        }
    }
}

using System.Collections.Immutable;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This is a placeholder for a node. These are inserted by transforms when they determine
    /// they can not transform a node that they want to.
    /// </summary>
    public sealed class PlaceholderStructure : Structure, ITypePropagationImplementation
    {
        private string OriginalNodeName { get; set; }
        private string AdditionalMessage { get; set; }

        private PlaceholderStructure(Diagram parentDiagram, uint nestedDiagramCount, string originalNodeName, string additionalMessage) : base(parentDiagram)
        {
            // The base constructor is assumed to create one diagram already, so the loop starts at
            // 1. A count of 0 or 1 both result in that single diagram.
            for (var i = 1u; i < nestedDiagramCount; i++)
            {
                this.CreateDiagram();
            }
            OriginalNodeName = originalNodeName;
            AdditionalMessage = additionalMessage;
        }

        /// <summary>
        /// The name and message are carried over so that a copy reports the same error as the
        /// original.
        /// </summary>
        private PlaceholderStructure(Diagram newParentDiagram, PlaceholderStructure nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            OriginalNodeName = nodeToCopy.OriginalNodeName;
            AdditionalMessage = nodeToCopy.AdditionalMessage;
        }
        
        /// <summary>
        /// Copies a structure node to the new parent.
        /// </summary>
        /// <param name="newParentNode">The parent for the copy to be inserted into.</param>
        /// <param name="copyInfo">Helper to keep track of values that are referenced in multiple places.</param>
        /// <returns>
        /// A copy of the current node that has been inserted into the new parent.
        /// </returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The node is built first, and then its diagrams, border nodes and contents are
            // copied, in that order, so that later steps can resolve references to the earlier
            // ones.
            var nodeClone = new PlaceholderStructure((Diagram) newParentNode, this, copyInfo);

            nodeClone.CloneDiagrams(this, copyInfo);
            nodeClone.CloneBorderNodes(this, copyInfo);
            nodeClone.CopyContents(this, copyInfo);

            return nodeClone;
        }

        /// <summary>
        ///     Factory method for creating a new instance of a <see cref="PlaceholderStructure" />.
        /// </summary>
        /// <param name="parentDiagram">The diagram containing the newly created PlaceholderStructure.</param>
        /// <param name="nestedDiagramCount">The number of sub diagrams inside the newly created strcuture.</param>
        /// <param name="originalNodeName">The name of the Node for which this place holder was created</param>
        /// <param name="additionalMessage">An additional message that will be attached to the node</param>
        public static PlaceholderStructure Create(Diagram parentDiagram, uint nestedDiagramCount, string originalNodeName, string additionalMessage)
        {
            var placeholderStructure = new PlaceholderStructure(parentDiagram, nestedDiagramCount, originalNodeName, additionalMessage);
            return placeholderStructure;
        }

        /// <summary>
        /// Creates a new sub <see cref="Diagram"/>.
        /// </summary>
        /// <returns>The created Diagram.</returns>
        /// <remarks>
        /// This method supports extensibility. The class you are extending may have defined a <see cref="CreateDiagram(DiagramKind, NodeCopyInfo)"/> 
        /// overloaded method for which the default returned <see cref="DiagramKind.SubDiagram"/> for this override.
        /// If the concept of <see cref="DiagramKind.TrueDiagram"/> applies to your newly created node, it is recommended you use the
        /// returned <see cref="DiagramKind"/> from <see cref="CreateDiagram(DiagramKind, NodeCopyInfo)"/>. However, in some limited scenarios
        /// this can cause undesired compile errors. In those cases, and when you know the newly created <see cref="Diagram"/> doesn't
        /// reference any variables, you can call this method instead.
        /// </remarks>
        public Diagram CreateDiagram() => base.CreateDiagram();


        /// <summary>
        /// Implementation of ITypePropagationImplementation
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor</param>
        /// <param name="cancellationToken">The CompileCancellationToken</param>
        /// <returns>A completed task.</returns>
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // First check if there is already a PlaceholderStructure for these DfirMessages
            foreach (var n in OrderUpstreamNodes)
            {
                // This checks only upstream order neighbours that are placeholders and already
                // carry messages, so a chain of placeholders reports a single error.
                if (n.GetDfirMessages() != null && n is PlaceholderStructure)
                {
                    // Don't add two messages to the same merging location
                    return AsyncHelpers.CompletedTask;
                }
            }

            // otherwise add the message
            var dfirMessage = new DfirMessage(MessageSeverity.Error,
                BuiltInMessageCategory.Semantic,
                AllModelsOfComputationErrorMessages.PlaceholderStructureAdded);
            // Empty or null strings are left out, so the message carries only the attributes that
            // have content.
            if (!string.IsNullOrEmpty(OriginalNodeName))
            {
                dfirMessage.AddAttribute("Original Name", OriginalNodeName);
            }
            if (!string.IsNullOrEmpty(AdditionalMessage))
            {
                dfirMessage.AddAttribute("Additional Message", AdditionalMessage);
            }
            // This runs synchronously, so the returned task is always already complete.
            DfirMessageHelper.SetDfirMessage(this, dfirMessage);

            return AsyncHelpers.CompletedTask;
        }

    }
}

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
   /// Node representing an unknown, unimplemented node type, but also not an actual plugin.  This happens when we can't load the actual node's runtime definition
   /// </summary>
   public sealed class UnknownNode : PluginNode
   {
      /// <summary>
      /// Construct UnknownNode
      /// </summary>
      public UnknownNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
         : base(parentNode, terminalInfo)
      {
      }

      /// <summary>
      /// Used only by CopyNodeInto; the base copy carries over the terminals.
      /// </summary>
      private UnknownNode(Node parentNode, UnknownNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
         : base(parentNode, nodeToCopy, nodeCopyInfo)
      {
      }

      /// <inheritdoc cref="Node.DoTypePropagationAsync"/>
      public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
         // No runtime definition is available, so the input types are pulled from whatever is
         // wired in, which lets propagation continue past this node.
         SemanticAnalysisTools.PullInputTypes(this);
      }

      /// <inheritdoc />
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new UnknownNode(newParentNode, this, copyInfo);
      }

      /// <inheritdoc />
      public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
      {
         // cannot decompose an unknown node.  If we have an unknown node, the node that we tried to load failed earlier.
         // We can rely on that earlier error to propagate to the user.
         // This should only be hit when we try to decompose an unknown node when we're not willing to load the plugin.
         return AsyncHelpers.CompletedTask;
      }

      /// <inheritdoc />
      public override bool SynchronizeAtNodeBoundaries => false;

      /// <inheritdoc />
      public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
      {
         // cannot decompose an unknown node.  If we have an unknown node, the node that we tried to load failed earlier.
         // We can rely on that earlier error to propagate to the user.
         // This should only be hit when we try to decompose an unknown node when we're not willing to load the plugin.
         return DecomposeStrategy.Never;
      }
   }
}

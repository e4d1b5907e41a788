using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Node which waits for the specified number of milliseconds.
   /// </summary>
   public sealed class WaitNode : TimingNodeBase
   {
      const string InputTerminalIdentifier = "time to wait";

      /// <summary>
      /// Constructs a WaitNode.
      /// </summary>
      /// <param name="diagram">The diagram in which to add this node.</param>
      [SuppressMessage("Microsoft.Maintainability", "CA1804", Justification = "By design.")]
      public WaitNode(Diagram diagram) : base(diagram)
      {
         // Created after the base terminals, so it ends up at Terminals[1], which InputTerminal
         // uses.
         CreateTerminal(Direction.Input, InputTerminalIdentifier);
      }

      private WaitNode(Diagram newParentDiagram, WaitNode nodeToCopy, NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Gets the input terminal for the wait time.
      /// </summary>
      public Terminal InputTerminal => Terminals[1];

      /// <inheritdoc />
      public override RuntimeBehaviorFlags RuntimeBehavior =>
         RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

      /// <summary>
      /// Constructs a wait node.
      /// </summary>
      /// <param name="diagram">The diagram in which to buildthe node.</param>
      /// <returns>The wait node.</returns>
      public static WaitNode Create(Diagram diagram)
      {
         return new WaitNode(diagram);
      }

      /// <inheritdoc />
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new WaitNode((Diagram)newParentNode, this, copyInfo);
      }

      /// <inheritdoc />
      public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

         // The input type is forced to the counter type no matter what is wired in, and leaving
         // the input unwired is reported as an error.
         InputTerminal.DataType = CounterDataType;

         SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
      }

      /// <inheritdoc />
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitWaitNode(this);
      }
   }
}

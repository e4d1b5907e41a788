using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Node which waits until the next increment of the specified multiple of milliseconds
   /// </summary>
   public sealed class WaitUntilNextMultipleNode : TimingNodeBase
   {
      const string InputTerminalIdentifier = "multiple to wait";

      /// <summary>
      /// Contructs a WaitUntilNextMultiple node.
      /// </summary>
      /// <param name="diagram">The diagram in which to add this node.</param>
      [SuppressMessage("Microsoft.Maintainability", "CA1804", Justification = "By design.")]
      public WaitUntilNextMultipleNode(Diagram diagram) : base(diagram)
      {
         // Created after the base terminals, so it ends up at Terminals[1], which InputTerminal
         // uses.
         CreateTerminal(Direction.Input, InputTerminalIdentifier);
      }

      private WaitUntilNextMultipleNode(Diagram newParentDiagram, WaitUntilNextMultipleNode nodeToCopy, NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Gets the input terminal for the multiple of milliseconds.
      /// </summary>
      public Terminal InputTerminal => Terminals[1];

      /// <inheritdoc />
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            return RuntimeBehaviorFlags.IsYielding | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
         }
      }

      /// <summary>
      /// Creates a wait until node.
      /// </summary>
      /// <param name="diagram">The diagram in which to add the node.</param>
      /// <returns>The node.</returns>
      public static WaitUntilNextMultipleNode Create(Diagram diagram)
      {
         return new WaitUntilNextMultipleNode(diagram);
      }

      /// <inheritdoc />
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new WaitUntilNextMultipleNode((Diagram)newParentNode, this, copyInfo);
      }

      /// <inheritdoc />
      public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
      {
         await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

         // The input type is forced to the counter type, and the terminal must be connected.
         InputTerminal.DataType = CounterDataType;

         SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);
      }

      /// <inheritdoc />
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitWaitUntilNextMultipleNode(this);
      }
   }
}

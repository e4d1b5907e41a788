using System.Threading.Tasks;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// The while loop node.
   /// </summary>
   public sealed class WhileLoop : Loop
   {
      private WhileLoop(Diagram parentDiagram, LoopConditionType condition)
         : base(parentDiagram, condition)
      {
         // Only the constructor that takes a condition checks the diagram here;
         // Create(parentDiagram) relies on the base constructor.
         Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
      }

      private WhileLoop(Diagram parentDiagram)
         : base(parentDiagram)
      {
      }

      private WhileLoop(Diagram newParentDiagram, WhileLoop nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <inheritdoc />
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // The order matters: diagrams are cloned first so that border nodes and contents have
         // their target diagrams to go into.
         var newNode = new WhileLoop((Diagram)newParentNode, this, copyInfo);
         newNode.CloneDiagrams(this, copyInfo);
         newNode.CloneBorderNodes(this, copyInfo);
         newNode.CopyContents(this, copyInfo);
         return newNode;
      }

      /// <inheritdoc />
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            // Adds side effects and yielding on top of whatever the base loop reports.
            return base.RuntimeBehavior | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.IsYielding;
         }
      }

      /// <summary>
      /// Creates a new while loop.
      /// </summary>
      /// <param name="parentDiagram">The parent diagram.</param>
      /// <param name="condition">The while loop condition.</param>
      /// <returns>The new while loop.</returns>
      public static WhileLoop Create(Diagram parentDiagram, LoopConditionType condition)
      {
         Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));
         return new WhileLoop(parentDiagram, condition);
      }

      /// <summary>
      /// Creates a new while loop with the default (ContinueIf) loop condition type.
      /// </summary>
      /// <param name="parentDiagram">The parent diagram.</param>
      /// <returns>The new while loop.</returns>
      public static WhileLoop Create(Diagram parentDiagram)
      {
         return new WhileLoop(parentDiagram);
      }

      /// <summary>
      /// Creates a <see cref="LoopCondition" /> for this instance.
      /// </summary>
      /// <param name="conditionType">Condition terminal type.</param>
      /// <returns>The created LoopCondition.</returns>
      public LoopCondition CreateLoopCondition(LoopConditionType conditionType)
      {
         return new LoopCondition(this, conditionType);
      }

      /// <inheritdoc/>
      public override Task AcceptVisitorAsync(INodeVisitor visitor)
      {
         return visitor.VisitWhileLoopAsync(this);
      }

      /// <inheritdoc/>
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitWhileLoop(this);
      }
   }
}

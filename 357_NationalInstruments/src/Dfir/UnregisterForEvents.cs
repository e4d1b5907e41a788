using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
   /// <summary>
   /// Represents a node which unregisters for events.
   /// </summary>
   public sealed class UnregisterForEvents : Node
   {
      /// <summary>
      /// Constructs an UnregisterForEvents node.
      /// </summary>
      /// <param name="parent">The <see cref="Diagram"/> in which to add this node.</param>
      public UnregisterForEvents(Diagram parent) : base(parent)
      {
         // The creation order fixes the indices: reference at 0, error in at 1, error out at 2.
         // The terminal accessors below depend on this order.
         CreateTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationReference);
         CreateTerminal(Direction.Input, SolvaNia.Error);
         CreateTerminal(Direction.Output, SolvaNia.Error);
      }

      /// <summary>
      /// Constructs a copy of an UnregisterForEvents node.
      /// </summary>
      public UnregisterForEvents(Diagram newParentDiagram, UnregisterForEvents nodeToCopy, NodeCopyInfo copyInfo)
         : base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Gets the event reference input terminal.
      /// </summary>
      public Terminal ReferenceInTerminal => InputTerminals[0];

      /// <summary>
      /// Gets the error input terminal.
      /// </summary>
      public Terminal ErrorInTerminal => Terminals[1];

      /// <summary>
      /// Gets the error output term.
      /// </summary>
      public Terminal ErrorOutTerminal => Terminals[2];

      /// <inheritdoc/>
      public override RuntimeBehaviorFlags RuntimeBehavior
      {
         get
         {
            return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
         }
      }

      /// <inheritdoc/>
      public override void AcceptVisitor(INodeVisitor visitor)
      {
         visitor.VisitUnregisterForEvents(this);
      }

      /// <inheritdoc/>
      protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         return new UnregisterForEvents((Diagram)newParentNode, this, copyInfo);
      }
   }
}

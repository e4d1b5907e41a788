using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
   /// <summary>
   /// A Plugin primitive that waits on notifications from multiple notifiers.
   /// </summary>
   public sealed class WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive : PluginPrimitiveNode
   {
      /// <summary>
      /// Builds a new node whose terminals come from _terminalData, so the accessor properties
      /// below index into that list's order.
      /// </summary>
      private WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(Diagram diagram) : base(diagram, _terminalData)
      {
      }

      /// <summary>
      /// Copy constructor used only by CopyNodeInto; the base call carries the terminals and
      /// settings of nodeToCopy into the new parent diagram.
      /// </summary>
      private WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(Diagram newParentDiagram,
         WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// The order of entries fixes the terminal indices used by the accessor properties, so
      /// reordering or inserting an entry shifts every Terminals[n] below. The notifier array of
      /// strings and string array are only default types; type propagation replaces them with types
      /// derived from the wired input.
      /// </summary>
      private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
      {
         new CommonPluginNodeTerminalInfo()
         {
            // Required, so the node cannot compile unless an array of notifiers is wired here.
            Name = "notifiers",
            Direction = Direction.Input,
            Usage = TerminalUsage.Required,
            DataType = PFTypes.MakeNotifier(SolvaNia.String).MakeArray(),
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "ignore previous (F)",
            Direction = Direction.Input,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.Boolean,
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "timeout in ms (-1)",
            Direction = Direction.Input,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.Int32,
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "error in (no error)",
            Direction = Direction.Input,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.Error,
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "notifiers out",
            Direction = Direction.Output,
            Usage = TerminalUsage.Optional,
            DataType = PFTypes.MakeNotifier(SolvaNia.String).MakeArray(),
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "notifications",
            Direction = Direction.Output,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.StringArray1D,
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "timed out?",
            Direction = Direction.Output,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.Boolean,
         },
         new CommonPluginNodeTerminalInfo()
         {
            Name = "error out",
            Direction = Direction.Output,
            Usage = TerminalUsage.Optional,
            DataType = SolvaNia.Error,
         },
      };

      /// <summary>
      /// Factory method for <see cref="WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive"/>.
      /// </summary>
      /// <param name="diagram">The node's parent.</param>
      /// <returns>An instance of <see cref="WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive"/>.</returns>
      public static WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive Create(Diagram diagram)
      {
         // The constructors are private, so this is the only way to create a node outside copying.
         return new WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(diagram);
      }

      /// <summary>
      /// Gets the Notifier(s) input terminal.
      /// </summary>
      public Terminal ReferencesInTerminal => Terminals[0];

      /// <summary>
      /// Gets the ignore previous input terminal.
      /// </summary>
      public Terminal IgnorePreviousTerminal => Terminals[1];

      /// <summary>
      /// Gets the timeout input terminal.
      /// </summary>
      public Terminal TimeoutTerminal => Terminals[2];

      /// <summary>
      /// Gets the error in input terminal.
      /// </summary>
      public Terminal ErrorInTerminal => Terminals[3];

      /// <summary>
      /// Gets the Notifier(s) out terminal.
      /// </summary>
      public Terminal ReferencesOutTerminal => Terminals[4];

      /// <summary>
      /// Gets the notification(s) terminal.
      /// </summary>
      public Terminal ValuesOutTerminal => Terminals[5];

      /// <summary>
      /// Gets the timed out terminal.
      /// </summary>
      public Terminal TimedOutTerminal => Terminals[6];

      /// <summary>
      /// Gets the error out terminal.
      /// </summary>
      public Terminal ErrorOutTerminal => Terminals[7];

      /// <summary>
      /// Marks the node as one that blocks its caller and yields at run time, so the scheduler does
      /// not treat it as a quick inline operation.
      /// </summary>
      public override RuntimeBehaviorFlags RuntimeBehavior =>
           RuntimeBehaviorFlags.AlwaysYields | RuntimeBehaviorFlags.AlwaysBlocks;

      /// <summary>
      /// Clone this primitive node and add it as a child of the new parent. CopyNodeInto is a method that is 
      /// called by the framework to copy a node and add as a child of the new parent.
      /// </summary>
      /// <param name="newParentNode">The new parent node.</param>
      /// <param name="copyInfo"><see cref="NodeCopyInfo"/> that contains copy operation context object.</param>
      /// <returns>The newly copied node.</returns>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         // The cast assumes the new parent is always a Diagram; any other node type throws
         // InvalidCastException here.
         return new WaitOnNotificationFromMultipleWithNotifierHistoryPrimitive(
            (Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// Computes the result data type of the node based on its inputs.
      /// </summary>
      /// <param name="typePropagationAccessor">The type propagation accessor</param>
      /// <param name="cancellationToken">The cancellation token</param>
      public override async Task DoTypePropagationAsync(
         ITypePropagationAccessor typePropagationAccessor,
         CompileCancellationToken cancellationToken)
      {
         // The base pass runs first so terminal types it sets are in place before the overrides
         // below.
         await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

         // Accepts the wired type only if it is an array whose element is a notifier; anything
         // else is rejected by the lambda.
         SemanticAnalysisTools.PullCompatibleInputType(ReferencesInTerminal,
            new IsSpecificType(t => t.IsArray() && PFTypes.IsNotifier(t.GetElementType())));

         // The output passes the references through unchanged, so it carries exactly the wired
         // array type.
         ReferencesOutTerminal.DataType = ReferencesInTerminal.DataType;

         // Unwraps twice: array element gives the notifier, notifier element gives its data type,
         // then wraps in an array. For example, an array of notifiers of Double yields an array of
         // Double.
         ValuesOutTerminal.DataType = ReferencesInTerminal.DataType.GetElementType().GetElementType().MakeArray();
      }
   }
}

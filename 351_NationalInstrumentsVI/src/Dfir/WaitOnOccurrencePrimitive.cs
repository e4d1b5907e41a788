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
   /// A Plugin primitive that waits on an occurrence.
   /// </summary>
   public sealed class WaitOnOccurrencePrimitive : PluginPrimitiveNode
   {
      /// <summary>
      /// Marks the node as one that blocks its caller and yields at run time, so the scheduler does
      /// not treat it as a quick inline operation.
      /// </summary>
      public override RuntimeBehaviorFlags RuntimeBehavior =>
        RuntimeBehaviorFlags.AlwaysYields | RuntimeBehaviorFlags.AlwaysBlocks;

      /// <summary>
      /// Builds a new node whose terminals come from _terminalData; unlike the notifier nodes, this
      /// order starts with the output.
      /// </summary>
      private WaitOnOccurrencePrimitive(Diagram diagram) : base(diagram, _terminalData)
      {
      }

      /// <summary>
      /// Copy constructor used only by CopyNodeInto; the base call carries the terminals and
      /// settings of nodeToCopy into the new parent diagram.
      /// </summary>
      private WaitOnOccurrencePrimitive(Diagram newParentDiagram,
         WaitOnOccurrencePrimitive nodeToCopy, NodeCopyInfo copyInfo) :
         base(newParentDiagram, nodeToCopy, copyInfo)
      {
      }

      /// <summary>
      /// Factory method for <see cref="WaitOnOccurrencePrimitive"/>.
      /// </summary>
      /// <param name="diagram">The node's parent.</param>
      /// <returns>An instance of <see cref="WaitOnOccurrencePrimitive"/>.</returns>
      public static WaitOnOccurrencePrimitive Create(Diagram diagram)
      {
         // The constructors are private, so this is the only way to create a node outside copying.
         return new WaitOnOccurrencePrimitive(diagram);
      }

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
        return new WaitOnOccurrencePrimitive(
           (Diagram)newParentNode, this, copyInfo);
      }

      /// <summary>
      /// Gets the timed out terminal.
      /// </summary>
      public Terminal TimedOutTerminal => Terminals[0];

      /// <summary>
      /// Gets the ignore previous input terminal.
      /// </summary>
      public Terminal IgnorePreviousTerminal => Terminals[1];

      /// <summary>
      /// Gets the Occurrence input terminal.
      /// </summary>
      public Terminal ReferenceInTerminal => Terminals[2];

      /// <summary>
      /// Gets the timeout input terminal.
      /// </summary>
      public Terminal TimeoutTerminal => Terminals[3];

      /// <summary>
      /// Entry order sets the indices used above: output first, then the inputs, so Terminals[0] is
      /// the timed out output. The occurrence input defaults to Int32 here but type propagation
      /// resets it.
      /// </summary>
      private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData =
        new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
               // This node has no error in or error out terminals, unlike the notifier waits.
               Name = "timed out",
               Direction = Direction.Output,
               Usage = TerminalUsage.Optional,
               DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
               Name = "ignore previous",
               Direction = Direction.Input,
               Usage = TerminalUsage.Recommended,
               DataType = SolvaNia.Boolean,
            },
            new CommonPluginNodeTerminalInfo()
            {
               Name = "occurrence",
               Direction = Direction.Input,
               Usage = TerminalUsage.Required,
               DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
               Name = "timeout in milliseconds",
               Direction = Direction.Input,
               Usage = TerminalUsage.Recommended,
               DataType = SolvaNia.Int32,
            },
      };

      /// <summary>
      /// Computes the result data type of the node based on its inputs.
      /// </summary>
      /// <param name="typePropagationAccessor">The type propagation accessor</param>
      /// <param name="cancellationToken">The cancellation token</param>
      public override async Task DoTypePropagationAsync(
         ITypePropagationAccessor typePropagationAccessor,
         CompileCancellationToken cancellationToken)
      {
         // The base pass runs first so the occurrence type set below is not overwritten by it.
         await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

         // Defaults the input to the occurrence type so an unwired or non-integer source still
         // yields a defined type.
         ReferenceInTerminal.DataType = SolvaNia.Occurrence;

         // An integer wire is adopted as is, so any integer width can feed the occurrence input;
         // other wired types keep the occurrence type.
         if (ReferenceInTerminal.IsConnected && ReferenceInTerminal.ConnectedTerminal.DataType.IsInteger())
         {
            ReferenceInTerminal.DataType = ReferenceInTerminal.ConnectedTerminal.DataType;
         }

      }
   }
}

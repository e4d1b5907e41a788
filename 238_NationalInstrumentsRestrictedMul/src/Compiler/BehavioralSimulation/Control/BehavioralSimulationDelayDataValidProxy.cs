/*
 * Stands in for the data valid signal of a delay's feedback output. When resolved, it is replaced
 * with a counter kept across iterations of the main loop. Two shift registers are added to that
 * loop: a Boolean seeded with true, and an unsigned count seeded with the feedback input's delay.
 * In each iteration the epilog adds the write count to the count and subtracts the read count. It
 * stores the result back, and stores whether the result is above zero as the next iteration's data
 * valid value.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public class BehavioralSimulationDelayDataValidProxy : NodeExtension
   {
      public static BehavioralSimulationDelayDataValidProxy Create(Diagram parentDiagram, FeedbackOutputNode feedbackOutputNode)
      {
         return new BehavioralSimulationDelayDataValidProxy(parentDiagram, feedbackOutputNode);
      }

      public void ResolveAndRemove()
      {
         // Both count sources must be set through their public setters before resolving; otherwise
         // a simulation exception is thrown.
         if (ReadCountSourceTerminal == null || WriteCountSourceTerminal == null)
         {
            throw new SimulationException("Delay data valid proxy - invalid configuration");
         }

         var behavioralSimulationAttributes = DfirRoot.GetBehavioralSimulationAttributes();
         var initializationLoop = behavioralSimulationAttributes.MainLoop;

         var countUpdateSandbox = BehavioralSimulationUtilities.CreateSandbox(behavioralSimulationAttributes.EpilogDiagram, null, "Delay Data Counter Update").Diagram;
         var firstIterationLeftShiftRegister = BehavioralSimulationUtilities.CreateShiftRegister(initializationLoop, 1, true, PFTypes.Boolean);
         // Example with a delay of 2: the count starts at 2. An iteration that writes 1 and reads
         // 1 leaves 2, so the data stays valid. Writing 0 and reading 2 leaves 0, so the next
         // iteration sees false.
         var remainingDelayCountLeftShiftRegister = BehavioralSimulationUtilities.CreateShiftRegister(initializationLoop, 1, (uint)FeedbackInputNode.Delay, PFTypes.UInt32);

         var add = AddPrimitive.Create(countUpdateSandbox);
         BehavioralSimulationUtilities.ConnectTerminals(remainingDelayCountLeftShiftRegister.GetInnerTerminal(0, 0), add.XTerminal);
         BehavioralSimulationUtilities.ConnectTerminals(WriteCountSourceTerminal, add.YTerminal);

         var subtract = SubtractPrimitive.Create(countUpdateSandbox);
         BehavioralSimulationUtilities.ConnectTerminals(add.XPlusYTerminal, subtract.XTerminal);
         BehavioralSimulationUtilities.ConnectTerminals(ReadCountSourceTerminal, subtract.YTerminal);
         BehavioralSimulationUtilities.ConnectTerminals(subtract.XMinusYTerminal, remainingDelayCountLeftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

         var isGreaterThanZeroPrimitive = IsGreaterThan0Primitive.Create(countUpdateSandbox);
         BehavioralSimulationUtilities.ConnectTerminals(subtract.XMinusYTerminal, isGreaterThanZeroPrimitive.XTerminal);
         BehavioralSimulationUtilities.ConnectTerminals(isGreaterThanZeroPrimitive.IsXGreaterThan0Terminal, firstIterationLeftShiftRegister.AssociatedRightShiftRegister.GetInnerTerminal(0, 0));

         // Consumers of DataValidTerminal are moved to the Boolean shift register's inner left
         // terminal. The first iteration therefore reads true, and later iterations read the
         // previous epilog's comparison.
         BehavioralSimulationUtilities.ReplaceOutputTerminal(DataValidTerminal, firstIterationLeftShiftRegister.GetInnerTerminal(0, 0));
         RemoveFromGraphWithUnwire();
      }

      public Terminal DataValidTerminal { get; private set; }

      public Terminal ReadCountSourceTerminal { get; set; }

      public Terminal WriteCountSourceTerminal { get; set; }

      public FeedbackInputNode FeedbackInputNode
      {
         get
         {
            return FeedbackOutputNode.InputNode;
         }
      }

      public FeedbackOutputNode FeedbackOutputNode { get; private set; }

      private BehavioralSimulationDelayDataValidProxy(Diagram parentDiagram, FeedbackOutputNode feedbackOutputNode)
         : base(parentDiagram)
      {
         DataValidTerminal = CreateTerminal(Direction.Output, PFTypes.Boolean);
         FeedbackOutputNode = feedbackOutputNode;
      }

      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         throw new NotImplementedException("CopyNodeInto is not supported");
      }
   }
}

/*
 * Removes every bit eater node from the block diagram. For the first one found, it also places a
 * true Boolean constant on that node's parent diagram and registers the constant's output with the
 * iteration reset terminal mapper. With no bit eaters, nothing is added.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public static class BehavioralSimulationBitEater
   {
      public static void TransformBitEaterNodes(this DfirRoot dfirRoot)
      {
         var generatedFirstIterationSignalAlready = true;
         // The nodes are copied into an array first, because each pass removes a node from the
         // graph being enumerated.
         foreach (var bitEater in dfirRoot.BlockDiagram.GetAllNodes().OfType<BitEaterNode>().ToArray())
         {
            if (generatedFirstIterationSignalAlready)
            {
               var firstIterationSignal = Constant.Create(bitEater.ParentDiagram, true);
               dfirRoot.GetBehavioralSimulationAttributes().IterationResetTerminalMapper.AddSourceTerminal(firstIterationSignal.OutputTerminal);
               generatedFirstIterationSignalAlready = false;
            }
            bitEater.RemoveFromGraphWithUnwire();
         }
      }
   }
}

/*
 * Stands in on a diagram for a Boolean that says whether the data on InputTerminal is valid.
 * ResolveAndRemove looks up the data valid terminal recorded for that input, wires it to
 * SelectorTerminal and then removes the proxy. The result therefore depends on what has been
 * recorded for the input by the time it runs.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public class BehavioralSimulationDataValidProxy : NodeExtension
   {
      public static BehavioralSimulationDataValidProxy Create(Diagram parentDiagram, Terminal inputTerminal, Terminal selectorTerminal)
      {
         return new BehavioralSimulationDataValidProxy(parentDiagram, inputTerminal, selectorTerminal);
      }

      public void ResolveAndRemove()
      {
         var dataValidTerminal = BehavioralSimulationUtilities.GetDataValidTerminal(InputTerminal);
         // With no recorded data valid terminal, the data is treated as always valid, so a true
         // constant feeds the selector.
         if (dataValidTerminal == null)
         {
            dataValidTerminal = Constant.Create(ParentDiagram, true).OutputTerminal;
         }

         BehavioralSimulationUtilities.ConnectTerminals(dataValidTerminal, SelectorTerminal);
         RemoveFromGraphWithUnwire();
      }

      public Terminal InputTerminal { get; private set; }

      public Terminal SelectorTerminal { get; private set; }

      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         var inputTerminalCopy = copyInfo.GetMappingFor(InputTerminal);
         var selectorTerminalCopy = copyInfo.GetMappingFor(SelectorTerminal);
         // The copy refers to the mapped terminals in the copied graph rather than to the original
         // terminals.
         return new BehavioralSimulationDataValidProxy((Diagram)newParentNode, inputTerminalCopy, selectorTerminalCopy);
      }

      private BehavioralSimulationDataValidProxy(Diagram parentDiagram, Terminal inputTerminal, Terminal selectorTerminal)
         : base(parentDiagram)
      {
         InputTerminal = inputTerminal;
         SelectorTerminal = selectorTerminal;

         // The annotation carries the input terminal's unique id, which ties the proxy to the
         // terminal it stands for.
         BehavioralSimulationUtilities.Annotate(this, "Data Term: " + inputTerminal.UniqueId);
      }
   }
}

/*
 * Stands in for a connection from a terminal's token count to a sink terminal until the token
 * count terminal is known. ResolveAndRemove wires the source terminal's recorded token count
 * terminal to the sink and removes the proxy. If no token count terminal has been recorded, it
 * throws a simulation exception instead.
 */
using System;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Editor.Simulation;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public class BehavioralSimulationTokenCountProxy : NodeExtension
   {
      public static BehavioralSimulationTokenCountProxy Create(Diagram parentDiagram, Terminal sourceTerminal, Terminal sinkTerminal)
      {
         return new BehavioralSimulationTokenCountProxy(parentDiagram, sourceTerminal, sinkTerminal);
      }

      private BehavioralSimulationTokenCountProxy(Diagram parentDiagram, Terminal sourceTerminal, Terminal sinkTerminal)
         : base(parentDiagram)
      {
         SourceTerminal = sourceTerminal;
         SinkTerminal = sinkTerminal;

         // The annotation carries the source terminal's unique id.
         BehavioralSimulationUtilities.Annotate(this, "Token Count Term: " + sourceTerminal.UniqueId);
      }

      public void ResolveAndRemove()
      {
         var tokenCountTerminal = SourceTerminal.GetTerminalAttributes().TokenCountTerminal;
         if (tokenCountTerminal == null)
         {
            throw new SimulationException("Could not resolve the token count terminal");
         }

         BehavioralSimulationUtilities.ConnectTerminals(tokenCountTerminal, SinkTerminal);
         RemoveFromGraphWithUnwire();
      }

      public Terminal SourceTerminal { get; private set; }

      public Terminal SinkTerminal { get; private set; }

      /// <summary>
      /// Any attempt to copy this proxy throws.
      /// </summary>
      protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
      {
         throw new NotImplementedException("CopyNodeInto is not supported");
      }
   }
}

/*
 * Resolves every token count proxy in the execution diagram. The proxies are collected into an
 * array first because each resolution removes its proxy from the graph. A proxy whose source lacks
 * a token count terminal throws.
 */
using System.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.BehavioralSimulation.Control
{
   public static class BehavioralSimulationResolveTokenCountProxies
   {
      public static void ResolveTokenCountProxies(this DfirRoot dfirRoot)
      {
         dfirRoot.GetBehavioralSimulationAttributes().ExecutionDiagram.GetAllNodes().OfType<BehavioralSimulationTokenCountProxy>().ToArray().SafeForEach(proxy => proxy.ResolveAndRemove());
      }
   }
}

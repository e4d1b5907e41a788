/*
 * Cable wiring behavior for the live system that turns off segment branching and turns off wiring
 * that crosses between diagrams.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
   internal class LiveSystemCableWiringBehavior : CableWiringBehavior
   {
      public override bool SupportsSegmentBranching
      {
         get { return false; }
      }

      public override bool AllowsInterDiagramWiring
      {
         get { return false; }
      }
   }
}

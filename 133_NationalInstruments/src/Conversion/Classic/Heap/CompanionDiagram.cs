using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:CompanionDiagramClass' class.
   /// </summary>
   [ClassID(ClassID.CompanionDiagram)]
   public class CompanionDiagram : Diagram
   {
      /// <summary>
      /// SimulationDiagram
      /// </summary>
      [HeapTagName(HeapTagName.SimulationDiagram)]
      [TagDataType(TagDataType.ScopedObject)]
      public SimulationDiagram SimulationDiagram { get; set; }
   }
}

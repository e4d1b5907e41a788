using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class is used to imports Dataflow VIs that have already been built (from another application) into a VI block diagram.
   /// </summary>
   [ClassID(ClassID.CodeInterface)]
   public class CodeInterface : GrowNode
   {
      /// <summary>
      /// The dataspace containing this code interface.
      /// </summary>
      [HeapTagName(HeapTagName.DataspaceOffset)]
      [TagDataType(TagDataType.IgnoredInt32)]
      public int DataspaceOffset { get; set; }

      /// <summary>
      /// Path to the external VI.
      /// </summary>
      [HeapTagName(HeapTagName.CodeInterfaceNodePath)]
      [TagDataType(TagDataType.Path)]
      public LVPath Path { get; set; }

      /// <summary>
      /// Function name within the VI.
      /// </summary>
      [HeapTagName(HeapTagName.FName)]
      [TagDataType(TagDataType.ShortPascalString)]
      public string FName { get; set; }
   }
}

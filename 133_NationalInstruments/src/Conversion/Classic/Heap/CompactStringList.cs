using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the LabVIEW 'dio:CompactStringListClass' class.
   /// </summary>
   [ClassID(ClassID.CompactStringList)]
   public class CompactStringList : BasicObject
   {
      /// <summary>
      /// The array of strings in this object.
      /// </summary>
      [HeapTagName(HeapTagName.Strings)]
      [TagDataType(TagDataType.OverrideString | TagDataType.StringArray)]
      public string[] Strings { get; set; }
   }
}

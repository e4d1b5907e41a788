using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
   /// <summary>
   /// This class represents the CodeWizard wizard node.
   /// </summary>
   [ClassID(ClassID.CodeWizard)]
   public class CodeWizard : SubWizard
   {
      /// <summary>
      /// The name of this node.
      /// </summary>
      [HeapTagName(HeapTagName.Name)]
      [TagDataType(TagDataType.String)]
      public string Name { get; set; }

      /// <summary>
      /// This field writes configuration data.
      /// </summary>
      [HeapTagName(HeapTagName.State)]
      [TagDataType(TagDataType.String)]
      public string Data { get; set; }

      /// <summary>
      /// The path VI.
      /// </summary>
      [HeapTagName(HeapTagName.VIPath)]
      [TagDataType(TagDataType.Path)]
      public LVPath VIPath { get; set; }
   }
}

using System;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using System.Threading.Tasks;using NationalInstruments.VI.SourceModel;using Convert = System.Convert;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents a heap object of type ClassID.ActiveXItemInfo
/// </summary>
  [ClassID(ClassID.ActiveXItemInfo)]
  public class ActiveXItemInfo : PrivateDataHelper
    {
      /// <summary>
/// Gets or sets ItemDataSize property.
/// </summary>
      [HeapTagName(HeapTagName.ActiveXItemDataSize)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int ItemDataSize { get; set; }
      /// <summary>
/// Gets or sets ItemObjectManager property.
/// </summary>
      [HeapTagName(HeapTagName.ActiveXItemObjMgrFlags)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int ItemObjectManager { get; set; }
      /// <summary>
/// Gets or sets ItemOriginalType property.
/// </summary>
      [HeapTagName(HeapTagName.ActiveXItemOrigVarType)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int ItemOriginalType { get; set; }
      /// <summary>
/// Gets or sets ItemOriginalIndex property.
/// </summary>
      [HeapTagName(HeapTagName.ActiveXItemOrigIndex)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int ItemOriginalIndex { get; set; }
    }
}

/*
 * Annex maps its heap tags onto properties. Three of its booleans live in bits of the shared
 * object flags rather than in tags of their own. The two count tags are derived from list lengths:
 * on read they report how many items each list holds, and on write they only reserve room in the
 * list. Because of this, a count written before the list is filled reads back as the current
 * length, not as the written value.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using System.Threading.Tasks;using NationalInstruments.VI.SourceModel;using Convert = System.Convert;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
/// Represents a heap object of type ClassID.Annex
/// </summary>
  [ClassID(ClassID.Annex)]
  public class Annex : Part
    {
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool RuntimePopupDisabled
      {
      	 get
      	 {
      	     // The popup-disabled setting is kept in the bit named IndicatorOnly. AbstractDiagram
      	     // uses the same bit for BadSubVIInDiagram, so what the bit means depends on the class
      	     // that owns it.
      	     return GetFlag(BasicObjectFlag.IndicatorOnly);
      	 }
      	 set
      	 {
      	 	 SetFlag(BasicObjectFlag.IndicatorOnly, value);
      	 }
      }
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool RuntimePopupStoredInFile
      {
      	 get
      	 {
      	     // The popup-stored setting shares the CanUseImmediateDraw bit, which AbstractDiagram
      	     // reads as BadSignalInDiagram.
      	     return GetFlag(BasicObjectFlag.CanUseImmediateDraw);
      	 }
      	 set
      	 {
      	 	 SetFlag(BasicObjectFlag.CanUseImmediateDraw, value);
      	 }
      }
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool RuntimePopupFlags
      {
      	 get
      	 {
      	     return GetFlag(BasicObjectFlag.RuntimePopupFlags);
      	 }
      	 set
      	 {
      	 	 SetFlag(BasicObjectFlag.RuntimePopupFlags, value);
      	 }
      }
      /// <summary>
/// Gets or sets WizardData property.
/// </summary>
      [HeapTagName(HeapTagName.WizardData)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
      public WizardData WizardData { get; set; }
            
      /// <summary>
      /// Unlike the flag properties, this count is tied to a heap tag but stores nothing of its
      /// own; References is its only backing data.
      /// </summary>
      [HeapTagName(HeapTagName.ReferenceCount)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int ReferenceCount
      {
        get
        {
          // Reading gives the number of references actually added, so it is 0 until the list is
          // filled.
          return References.Count;
        }
        set
        {
          // Setting Capacity reserves space without adding items. For example, writing 4 leaves
          // Count at 0 until four references are added. List rejects a value below the current
          // Count or a negative value with an exception.
          References.Capacity = value;
        }
      }
      
      [HeapTagName(HeapTagName.HorizontalGrowNodeCount)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int HorizontalGrowNodeCount
      {
        get
        {
          // Like ReferenceCount, this reports the length of HorizontalGrowNodes rather than a
          // stored number.
          return HorizontalGrowNodes.Count;
        }
        set
        {
          // As with References, only Capacity changes here, under the same List rules for values
          // below Count.
          HorizontalGrowNodes.Capacity = value;
        }
      }
      /// <summary>
/// Gets or sets ResourceID property.
/// </summary>
      [HeapTagName(HeapTagName.ResourceID)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
      public short ResourceID { get; set; }
      /// <summary>
/// Gets or sets RuntimePopupVersion property.
/// </summary>
      [HeapTagName(HeapTagName.RuntimePopupVersion)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int RuntimePopupVersion { get; set; }
      /// <summary>
/// Gets or sets RuntimePopupString property.
/// </summary>
      [HeapTagName(HeapTagName.RuntimePopupString)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.String)]
      public string RuntimePopupString { get; set; }
      /// <summary>
/// Gets or sets AnnexDataDisplayFlags property.
/// </summary>
      [HeapTagName(HeapTagName.AnnexDataDisplayFlags)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int AnnexDataDisplayFlags { get; set; }
      /// <summary>
/// Gets Refererences property.
/// </summary>
      [HeapTagName(HeapTagName.Refererences)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      public List<BasicObject> References { get; } = new List<BasicObject>();
      /// <summary>
/// Gets HorizontalGrowNodes property.
/// </summary>
      [HeapTagName(HeapTagName.HorizontalGrowNodes)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      public List<BasicObject> HorizontalGrowNodes { get; } = new List<BasicObject>();
      }
}

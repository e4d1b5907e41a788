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
/// Represents an abstract heap object of base type ClassID.AbstractDiagram
/// </summary>
  [ClassID(ClassID.AbstractDiagram)]
  public abstract class AbstractDiagram : BasicObject
    {
      /// <summary>
/// Gets Flag data property.
/// </summary>
      public bool BadSubVIInDiagram
      {
      	 // These three diagram error flags reuse general-purpose flag bits (IndicatorOnly,
      	 // CanUseImmediateDraw, Underlap). In this class the bits mean bad-subVI, bad-signal and
      	 // bad-node state, so changing a bit changes what is read from the file.
      	 get
      	 {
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
      public bool BadSignalInDiagram
      {
      	 get
      	 {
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
      public bool BadNodeInDiagram
      {
      	 get
      	 {
      	     return GetFlag(BasicObjectFlag.Underlap);
      	 }
      	 set
      	 {
      	 	 SetFlag(BasicObjectFlag.Underlap, value);
      	 }
      }
      /// <summary>
/// Gets or sets BackColor property.
/// </summary>
      [HeapTagName(HeapTagName.BackColor)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.DColor)]
      public System.Drawing.Color BackColor { get; set; }
      /// <summary>
/// Gets or sets FirstNodeIndex property.
/// </summary>
      [HeapTagName(HeapTagName.FirstNodeIndex)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
      public int FirstNodeIndex { get; set; }
      
      /// <summary>
/// Gets ZPlaneList property.
/// </summary>
      [HeapTagName(HeapTagName.ZPlaneList)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      public List<BasicObject> ZPlaneList { get; } = new List<BasicObject>();
      /// <summary>
/// Gets Nodes property.
/// </summary>
      [HeapTagName(HeapTagName.Nodes)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      public List<Node> Nodes { get; } = new List<Node>();
      /// <summary>
/// Gets Signals property.
/// </summary>
      [HeapTagName(HeapTagName.Signals)]
      [TagDataTypeAttribute(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
      public List<Signal> Signals { get; } = new List<Signal>();
    }
}

using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Represents a constant on the block diagram
  /// </summary>
  [ClassID(ClassID.BlockDiagramConstant)]
  public class BlockDiagramConstant : DataController, IPositionedObject, IRetainBinaryHeapData
  {
    /// <summary>
    /// Regular constructor.
    /// </summary>
    public BlockDiagramConstant() : base()
    {
      // -1 marks the index as not yet read from the heap.
      this.TypeDescriptorIndex = -1;
      // -1 marks the offset as not set; it is only read for string constants.
      this.DataspaceOffset = -1;
    }

    /// <summary>
    /// Visual representation of constant.
    /// </summary>
    [HeapTagName(HeapTagName.DataDisplay)]
    [TagDataType(TagDataType.ScopedObject)]
    public DataDisplay? DataDisplay { get; set; }

    /// <summary>
    /// Only used when loading String &amp; Strings. DDO will contains offset into instrument heap data where string is located.
    /// Use DefaultValue for everything else.
    /// </summary>
    [HeapTagName(HeapTagName.DataspaceOffset)]
    [TagDataType(TagDataType.IgnoredInt32)]
    [Obsolete("Shouldn't be used anymore.  Use the ConstantValue property and you don't need to worry about the DataspaceOffset.", false)]
    [ExcludeFromCodeCoverage]
    public int DataspaceOffset { get; set; }

    /// <summary>
    /// Index into the Data Type table in the Constant DDO heap. This type information describes the Constant data.
    /// </summary>
    [HeapTagName(HeapTagName.DataspaceTypeIndex)]
    [TagDataType(TagDataType.Int32)]
    public int TypeDescriptorIndex { get; set; }

    /// <summary>
    /// Alias kept for the DefaultData tag; it reads and writes the same storage as ConstantValue,
    /// so either tag fills one value.
    /// </summary>
    [HeapTagName(HeapTagName.DefaultData)]
    [TagDataType(TagDataType.Special0)]
    [SpecialParserType("DDOOrDCOValueTypeParser")]
    [Obsolete("Use ConstantValue property instead", false)]
    [ExcludeFromCodeCoverage]
    public ClassicValue DefaultValue
    {
      get { return this.ConstantValue; }
      set { this.ConstantValue = value; }
    }


    /// <summary>
    /// Both DefaultData and ConstValue parse through the same parser, so whichever tag appears last
    /// sets the value.
    /// </summary>
    [HeapTagName(HeapTagName.ConstValue)]
    [TagDataType(TagDataType.Special0)]
    [SpecialParserType("DDOOrDCOValueTypeParser")]
    public ClassicValue ConstantValue { get; set; }

    /// <summary>
    /// Assumes DataDisplay has been set; a constant without one throws here.
    /// </summary>
    Rectangle IPositionedObject.Bounds
    {
      get { return this.DataDisplay.Bounds; }
    }

    internal override IEnumerable<BasicObject> Children
    {
      get
      {
        // Yields DataDisplay even when null, so traversers must tolerate a null child.
        yield return this.DataDisplay;
      }
    }

    /// <summary>
    /// Raw bytes kept separately from the parsed ConstantValue; they are set only through SetData.
    /// </summary>
    internal byte[] RawConstantValue { get; private set; }

    /// <summary>
    /// Nothing to do after traversal; returns an already completed task.
    /// </summary>
    internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
    {
      return AsyncHelpers.CompletedTask;
    }

    public void SetData(byte[] data)
    {
      this.RawConstantValue = data;
    }
  }
}

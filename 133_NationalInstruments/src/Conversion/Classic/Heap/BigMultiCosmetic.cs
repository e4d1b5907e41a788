/*
 * Describes a heap object that holds a 16-bit index and a list of sub-cosmetic entries. The heap
 * tag and data type attributes on each property map it to its serialized form.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassID(ClassID.BigMultiCosmetic)]
  public class BigMultiCosmetic : BaseMultiCosmetic
  {
    public BigMultiCosmetic()
    {
    }

    private const int SubCosmeticHeapClass = 800;

    [HeapTagName(HeapTagName.Index)]
    [TagDataType(TagDataType.Int16)]
    public short Index { get; set; }

    /// <summary>
    /// Entries are read as SubCosmetic objects under the heap class SubCosmeticHeapClass, and the
    /// getter-only list starts empty.
    /// </summary>
    [HeapTagName(HeapTagName.Table)]
    [TagDataType(TagDataType.List)]
    [PropertyContextHeapClass(SubCosmeticHeapClass, typeof(SubCosmetic))]
    public List<SubCosmetic> Table { get; } = new List<SubCosmetic>();
  }
}

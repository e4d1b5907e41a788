/*
 * Extends MultiLabel with a 16-bit label count and a table of SubLabel entries, both mapped to
 * heap tags by their attributes.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Heap
{
  [ClassID(ClassID.BigMultiLabel)]
  public class BigMultiLabel : MultiLabel
  {
    public BigMultiLabel()
    {
    }

    private const int SubLabelHeapClass = 901;

    [HeapTagName(HeapTagName.NLabels)]
    [TagDataType(TagDataType.Special2)]
    public short LabelCount { get; set; }

    /// <summary>
    /// Entries are read as SubLabel objects under the heap class SubLabelHeapClass, and the
    /// getter-only list starts empty.
    /// </summary>
    [HeapTagName(HeapTagName.Table)]
    [TagDataType(TagDataType.List)]
    [PropertyContextHeapClass(SubLabelHeapClass, typeof(SubLabel))]
    public List<SubLabel> Table { get; } = new List<SubLabel>();
  }
}

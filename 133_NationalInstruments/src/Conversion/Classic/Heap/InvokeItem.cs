/*
 * Heap object for an invoke item, holding a private-data list that starts empty and is filled from
 * the PrivDataList tag.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
namespace NationalInstruments.Conversion.Classic.Heap
{
[ClassID(ClassID.InvokeItem)]
public class InvokeItem : BlockDiagramController
{
[HeapTagName(HeapTagName.PrivDataList)]
[TagDataType(TagDataType.List)]
public List<PrivateDataHelper> PrivDataList { get; } = new List<PrivateDataHelper>();
}
}

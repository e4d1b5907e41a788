/*
 * Classic Python node argument controller adding one boolean, read from a heap tag, that tells
 * whether the argument is marshalled as a NumPy array; PythonNode checks it per terminal.
 */
using System;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.PythonNodeArgument)]
    public class PythonNodeArgument : BlockDiagramController
    {
        [HeapTagName(HeapTagName.PythonShouldMarshalToNumPySetting)]
        [TagDataType(TagDataType.FirstType)]
        public Boolean ShouldMarshalToNumPyArray { get; set; }
    }
}

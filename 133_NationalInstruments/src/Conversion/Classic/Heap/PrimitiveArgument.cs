using System;
using Node = NationalInstruments.Conversion.Classic.Heap.Interfaces.INode;
using BlockDiagramController = NationalInstruments.Conversion.Classic.Heap.BlockDiagramController;


namespace NationalInstruments.Conversion.Classic.Heap
{
    // Stores information about a single input, output or both of a virtual primitive. Because NextGen does not support
    // polymorphism at the terminal level, we need to convert the arrays of PrimitiveArguments to NextGen terminals
    [ClassID(ClassID.PrimitiveArgument)]
    public class PrimitiveArgument : BlockDiagramController
    {
        [HeapTagName(HeapTagName.PrimitiveIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short PrimitiveIndex { get; set; }

        /// <summary>
        /// Stored as an 8-bit tag, so the value ranges from -128 to 127.
        /// </summary>
        [HeapTagName(HeapTagName.PrimitiveArgumentIndex)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int8)]
        public sbyte ParameterIndex { get; set; }

        [HeapTagName(HeapTagName.Inplace)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int8)]
        public sbyte Inplace { get; set; }

    }
}

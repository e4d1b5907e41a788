/*
 * Holds an element shape: an automatic flag, whether it is an array, and the array size.
 */
using NationalInstruments.DataComms;
using NationalInstruments.DataComms.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.DataComms.SystemDesigner.SystemDiagram
{
    internal struct ShapeInfo
    {
        public bool Auto { get; set; }

        public bool IsArray { get; set; }

        public int ArraySize { get; set; }
    }
}

/*
 * Holds the tagged fields of a simulation diagram as read from the heap and adds no conversion
 * logic of its own. Four fields are tagged Special4 and name ReadAndIgnoreStructArraySpecialParser
 * by string, so they are typed only as object. DataspaceOffset is tagged IgnoredInt32, while
 * DataspaceTypeIndex uses plain Int32.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SimulationDiagram)]
    public class SimulationDiagram : Diagram
    {
        /// <summary>
        /// Unlike the other scoped fields in these files, CompanionDiagram is typed as object
        /// rather than BasicObject.
        /// </summary>
        [HeapTagName(HeapTagName.CompanionDiagram)]
        [TagDataType(TagDataType.ScopedObject)]
        public object CompanionDiagram { get; set; }

        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.SimDiagFeedThroughData)]
        [TagDataType(TagDataType.Special4)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object FeedThroughData { get; set; }

        [HeapTagName(HeapTagName.SimDiagSimParamData)]
        [TagDataType(TagDataType.String)]
        public string ParamData { get; set; }

        [HeapTagName(HeapTagName.SimDiagSimNodeMapData)]
        [TagDataType(TagDataType.Special4)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object NodeMapData { get; set; }

        [HeapTagName(HeapTagName.SimDiagCompNodeMapData)]
        [TagDataType(TagDataType.Special4)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object CompNodeMapData { get; set; }

        [HeapTagName(HeapTagName.SimDiagSignalMapData)]
        [TagDataType(TagDataType.Special4)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public object SignalMapData { get; set; }

        [HeapTagName(HeapTagName.SimDiagAdditionalData)]
        [TagDataType(TagDataType.String)]
        public string AdditionalData { get; set; }

        /// <summary>
        /// The tag is read as Int32, but the property has the SimulationDiagramFlags enum type, so
        /// the integer must be turned into that enum when it is stored.
        /// </summary>
        [HeapTagName(HeapTagName.SimDiagFlags)]
        [TagDataType(TagDataType.Int32)]
        public SimulationDiagramFlags SimulationDiagramFlags { get; set; }
    }
}

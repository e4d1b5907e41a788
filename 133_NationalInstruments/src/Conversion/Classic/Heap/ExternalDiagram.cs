using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// External diagram
    /// </summary>
    [ClassID(ClassID.ExternalDiagram)]
    public class ExternalDiagram : Diagram
    {
        /// <summary>
        /// VI path.  Need to use LV path here because we need to find out if the VI path is relative.
        /// </summary>
        [HeapTagName(HeapTagName.VIPath)]
        [TagDataType(TagDataType.Path)]
        public LVPath VIPath { get; set; }

        /// <summary>
        /// State.
        /// </summary>
        /// <value>The state.</value>
        [HeapTagName(HeapTagName.VIState)]
        [TagDataType(TagDataType.String)]
        public string VIState { get; set; }
    }
}

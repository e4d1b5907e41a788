using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// An tunnel which contains both another tunnel and an array. Used to help determine
    /// the tunnel's label and whether the array should be represented as either a shift register or a tunnel
    /// </summary>
    [ClassID(ClassID.InnerLoopTunnel)]
    public class InnerLoopTunnel : DataController
    {
        /// <summary>
        /// The actual tunnel that gets turned into the Graphical Label
        /// </summary>
        [HeapTagName(HeapTagName.LpTunDCO)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.ScopedObject)]
        public DataController LpTunDCO { get; set; }

        /// <summary>
        /// The element offset for an array tunnel
        /// </summary>
        [HeapTagName(HeapTagName.EPtrOff)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int EPtrOff { get; set; }

        /// <summary>
        /// The element Size for an array tunnel
        /// </summary>
        [HeapTagName(HeapTagName.ESizeOff)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int ESizeOff { get; set; }
    }
}

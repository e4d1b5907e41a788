using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.VI.SourceModel;
using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XTunnel
    /// </summary>
    [ClassID(ClassID.XTunnel)]
    public class XTunnel : Tunnel
    {
        /// <summary>
        /// Gets or sets the xflags.
        /// </summary>
        [HeapTagName(HeapTagName.XFlags)]
        [TagDataType(TagDataType.Int32)]
        public int Xflags { get; set; }

        /// <summary>
        /// Gets or sets the id of the XTunnel.
        /// </summary>
        [HeapTagName(HeapTagName.Id)]
        [TagDataType(TagDataType.String)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the English Names.  First English name populates the label, if set, 
        /// the next terminal name set becomes the pane label
        /// </summary>
        [HeapTagName(HeapTagName.EnglishName)]
        [TagDataType(TagDataType.String)]
        public string EnglishName { get; set; }

        /// <summary>
        /// Gets or sets the default data.
        /// </summary>
        [HeapTagName(HeapTagName.DefaultData)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("DDOOrDCOValueTypeParser")]
        public ClassicValue DefaultData { get; set; }

        /// <summary>
        /// Gets or sets the DDO.
        /// </summary>
        [HeapTagName(HeapTagName.XTunDDO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Ddo { get; set; }

        /// <summary>
        /// Gets or sets the data space type index.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        /// <summary>
        /// Gets or sets the direction of the dynamic tunnel dataflow.
        /// </summary>
        [HeapTagName(HeapTagName.XTunnelDir)]
        [TagDataType(TagDataType.Int32)]
        public int Direction { get; set; }
    }
}

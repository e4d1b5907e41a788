/*
 * Holds the parsed heap data of a tab array, the part that draws a tab control's page selector:
 * first tab, colors, tab width, dataspace settings, front row rectangle and inset. Its Foreground
 * color is read by the tab control conversion as the background for the converted tabs. The tab
 * info array is read past by its special parser and not kept.
 */
using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.TabArray)]
    public class TabArray : DataDisplay
    {
        #region Heap Tag Properties

        [HeapTagName(HeapTagName.TabArrayFirstTab)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int FirstTab { get; set; }

        [HeapTagName(HeapTagName.TabArrayFg)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.DColor)]
        public Color Foreground { get; set; }

        [HeapTagName(HeapTagName.TabArrayBg)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.DColor)]
        public Color Background { get; set; }

        [HeapTagName(HeapTagName.TabArrayTabInfoArray)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("ReadAndIgnoreStructArraySpecialParser")]
        public Object TabInfoArray { get; set; }

        [HeapTagName(HeapTagName.TabWidth)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int TabWidth { get; set; }

        /// <summary>
        /// Tagged as an ignored Int32, so the value is read past rather than used.
        /// </summary>
        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }

        [HeapTagName(HeapTagName.FrontRow)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Rectangle)]
        public Rectangle FrontRow { get; set; }

        /// <summary>
        /// Read as a point, while FrontRow is read as a full rectangle.
        /// </summary>
        [HeapTagName(HeapTagName.TInset)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Point)]
        public Point TInset { get; set; }
        #endregion
    }
}

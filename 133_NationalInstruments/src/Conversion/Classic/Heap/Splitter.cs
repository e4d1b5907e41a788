/*
 * Models a splitter as a grouper holding two panes, TopOrLeft and BottomOrRight, together with its
 * integer flags and a float ratio. Its Children sequence yields exactly those two panes in that
 * order. It also reports that control reference node conversion is not supported for it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using SMColor = NationalInstruments.Core.SMColor;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.Splitter)]
    public class Splitter : Grouper
    {
        [HeapTagName(HeapTagName.TopOrLeft)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject TopOrLeft { get; set; }

        [HeapTagName(HeapTagName.BotOrRight)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject BottomOrRight { get; set; }

        [HeapTagName(HeapTagName.SplitterFlags)]
        [TagDataType(TagDataType.Int32)]
        public int SplitterFlags { get; set; }

        [HeapTagName(HeapTagName.Ratio)]
        [TagDataType(TagDataType.Float32)]
        public float Ratio { get; set; }

        /// <summary>
        /// Returning false keeps splitters out of the control-reference-node conversion path.
        /// </summary>
        internal override bool IsControlReferenceNodeConversionSupported { get { return false; } }

        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // Both panes are yielded even when a tag was never read, so consumers of Children
                // can receive null entries.
                yield return TopOrLeft;
                yield return BottomOrRight;
            }
        }
    }
}

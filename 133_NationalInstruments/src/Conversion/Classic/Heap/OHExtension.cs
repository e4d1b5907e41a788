using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    // Front panel extension to store meta data about front panel

    /// <summary>
    /// OHExtension
    /// </summary>
    [ClassID(ClassID.OHExtension)]
    public class OHExtension : BasicObject
    {
        // All n instances of this struct store meta data about n
        // controls on the front panel. This struct is generally
        // refered to as an OLE HashTable.

        // The root is the head of linked-list (using the Next ptr) of
        // front panels references.

        /// <summary>
        /// Root
        /// </summary>
        [HeapTagName(HeapTagName.Root)]
        [TagDataType( TagDataType.ScopedObject)]
        public BasicObject Root { get; set; }

        /// <summary>
        /// MasterWizard
        /// </summary>
        [HeapTagName(HeapTagName.MJasterWizard)]
        [TagDataType( TagDataType.ScopedObjectNoOwner)]
        public BasicObject MasterWizard { get; set; }

        /// <summary>
        /// WinFlags
        /// </summary>
        [HeapTagName(HeapTagName.WinFlags)]
        [TagDataType(TagDataType.Int16)]
        public Int16 WinFlags { get; set; }

        /// <summary>
        /// PBounds
        /// </summary>
        [HeapTagName(HeapTagName.PBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle PBounds { get; set; }

        /// <summary>
        /// DBounds
        /// </summary>
        [HeapTagName(HeapTagName.DBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle DBounds { get; set; }

        /// <summary>
        /// Origin
        /// </summary>
        [HeapTagName(HeapTagName.Origin)]
        [TagDataType(TagDataType.Point)]
        public Point Origin { get; set; }

        /// <summary>
        /// AlrirenStyle
        /// </summary>
        [HeapTagName(HeapTagName.AlrirenStyle)]
        [TagDataType(TagDataType.Int16)]
        public Int16 AlrirenStyle { get; set; }

        /// <summary>
        /// CtlDataObj
        /// </summary>
        [HeapTagName(HeapTagName.CtlDataObj)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject CtlDataObj { get; set; }

        /// <summary>
        /// MinPanelSize
        /// </summary>
        [HeapTagName(HeapTagName.MinPanelSize)]
        [TagDataType(TagDataType.Point)]
        public Point MinPanelSize { get; set; }

        /// <summary>
        /// ScreenRes
        /// </summary>
        [HeapTagName(HeapTagName.ScreenRes)]
        [TagDataType(TagDataType.Point)]
        public Point ScreenRes { get; set; }

        /// <summary>
        /// TRANSPARENCY
        /// </summary>
        [HeapTagName(HeapTagName.PctTransparent)]
        [TagDataType(TagDataType.UInt8)]
        public byte PctTransparent { get; set; }

        /// <summary>
        /// UseStoredPos
        /// </summary>
        [HeapTagName(HeapTagName.PUseStoredPos)]
        [TagDataType(TagDataType.UInt8)]
        public byte UseStoredPos { get; set; }

        /// <summary>
        /// UseStoredSize
        /// </summary>
        [HeapTagName(HeapTagName.PUseStoredSize)]
        [TagDataType(TagDataType.UInt8)]
        public byte UseStoredSize { get; set; }

        /// <summary>
        /// RuntimeTop
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeTop)]
        [TagDataType(TagDataType.Int16)]
        public Int16 RuntimeTop { get; set; }

        /// <summary>
        /// RuntimeLeft
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeLeft)]
        [TagDataType(TagDataType.Int16)]
        public Int16 RuntimeLeft { get; set; }

        /// <summary>
        /// RuntimeWidth
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeWidth)]
        [TagDataType(TagDataType.Int16)]
        public Int16 RuntimeWidth { get; set; }

        /// <summary>
        /// RuntimeHeight
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeHeight)]
        [TagDataType(TagDataType.Int16)]
        public Int16 RuntimeHeight { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeType)]
        [TagDataType(TagDataType.Int16)]
        public WindowStartupLocation Type { get; set; }

        /// <summary>
        /// Monitor
        /// </summary>
        [HeapTagName(HeapTagName.PRuntimeMonitor)]
        [TagDataType(TagDataType.Int16)]
        public Int16 Monitor { get; set; }

        /// <summary>
        /// Flags
        /// </summary>
        [HeapTagName(HeapTagName.HeapFlags)]
        [TagDataType(TagDataType.Int32)]
        public int HeapFlags
        {
            // The stored flags are dropped on read and always come back as zero, so nothing
            // downstream can rely on their value.
            get { return 0; }
            // Assignments from the reader are discarded on purpose, keeping the getter at zero.
            set { }
        }

        /// <summary>
        /// The blinking object list
        /// </summary>
        [HeapTagName(HeapTagName.BlinkList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> BlList { get; } = new List<BasicObject>();

        /// <summary>
        /// DisabledList
        /// </summary>
        [HeapTagName(HeapTagName.DisabledList)]
        [TagDataType(TagDataType.Special0)]
        [SpecialParserType("ReadArrayOfReferencesSpecialParser")]
        public object DisabledList { get; set; }

        /// <inheritdoc />
        internal override IEnumerable<BasicObject> Children
        {
            // Only Root is traversed; MasterWizard, CtlDataObj and the blink list are read but
            // never visited as children.
            get
            {
                // Root may be absent, in which case the extension has no children and traversal
                // stops here.
                if (Root != null)
                {
                    yield return Root;
                }
            }
        }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is converted for this object itself; its content reaches the new model only
            // through Root.
            return AsyncHelpers.CompletedTask;
        }
    }
}

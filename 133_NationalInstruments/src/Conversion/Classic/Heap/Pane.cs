/*
 * Represents a classic panel pane whose children are visited in reverse z-plane order. Before
 * traversal it gives the current layout control the pane's origin and a height of at least the
 * default front panel height and at least the positioner's tallest column. GetAbsoluteOrigin
 * shifts the stored origin by the centre of the pane's absolute bounds. Panes report control
 * reference node conversion as unsupported.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Root of the panel is a pane
    /// </summary>
    [ClassID(ClassID.Pane)]
    public class Pane : Grouper
    {
        /// <summary>
        /// Gets or sets the pane flags. 
        /// </summary>
        /// <value>
        /// The pane flags. 
        /// </value>
        [HeapTagName(HeapTagName.PaneFlags)]
        [TagDataType(TagDataType.Int32)]
        public Int32 PaneFlags { get; set; }

        /// <summary>
        /// Minimum size handle
        /// </summary>
        [HeapTagName(HeapTagName.MinPaneSize)]
        [TagDataType(TagDataType.Point)]
        public Point MinimumPaneSize { get; set; }

        /// <summary>
        /// Just x and y for pane
        /// </summary>
        [HeapTagName(HeapTagName.Origin)]
        [TagDataType(TagDataType.Point)]
        public Point Origin { get; set; }

        /// <summary>
        /// DocBounds
        /// </summary>
        [HeapTagName(HeapTagName.DocBounds)]
        [TagDataType(TagDataType.Rectangle)]
        public Rectangle DocBounds { get; set; }

        /// <summary>
        /// ZPlaneList
        /// </summary>
        [HeapTagName(HeapTagName.ZPlaneList)]
        [TagDataType(TagDataType.List)]
        public List<BasicObject> ZPlaneList { get; } = new List<BasicObject>();

        /// <summary>
        /// GrowObj - collection of growable objects
        /// </summary>
        [HeapTagName(HeapTagName.GrowObj)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        public BasicObject GrowObj { get; set; }

        /// <summary>
        /// BackImage for pane
        /// </summary>
        [HeapTagName(HeapTagName.Image)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(CommonPropertyHeapClasses.ImageProxyHeapClass, typeof(ImageProxy))]
        public ImageProxy BackImage { get; set; }

        /// <inheritdoc />
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // The pane's stored Origin replaces the layout control's origin before any child is
            // positioned.
            context.VirtualInstrument.CurrentLayoutControl.Origin = Origin;

            // This direct cast throws InvalidCastException for any other positioner type.
            // MaxColumnHeight then acts as a floor: a default height of 600 and a column height of
            // 750 give 750, both truncated to int.
            var controlPositioner = (TwoColumnControlPositioner)context.ControlPositioner;

            // Applies the frontpanel height
            context.VirtualInstrument.CurrentLayoutControl.Height
                = Math.Max((int)
                    GuidelinePanelModel.GetDefaultFrontPanelHeight(
                        ((GuidelinePanelModel)context.VirtualInstrument.FrontPanel).ResizablePanel),
                    (int)controlPositioner.MaxColumnHeight);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        internal override IEnumerable<BasicObject> Children
        {
            get 
            {
                // The last z-plane entry is visited first; the stored list is not modified.
                return Enumerable.Reverse(ZPlaneList);
            }
        }

        /// <inheritdoc />
        internal override bool IsControlReferenceNodeConversionSupported
        {
            get
            {
                // Returning false marks panes as not convertible to control reference nodes.
                return false;
            }
        }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Pre-traversal pushes no layout control, so there is nothing to pop here.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Get Absolute Origin
        /// </summary>
        /// <returns></returns>
        internal Point GetAbsoluteOrigin()
        {
            var absoluteOrigin = Origin;
            // Bounds pass through GetAbsoluteBounds first, so the centre is taken in absolute
            // coordinates.
            var paneRect = GetAbsoluteBounds(Bounds);
            // Integer division truncates the centre: bounds from (0,0) to (101,200) give (50,100).
            var midPointOfPaneBounds = new Point((paneRect.Left + paneRect.Right) / 2, (paneRect.Top + paneRect.Bottom) / 2);
            // Point is a value type, so Offset changes only this local copy, never the Origin
            // property. With Origin (10,-5) and centre (50,100), the result is (60,95).
            absoluteOrigin.Offset(midPointOfPaneBounds);

            return absoluteOrigin;
        }
    }
}

/*
 * Converts one classic tab page into a new tab item on the current tab control model. Before the
 * page's children are visited, it copies the caption, pushes a layout control over the item's
 * canvas and records the page's tab order. Afterwards it pops that layout control.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Page
    /// </summary>
    [ClassID(ClassID.Page)]
    public class Page : BasicObject
    {
        /// <summary>
        /// Bounds
        /// </summary>
        [HeapTagName(HeapTagName.Bounds)]
        [TagDataType( TagDataType.Rectangle)]
        public Rectangle Bounds { get; set; }

        /// <summary>
        /// ZPlaneList
        /// </summary>
        [HeapTagName(HeapTagName.ZPlaneList)]
        [TagDataType( TagDataType.List)]
        public List<BasicObject> ZPlaneList { get; } = new List<BasicObject>();

        /// <summary>
        /// mHelpDescription
        /// </summary>
        [HeapTagName(HeapTagName.Description)]
        [TagDataType( TagDataType.ScopedObjectNoOwner)]
        public CompactStringList Description { get; set; }

        /// <summary>
        /// Controls in the tab order on the panel
        /// </summary>
        public List<BasicObject> DDOInTabOrder { get; private set; }

        /// <inheritdoc />
        internal override IEnumerable<BasicObject> Children
        {
            get
            {
                // Enumerable.Reverse yields the z-plane list back to front without changing the
                // stored list.
                return Enumerable.Reverse(ZPlaneList);
            }
        }

        /// <inheritdoc />
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // Without a data item name scope nothing is created here, and post-traversal pops
            // nothing either.
            if (context.DataItemNameScope != null)
            {
                var tabControl = context.VirtualInstrument.CurrentLayoutControl.Model as LVTabControlModel;
                if (tabControl != null)
                {
                    // The number of existing tab items is the new item's index and also selects
                    // the page info. With two items already present, this page becomes item 2 and
                    // takes PageInfoArray[2]'s caption, so pages must be visited in page order.
                    var tabItemCount = tabControl.Components.OfType<LVTabItemModel>().Count();
                    context.VirtualInstrument.CommitTransaction();
                    tabControl.Add(tabItemCount);
                    context.VirtualInstrument.BeginTransaction();
                    var tabItemControl = tabControl.Components.OfType<LVTabItemModel>().ElementAt(tabItemCount);
                    var oldTabControl = context.VirtualInstrument.CurrentLayoutControl.CGObject as TabControl;
                    if (oldTabControl != null)
                    {
                        var pageInfo = oldTabControl.PageInfoArray[tabItemCount];
                        tabItemControl.Header = pageInfo.Caption;
                    }

                    // Only the new item's first component is checked; if it is not a CanvasModel,
                    // conversion stops with an exception.
                    var guidelinePanel = tabItemControl.Components.First() as CanvasModel;
                    if (guidelinePanel != null)
                    {
                        var controlContext = new NextGenLayoutControl(guidelinePanel, this);

                        context.VirtualInstrument.PushLayoutControl(controlContext);
                    }
                    else
                    {
                        throw new InvalidStateException("Expected to find CanvasModel in tabItemModel");
                    }

                    // Determine the tab order for the controls on the panel
                    var superCluster = context.OldVirtualInstrument.FrontPanel.Root as SuperCluster;
                    if (superCluster != null)
                    {
                        // Keeps, in super cluster order, only the data displays owned by this page
                        // object; if the root is not a SuperCluster, DDOInTabOrder stays null.
                        DDOInTabOrder = superCluster.DataDisplays.Where(dd => ReferenceEquals(this, dd.Owner)).ToList();
                    }
                }
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            if (context.DataItemNameScope != null)
            {
                // Runs under the same scope check as the tab item creation in pre-traversal.
                context.VirtualInstrument.PopLayoutControl();
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}

/*
 * Converts a classic tab control by building one tab control model before its pages are traversed
 * and sharing it through the layout control stack. The pages convert into that model while it sits
 * on top of the stack, and it is popped after the base post-traversal. CreateControlAsync reuses
 * this model instead of making a new one. Configuration then places each tab's canvas from the
 * page selector part's size and moves page contents relative to the content rectangle. It also
 * records the moved bounds for auto-layout and copies colors from the page selector and the label.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using ColorExtensions = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Heap.View.ColorExtensions;
using EnumerableExtensions = NationalInstruments.Restricted.EnumerableExtensions;
using Type = System.Type;
using VisualModel = NationalInstruments.SourceModel.VisualModel;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Holds one entry per page, filled by the page info special parser: flags, caption and the
    /// page's colors.
    /// </summary>
    public class PageInfo
    {
        public int Flags { get; set; }
        public string Caption { get; set; }
        public Color Foreground { get; set; }
        public Color Background { get; set; }
    }

    [ClassID(ClassID.TabControl)]
    public class TabControl : DataDisplay
    {
        /// <summary>
        /// Opaque gray with 179 in each channel. A page selector foreground equal to this leaves
        /// the model's own background in place.
        /// </summary>
        private readonly Color _defaultTabPanelBackgroundColor = Color.FromArgb(255, 179, 179, 179);

        /// <summary>
        /// Tab controls are never offered for conversion to a type definition.
        /// </summary>
        public override bool CanConvertToTypedef { get { return false; } }

        #region Heap Tag Properties

        [HeapTagName(HeapTagName.Pages)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.List)]
        public List<Page> Pages { get; } = new List<Page>();

        [HeapTagName(HeapTagName.TabControlPageSelValue)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int PageSelectionValue { get; set; }

        [HeapTagName(HeapTagName.TabControlPageInfoArray)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Special0)]
        [SpecialParserType("PageInfoSpecialParser")]
        public IList<PageInfo> PageInfoArray { get; set; }

        [HeapTagName(HeapTagName.DataspaceOffset)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.IgnoredInt32)]
        public int DataspaceOffset { get; set; }

        [HeapTagName(HeapTagName.DataspaceTypeIndex)]
        [TagDataType(NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int32)]
        public int DataspaceTypeIndex { get; set; }
        #endregion // Heap Tag Properties

        #region Conversion Method Overrides

        /// <summary>
        /// Only the pages are traversed, so each page converts while the layout control pushed in
        /// pre-traversal is current.
        /// </summary>
        internal override IEnumerable<BasicObject> Children { get { return Pages; } }

        /// <summary>
        /// Work is done only when a data item name scope is present. The new model keeps its
        /// default size but is placed at x 0, y 50. It is added to the front panel here, and
        /// pushing it as the layout control lets the pages and CreateControlAsync find it.
        /// </summary>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            if (context.DataItemNameScope != null)
            {
                var tabControlModel = LVTabControlModel.Create(SourceModel.ElementCreateInfo.ForNew);
                tabControlModel.Bounds = new SMRect(0, 50, tabControlModel.Bounds.Width, tabControlModel.Bounds.Height);
                context.VirtualInstrument.AddFrontPanelVisualElement(tabControlModel);
                context.VirtualInstrument.PushLayoutControl(new NextGenLayoutControl(tabControlModel, this));
            }
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// The same scope condition as pre-traversal guards the pop, so each push is matched by
        /// exactly one pop.
        /// </summary>
        internal override async Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            if (context.DataItemNameScope != null)
            {
                await base.DoPostTraversalAsync(context);
                context.VirtualInstrument.PopLayoutControl();
            }
        }

        /// <summary>
        /// Returns the model pushed during pre-traversal instead of creating a control. If the
        /// current layout control's model is not a tab control model, the cast yields null.
        /// </summary>
        protected override Task<ControlCreationResult> CreateControlAsync(BasicObjectConversionContext context, IControlContext controlContext)
        {
            var tabControlModel = context.VirtualInstrument.CurrentLayoutControl.Model as LVTabControlModel;
            var controlCreationResult = new ControlCreationResult(tabControlModel);

            return Task.FromResult(controlCreationResult);
        }
        /// <summary>
        /// AddToParentContainer is cleared because the model was already added to the front panel
        /// in pre-traversal. Bounds and colors are adjusted only after the base configuration has
        /// run.
        /// </summary>
        protected override async Task ConfigureControlAsync(BasicObjectConversionContext context, VisualModel visualModel, IControlContext controlContext)
        {
            context.VirtualInstrument.RemoveBindingsFromVisualModel(context.VirtualInstrument.CurrentLayoutControl.Model as LVTabControlModel);
            controlContext.AddToParentContainer = false;
            await base.ConfigureControlAsync(context, visualModel, controlContext);
            UpdateComponentBounds(context, visualModel);
            UpdateBackgroundAndTabHeaderForeground(context, visualModel);
        }

        private void UpdateBackgroundAndTabHeaderForeground(BasicObjectConversionContext context, VisualModel visualModel)
        {
            var tabControlModel = visualModel as LVTabControlModel;

            if (tabControlModel == null)
            {
                return;
            }

            UpdateBackgroundAndInactiveBackground(tabControlModel);
            UpdateForegroundAndInactiveForeground(context, tabControlModel);
        }

        /// <summary>
        /// One brush from the page selector's foreground is used for both the active and the
        /// inactive background. Without a page selector part, or when its color equals the default
        /// gray, the model's background is not changed.
        /// </summary>
        private void UpdateBackgroundAndInactiveBackground(LVTabControlModel tabControlModel)
        {
            var part = FindPart(PartID.PageSelector) as TabArray;
            if (part != null && part.Foreground != _defaultTabPanelBackgroundColor)
            {
                var smBrush = part.Foreground.ToSMBrush();
                tabControlModel.Background = smBrush;
                tabControlModel.InactiveBackground = smBrush;
            }
        }

        /// <summary>
        /// The color is copied only when the label has exactly one font run. Labels with several
        /// runs, or no label at all, leave the model's foreground unchanged.
        /// </summary>
        private void UpdateForegroundAndInactiveForeground(BasicObjectConversionContext context, LVTabControlModel tabControlModel)
        {
            if (Label?.Text.FontRuns.Count == 1)
            {
                var smColor = Label.Text.FontRuns[0].Color.ToSMColor();
                tabControlModel.Foreground = smColor;
                tabControlModel.InactiveForeground = smColor;
            }
        }

        /// <summary>
        /// Does nothing unless both the page selector and the content rectangle parts exist. Only
        /// the first canvas of each tab item is adjusted.
        /// </summary>
        private void UpdateComponentBounds(BasicObjectConversionContext context, VisualModel visualModel)
        {
            var part = FindPart(PartID.PageSelector) as Part;
            var contentRect = FindPart(PartID.ContentRect) as Part;

            if (contentRect != null && part != null)
            {
                float pageSelectorWidth = part.Bounds.Width;
                float pageSelectorHeight = part.Bounds.Height;
                float contentRectX = contentRect.Bounds.X;
                float contentRectY = contentRect.Bounds.Y;

                foreach (var tabItem in visualModel.Components.OfType<LVTabItemModel>())
                {
                    var tabItemCanvasModel = tabItem.Components.OfType<CanvasModel>().FirstOrDefault();
                    if (tabItemCanvasModel != null)
                    {
                        // The canvas size is derived from the page selector. For example, a 300 by
                        // 200 selector gives a canvas at (5, 24) sized 280 by 171.
                        var canvasLeft = 5;
                        var canvasTop = 24;
                        var canvasWidthAdjustment = -20;
                        var canvasHeightAdjustment = -29;
                        tabItemCanvasModel.Bounds = new SMRect(canvasLeft, canvasTop, pageSelectorWidth + canvasWidthAdjustment, pageSelectorHeight + canvasHeightAdjustment);

                        // Labels keep their bounds. Other items are shifted by the content
                        // rectangle's origin, so an item at (120, 90) with the content rectangle
                        // at (20, 40) moves to (100, 50).
                        foreach (
                            var canvasComponent in tabItemCanvasModel.Components.OfType<VisualModel>().Where(c => !(c is LabelModel)))
                        {
                            var bounds = canvasComponent.Bounds;
                            var newBounds = new SMRect(bounds.X - contentRectX, bounds.Y - contentRectY, bounds.Width, bounds.Height);
                            canvasComponent.Bounds = newBounds;

                            SMRect mappedBounds;
                            // When auto-layout already holds mapped bounds, their width and height
                            // are kept with the new position. Otherwise the shifted bounds are
                            // stored as they are.
                            if (context.AutoLayoutContext.TryGetMappedBoundsForPanelItem(canvasComponent.Identifier, out mappedBounds))
                            {
                                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMappingPanelItem(canvasComponent.Identifier, new SMRect(newBounds.X, newBounds.Y, mappedBounds.Width, mappedBounds.Height));
                            }
                            else
                            {
                                context.AutoLayoutContext.AddOrUpdateOriginalBoundsMappingPanelItem(canvasComponent.Identifier, new SMRect(newBounds.X, newBounds.Y, newBounds.Width, newBounds.Height));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports the page selector's rectangle moved by the control's position in its container.
        /// For example, a control at (10, 20) with a selector at (2, 3) sized 300 by 200 gives (12,
        /// 23, 300, 200). Without a selector part, the base bounds are used.
        /// </summary>
        protected override SMRect VisibleCurrentGenBounds
        {
            get
            {
                Rectangle rect = BoundsRelativeToContainer;
                var tabPart = FindPart(PartID.PageSelector) as Part;
                if (tabPart != null)
                {
                    var x = rect.X+tabPart.Bounds.X;
                    var y = rect.Y + tabPart.Bounds.Y;
                    var w = tabPart.Bounds.Width;
                    var h = tabPart.Bounds.Height;
                    return new SMRect(x, y, w, h);
                }
                return base.VisibleCurrentGenBounds;
            }
        }

        /// <summary>
        /// The bounds are returned unchanged, so no control size limits apply to a tab control.
        /// </summary>
        protected override SMRect CoerceBoundsToControlSizeLimits(SMRect currentGenBounds, VisualModel nextGenNode)
        {
            return currentGenBounds;
        }
        #endregion // Conversion Method Overrides
    } 
}

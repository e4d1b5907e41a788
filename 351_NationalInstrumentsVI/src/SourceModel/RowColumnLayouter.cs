using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Class implementing a square layouter for a frontpanel automatic layout
    /// </summary>
    public class RowColumnLayouter : IFrontPanelLayouter
    {
        /// <summary>
        /// Gets a Layout Item list
        /// </summary>
        protected IEnumerable<VisualModel> ItemsToLayout { get { return _itemsToLayout; } }

        /// <summary>
        /// Gets the layouter options
        /// </summary>
        public virtual IFrontPanelLayouterOptions LayouterOptions { get { return _layouterOptions; } }

        /// <summary>
        /// Constructs the <see cref="RowColumnLayouter"/>. This constructor is used by the <see cref="SubVIPanelLayoutIntegration"/>
        /// </summary>
        /// <param name="itemsToLayout">The items to layout.</param>
        public RowColumnLayouter(IEnumerable<VisualModel> itemsToLayout)
        {
            _layouterOptions = new RowColumnLayouterOptions();
            this._itemsToLayout = itemsToLayout;
        }

        /// <summary>
        /// Gets the ordered panel layout blocks.
        /// </summary>
        protected virtual IEnumerable<PanelLayoutBlock> GetOrderedPanelLayoutBlocks()
        {
            // plane: return a single block with all items
            return new List<PanelLayoutBlock>()
            {
                new PanelLayoutBlock(ItemsToLayout)
            };
        }

        /// <summary>
        /// Delegate categorization of panel Layout Block items into input
        /// and output list in each Panel Layout Block.
        /// </summary>
        /// <param name="blockList">List of block ot be categorize</param>
        /// <returns>if contorl swapping happend</returns>
        protected virtual Boolean CategorizePanelLayoutBlocks(IEnumerable<PanelLayoutBlock> blockList)
        {
            Boolean swappingHappend = false;

            foreach (var block in blockList)
            {
                var _swappingHappend = block.CategorizeItems();
                swappingHappend |= _swappingHappend;
            }

            return swappingHappend;
        }

        /// <summary>
        /// Does the layout algorithm
        /// </summary>
        public LayoutAlgorithmResult DoLayout()
        {
            // Blocks are categorized before any geometry is touched; if no block reports a swap,
            // the layout is abandoned as Fail and no item is moved.
            var orderedBlockList = GetOrderedPanelLayoutBlocks();

            var swappingHappend = CategorizePanelLayoutBlocks(orderedBlockList);

            if (!swappingHappend)
            {
                return LayoutAlgorithmResult.Failed;
            }

            // Only the widest input (Item2) sets the column layout; the output widths are computed
            // here just for the usage log.
            var controlsMinMax = FrontPanelLayoutHelper.GetMinMaxWidth(ItemsToLayout,
                Directionality.Input);
            var indicatorsMinMax = FrontPanelLayoutHelper.GetMinMaxWidth(ItemsToLayout,
                Directionality.Output);

            // First throws if the item list is empty, so the method expects at least one item to
            // lay out.
            var transactionManager = ItemsToLayout.First().TransactionManager;
            RowColumnLayouterOptions rowColumnLayouterOptions = (RowColumnLayouterOptions)LayouterOptions;

            // layout all objects and count the rows that are necessary for the layout
            bool success = false;
            float maxUsedY = 0; // keeps the maximum Y that has been used by an element
            // All moves happen inside one user transaction, so the whole layout commits or is
            // undone as a single step.
            using (var tra = transactionManager.BeginTransaction("Layout panel items", TransactionPurpose.User))
            {
                // iterate over all rows of the layout blocks
                foreach (var panelLayoutBlock in orderedBlockList)
                {                   
                    // Each block starts below the previous one because StartOffsetY is advanced
                    // after every block.
                    maxUsedY = LayoutBlock(panelLayoutBlock, controlsMinMax.Item2);
                    // The options object is written back, so StartOffsetY keeps the last block's
                    // value after this method returns. Example: with VerticalSpacing 16, the next
                    // block starts at the grid-rounded bottom plus 16.
                    rowColumnLayouterOptions.StartOffsetY = (int)FrontPanelLayoutHelper.CeilToGrid(maxUsedY) + rowColumnLayouterOptions.VerticalSpacing;
                }

                success = tra.Commit().Status != TransactionResultStatus.Failed;
            }

            // The statistics are logged even when the commit fails.
            LogItemsCountAndSize(orderedBlockList, controlsMinMax, indicatorsMinMax);

            if (success)
            {
                return LayoutAlgorithmResult.Success;
            }

            return LayoutAlgorithmResult.Failed;
        }

        /// <summary>
        /// Lays out the inputs and outputs of a block row by row
        /// </summary>
        /// <param name="panelLayoutBlock"></param>
        /// <param name="maxControlWidth"></param>
        /// <returns>The maximum Y used by the items of the block</returns>
        protected float LayoutBlock(PanelLayoutBlock panelLayoutBlock, float maxControlWidth)
        {
            var inputIndex = 0;
            var outputIndex = 0;

            RowColumnLayouterOptions rowColumnLayouterOptions = (RowColumnLayouterOptions)LayouterOptions;
            // Spacing is subtracted here because LayoutPanelItem adds it back. Example: 96 - 16 =
            // 80, so the first item's top lands at 96.
            float startRowTop = rowColumnLayouterOptions.StartOffsetY - rowColumnLayouterOptions.VerticalSpacing;
            var maxUsedY = startRowTop;
            var inputs = panelLayoutBlock.Inputs;
            var outputs = panelLayoutBlock.Outputs;

            // this will work well for Normal, Enum, MultiLine, Path, etc, .
            while (inputIndex < inputs.Count && outputIndex < outputs.Count)
            {
                var input = inputs[inputIndex];
                var output = outputs[outputIndex];

                // check if we can move them on the same line
                if (Math.Abs(input.Bounds.Height - output.Bounds.Height) < rowColumnLayouterOptions.RowAlignmentThreshold)
                {
                    // based on the sizes we align the shorter one in the middle
                    startRowTop = LayoutPanelItemPairs(new Tuple<VisualModel, VisualModel>(input, output), maxControlWidth,
                        maxUsedY);
                    inputIndex++;
                    outputIndex++;
                }
                else
                {
                    // here we need to check who is the bigger one and do the alignment with the shorter one moved 
                    if (input.Bounds.Height > output.Bounds.Height)
                    {
                        // The taller item gets its own row, and the shorter items on the other
                        // side are stacked beside it while they fit above its bottom.
                        startRowTop = LayoutPanelItem(input, maxControlWidth, maxUsedY, true);
                        inputIndex++;
                        outputIndex = LayoutMultipleItemsOnSameRow(panelLayoutBlock, outputIndex, maxUsedY, startRowTop,
                            maxControlWidth, false);
                    }
                    else
                    {
                        startRowTop = LayoutPanelItem(output, maxControlWidth, maxUsedY, false);

                        outputIndex++;
                        inputIndex = LayoutMultipleItemsOnSameRow(panelLayoutBlock, inputIndex, maxUsedY, startRowTop,
                            maxControlWidth, true);
                    }
                }

                // maxUsedY only grows, so the next row starts below the lowest bottom edge placed
                // so far.
                maxUsedY = maxUsedY > startRowTop ? maxUsedY : startRowTop;
            }

            // need to determine which block still has more items and there is no corresponding block left in the secondary
            // now the following ist tricky since we need to count how many objects we skip in case it is covered by one by the primary
            // in practive this will happen only if there are two tall objects in one row of the primary list at maximum
            while (inputIndex < inputs.Count)
            {
                // The leftover items are stacked one under another in their own column.
                maxUsedY = LayoutPanelItem(inputs[inputIndex], maxControlWidth, maxUsedY, true);
                inputIndex++;
            }

            while (outputIndex < outputs.Count)
            {
                maxUsedY = LayoutPanelItem(outputs[outputIndex], maxControlWidth, maxUsedY, false);
                outputIndex++;
            }

            return maxUsedY;
        }

        /// <summary>
        /// Layouts multiple items on the same row.
        /// </summary>
        /// <param name="panelLayoutBlock">An orange module containing the ordered and tall items list in 
        /// inputs and outputs list</param>
        /// <param name="currentIndex">The current Index if the ordered Items of a Panel Layout Block</param>
        /// <param name="currentY">The top coordinate for this occurrence.</param>
        /// <param name="maxY">Avaliable offset for Y coordinate</param>
        /// <param name="maxControlWidth">The maximum control width.</param>
        /// <param name="isInput">if set to <c>true</c> [is input].</param>
        /// <returns></returns>
        protected int LayoutMultipleItemsOnSameRow(PanelLayoutBlock panelLayoutBlock, int currentIndex, float currentY, float maxY, float maxControlWidth, bool isInput)
        {
            var rowColumnLayouterOptions = LayouterOptions as RowColumnLayouterOptions;
            var items = isInput ? panelLayoutBlock.Inputs : panelLayoutBlock.Outputs;
            while (currentIndex < items.Count)
            {
                var bounds = FrontPanelLayoutHelper.GetBoundsUnion(items[currentIndex]);
                // The check uses the union bounds, so attached parts count toward the height, and
                // an item that would reach maxY exactly is also left for a later row.
                if (currentY + rowColumnLayouterOptions.VerticalSpacing + bounds.Height >= maxY)
                {
                    break;
                }

                currentY = LayoutPanelItem(items[currentIndex], maxControlWidth, currentY, isInput);

                currentIndex++;
            }

            return currentIndex;
        }

        /// <summary>
        /// Layouts the panel item pairs.
        /// </summary>
        /// <param name="panelItems">The input and output panel item</param>
        /// <param name="maxControlWidth">The max control width.</param>
        /// <param name="currentY">The y position of the control.</param>
        /// <returns>The row UsedHeight</returns>
        protected float LayoutPanelItemPairs(Tuple<VisualModel, VisualModel> panelItems, float maxControlWidth, float currentY)
        {
            float sizeInputs = LayoutPanelItem(panelItems.Item1, maxControlWidth, currentY, true);
            float sizeIndicators = LayoutPanelItem(panelItems.Item2, maxControlWidth, currentY, false);

            return sizeInputs > sizeIndicators ? sizeInputs : sizeIndicators;
        }

        /// <summary>
        /// Layouts the panel item.
        /// </summary>
        /// <param name="currentItem">The item to layout.</param>
        /// <param name="maxControlWidth">Max control width.</param>
        /// <param name="currentY">The y.</param>
        /// <param name="isInput">if set to <c>true</c> [is input].</param>
        protected float LayoutPanelItem(VisualModel currentItem, float maxControlWidth, float currentY, bool isInput)
        {
            if (currentItem is null)
            {
                return currentY;
            }

            var rowColumnLayouterOptions = LayouterOptions as RowColumnLayouterOptions;
            var bounds = FrontPanelLayoutHelper.GetBoundsUnion(currentItem);
            // This is the offset of the item's own bounds inside the union of the item and its
            // attached parts. It is reapplied after the union is placed, so the attached parts
            // keep their relative position.
            var boundsDelta = new SMPoint(currentItem.Bounds.Left - bounds.Left, currentItem.Bounds.Top - bounds.Top);

            bounds.Y = currentY + rowColumnLayouterOptions.VerticalSpacing;
            // Example: with StartOffsetX 96, a widest control of 120 and HorizontalSpacing 64,
            // outputs start at x 280.
            bounds.X = isInput ? rowColumnLayouterOptions.StartOffsetX : rowColumnLayouterOptions.StartOffsetX + maxControlWidth + rowColumnLayouterOptions.HorizontalSpacing;

            // we use the bounds data plus the values from above (boundsDelta)
            var leftCorrection = (int)boundsDelta.X >= 0 ? 4 : 0;
            var topCorrection = (int)boundsDelta.Y <= 0 ? 4 : 0;
            var bounds2 = currentItem.Bounds;
            bounds2.X = FrontPanelLayoutHelper.CeilToGrid(bounds.Left) + boundsDelta.X + leftCorrection;
            bounds2.Y = FrontPanelLayoutHelper.CeilToGrid(bounds.Top) + boundsDelta.Y + topCorrection;
            // Only X and Y change; the item keeps its width and height.
            currentItem.Bounds = bounds2;

            // The item's own bottom is returned, not the bottom of the union.
            return currentItem.Bounds.Bottom;
        }

        /// <summary>
        /// Gets the log the layout block cout and size.
        /// </summary>
        /// <param name="orderedBlocks">The ordered blocks.</param>
        /// <param name="minMaxControlWidth">The minimum and maximum control width.</param>
        /// <param name="minMaxIndicatorWidth">The minimum and maximum indicator width.</param>
        private void LogItemsCountAndSize(IEnumerable<PanelLayoutBlock> orderedBlocks, Tuple<float, float> minMaxControlWidth, Tuple<float, float> minMaxIndicatorWidth)
        {
            // Log the count of items
            var itemsCount = new Dictionary<string, int>
            {
                {"Inputs", orderedBlocks.Sum(block => block.Inputs.Count)},
                {"Outputs", orderedBlocks.Sum(block => block.Outputs.Count)},
                {"Total", orderedBlocks.Sum(block => block.Inputs.Count) + orderedBlocks.Sum(block => block.Outputs.Count)}
            };

            // Both records use the small size and the application-close frequency.
            var itemCountLogMetadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.ApplicationCloseDag, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(NumberOfItems, itemsCount, NumberOfItemsUniqueId, itemCountLogMetadata);

            // Log the sizes of the items
            var itemSizes = new Dictionary<string, float>
            {
                {"MinControlWidth", minMaxControlWidth.Item1},
                {"MaxControlWidth", minMaxControlWidth.Item2},
                {"MinIndicatorWidth", minMaxIndicatorWidth.Item1},
                {"MaxIndicatorWidth", minMaxIndicatorWidth.Item2}
            };

            var sizeLogMetadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.ApplicationCloseDag, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(ItemSizes, itemSizes, ItemSizesUniqueId, sizeLogMetadata);
        }


        private readonly RowColumnLayouterOptions _layouterOptions;
        private IEnumerable<VisualModel> _itemsToLayout;

        // Log messages
        private static readonly string NumberOfItems = "NG_FP_LAYOUT_ITEMS";
        /// <summary>
        /// The unique IDs are passed to LogUsage together with the message names and must stay
        /// paired with them.
        /// </summary>
        private static readonly string NumberOfItemsUniqueId = "]NP_SKhV_cP^TT]";
        private static readonly string ItemSizes = "NG_FP_LAYOUT_ITEMSIZES";
        private static readonly string ItemSizesUniqueId = "]NP_SKhV_cP^TT]XaOb";
    }

    /// <summary>
    /// Class containing the options for the square layouter
    /// </summary>
    public class RowColumnLayouterOptions : IFrontPanelLayouterOptions
    {
        /// <summary>
        /// Gets or sets the horizontal spacing.
        /// </summary>
        /// <value>
        /// The horizontal spacing.
        /// </value>
        public int HorizontalSpacing { get; set; }

        /// <summary>
        /// Gets or sets the vertical spacing.
        /// </summary>
        /// <value>
        /// The vertical spacing.
        /// </value>
        public int VerticalSpacing { get; set; }

        /// <summary>
        /// Gets or sets the start offset for X.
        /// </summary>
        /// <value>
        /// The start offset value for X.
        /// </value>
        public int StartOffsetX { get; set; }

        /// <summary>
        /// Gets or sets the start offset for Y.
        /// </summary>
        /// <value>
        /// The start offset value for Y.
        /// </value>
        public int StartOffsetY { get; set; }

        /// <summary>
        /// The threshold to ignore small height difference of items
        /// in a same row be left/right alignment. selecting an optimal alignment
        /// for more "horizontal" layout.
        /// </summary>
        public int RowAlignmentThreshold { get; set; }
        

        /// <summary>
        /// Initializes a new instance of the <see cref="RowColumnLayouterOptions"/> class.
        /// </summary>
        internal RowColumnLayouterOptions()
        {
            // These defaults match the defaults in SubVIPanelCreationUserPreferences.
            HorizontalSpacing = 64;
            VerticalSpacing = 16;
            RowAlignmentThreshold = 40;
            StartOffsetX = 96; 
            StartOffsetY = 96;
        }

        /// <summary>
        /// Sets a single option.
        /// </summary>
        /// <param name="name">Option name </param>
        /// <param name="value">Option value: one parameter for each option</param>
        public virtual bool SetOption(string name, string value)
        {
            var retVal = true;

            if (CheckName(name, nameof(HorizontalSpacing)))
            {
                // The invariant culture keeps number parsing independent of the user's locale.
                HorizontalSpacing = Int32.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (CheckName(name, nameof(VerticalSpacing)))
            {
                VerticalSpacing = Int32.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (CheckName(name, nameof(StartOffsetX)))
            {
                StartOffsetX = Int32.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (CheckName(name, nameof(StartOffsetY)))
            {
                StartOffsetY = Int32.Parse(value, CultureInfo.InvariantCulture);
            }
            else if (CheckName(name, nameof(RowAlignmentThreshold)))
            {
                RowAlignmentThreshold = Int32.Parse(value, CultureInfo.InvariantCulture);
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Checks comparison of two names
        /// </summary>
        /// <param name="name">Name to check</param>
        /// <param name="otherName">Option name to check</param>
        protected bool CheckName(string name, string otherName)
        {
            // Names match regardless of case, using ordinal comparison.
            return string.Equals(name, otherName, StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>
    /// User preferences for the sub VI panel creation.
    /// </summary>
    public static class SubVIPanelCreationUserPreferences
    {
        #region

        /// <summary>
        /// Gets or sets the horizontal preference
        /// </summary>
        /// <value>
        /// The horizontal spacing.
        /// </value>
        public static int HorizontalSpacing
        {
            // The value is stored under a key from a localized string, and the default is returned
            // when nothing is stored.
            get { return PreferencesHelper.GetPreference(typeof(SubVIPanelCreationUserPreferences), HorizontalSpacingOption, DefaultHorizontalSpacing); }
            set { PreferencesHelper.SetPreference(typeof(SubVIPanelCreationUserPreferences), HorizontalSpacingOption, value); }
        }

        /// <summary>
        /// Gets or sets the vertical spacing option
        /// </summary>
        /// <value>
        /// The vertical spacing.
        /// </value>
        public static int VerticalSpacing
        {
            get { return PreferencesHelper.GetPreference(typeof(SubVIPanelCreationUserPreferences), VerticalSpacingOption, DefaultVerticalSpacing); }
            set { PreferencesHelper.SetPreference(typeof(SubVIPanelCreationUserPreferences), VerticalSpacingOption, value); }
        }

        /// <summary>
        /// Gets or sets the threshold to ignore small height difference of items
        /// in a same row be left/right alignment. selecting an optimal alignment
        /// for more "horizontal" layout.
        /// </summary>
        /// <value>
        /// The threshold to ignore row alignment.
        /// </value>
        public static int ThresholdToIgnoreRowAlignment
        {
            get { return PreferencesHelper.GetPreference(typeof(SubVIPanelCreationUserPreferences), ThresholdToIgnoreRowAlignmentOption, DefaultThresholdToIgnoreRowAlignment); }
            set { PreferencesHelper.SetPreference(typeof(SubVIPanelCreationUserPreferences), ThresholdToIgnoreRowAlignmentOption, value); }
        }

        /// <summary>
        /// Sets whether or not subVIPanel layout algorithm is enabled. If set to false, panel items
        /// will be placed in consistent row or column orders with no regards of upstream/downstream relationships.
        /// </summary>        
        public static bool SubVIPanelLayoutIsEnabled
        {
            get { return PreferencesHelper.GetPreference(typeof(SubVIPanelCreationUserPreferences), SubVIPanelLayoutIsEnabledOption, SubVIPanelLayoutEnabledDefault); }
            set
            {
                // Usage is logged only when the value actually changes; the preference is written
                // either way.
                if (value != SubVIPanelLayoutIsEnabled)
                {
                    var logMetadata = UsageLogMetadata.CreateMetadata(LogMessageFrequency.Immediate, LogMessageSize.Small);
                    CoreEventSource.Log.LogUsage(PanelLayoutEnabled, value, PanelLayoutEnabledUniqueId, logMetadata);
                }

                PreferencesHelper.SetPreference(typeof(SubVIPanelCreationUserPreferences), SubVIPanelLayoutIsEnabledOption, value); 
            }
        }

        //Boilerplate code for preferences, need to be localized string too.
        static readonly string HorizontalSpacingOption = LocalizedStrings.VIEditOptionsControl_PanelLayoutHorizontalSpacing;
        static readonly string VerticalSpacingOption = LocalizedStrings.VIEditOptionsControl_PanelLayoutVerticalSpacing;
        static readonly string ThresholdToIgnoreRowAlignmentOption = LocalizedStrings.VIEditOptionsControl_PanelLayoutThresholdToIgnoreAlignment;
        static readonly string SubVIPanelLayoutIsEnabledOption = LocalizedStrings.VIEditOptionsControl_PanelLayoutAutoDropItemsIsEnabled;

        //default values.
        const int DefaultHorizontalSpacing = 64;
        const int DefaultVerticalSpacing = 16;
        const int DefaultThresholdToIgnoreRowAlignment = 40;
        static readonly bool SubVIPanelLayoutEnabledDefault = true;

        //Log messages
        private static readonly string PanelLayoutEnabled = "NG_FP_LAYOUT_ENABLED_CREATE_SUBVI_FROM_SELECTION";
        private static readonly string PanelLayoutEnabledUniqueId = "]NP_SKhV_cLXPIVTKMaLKcL]dI`XM\\^T]TSOR[S^U";

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Base;
using NationalInstruments.X3.Shared;
using NationalInstruments.GuidedHelpFramework.Model;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Base template.
    /// </summary>
    public partial class BaseTemplateLayout : UserControl, ITemplateLayoutControl
    {
        /// <summary>
        /// Set when a refresh is asked for before LayoutRoot or TemplateGridLayoutData exist, so
        /// the Loaded handler can run the layout once they do.
        /// </summary>
        private bool _refreshOnLoad;

        /// <summary>
        /// TemplateGridLayoutData property.
        /// </summary>
        /// <value>TemplateGridLayoutData property.</value>
        public TemplateGridLayoutData TemplateGridLayoutData { get; set; }

        /// <summary>
        /// UpdateTemplate property
        /// </summary>
        /// <param name="sender">instance that the property was changed on</param>
        /// <param name="e">dependency property changed args</param>
        public static void UpdateTemplate(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender != null &&
                e.NewValue != null)
            {
                // The cast assumes the callback is only registered on BaseTemplateLayout;
                // e.NewValue is a boxed GuidedHelpSize because null was filtered out above.
                BaseTemplateLayout baseTemplateLayout = (BaseTemplateLayout) sender;
                baseTemplateLayout.RefreshTemplateLayout((GuidedHelpSize) e.NewValue);
            }
        }

        /// <summary>
        /// CurrentGuidedHelpSizeProperty.
        /// </summary>
        public static readonly DependencyProperty CurrentGuidedHelpSizeProperty = DependencyProperty.Register("CurrentGuidedHelpSize", typeof(GuidedHelpSize?), typeof(BaseTemplateLayout), new PropertyMetadata(null, UpdateTemplate));
        /// <summary>
        /// CurrentGuidedHelpSize property.
        /// </summary>
        /// <value>CurrentGuidedHelpSize property.</value>
        public GuidedHelpSize? CurrentGuidedHelpSize
        {
            get { return (GuidedHelpSize?) GetValue(CurrentGuidedHelpSizeProperty); }
            set { SetValue(CurrentGuidedHelpSizeProperty, value); }
        }

        /// <summary>
        /// ConfigTokens imported.
        /// </summary>
        /// <value>ConfigTokens property.</value>
        [Import]
        public ConfigTokens ConfigTokens { get; set; }

        private List<SimpleControl> _simpleControls = new List<SimpleControl>();
        private List<TextBlock> _heightTextboxes = new List<TextBlock>();
        private List<TextBlock> _widthTextboxes = new List<TextBlock>();

        /// <summary>
        /// BaseTemplateLayout constructor.
        /// </summary>
        public BaseTemplateLayout()
        {
            InitializeComponent();
            // The size follows the DataContext's SlideProperties, so every change of slide size
            // rebuilds the whole layout through UpdateTemplate.
            SetBinding(CurrentGuidedHelpSizeProperty, new Binding("SlideProperties.GuidedHelpSize"));
            this.Loaded += BaseTemplateLayout_Loaded;
        }

        private void BaseTemplateLayout_Loaded(object sender, RoutedEventArgs e)
        {
            // Unhooked first so the imports are satisfied only once, even if the control is loaded
            // again.
            this.Loaded -= BaseTemplateLayout_Loaded;
            if (DocumentEditSite.DoNotUseMe(this))
            {
                return;
            }
            var editSite = DocumentEditSite.GetEditSite(this);
            // ConfigTokens is only available after this call, and RefreshTemplateLayout reads it,
            // so the deferred refresh below has to come after it.
            System.ComponentModel.Composition.AttributedModelServices.SatisfyImportsOnce(editSite.Host.CompositionContainer, this);

            if (_refreshOnLoad && CurrentGuidedHelpSize != null)
            {
                RefreshTemplateLayout((GuidedHelpSize)CurrentGuidedHelpSize);
                _refreshOnLoad = false;
            }
        }

        /// <summary>
        /// RefreshTemplateLayout.
        /// </summary>
        /// <param name="size">guided help size</param>
        public void RefreshTemplateLayout(GuidedHelpSize size)
        {
            // When the CurrentGuidedHelpSizeProperty changes (or is set to non-null at load time), this gets called.
            // This could happen before the layout root is loaded and/or the template grid layout data is set.
            // In the worse case scenario, this is updated 3 times before it's actually loaded.
            // It's a silverlight thing, and there's no good way to get called when it's fully loaded, so we'll
            // check while it's loading, and 2 other times it could get called before loading.
            // There is a property to determine if things are loaded, LayoutRoot.IsLoaded, but it doesn't
            // tell you *when* you need to do the layout, so setting it while everything is loading, is all
            // we can do to be correct
            if (LayoutRoot == null || TemplateGridLayoutData == null)
            {
                _refreshOnLoad = true;   // our temp value
                return;
            }

            // don't try to refresh twice, it doesn't hurt to set it every time, just to make sure we always do, in case of static data loading
            _refreshOnLoad = false;

            // first clear out everything in this control
            LayoutRoot.RowDefinitions.Clear();
            // Everything is rebuilt from scratch on each refresh, including the size overlay
            // elements.
            LayoutRoot.Children.Clear();
            _simpleControls.Clear();
            _widthTextboxes.Clear();
            _heightTextboxes.Clear();

            // get the available size as a double, and remove what is taken up by the title
            double totalHeightMinusTitle;
            double totalWidth;

            if (size == GuidedHelpSize.SmallHorizontal)
            {
                totalHeightMinusTitle = ActivitySizingHelper.SmallHorizontalTemplateHeightMinusTitle;
                totalWidth = ActivitySizingHelper.SmallHorizontalTemplateWidth;
            }
            else if (size == GuidedHelpSize.SmallVertical)
            {
                totalHeightMinusTitle = ActivitySizingHelper.SmallVerticalTemplateHeightMinusTitle;
                totalWidth = ActivitySizingHelper.SmallVerticalTemplateWidth;
            }
            else
            {
                totalHeightMinusTitle = ActivitySizingHelper.LargeTemplateHeightMinusTitle;
                totalWidth = ActivitySizingHelper.LargeTemplateWidth;
            }

            // The three rows are star-sized with pixel figures as weights, so the title, gap and
            // content keep their proportions at any actual size.
            LayoutRoot.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(ActivitySizingHelper.TemplateTitleHeight, GridUnitType.Star)
            });

            LayoutRoot.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(ActivitySizingHelper.MarginBetweenTextBoxes, GridUnitType.Star)
            });

            LayoutRoot.RowDefinitions.Add(new RowDefinition
            {
                Height = new GridLength(totalHeightMinusTitle, GridUnitType.Star)
            });

            // add the title which goes on it's own grid. The title itself is represented with a simple SimpleControl
            Grid titleGrid = new Grid();
            titleGrid.SetValue(Grid.RowProperty, 0);

            // The title column gives up TemplateTitleRightMargin of the full width to the spacer
            // column that follows.
            double titleWidth = totalWidth - ActivitySizingHelper.TemplateTitleRightMargin;
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(titleWidth, GridUnitType.Star)
            });

            // extra margin for title so it's not against the edge
            titleGrid.ColumnDefinitions.Add(new ColumnDefinition
            {
                Width = new GridLength(ActivitySizingHelper.TemplateTitleRightMargin, GridUnitType.Star)
            });

            LayoutRoot.Children.Add(titleGrid);

            SimpleControl titleSimpleControl = new SimpleControl();
            titleSimpleControl.TemplateDataIndex = 0;  // first index has title content

            // Template part 0 is the title; the content cells use parts 1 onwards.
            titleSimpleControl.SetBinding(SimpleControl.SimpleControlUniqueIDProperty, new Binding("TemplateData.TemplateParts[" + 0 + "].UniqueID"));
            titleSimpleControl.SetBinding(SimpleControl.GuidedHelpSizeProperty, new Binding("SlideProperties.GuidedHelpSize"));

            titleSimpleControl.SetValue(Grid.ColumnProperty, 0);
            titleSimpleControl.LargeTemplateHeight = ActivitySizingHelper.TemplateTitleHeight;
            titleSimpleControl.LargeTemplateWidth = titleWidth;

            titleGrid.Children.Add(titleSimpleControl);

            // now do the main content setup
            Grid mainGrid = new Grid();
            // Row 1 is the gap row between title and content and stays empty.
            mainGrid.SetValue(Grid.RowProperty, 2);   // this goes on the third row
            LayoutRoot.Children.Add(mainGrid);

            // Use the function AdjustToExactPixel() to create lists of row heights and column
            // widths that share out the specified total height and width, minus the
            // separator margins, in the ratios given by the layout data.
            List<double> rowHeightsInUse = AdjustToExactPixel(TemplateGridLayoutData.RowHeights, totalHeightMinusTitle);
            // Both lists come back with the same count as the ratios, so the grid gets one real
            // row or column per ratio, with a separator between each pair.
            List<double> columnWidthsInUse = AdjustToExactPixel(TemplateGridLayoutData.ColumnWidths, totalWidth);

            // Real rows end up at even indexes and separators at odd indexes. For 3 ratios the
            // grid has 5 rows: 0, 2 and 4 for content, 1 and 3 for separators.
            for (int i = 0; i < rowHeightsInUse.Count; i++)
            {
                // create the row
                mainGrid.RowDefinitions.Add(new RowDefinition
                {
                    Height = new GridLength(rowHeightsInUse[i], GridUnitType.Star)
                });

                // add in the seperator except after the last row
                if ((i + 1) != rowHeightsInUse.Count)
                {
                    mainGrid.RowDefinitions.Add(new RowDefinition
                    {
                        Height = new GridLength(ActivitySizingHelper.SimpleControlSeperatorMargins, GridUnitType.Star)
                    });
                }
            }

            for (int i = 0; i < columnWidthsInUse.Count; i++)
            {
                // create the column
                mainGrid.ColumnDefinitions.Add(new ColumnDefinition
                {
                    Width = new GridLength(columnWidthsInUse[i], GridUnitType.Star)
                });

                // add in the seperator except after the last column
                if ((i + 1) != columnWidthsInUse.Count)
                {
                    mainGrid.ColumnDefinitions.Add(new ColumnDefinition
                    {
                        Width = new GridLength(ActivitySizingHelper.SimpleControlSeperatorMargins, GridUnitType.Star)
                    });
                }
            }

            // finally once all the sizing is done, go create all the simple controls
            for (int i = 0; i < TemplateGridLayoutData.Cells.Count; i++)
            {
                // turn each simple control into one with an ID
                LayoutCell cell = TemplateGridLayoutData.Cells[i];

                SimpleControl simpleControl = new SimpleControl();
                // Cell i is tied to template part i + 1 because part 0 is the title, so the order
                // of Cells must match the order of TemplateParts.
                simpleControl.TemplateDataIndex = i + 1;   // for now assume that the simple controls are in the same order as the layout data
                simpleControl.SetBinding(SimpleControl.SimpleControlUniqueIDProperty, new Binding("TemplateData.TemplateParts[" + (i + 1) + "].UniqueID"));
                simpleControl.SetBinding(SimpleControl.GuidedHelpSizeProperty, new Binding("SlideProperties.GuidedHelpSize"));
            
                // positioning happens here. we use the *2-1 to account for the extra rows/columns added in for margins
                simpleControl.SetValue(Grid.RowProperty, cell.Row * 2);
                // A span of n real rows covers n - 1 separators too, so it becomes 2n - 1 grid
                // rows. For example, RowSpan 2 gives 3.
                simpleControl.SetValue(Grid.RowSpanProperty, cell.RowSpan * 2 - 1);
                simpleControl.SetValue(Grid.ColumnProperty, cell.Column * 2);
                simpleControl.SetValue(Grid.ColumnSpanProperty, cell.ColumnSpan * 2 - 1);

                // These use the large template's pixel sizes whatever size is selected, while the
                // grid itself is laid out for the selected size.
                simpleControl.LargeTemplateHeight = CalculatePixelHeight(cell, TemplateGridLayoutData.RowHeights);
                simpleControl.LargeTemplateWidth = CalculatePixelWidth(cell, TemplateGridLayoutData.ColumnWidths);

                mainGrid.Children.Add(simpleControl);

                // Overlay for checking sizes: an orange label showing the measured width and
                // height, and a dashed red outline, both placed over the cell.
                if (ConfigTokens.ShowTemplateSizes)
                {
                    simpleControl.SizeChanged += new SizeChangedEventHandler(SimpleControl_SizeChanged);
                    
                    // add the text of it's size display
                    Border border = new Border()
                    {
                        Background = Brushes.Orange,
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                        VerticalAlignment = System.Windows.VerticalAlignment.Bottom,
                        IsHitTestVisible = false,
                    };
                    border.SetValue(Grid.RowProperty, cell.Row * 2);
                    border.SetValue(Grid.RowSpanProperty, cell.RowSpan * 2 - 1);
                    border.SetValue(Grid.ColumnProperty, cell.Column * 2);
                    border.SetValue(Grid.ColumnSpanProperty, cell.ColumnSpan * 2 - 1);

                    StackPanel stackPanel = new StackPanel()
                    {
                        Orientation = Orientation.Horizontal
                    };

                    TextBlock textblock = new TextBlock() { Text = "w:" };
                    TextBlock widthTextblock = new TextBlock();
                    TextBlock seperatorTextblock = new TextBlock() { Text = " " };
                    TextBlock heightSeperatorTextblock = new TextBlock() { Text = "h:" };
                    TextBlock heightTextblock = new TextBlock();

                    stackPanel.Children.Add(textblock);
                    stackPanel.Children.Add(widthTextblock);
                    stackPanel.Children.Add(seperatorTextblock);
                    stackPanel.Children.Add(heightSeperatorTextblock);
                    stackPanel.Children.Add(heightTextblock);

                    border.Child = stackPanel;

                    mainGrid.Children.Add(border);

                    DoubleCollection coll = new DoubleCollection();
                    coll.Add(10);
                    coll.Add(5);
                    Rectangle rect = new Rectangle
                    {
                        Fill = Brushes.Transparent,
                        StrokeDashArray = coll,
                        StrokeThickness = 1,
                        Stroke = Brushes.Red,
                        IsHitTestVisible = false
                    };
                    rect.SetValue(Grid.RowProperty, cell.Row * 2);
                    rect.SetValue(Grid.RowSpanProperty, cell.RowSpan * 2 - 1);
                    rect.SetValue(Grid.ColumnProperty, cell.Column * 2);
                    rect.SetValue(Grid.ColumnSpanProperty, cell.ColumnSpan * 2 - 1);

                    mainGrid.Children.Add(rect);

                    // These three lists are kept parallel by index, and SimpleControl_SizeChanged
                    // relies on that to find the labels that belong to a control.
                    _simpleControls.Add(simpleControl);
                    _widthTextboxes.Add(widthTextblock);
                    _heightTextboxes.Add(heightTextblock);
                }
            }
        }

        /// <summary>
        /// Shares pixelTotal out in the ratios of list, after taking off one separator margin per
        /// gap. For example, ratios [1, 3] with total 400 and a 20 margin give 380 to share, so the
        /// result is [95, 285].
        /// </summary>
        private List<double> AdjustToExactPixel(List<double> list, double pixelTotal)
        {
            X3Log.DebugLog.Assert(list.Count != 0, "Warning: list.Count == 0 in AdjustToExactPixel");

            // Any ratio count below one would make this negative, which the assert above reports.
            double SpaceBetweenWithNoPixel = (list.Count - 1) * ActivitySizingHelper.SimpleControlSeperatorMargins;
            double pixelCount = pixelTotal - SpaceBetweenWithNoPixel;

            // We want to calculate the RowHeights based on the ratios established
            // by the layout data.  Therefore, we use Sum() to determine the total
            // ratio for both rows and columns
            double totalRatio = list.Sum();
            List<double> newList = new List<double>();

            // Calculate RowHeightsToUse using ratios based on a pixel count
            // slightly different from the size desired for the popup
            double tempValue;
            foreach (double v in list)
            {
                tempValue = (double)v;
                // An all-zero ratio list makes totalRatio zero, and every entry becomes NaN.
                newList.Add((tempValue / totalRatio) * pixelCount);
            }

            return newList;
        }

        private double CalculatePixelWidth(LayoutCell cell, List<double> columnRatios)
        {
            // First determine the sum of the width ratios in cell.  Because these ratios
            // are based on the final sizes, they should be the same as the pixel sizes
            double totalRatio = columnRatios.Sum();
            // Scales the ratios so that all columns together come to LargeTemplateWidth; margins
            // are then added on top of that.
            double pixelMultiplier = ActivitySizingHelper.LargeTemplateWidth / totalRatio;

            // determine pixel width of cell based on pixel values starting with 1
            double pixelWidth = 0.0;
            for (int column = cell.Column; column < (cell.Column + cell.ColumnSpan); column++)
            {
                pixelWidth += (columnRatios[column] * pixelMultiplier);

                if (column != cell.Column)
                {
                    // Each column after the first adds one 22-pixel margin. For example, ratios
                    // [1, 1] with a width of 1000 and ColumnSpan 2 give 500 + 500 + 22 = 1022.
                    pixelWidth += 22;   // for the margin
                }
            }

            return pixelWidth;
        }

        private double CalculatePixelHeight(LayoutCell cell, List<double> rowRatios)
        {
            // First determine the sum of the height ratios in cell.  Because these ratios
            // are based on the final sizes, they should be the same as the pixel sizes
            double totalRatio = rowRatios.Sum();
            // Scaled to the large template's content height, whatever size is currently chosen.
            double pixelMultiplier = ActivitySizingHelper.LargeTemplateHeightMinusTitle / totalRatio;

            // determine pixel height of cell based on pixel values starting with 1
            double pixelHeight = 0.0;
            for (int row = cell.Row; row < (cell.Row + cell.RowSpan); row++)
            {
                pixelHeight += (rowRatios[row] * pixelMultiplier);

                if (row != cell.Row)
                {
                    pixelHeight += 22;   // for the margin
                }
            }

            return pixelHeight;
        }

        private void SimpleControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SimpleControl simpleControl = (SimpleControl)sender;
            // Uses the control's position to find its own labels in the parallel text lists.
            int index = ListHelper.FindIndex<SimpleControl>(_simpleControls, control => control == simpleControl);
            _heightTextboxes[index].Text = simpleControl.ActualHeight.ToString();
            _widthTextboxes[index].Text = simpleControl.ActualWidth.ToString();
        }
    }
}

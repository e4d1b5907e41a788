/*
 * Shows the statistics test panel and draws an overlay that marks the value chosen in the data
 * grid on the input signal graph. The constructor creates the view model, gives the graph to its
 * drag-drop helper and stacks a transparent canvas on top of the grid. Mouse movement stores the
 * offset between the canvas and the graph's plot area in _inputCanvasOffset, and every drawing
 * method adds that offset to graph screen positions, so overlays are placed correctly only after
 * the mouse has moved over the panel. Selecting a grid row or resizing the canvas redraws the
 * overlay from the selected row, while picking a different input signal clears it.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DataGrid = System.Windows.Controls.DataGrid;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using static NationalInstruments.Analysis.Design.TestPanel.Resources.TPStrings;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for StatisticsTestPanel.xaml
    /// Provides the statistics test panel
    /// </summary>
    public partial class StatisticsTestPanel : Grid
    {
        /// <summary>
        /// Added as the grid's last child, so with equal z-order it renders above the graphs.
        /// </summary>
        private readonly Canvas _canvas = new Canvas();
        /// <summary>
        /// Canvas position minus plot-area position, updated on every preview mouse move and read
        /// by each drawing method.
        /// </summary>
        private Vector _inputCanvasOffset;
        private Color _color;
        /// <summary>
        /// Applied to the overlay lines and arrows; labels keep full opacity.
        /// </summary>
        private double _opacity = 0.7;
        /// <summary>
        /// Looked up on _Grid; FindResource throws if the key is missing.
        /// </summary>
        private string _colorResourceName = "BarGraphPlotColor";
        private string _labelStyleResourceName = "TPLabelStyle";
        private int _strokeThickness = 2;

        /// <summary>
        /// Initializes a new instance of the StatisticsTestPanel class.
        /// </summary>
        /// <param name="host">The CompositionHost.</param>
        public StatisticsTestPanel(ICompositionHost host)
        {
            // Must run first, because it creates _inputSignalGraph, _Grid and _DataGrid, which are
            // used below.
            InitializeComponent();
            // Set before the next line, since ViewModel casts DataContext.
            DataContext = new StatisticsTestPanelViewModel(this, host);
            ViewModel.SignalInputDragDropHelper.InputSignalGraph = _inputSignalGraph;
            Children.Add(_canvas);
            PreviewMouseMove += OnPreviewMouseMove;
            // Cached once, so changing the resource later does not recolor the overlay.
            _color = (Color)_Grid.FindResource(_colorResourceName);
            _DataGrid.SelectionMode = System.Windows.Controls.DataGridSelectionMode.Single;
            _DataGrid.HeadersVisibility = System.Windows.Controls.DataGridHeadersVisibility.None;
            _canvas.SizeChanged += OnSizeChanged;
        }
        /// <inheritdoc />
        public NationalInstruments.Design.ITestPanelProvider PanelProvider => DataContext as NationalInstruments.Design.ITestPanelProvider;

        /// <summary>
        /// The cast throws if DataContext is replaced with another type.
        /// </summary>
        private StatisticsTestPanelViewModel ViewModel => (StatisticsTestPanelViewModel)DataContext;

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Redraws the current selection so the lines follow the graph's new scale.
            RefreshDataGrid(_DataGrid);
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefreshDataGrid((DataGrid)sender);
        }

        private void RefreshDataGrid(DataGrid dataGrid)
        {
            // SelectedItem must be a StatisticsData or null, otherwise the cast throws.
            var selectedItem = (StatisticsTestPanelViewModel.StatisticsData)dataGrid.SelectedItem;
            // Returns before clearing, so an empty selection, a null value or a value that
            // IsSpecialValue flags leaves the previous overlay in place.
            if (selectedItem == null || selectedItem.Value == null || CommonExtensions.IsSpecialValue((double)selectedItem.Value))
            {
                return;
            }

            // Only reached once the selection is drawable, so the old overlay is removed just
            // before the new one.
            _canvas.Children.Clear();

            // These three attributes are each a single level, drawn as one unlabeled line.
            if (selectedItem.Attribute == STATS_MedianLabel || selectedItem.Attribute == STATS_ModeLabel || selectedItem.Attribute == STATS_MeanLabel)
            {
                DrawValue((double)selectedItem.Value, null, false);
            }
            else if (selectedItem.Attribute == STATS_StdDeviationLabel)
            {
                // The view model is indexed by these exact key strings; the cast throws if an
                // entry is not a boxed double.
                var mean = (double)ViewModel["mean"];
                if (mean.IsSpecialValue())
                {
                    return;
                }
                var stDev = (double)ViewModel["standard deviation"];
                var label = selectedItem.Attribute == STATS_StdDeviationLabel ? STATS_OneSigmaLabel : STATS_OneSigmaWithDescriptionLabel;
                var numberFormat = NumberFormatInfo.GetInstance(CultureInfo.CurrentCulture);
                // Example: a mean of 5 and a deviation of 2 give lines at 5, at 3 with the
                // negative-sign label below it, and at 7 with the positive-sign label above it.
                DrawValue(mean, null, false);
                DrawValue(mean - stDev, numberFormat.NegativeSign + label, false);
                DrawValue(mean + stDev, numberFormat.PositiveSign + label, true);
            }
            else if (selectedItem.Attribute == STATS_IQRMaxLabel || selectedItem.Attribute == STATS_IQRMinLabel || selectedItem.Attribute == STATS_RangeLabel)
            {
                var mean = (double)ViewModel["mean"];
                if (mean.IsSpecialValue())
                {
                    return;
                }

                double min, max;
                string content;

                if (selectedItem.Attribute == STATS_IQRMaxLabel || selectedItem.Attribute == STATS_IQRMinLabel)
                {
                    // Index 1 is drawn as the lower bound and index 0 as the upper; the array
                    // needs at least two entries.
                    var iqrValues = (double[])ViewModel["IQR"];
                    min = iqrValues[1];
                    max = iqrValues[0];
                    // G3 keeps three significant digits, so 0.12345 becomes "0.123".
                    content = iqrValues[1].ToString("G3", CultureInfo.CurrentCulture) + " to " + iqrValues[0].ToString("G3", CultureInfo.CurrentCulture);
                }
                else
                {
                    // For the range row, the line positions come from the minimum and maximum
                    // entries, while the label shows the row's own value.
                    min = (double)ViewModel["minimum"];
                    max = (double)ViewModel["maximum"];
                    content = ((double)selectedItem.Value).ToString("G3", CultureInfo.CurrentCulture);
                }

                DrawValue(min, null, false);
                DrawValue(max, content, true);

                // Two arrows grow from the mean out to each bound.
                DrawArrow(mean, min);
                DrawArrow(mean, max);
            }
        }

        private void DrawValue(double value, string labelContent, bool isLabelOnTop)
        {
            // Uses x 0 and the value as y, then adds the offset to turn graph screen coordinates
            // into canvas coordinates.
            var start = _inputSignalGraph.DataToScreen(_inputSignalGraph.Plots[0], new double[] { 0, value }) + _inputCanvasOffset;
            Point end = _inputSignalGraph.RelativeToScreen(new Point(1.0, 0.0));
            Point origin = _inputSignalGraph.RelativeToScreen(new Point(0, 0));
            // The plot-area width in screen units, from relative x 0 to 1, so the line spans the
            // full plot width.
            var width = end.X - origin.X;

            var line = new Line
            {
                Opacity = _opacity,
                StrokeThickness = _strokeThickness,
                Stroke = new SolidColorBrush { Color = _color },
                X1 = start.X,
                X2 = start.X + width,
                Y1 = start.Y,
                Y2 = start.Y,
            };

            _canvas.Children.Add(line);

            if (!string.IsNullOrEmpty(labelContent))
            {
                var style = (Style)_Grid.FindResource(_labelStyleResourceName);

                var label = new Label
                {
                    Style = style,
                    Content = labelContent,
                    Foreground = new SolidColorBrush { Color = _color },
                };

                _canvas.Children.Add(label);
                // Measuring and arranging here gives the label a real ActualWidth and ActualHeight
                // before it is positioned; without it they would still be 0.
                _canvas.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _canvas.Arrange(new Rect(0, 0, _canvas.DesiredSize.Width, _canvas.DesiredSize.Height));
                // Centers the label; a 200-wide plot and a 40-wide label put its left edge at the
                // offset plus 80.
                Canvas.SetLeft(label, _inputCanvasOffset.X + (end.X - origin.X - label.ActualWidth) / 2.0);
                // On top, the label's bottom edge sits on the line; otherwise its top edge does.
                Canvas.SetTop(label, isLabelOnTop ? start.Y - label.ActualHeight : start.Y);
            }
        }

        private void DrawArrow(double start, double end)
        {
            var yFromMean = _inputSignalGraph.DataToScreen(_inputSignalGraph.Plots[0], new double[] { 0, start }) + _inputCanvasOffset;
            var yToMedian = _inputSignalGraph.DataToScreen(_inputSignalGraph.Plots[0], new double[] { 0, end }) + _inputCanvasOffset;
            Point end1 = _inputSignalGraph.RelativeToScreen(new Point(1.0, 0.0));
            Point origin = _inputSignalGraph.RelativeToScreen(new Point(0, 0));

            // The horizontal center of the plot area, the same center the labels use.
            var x = _inputCanvasOffset.X + (end1.X - origin.X) / 2.0;
            var arrowOffset = new Vector(x, yToMedian.Y);
            // Compares data values, so a higher target points the arrow up on screen.
            var isArrowGrow = end > start;

            // A triangle with its tip at the origin and its base 7.5 pixels below it; screen y
            // grows downward, so it points up.
            var headPoints = new[] { new Point(0, 0), new Point(4.33, 7.5), new Point(-4.33, 7.5) };

            // Moves the tip onto the target point; for a falling arrow the y values are mirrored
            // first so it points down.
            headPoints = isArrowGrow
                ? headPoints.Select(point => point + arrowOffset).ToArray()
                : headPoints.Select(point => new Point(point.X, -point.Y) + arrowOffset).ToArray();

            var arrowHead = new Polygon
            {
                Opacity = _opacity,
                Stroke = new SolidColorBrush { Color = _color },
                Fill = new SolidColorBrush { Color = _color },
                Points = new PointCollection(headPoints)
            };

            var arrowBody = new Line
            {
                Opacity = _opacity,
                StrokeThickness = _strokeThickness,
                Stroke = new SolidColorBrush { Color = _color },
                X1 = x,
                X2 = x,
                Y1 = yFromMean.Y,
                Y2 = yToMedian.Y,
                Visibility = Visibility.Visible
            };

            // The head is added first, so the body renders over it.
            _canvas.Children.Add(arrowHead);
            _canvas.Children.Add(arrowBody);
        }

        private void OnPreviewMouseMove(object s, MouseEventArgs e)
        {
            // The mouse position relative to the plot area; subtracting it from the canvas
            // position yields the offset between the two coordinate systems.
            var mousePosition = _inputSignalGraph.GetPlotAreaPosition(e);
            _HistogramGraph.GetPlotAreaPosition(e);

            // Calculate the coordinates of the MouseMove event
            var canvasPosition = e.GetPosition(_canvas);
            //Set the offset
            _inputCanvasOffset = canvasPosition - mousePosition;
        }

        private void OnSignalInputDropDownOpened(object sender, EventArgs e)
        {
            // Items are rebuilt on each opening, and Refresh makes the combo box reread them.
            ViewModel.PopulateDropDownItems();
            _inputSignalsComboBox.Items.Refresh();
        }

        private void OnSignalInputSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The overlay belonged to the previous signal; nothing is redrawn until the selection
            // changes or the canvas is resized.
            _canvas.Children.Clear();
        }
    }
}

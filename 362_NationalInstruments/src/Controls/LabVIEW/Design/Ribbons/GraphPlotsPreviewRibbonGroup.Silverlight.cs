/*
 * Shows a small preview graph of the plot selected in the graph-plots view model. When the control
 * loads, it finds the preview graph's horizontal and vertical double axes and fills the graph with
 * 20 sample points. The Plot property is bound to the view model's SelectedItem. Each new
 * selection replaces the preview's single plot with a new plot that shares the model plot's
 * renderer and uses the preview axes. Property changes on the selected plot, except Name changes,
 * re-add that plot so the preview refreshes. The preview's plot-area background is bound to the
 * real graph's background when the view model's model wraps a Graph.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.LabVIEW.Design.ShellControls.Ribbon;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.Controls.Industry;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons.Model;
using System.ComponentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for GraphPlotsPreviewRibbonGroup.xaml
    /// </summary>
    public partial class GraphPlotsPreviewRibbonGroup
        : RibbonGroup
    {
        #region Dependency Properties
        public static readonly DependencyProperty PlotProperty =
            DependencyProperty.Register("Plot", typeof(PlotViewModel), typeof(GraphPlotsPreviewRibbonGroup),
            new PropertyMetadata(OnPlotChanged));

        /// <summary>
        /// Identifies the 'GraphPlotsViewModel' dependency property.
        /// </summary>
        public static readonly DependencyProperty GraphPlotsViewModelProperty =
            DependencyProperty.Register("GraphPlotsViewModel", typeof(GraphPlotsViewModel), typeof(GraphPlotsPreviewRibbonGroup),
            new PropertyMetadata(OnGraphPlotsViewModelChanged));
        #endregion

        /// <summary>
        /// The preview plot built for the current selection; Plot_PropertyChanged re-adds this
        /// instance.
        /// </summary>
        private Plot _currentPlot;
        /// <summary>
        /// The preview graph's horizontal and vertical axes, captured in the Loaded handler and
        /// assigned as the scales of every preview plot.
        /// </summary>
        private DoubleAxis _xAxis;
        private DoubleAxis _yAxis;

        /// <summary>
        /// Initializes a new instance of the GraphPlotsPreviewRibbonGroup class.
        /// </summary>
        public GraphPlotsPreviewRibbonGroup(GraphPlotsViewModel graphPlotsVM )
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(GraphPlotsPreviewRibbonGroup_Loaded);
            this.GraphPlotsViewModel = graphPlotsVM;
        }

        void GraphPlotsPreviewRibbonGroup_Loaded(object sender, RoutedEventArgs e)
        {
            int count;
            int nPoints = 20;
            System.Random random = new System.Random();
            System.Windows.Point[] points = new System.Windows.Point[nPoints];
            // First throws if the graph has no axis of that orientation, and the as cast yields
            // null when the axis found is not a DoubleAxis.
            _xAxis = _graph.Axes.First(axis => axis.Orientation == System.Windows.Controls.Orientation.Horizontal) as DoubleAxis;
            _yAxis = _graph.Axes.First(axis => axis.Orientation == System.Windows.Controls.Orientation.Vertical) as DoubleAxis;

            double xMin = _xAxis.Range.Minimum, xMax = _xAxis.Range.Maximum;
            double yMin = _yAxis.Range.Minimum, yMax = _yAxis.Range.Maximum;

            for (count = 0; count < nPoints; count++)
            {
                // X values are evenly spaced from xMin to xMax inclusive and Y values are random
                // within the Y range. For example, with X from 0 to 19, point count gets x = 19 *
                // (count / 19) + 0 = count, so the points sit at 0, 1, ..., 19.
                System.Windows.Point pt = new System.Windows.Point((xMax - xMin) * ((double)count / ((double)nPoints - 1)) + xMin,
                                                        (yMax - yMin) * random.NextDouble() + yMin);
                points[count] = pt;
            }
            _graph.DataSource = points;
        }

        public PlotViewModel Plot
        {
            get { return (PlotViewModel)GetValue(PlotProperty); }
            set { SetValue(PlotProperty, value); }
        }

        private static void OnPlotChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            GraphPlotsPreviewRibbonGroup preview = sender as GraphPlotsPreviewRibbonGroup;
            // The preview holds at most one plot, so the old one is removed before anything else.
            preview._graph.Plots.Clear();
            if (args.OldValue != null)
            {
                PlotViewModel oldPlot = args.OldValue as PlotViewModel;
                oldPlot.PropertyChanged -= new PropertyChangedEventHandler(preview.Plot_PropertyChanged);
            }

            if (args.NewValue != null)
            {
                // The handler is attached to the new selection after it has been detached from the
                // old one, so only the current selection can trigger refreshes.
                preview.Plot.PropertyChanged += new PropertyChangedEventHandler(preview.Plot_PropertyChanged);
                Plot plot = new Plot();
                preview._currentPlot = plot;
                // The renderer is taken from the plot wrapped by the model, so the preview draws
                // with the same renderer object as the real plot.
                plot.Renderer = ((Plot)preview.Plot.Model.ProxiedObject).Renderer;
                plot.HorizontalScale = preview._xAxis;
                plot.VerticalScale = preview._yAxis;
                preview._graph.Plots.Add(plot);
            }
        }

        /// <summary>
        /// Gets and sets the 'GraphPlotsViewModel' dependency property.
        /// </summary>
        public GraphPlotsViewModel GraphPlotsViewModel
        {
            get { return (GraphPlotsViewModel)GetValue(GraphPlotsViewModelProperty); }
            set { SetValue(GraphPlotsViewModelProperty, value); }
        }

        private static void OnGraphPlotsViewModelChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            GraphPlotsPreviewRibbonGroup tools = sender as GraphPlotsPreviewRibbonGroup;
            tools.DataContext = tools.GraphPlotsViewModel;
            // Unlike a direct Source binding, this path binding follows later changes of
            // SelectedItem, and each change runs OnPlotChanged.
            var plotBinding = new Binding();
            plotBinding.Source = tools.GraphPlotsViewModel;
            plotBinding.Path = new PropertyPath( "SelectedItem" );
            tools.SetBinding( PlotProperty, plotBinding );

            // The plot-area background is bound only when the model's proxied object is a Graph;
            // otherwise the preview keeps its own background.
            Graph graph = tools.GraphPlotsViewModel.GraphModel.ProxiedObject as Graph;
            if(graph != null)
            {
                var graphPABBinding = new Binding();
                graphPABBinding.Source = graph;
                graphPABBinding.Path = new PropertyPath( "PlotAreaBackground");
                tools._graph.SetBinding(LayeredGraph.PlotAreaBackgroundProperty, graphPABBinding);
            }
        }

        void Plot_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Name changes are skipped; any other change removes and re-adds the same preview plot
            // so the graph processes it again.
            if (e.PropertyName != "Name")
            {
                _graph.Plots.Clear();
                _graph.Plots.Add( _currentPlot );
            }
        }
    }
}

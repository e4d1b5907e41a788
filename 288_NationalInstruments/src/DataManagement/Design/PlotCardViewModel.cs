using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Design;

namespace NationalInstruments.DataManagement.Design
{
    // Written new (declared in no part): the card of one plot in a graph panel's card panel, made by the capture card
    // panel from a plot's binder and plot info. Its members are those the card panel, the graph panels and the data
    // viewer's commands use; its views are the card views beside it.

    /// <summary>
    /// The card of a plot: its label, color and visibility follow the plot's binder; its body shows the plot's cursor
    /// values or its statistics, as the card's view mode says; its metadata is the plot's waveform metadata.
    /// </summary>
    public sealed class PlotCardViewModel : BaseCardViewModel, IPlotAxisInfo
    {
        private readonly PlotInfo _plotInfo;
        private readonly ObservableCollection<StatisticsData> _statisticsData;
        private string _viewMode = CardViewModes.Cursors;
        private FrameworkElement _headerView;
        private FrameworkElement _bodyView;
        private FrameworkElement _footerView;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotCardViewModel"/> class.
        /// </summary>
        /// <param name="graphPlotBinder">The binder of the card's plot.</param>
        /// <param name="plotInfo">The plot's information.</param>
        /// <param name="testPanelMapEntry">The plot's entry of the test panel map, or null.</param>
        /// <param name="statisticsData">The statistics of the graph's plots.</param>
        public PlotCardViewModel(GraphPlotBinder graphPlotBinder, PlotInfo plotInfo, TestPanelMapEntry testPanelMapEntry, ObservableCollection<StatisticsData> statisticsData)
        {
            GraphPlotBinder = graphPlotBinder;
            _plotInfo = plotInfo;
            _statisticsData = statisticsData;
            TestPanelMapEntry = testPanelMapEntry;
            if (graphPlotBinder != null)
            {
                graphPlotBinder.PropertyChanged += OnBinderPropertyChanged;
            }
        }

        /// <summary>Gets the plot's entry of the test panel map, or null.</summary>
        public TestPanelMapEntry TestPanelMapEntry { get; }

        /// <summary>Gets the plot's waveform metadata as name and value pairs; empty when the plot has none.</summary>
        public IList<WaveformAttributeValuePair> MetadataDisplayList
        {
            get
            {
                var metadata = _plotInfo?.WaveformMetadata;
                if (metadata == null)
                {
                    return new List<WaveformAttributeValuePair>();
                }
                return metadata.Keys.Cast<string>().Select(key => new WaveformAttributeValuePair { Name = key, Value = metadata[key] }).ToList();
            }
        }

        /// <inheritdoc />
        public override string Label => GraphPlotBinder?.Label ?? _plotInfo?.Label;

        /// <inheritdoc />
        public override SolidColorBrush Color
        {
            get { return GraphPlotBinder?.Color; }
            set { if (GraphPlotBinder != null) { GraphPlotBinder.Color = value; } }
        }

        /// <inheritdoc />
        public override double Thickness
        {
            get { return GraphPlotBinder?.Thickness ?? _plotInfo?.Thickness ?? 1.0; }
            set { if (GraphPlotBinder != null) { GraphPlotBinder.Thickness = value; } }
        }

        /// <inheritdoc />
        public override bool IsPlotVisible
        {
            get { return GraphPlotBinder?.IsVisible ?? true; }
            set { if (GraphPlotBinder != null) { GraphPlotBinder.IsVisible = value; } }
        }

        /// <inheritdoc />
        public override Range<double>? PlotRange => _plotInfo?.PlotRange;

        /// <inheritdoc />
        public override string Units => _plotInfo?.Units;

        /// <inheritdoc />
        public override string ViewMode
        {
            get
            {
                return _viewMode;
            }

            set
            {
                if (_viewMode != value)
                {
                    _viewMode = value;
                    _bodyView = null;
                    NotifyPropertyChanged(nameof(ViewMode));
                    NotifyPropertyChanged(nameof(BodyView));
                }
            }
        }

        /// <inheritdoc />
        public override FrameworkElement HeaderView
        {
            get
            {
                if (_headerView == null)
                {
                    var header = new CardHeaderView();
                    header.LabelTextBlock.Text = Label;
                    _headerView = header;
                }
                return _headerView;
            }
        }

        /// <inheritdoc />
        public override FrameworkElement BodyView
        {
            get
            {
                if (_bodyView == null)
                {
                    _bodyView = ViewMode == CardViewModes.Statistics
                        ? new CardPlotStatsView { DataContext = new CardPlotStatsViewModel(_statisticsData, Label) }
                        : (FrameworkElement)new CardPlotCursorView(GraphPlotBinder?.Cursor1Binding, GraphPlotBinder?.Cursor2Binding);
                }
                return _bodyView;
            }
        }

        /// <inheritdoc />
        public override FrameworkElement FooterView
        {
            get
            {
                if (_footerView == null)
                {
                    var footer = new CardFooterView();
                    footer.Metadata1TextBlock.Text = Units;
                    _footerView = footer;
                }
                return _footerView;
            }
        }

        /// <inheritdoc />
        public override double CardHeight => double.NaN;

        /// <inheritdoc />
        public override string EditingContext => GetType().FullName;

        /// <inheritdoc />
        public override double GetWeight<T>()
        {
            return 0.5;
        }

        /// <inheritdoc />
        public override bool GetHandled<T>()
        {
            return false;
        }

        /// <inheritdoc />
        public override void GetEditingContexts(ICommandPresentationContext context)
        {
        }

        /// <summary>
        /// Adds the card's commands to the configuration pane: the plot's visibility and test panel, and its metadata.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(new ShellRelayCommand { LabelTitle = LocalizedStrings.PlotCardViewModel_CreateCommandContent_Plots, UniqueId = DataViewerDocumentCommands.DataCommandsUniqueIdPrefix + "PlotCardPlots" }))
                {
                    context.Add(DataViewerDocumentCommands.ShowHidePlotToggleCommand);
                    context.Add(DataViewerDocumentCommands.LaunchTestPanelCommand);
                }
                using (context.AddGroup(DataViewerDocumentCommands.MetadataGroupCommand))
                {
                    context.Add(DataViewerDocumentCommands.DisplayMetadataCommand, DataGridVisualFactory.ForConfigurationPane);
                }
            }
        }

        private void OnBinderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(GraphPlotBinder.IsVisible):
                    NotifyPropertyChanged(nameof(IsPlotVisible));
                    break;
                case nameof(GraphPlotBinder.Color):
                    NotifyPropertyChanged(nameof(Color));
                    break;
                case nameof(GraphPlotBinder.Thickness):
                    NotifyPropertyChanged(nameof(Thickness));
                    break;
                case nameof(GraphPlotBinder.Label):
                    NotifyPropertyChanged(nameof(Label));
                    break;
            }
        }
    }
}

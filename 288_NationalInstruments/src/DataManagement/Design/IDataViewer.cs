using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides a wrapper around any measurement predefined type
    /// </summary>
    [StableApi]
    public interface IMeasurementValueFormatterFactory
    {
        /// <summary>
        /// Creates a wrapper around the formatter
        /// </summary>
        /// <param name="serializedParameters">The serialized parameters (like default precision and
        /// base unit).</param>
        /// <returns>Value formatter that exposes settings and formatted value with unit</returns>
        IMeasurementValueFormatter CreateFormatter(string serializedParameters);
    }

    /// <summary>
    /// Exposes everything the ValueFormatter exposes and adds a value formatter with unit
    /// </summary>
    [StableApi]
    public interface IMeasurementValueFormatter
    {
        /// <summary>
        /// Formats the value according to formatter settings and formatters with unit label
        /// </summary>
        /// <typeparam name="TValue">The type of the value to format</typeparam>
        /// <param name="value">The value to format</param>
        /// <param name="args">conversion needed for some formatters</param>
        /// <returns>The formatted value with unit</returns>
        string FormatValueWithUnit<TValue>(TValue value, ValuePresenterArgs args);

        /// <summary>
        /// Gets an instance of the concrete value formatter the class in encapsulating (all other methods call this formatter)
        /// </summary>
        ValueFormatter ConcreteFormatter { get; }
    }

    /// <summary>
    /// Interface used to get information for axes in a specific plot
    /// </summary>
    [StableApi]
    public interface IPlotAxisInfo
    {
        /// <summary>
        /// The visibility of the plot axis
        /// </summary>
        bool IsPlotVisible { get; }

        /// <summary>
        /// The range of this plot axis after autoscaling has been applied (if autoscaling is installed)
        /// </summary>
        Range<double>? PlotRange { get; }

        /// <summary>
        /// The units of this axis
        /// </summary>
        string Units { get; }
    }

    /// <summary>
    /// Extensions points that allow you to get metadata about the various panels of the data viewer
    /// </summary>
    [StableApi]
    public interface IGraphPanelTimingMetadata : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the start time of the captured waveform in UTC
        /// </summary>
        PrecisionDateTime? StartTime { get; }

        /// <summary>
        /// Gets or sets if the viewer is in local time mode: toggle between local and UTC time.
        /// </summary>
        bool ShowAbsoluteTime { get; set; }

        /// <summary>
        /// Gets sample interval of the captured waveform.
        /// </summary>
        double SampleInterval { get; }

        /// <summary>
        /// Gets the time offset of the captured waveform.
        /// </summary>
        PrecisionTimeSpan? RelativeTimeOffset { get; }

        /// <summary>
        /// Gets or sets if the viewer is in ignore start time.
        /// </summary>
        bool IgnoreStartTime { get; set; }
    }

    /// <summary>
    /// Interface for modifying the behavior periodic updates duration the Acquisition
    /// </summary>
    [StableApi]
    public interface IGraphUpdateListener : IPeriodicUpdateListener
    {
        /// <summary>
        /// Method to begin periodic updates
        /// </summary>
        void StartUpdating();

        /// <summary>
        /// Method to end periodic updates
        /// </summary>
        void StopUpdating();
    }

    /// <summary>
    /// Extension to interface IPlotAxisInfo because adding things to that interface is not safe.
    /// </summary>
    public interface IGraphDataDecimationInfo
    {
        /// <summary>
        /// Is data set to decimate or not.
        /// </summary>
        Collection<bool> IsPlotDataDecimated { get; }
    }

    /// <summary>
    /// Defines a view model for the editor
    /// </summary>
    [StableApi]
    public interface IGraphPanelViewModel : IDataViewerViewModel, IGraphPanelTimingMetadata
    {
        /// <summary>
        /// Gets the current active view
        /// </summary>
        FrameworkElement ActiveView { get; }

        /// <summary>
        /// Gets the Time Domain Graph
        /// </summary>
        Graph TimeDomainGraph { get; }

        /// <summary>
        /// Gets the active graph for Time Domain or Frequency Domain
        /// </summary>
        Graph ActiveGraph { get; }

        /// <summary>
        /// Gets the static cursors
        /// </summary>
        IEnumerable<InterpolatingMultiPlotCursor> StaticCursors { get; }

        /// <summary>
        /// Gets the range of the Thumbnail graph
        /// </summary>
        IRange ThumbnailRange { get; set; }

        /// <summary>
        /// Gets the current mode for the graph - Time or Frequency
        /// </summary>
        GraphViewerMode CurrentMode { get; set; }

        /// <summary>
        /// Gets the Captured collections (ICollection<IDataElement>)
        /// </summary>
        IEnumerable<IDataElement> CaptureDataItem { get; }

        /// <summary>
        /// Gets the Captured collections after the filter has been applied (ICollection<IDataElement>)
        /// </summary>
        IEnumerable<IDataElement> FilteredCaptureDataItems { get; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the view is updated with Live Data
        /// </summary>
        bool LiveData { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not the view autoscales when the data changes
        /// </summary>
        bool AutoScaleAxis { get; set; }

        /// <summary>
        /// The raw data that is used to plot.  Value types are those natively supported by the platform graphs
        /// </summary>
        event EventHandler<ValueChangedEventArgs<object>> DataChanged;

        /// <summary>
        /// Gets the PlotAxisInformation for x and y axes
        /// </summary>
        IReadOnlyList<IPlotAxisInfo> PlotAxisInformation { get; }

        /// <summary>
        /// Gets SignalStatistics for the data.  The List will always contain two elements,
        /// Index 0 is the Time Domain Statistics
        /// Index 1 is the Frequency Domain Statistics
        /// </summary>
        ObservableCollection<StatisticsData> StatisticsData { get; }

        /// <summary>
        /// Edit Site for the Graph Data View
        /// </summary>
        DocumentEditSite EditSite { get; }

        /// <summary>
        /// Composition Host
        /// </summary>
        ICompositionHost Host { get; }

        /// <summary>
        /// The graph plots associated with the binders.
        /// </summary>
        ObservableCollection<GraphPlotBinder> GraphBinders { get; }

        /// <summary>
        /// The raw data after it has been processed by the <see cref="ISubRangeData"/> used to plot.
        /// </summary>
        object RawFilteredData { get; }

        /// <summary>
        /// The Timing History Length for the graph panels.
        /// </summary>
        double HistoryLength { get; }
    }

    /// <summary>
    /// The central interface for the data viewer (graph panel extension point)
    /// This interface should primarily be used for meta data, and the Graph panel
    /// extension point should be extended to expose actual view functionality
    /// </summary>
    public interface IDataViewWithViewModelFactory
    {
        /// <summary>
        /// Creates the view model that powers the data viewer
        /// </summary>
        IDataViewerViewModel CreateViewModel(DocumentEditSite site, TDMSBaseProjectItemInfo dataPaneItem, PlatformVisual dataView);
    }

    /// <summary>
    /// Allows a content extension point to handle its own data preloading.
    /// Content extensions that implement this interface, and choose not to preload, should provide their own preloading.
    /// </summary>
    public interface IDataViewerPreloadDataPreference
    {
        /// <summary>
        /// Determines whether this data view can preload a given data element
        /// </summary>
        /// <param name="dataElement">The data element.</param>
        /// <returns>True if the substitute should attempt to preload this data element; otherwise, false.</returns>
        bool CanPreloadData(IDataElement dataElement);
    }
}

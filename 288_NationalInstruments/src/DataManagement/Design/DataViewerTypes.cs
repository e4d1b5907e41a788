using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Shell;
using System.Windows.Interactivity;

namespace NationalInstruments.DataManagement.Design
{
    #region Enumerations

    /// <summary>
    /// Enum that indicates the mode of the capture (for the full document or for a specific item)
    /// </summary>
    public enum DataCaptureMode
    {
        /// <summary>
        /// Captures data for the entire document
        /// </summary>
        EntireDocument,
        /// <summary>
        /// Captures data only for a specific item in the document
        /// </summary>
        SpecificItem,
    }

    /// <summary>
    /// Enum that indicates how the amplitude is displayed in the frequency graph
    /// </summary>
    public enum FrequencyGraphDisplayMode
    {
        /// <summary>
        /// Amplitude.
        /// </summary>
        Amplitude,
        /// <summary>
        /// AmplitudeDecibels.
        /// </summary>
        AmplitudeDecibels,
    }

    /// <summary>
    /// Indicates the current mode of the viewer.
    /// </summary>
    [StableApi]
    public enum GraphViewerMode
    {
        /// <summary>
        /// When the viewer is displaying the raw waveform(s).
        /// </summary>
        Time,
        /// <summary>
        /// When the viewer is displaying the spectral view for the raw waveforms.
        /// </summary>
        Frequency,
        /// <summary>
        /// When the viewer is displaying the statistics for the raw waveforms.
        /// </summary>
        Statistics,
        /// <summary>
        /// When the viewer cannot display any data type.
        /// </summary>
        Empty,
    }

    /// <summary>
    /// Indicates the current drag mode of the graph cursor thumb
    /// </summary>
    internal enum GraphCursorThumbMode
    {
        /// <summary>
        /// Indicates the graph cursor is dragged while on the screen
        /// </summary>
        OnScreen = 0,
        /// <summary>
        /// Indicates the graph cursor is dragged off the left side of screen
        /// </summary>
        OffScreenLeft = 1,
        /// <summary>
        /// Indicates the graph cursor is dragged off the right side of the screen
        /// </summary>
        OffScreenRight = 2
    }

    /// <summary>
    /// Indicates the part of the plotted complex data that will be displayed in the time domain.
    /// </summary>
    internal enum ComplexPart
    {
        /// <summary>
        /// The part to display is not set.
        /// </summary>
        None,

        /// <summary>
        /// The real part will be displayed in the time domain.
        /// </summary>
        Real,

        /// <summary>
        /// The imaginary part will be displayed in the time domain.
        /// </summary>
        Imaginary
    }
    #endregion

    /// <summary>
    /// Interface for a Graph Data View
    /// </summary>
    [StableApi]
    public interface IGraphDataView
    {
        /// <summary>
        /// Gets the CardPanelView that displays the Stats Cards.
        /// </summary>
        CardPanelView CardPanelView { get; }

        /// <summary>
        /// Gets the thumbnail graph for Graph Data View
        /// </summary>
        GraphThumbnail ThumbnailGraph { get; }

        /// <summary>
        /// Gets the container for the graph controls
        /// </summary>
        ContentControl ContentContainer { get; }

        /// <summary>
        /// Gets the graph panel view model that contains the plotting data for the Graph Data View
        /// </summary>
        IGraphPanelViewModel ViewModel { get; }

        /// <summary>
        /// Refreshes the axis drawing if any rotations are happening.
        /// </summary>
        void RefreshAxis();
    }

    /// <summary>
    /// Interface for classifying controls that refer to containers with subcontrols
    /// </summary>
    [StableApi]
    public interface IContainerEditControl
    {
        /// <summary>
        /// Gets the active view, which is the currently selected tab/tile/view.
        /// </summary>
        object ActiveView { get; }
    }

    /// <summary>
    /// Interface for a view model used by UI that will capture data
    /// </summary>
    [StableApi]
    public interface ICardViewModel : IViewModel, IQueryService, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the name of the signal.
        /// </summary>
        string Label { get; }

        /// <summary>
        /// Gets whether the signal is currently attached to a plot.  This may become
        /// false if the plot's visibility changes.
        /// </summary>
        bool IsBoundToGraphPlot { get; }

        /// <summary>
        /// Gets or sets whether the signal's plot is in the "visible" section of the plots.
        /// If false, the plot may be "in" the plots if scrolled right, but not visible.  In
        /// this case, the card will be shown but not the plot.  Specifically for scrolling
        /// plots.
        /// </summary>
        bool IsPlotVisible { get; set; }

        /// <summary>
        /// Gets or sets whether the card is selected in the UI.
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Wpf color for use in displaying a color for the plot.
        /// </summary>
        SolidColorBrush Color { get; set; }

        /// <summary>
        /// The thickness of the line plot.
        /// </summary>
        double Thickness { get; set; }

        /// <summary>
        /// Gets the header view for the stats cards.
        /// </summary>
        FrameworkElement HeaderView { get; }

        /// <summary>
        /// Gets the body view for the stats cards.
        /// </summary>
        FrameworkElement BodyView { get; }

        /// <summary>
        /// Gets the footer view for the stats cards.
        /// </summary>
        FrameworkElement FooterView { get; }

        /// <summary>
        /// Gets or sets whether the card is viewing time or frequency domain.
        /// </summary>
        string ViewMode { get; set; }
    }
}

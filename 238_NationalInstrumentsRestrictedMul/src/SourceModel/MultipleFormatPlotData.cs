using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Controls;
using PlotFormat = NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.PlotFormat;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
    using PropertyChangedEventHandler = System.ComponentModel.PropertyChangedEventHandler;
    #region Interface

    /// <summary>
    /// The plot data model for multirate outputs; stores scatter plot data as an x and y-axis component;
    /// abstracted from display and source specific code generation/language specific information
    /// </summary>
    public class MultipleFormatPlotData : IMultipleFormatPlotData, INotifyPropertyChanged
    {
        /// <summary>
        /// Property changed event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Properties

        /// <summary>
        /// The name of the scatter plot data source property.
        /// </summary>
        public const string CartesianPlotDataSourcePropertyName = "CartesianPlotDataSource";

        /// <summary>
        /// The name of the constellation plot data source property.
        /// </summary>
        public const string ComplexConstellationPlotDataSourcePropertyName = "ComplexConstellationPlotDataSource";

        /// <summary>
        /// The name of the complex polar plot data source property.
        /// </summary>
        public const string ComplexPolarPlotDataSourcePropertyName = "ComplexPolarPlotDataSource";

        /// <summary>
        /// The name of the complex real component plot data source property.
        /// </summary>
        public const string ComplexRealComponentPlotDataSourcePropertyName = "ComplexRealComponentPlotDataSource";

        /// <summary>
        /// The name of the complex imaginary component plot data source property.
        /// </summary>
        public const string ComplexImaginaryComponentPlotDataSourcePropertyName = "ComplexImaginaryComponentPlotDataSource";

        /// <summary>
        /// The name of the complex magnitude component plot data source property.
        /// </summary>
        public const string ComplexMagnitudeComponentPlotDataSourcePropertyName = "ComplexMagnitudeComponentPlotDataSource";

        /// <summary>
        /// The name of the complex phase component plot data source property.
        /// </summary>
        public const string ComplexPhaseRadiansComponentPlotDataSourcePropertyName = "ComplexPhaseRadiansComponentPlotDataSource";

        /// <summary>
        /// The name of the max complex magnitude property.
        /// </summary>
        public const string MaxComplexMagnitudePropertyName = "MaxComplexMagnitude";

        /// <summary>
        /// Property name flush all data from the plot
        /// </summary>
        public const string PlotDataFlushedPropertyName = "PlotDataFlushed";

        /// <summary>
        /// Property name flush a set of data from the plot
        /// </summary>
        public const string PlotDataChangedPropertyName = "PlotDataChanged";

        #endregion
        /// <summary>
        /// Only the CacheSize setter clamps, to the range 1 through 1,000,000. The constructors
        /// store cacheSize as given.
        /// </summary>
        private const int MaximumCacheSize = 1000000;
        private int _cacheSize;
        private double _maxComplexMagnitude;

        private readonly IList<PlotStyle> _requestedPlotStyles;

        /// <summary>
        /// Initializes an instance of the <see cref="MultipleFormatPlotData"/> class.
        /// </summary>
        public MultipleFormatPlotData(int cacheSize)
            : this(cacheSize, _allPlotStyles)
        {
        }

        /// <summary>
        /// Switching format releases the previous format's collections without raising
        /// PropertyChanged. New collections are created lazily on the next append. Leaving
        /// Undefined releases nothing.
        /// </summary>
        PlotFormat _plotFormat = PlotFormat.Undefined;

        /// <summary>
        /// Sets the plot format of this plot data.
        /// </summary>
        /// <remarks>Setting the plot type will release any data for the previous plot type.</remarks>
        public PlotFormat PlotFormat
        {
            get => _plotFormat;

            set
            {
                if (value != _plotFormat)
                {
                    switch (_plotFormat)
                    {
                        case PlotFormat.Cartesian:
                            CartesianPlot = null;
                            break;
                        case PlotFormat.Complex:
                            ComplexConstellationPlot = null;
                            ComplexPolarPlot = null;
                            ComplexRealComponentPlot = null;
                            ComplexImaginaryComponentPlot = null;
                            ComplexMagnitudeComponentPlot = null;
                            ComplexPhaseRadiansComponentPlot = null;
                            break;
                    }

                    _plotFormat = value;
                }
            }
        }

        /// <summary>
        /// Initializes an instance of the <see cref="MultipleFormatPlotData"/> class.
        /// </summary>
        public MultipleFormatPlotData(int cacheSize, params PlotStyle[] requestedPlotStyles)
        {
            HasData = false;
            _cacheSize = cacheSize;
            // Copied so later changes to the caller's array have no effect. Only styles in this
            // list ever receive data.
            _requestedPlotStyles = requestedPlotStyles.ToList();
        }

        /// <summary>
        /// Gets the cache size the plotter will display. A value of 1 will disable caching on the chart.
        /// </summary>
        /// <remarks>Setting the cache size will clear all data from the plot.</remarks>
        public int CacheSize
        {
            get => _cacheSize;

            set
            {
                // Examples: 0 becomes 1, and 2,000,000 becomes 1,000,000.
                value = Math.Min(Math.Max(value, 1), MaximumCacheSize);

                // Setting the same value keeps the data. Any other value goes through Reset, which
                // acts only while HasData is true.
                if (value != _cacheSize)
                {
                    _cacheSize = value;
                    Reset();
                }
            }
        }

        /// <summary>
        /// Gets the count of items added to the cache.
        /// Resets just prior to the cache being flushed.
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// True if the CompactedPlotData object currently has data, false otherwise.
        /// </summary>
        public bool HasData { get; private set; }

        /// <summary>
        /// Gets the maximum magnitude for complex data.
        /// </summary>
        public double MaxComplexMagnitude { get; private set; }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
        public ChartCollection<object> CartesianPlot { get; private set; }

        public ChartCollection<object> ComplexConstellationPlot { get; private set; }

        public ChartCollection<object> ComplexPolarPlot { get; private set; }

        public ChartCollection<object> ComplexRealComponentPlot { get; private set; }

        public ChartCollection<object> ComplexImaginaryComponentPlot { get; private set; }

        public ChartCollection<object> ComplexMagnitudeComponentPlot { get; private set; }

        public ChartCollection<object> ComplexPhaseRadiansComponentPlot { get; private set; }
#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member

        #region Implementation of IMultiratePlotData

        /// <inheritdoc/>
        public void ClearData()
        {
            // Unlike Reset, this keeps the collections and empties them. It raises no flush
            // notification.
            if (HasData)
            {
                // Only reset the attributes, that way the charts can be
                // responsible for shutting themselves down for us
                ResetAttributes();

                ClearData(CartesianPlot);
                ClearData(ComplexConstellationPlot);
                ClearData(ComplexPolarPlot);
                ClearData(ComplexRealComponentPlot);
                ClearData(ComplexImaginaryComponentPlot);
                ClearData(ComplexMagnitudeComponentPlot);
                ClearData(ComplexPhaseRadiansComponentPlot);
            }
        }

        /// <inheritdoc/>
        public void AppendData(System.Collections.Generic.Queue<object> yPlotData)
        {
            AppendData(yPlotData.ToList());
        }

        /// <inheritdoc/>
        public void AppendData(IList<object> yPlotData)
        {
            // Null or empty input changes nothing and raises no event.
            if (yPlotData == null || yPlotData.IsEmpty())
                return;

            HasData = true;

            // Counts input items once per call, however many plots receive them.
            Count += yPlotData.Count;

            // With format Undefined no plot is filled. HasData and Count still change, and
            // PlotDataChanged is still raised.
            switch (PlotFormat)
            {
                case PlotFormat.Cartesian:
                    AppendDataToPlot(yPlotData, PlotStyle.Cartesian, AppendDataToCartesianPlot);
                    break;
                // The complex plots unbox each item as a Point. Any other item type throws
                // InvalidCastException.
                case PlotFormat.Complex:
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexConstellation, AppendDataToComplexConstellationPlot);
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexPolar, AppendDataToComplexPolarPlot);
                    // RealImaginary feeds two plots and PhaseMagnitude feeds two. Each pair is
                    // switched on or off together.
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexRealImaginary, AppendDataToComplexRealComponentPlot);
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexRealImaginary, AppendDataToComplexImaginaryComponentPlot);
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexPhaseMagnitude, AppendDataToComplexPhaseRadiansComponentPlot);
                    AppendDataToPlot(yPlotData, PlotStyle.ComplexPhaseMagnitude, AppendDataToComplexMagnitudeComponentPlot);
                    break;
            }

            // Raised once, after every requested plot has been appended.
            OnPropertyChanged(PlotDataChangedPropertyName);
        }

        /// <inheritdoc/>
        public void ReplaceData(IList<object> yPlotData, bool resizeCache)
        {
            if (resizeCache)
            {
                // The resize happens before the clear. A changed size makes Reset drop the
                // collections, so they are recreated with the new capacity. An empty list clamps
                // to 1.
                CacheSize = yPlotData.Count;
            }
            
            ClearData();
            AppendData(yPlotData);
        }

        /// <summary>
        /// Invokes the property changed event
        /// </summary>
        /// <param name="propertyName">The name of the property that has been changed</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        /// <summary>
        /// Appends data to a specified plot <paramref name="plotStyle">style</paramref> if that plot <paramref name="plotStyle">style</paramref> is contained in <see cref="_requestedPlotStyles"/>.
        /// </summary>
        /// <param name="plotData">The data to apppend to the <see cref="PlotStyle"/> specified in <paramref name="plotStyle"/>.</param>
        /// <param name="plotStyle">The style of plot we want to append the data to.</param>
        /// <param name="appendAction">The action that appends to a specific plot property.</param>
        private void AppendDataToPlot(IList<object> plotData, PlotStyle plotStyle, Action<IList<object>> appendAction)
        {
            if (_requestedPlotStyles.Contains(plotStyle))
            {
                appendAction(plotData);
            }
        }

        private void AppendDataToCartesianPlot(IList<object> plotData)
        {
            if (CartesianPlot == null)
            {
                // The first append creates the collection with the current CacheSize and announces
                // the new source so views can bind. Later appends only add points.
                CartesianPlot = new ChartCollection<object>(CacheSize);
                CartesianPlot.Append(plotData);

                OnPropertyChanged(CartesianPlotDataSourcePropertyName);
            }
            else
            {
                CartesianPlot.Append(plotData);
            }
        }

        private void AppendDataToComplexConstellationPlot(IList<object> plotData)
        {
            if (ComplexConstellationPlot == null)
            {
                ComplexConstellationPlot = new ChartCollection<object>(CacheSize);
                ComplexConstellationPlot.Append(plotData);
                OnPropertyChanged(ComplexConstellationPlotDataSourcePropertyName);
            }
            else
            {
                ComplexConstellationPlot.Append(plotData);
            }

            // The bound is the larger absolute X or Y, not the Euclidean magnitude. For example,
            // (3, -4) gives 4, whereas its magnitude is 5.
            var newMax = double.MinValue;
            // Inspect our data to determine if we need to update the max
            foreach (Point value in plotData)
            {
                var xComponent = Math.Abs(value.X);
                var yComponent = Math.Abs(value.Y);
                newMax = Math.Max(Math.Max(xComponent, yComponent), newMax);
            }

            // We found some new max data
            if (newMax > _maxComplexMagnitude)
            {
                _maxComplexMagnitude = newMax;

                MaxComplexMagnitude = newMax;
                OnPropertyChanged(MaxComplexMagnitudePropertyName);
            }
        }

        private void AppendDataToComplexPolarPlot(IEnumerable<object> plotData)
        {
            var polarPoints = new List<object>();

            foreach (Point value in plotData)
            {
                var realPart = value.X;
                var imaginaryPart = value.Y;

                var plotPoint = new ComplexDouble(realPart, imaginaryPart);
                // Phase is converted to degrees and stored as X, with magnitude as Y. For example,
                // (0, 1) becomes (90, 1).
                var polarRadii = plotPoint.Phase * 180 / Math.PI;
                polarPoints.Add(new Point(polarRadii, plotPoint.Magnitude));
            }

            if (ComplexPolarPlot == null)
            {
                ComplexPolarPlot = new ChartCollection<object>(CacheSize);
                ComplexPolarPlot.Append(polarPoints);
                OnPropertyChanged(ComplexPolarPlotDataSourcePropertyName);
            }
            else
            {
                ComplexPolarPlot.Append(polarPoints);
            }
        }

        private void AppendDataToComplexRealComponentPlot(IEnumerable<object> plotData)
        {
            var components = new List<object>();
            plotData.SafeForEach(value => components.Add(((Point)value).X));

            if (ComplexRealComponentPlot == null)
            {
                ComplexRealComponentPlot = new ChartCollection<object>(CacheSize);
                ComplexRealComponentPlot.Append(components);
                OnPropertyChanged(ComplexRealComponentPlotDataSourcePropertyName);
            }
            else
            {
                ComplexRealComponentPlot.Append(components);
            }
        }

        private void AppendDataToComplexImaginaryComponentPlot(IEnumerable<object> plotData)
        {
            var components = new List<object>();
            plotData.SafeForEach(value => components.Add(((Point)value).Y));

            if (ComplexImaginaryComponentPlot == null)
            {
                ComplexImaginaryComponentPlot = new ChartCollection<object>(CacheSize);
                ComplexImaginaryComponentPlot.Append(components);
                OnPropertyChanged(ComplexImaginaryComponentPlotDataSourcePropertyName);
            }
            else
            {
                ComplexImaginaryComponentPlot.Append(components);
            }
        }

        private void AppendDataToComplexMagnitudeComponentPlot(IEnumerable<object> plotData)
        {
            var components = new List<object>();
            plotData.SafeForEach(value => components.Add(new ComplexDouble(((Point)value).X, ((Point)value).Y).Magnitude));

            if (ComplexMagnitudeComponentPlot == null)
            {
                ComplexMagnitudeComponentPlot = new ChartCollection<object>(CacheSize);
                ComplexMagnitudeComponentPlot.Append(components);
                OnPropertyChanged(ComplexMagnitudeComponentPlotDataSourcePropertyName);
            }
            else
            {
                ComplexMagnitudeComponentPlot.Append(components);
            }
        }

        private void AppendDataToComplexPhaseRadiansComponentPlot(IEnumerable<object> plotData)
        {
            var components = new List<object>();
            // This plot keeps phase in radians, unlike the polar plot.
            plotData.SafeForEach(value => components.Add(new ComplexDouble(((Point)value).X, ((Point)value).Y).Phase));

            if (ComplexPhaseRadiansComponentPlot == null)
            {
                ComplexPhaseRadiansComponentPlot = new ChartCollection<object>(CacheSize);
                ComplexPhaseRadiansComponentPlot.Append(components);
                OnPropertyChanged(ComplexPhaseRadiansComponentPlotDataSourcePropertyName);
            }
            else
            {
                ComplexPhaseRadiansComponentPlot.Append(components);
            }
        }

        private static void ClearData(ChartCollection<object> plot)
        {
            // A plot never created for the current format or styles is null and skipped.
            plot?.Clear();
        }

        void Reset()
        {
            // Without data since the last clear, nothing is dropped and no flush is announced.
            if (HasData)
            {
                ResetAttributes();

                CartesianPlot = null;
                ComplexConstellationPlot = null;
                ComplexPolarPlot = null;
                ComplexRealComponentPlot = null;
                ComplexImaginaryComponentPlot = null;
                ComplexMagnitudeComponentPlot = null;
                ComplexPhaseRadiansComponentPlot = null;

                OnPropertyChanged(PlotDataFlushedPropertyName);
            }
        }

        private void ResetAttributes()
        {
            Count = 0;
            HasData = false;
            // The published maximum falls back to 1. The backing field goes to double.MinValue, so
            // the first append after a reset always publishes a new maximum.
            MaxComplexMagnitude = 1;
            _maxComplexMagnitude = double.MinValue;
        }

        /// <summary>
        /// Order is irrelevant; this list is only checked with Contains.
        /// </summary>
        private static readonly PlotStyle[] _allPlotStyles = new[]
        {
            PlotStyle.Cartesian,
            PlotStyle.ComplexConstellation,
            PlotStyle.ComplexPolar,
            PlotStyle.ComplexRealImaginary,
            PlotStyle.ComplexPhaseMagnitude
        };
    }
    #endregion
}

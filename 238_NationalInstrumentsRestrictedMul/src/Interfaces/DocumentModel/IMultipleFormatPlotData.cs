using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// Undefined is last, not zero, so an unset field reads as Cartesian rather than Undefined.
    /// </summary>
    public enum PlotFormat
    {
        /// <summary>
        /// Cartesian (X-Y)
        /// </summary>
        Cartesian,

        /// <summary>
        /// Complex.  Can display as Constellation, Polar, Mag/Phase Radians, Mag/Phase Degrees or Real/Imaginary
        /// </summary>
        Complex,

        /// <summary>
        /// Default state if plot hasn't been initialized or data has been cleared
        /// </summary>
        Undefined
    }

    /// <summary>
    /// This is a container for all the different plot formats the system supports. This understands things like Cartesian
    /// complex conversions, angle wrapping and polar coordinates. This implementation is created for a fixed cache size
    /// </summary>
    public interface IMultipleFormatPlotData : INotifyPropertyChanged
    {
        /// <summary>
        /// Because the interface extends INotifyPropertyChanged, views can bind to these members.
        /// The chart collections hold object elements, so readers cast to the point type of the
        /// shown format. Only a radians phase collection exists, although display modes include
        /// degrees (π rad shows as 180°).
        /// </summary>
        PlotFormat PlotFormat { get; set; }

        /// <summary>
        /// Collection of time domain values.
        /// </summary>
        ChartCollection<object> CartesianPlot { get; }

        /// <summary>
        /// Collection of complex constellation values.
        /// </summary>
        ChartCollection<object> ComplexConstellationPlot { get; }

        /// <summary>
        /// Collection of complex polar values.
        /// </summary>
        ChartCollection<object> ComplexPolarPlot { get; }

        /// <summary>
        /// Collection of values for the real part of a complex constellation.
        /// </summary>
        ChartCollection<object> ComplexRealComponentPlot { get; }

        /// <summary>
        /// Collection of values for the imaginary part of a complex constellation.
        /// </summary>
        ChartCollection<object> ComplexImaginaryComponentPlot { get; }

        /// <summary>
        /// Collection of values for the magnitude of a complex constellation.
        /// </summary>
        ChartCollection<object> ComplexMagnitudeComponentPlot { get; }

        /// <summary>
        /// Collection of values for the phase of a complex constellation.
        /// </summary>
        ChartCollection<object> ComplexPhaseRadiansComponentPlot { get; }

        bool HasData { get; }

        int Count { get; }

        int CacheSize { get; set; }

        /// <summary>
        /// Calculated magnitude
        /// </summary>
        double MaxComplexMagnitude { get; }

        /// <summary>
        /// Appends Y data; appends the data to all plot formats the implementation supports
        /// </summary>
        /// <param name="yPlotData">IList of objects; appended as a collection</param>
        void AppendData(IList<object> yPlotData);

        /// <summary>
        /// Appends Y data; appends the data to all plot formats the implementation supports
        /// </summary>
        /// <param name="yPlotData">Queue of objects</param>
        void AppendData(Queue<object> yPlotData);

        /// <summary>
        /// Replaces the data in the plot.
        /// </summary>
        /// <param name="yPlotData"></param>
        /// <param name="resizeCache"></param>
        void ReplaceData(IList<object> yPlotData, bool resizeCache);

        /// <summary>
        /// Clears the chart.
        /// </summary>
        void ClearData();
    }
}

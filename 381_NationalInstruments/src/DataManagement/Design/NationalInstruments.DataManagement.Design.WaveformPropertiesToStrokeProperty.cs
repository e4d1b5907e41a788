/*
 * Chooses a waveform's stroke thickness or brush from bound index values and a parameter array
 * holding a plot-index accessor and the plot's normal value. Convert reads the first bound value
 * and an optional second one, calls the accessor, then dispatches on the target type: double goes
 * to ConvertThickness, Brush to ConvertBrush, and any other type gets the normal value back
 * unchanged.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Converts a sampling probe's color, thickness, etc. to match the active and hovering
    /// property.
    /// </summary>
    internal class WaveformPropertiesToStrokeProperty : IMultiValueConverter
    {
        public const double ActivePlotThicknessDelta = 1;

        public const double HoveredPlotThicknessDelta = 0.5;

        /// <summary>
        /// Gets a singleton instance of this type.
        /// </summary>
        public static readonly WaveformPropertiesToStrokeProperty Instance = new WaveformPropertiesToStrokeProperty();

        private static object ConvertThickness(int activeIndex, int hoveredIndex, int plotIndex, double normalThickness)
        {
            // Each delta whose index matches is added, so a plot matching both indices with normal
            // thickness 2 gets 2 + 1 + 0.5 = 3.5; plot index -1 keeps the normal thickness.
            double value = normalThickness;
            if(plotIndex != -1)
            {
                if(plotIndex == activeIndex)
                {
                    value += ActivePlotThicknessDelta;
                }

                if(plotIndex == hoveredIndex)
                {
                    value += HoveredPlotThicknessDelta;
                }
            }

            return value;
        }

        /// <summary>
        /// Only a match on the second parameter changes the brush; the first parameter is not read.
        /// </summary>
        private static object ConvertBrush(int activeIndex, int hoveredIndex, int plotIndex, object normalBrush)
        {
            if(plotIndex != -1)
            {
                if(hoveredIndex == plotIndex)
                {
                    return Brushes.DodgerBlue;
                }
            }

            return normalBrush;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int activeIndex = (int)values[0];
            // With one bound value the second index is -1, which never matches because plot index
            // -1 is excluded.
            int hoveredIndex = values.Length > 1 ? (int)values[1] : -1;
            // The parameter must be an object array with the accessor at 0 and the normal value at
            // 1; any other shape throws on the casts.
            Func<int> plotIndexAccessor = (Func<int>)((object[])parameter)[0];
            object normalValue = ((object[])parameter)[1];
            int plotIndex = plotIndexAccessor();
            return targetType == typeof(double)
                       ? ConvertThickness(hoveredIndex, activeIndex, plotIndex, (double)normalValue)
                       : targetType == typeof(Brush)
                             ? ConvertBrush(hoveredIndex, activeIndex, plotIndex, normalValue)
                             : normalValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}

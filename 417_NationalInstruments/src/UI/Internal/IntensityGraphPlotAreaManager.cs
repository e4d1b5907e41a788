using System;
using NationalInstruments.Restricted;
using MathInternal = NationalInstruments.Restricted.MathInternal;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Derives from <see cref="XYGraphPlotAreaManager"/>
    /// implements <see cref="IFindIntensityPlotNearestPointService"/>
    /// adds functions to locate the entity under mouse like 
    /// <see cref="GetIntensityPlotAt(int, int, System.Drawing.Rectangle)"/>.
    /// </summary>
    internal class IntensityGraphPlotAreaManager : XYGraphPlotAreaManager, IFindIntensityPlotNearestPointService
    {
        /// <summary>
        /// Constructs an <see cref="IntensityGraphPlotAreaManager"/> under the root element
        /// with the default object.
        /// </summary>
        public IntensityGraphPlotAreaManager() : this(s_intensityPlotAreaManagers, ControlElement.DefaultObject)
        { }

        /// <summary>
        /// Constructs an <see cref="IntensityGraphPlotAreaManager"/> under the root element
        /// with the specified object.
        /// </summary>
        /// <param name="obj">Initial object for the <see cref="IntensityGraphPlotAreaManager"/></param>
        public IntensityGraphPlotAreaManager(object obj) : this(s_intensityPlotAreaManagers, obj)
        { }

        /// <summary>
        /// Constructs an <see cref="IntensityGraphPlotAreaManager"/> under the specified parent element.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="obj">Initial object for the <see cref="IntensityGraphPlotAreaManager"/></param>
        public IntensityGraphPlotAreaManager(ControlElement parent, object obj) : base(parent, obj)
        { }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
	    /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAt(int x, int y, System.Drawing.Rectangle bounds)
        {
            double xData, yData, zData;
            int xIndex, yIndex;
            return GetIntensityPlotAt(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="xIndex">X index of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="yIndex">Y index of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
	    /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAt(int x, int y, System.Drawing.Rectangle bounds, out int xIndex, out int yIndex)
        {
            double xData, yData, zData;
            return GetIntensityPlotAt(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="xData">X value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="yData">Y value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
	    /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAt(int x, int y, System.Drawing.Rectangle bounds, out double xData, out double yData)
        {
            double zData;
            int xIndex, yIndex;
            return GetIntensityPlotAt(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="xData">X value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="yData">Y value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="zData">Z value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
	    /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAt(int x, int y, System.Drawing.Rectangle bounds, out double xData, out double yData, out double zData)
        {
            int xIndex, yIndex;
            return GetIntensityPlotAt(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="xData">X value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="yData">Y value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="zData">Z value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="xIndex">Intensity plot element x grid index that is hit</param>
        /// <param name="yIndex">Intensity plot element y grid index that is hit</param>
	    /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAt(int x, int y, System.Drawing.Rectangle bounds, out double xData, out double yData, out double zData, out int xIndex, out int yIndex)
        {
            IntensityPlotElement intensityPlotElement = null;
            xData = yData = zData = double.NaN;
            xIndex = yIndex = -1;
            // Plots are searched from last to first so the one drawn on top wins when plots
            // overlap.
            for (int i = Plots.Count - 1; i >= 0; i--)
            {
                // Every plot is assumed to be an IntensityPlotElement; any other type would be
                // null here and fail on the Visible check.
                IntensityPlotElement plot = Plots[i] as IntensityPlotElement;
                // The outputs are overwritten by every plot that is tested, so after a full miss
                // they hold whatever the last HitTest set, not the NaN and -1 set above.
                if (plot.Visible && plot.HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex))
                {
                    intensityPlotElement = plot;
                    break;
                }
            }
            return intensityPlotElement;
        }

        /// <summary>
        /// Gets the <see cref="IntensityPlotElement"/> entity at a pixel position.
        /// </summary>
        /// <param name="x">X pixel coordinate of the point</param>
        /// <param name="y">Y pixel coordinate of the point</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="xData">X value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="yData">Y value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <param name="zData">Z value of the nearest point of the hit <see cref="IntensityPlotElement"/></param>
        /// <returns>The IntensityPlotElement if hit, <c>null</c> if not hit.</returns>
        public IntensityPlotElement GetIntensityPlotAtForToolTip(int x, int y, System.Drawing.Rectangle bounds, out double xData, out double yData, out double zData)
        {
            IntensityPlotElement intensityPlotElement = null;
            xData = yData = zData = double.NaN;
            // Same top-first search, but it uses the tooltip hit test; the outputs come from the
            // last plot that was tested.
            for (int i = Plots.Count - 1; i >= 0; i--)
            {
                IntensityPlotElement plot = Plots[i] as IntensityPlotElement;
                if (plot.Visible && plot.HitTestForToolTip(x, y, bounds, out xData, out yData, out zData))
                {
                    intensityPlotElement = plot;
                    break;
                }
            }
            return intensityPlotElement;
        }

        #region IFindIntensityPlotNearestPointService Members

        /// <summary>
        /// Finds the nearest intensity plot element entity points based on physical coordinates.
        /// </summary>
        /// <param name="xValue">X point.</param>
        /// <param name="yValue">Y point.</param>
        /// <param name="bounds">Plot body</param>
        /// <param name="nearestPlot">Nearest intensity plot element with closest data point</param>
        /// <param name="nearestDataXIndex">Index of the closest x data point</param>
        /// <param name="nearestDataYIndex">Index of the closest y data point</param>
        void IFindIntensityPlotNearestPointService.FindIntensityPlotNearestPoint(double xValue, double yValue, System.Drawing.Rectangle bounds, out IntensityPlotElement nearestPlot,
            out int nearestDataXIndex, out int nearestDataYIndex)
        {
            if (Plots.Count > 0)
            {
                int currentPlotXIndex, currentPlotYIndex;
                int firstSuitablePlotIndex = -1;
                double[] mappedXData, mappedYData;
                double smallestDistanceSquared = double.MaxValue;
                // Until a snappable plot with a valid point is found, the result stays the first
                // plot with indices of -1.
                nearestPlot = Plots[0] as IntensityPlotElement;
                nearestDataXIndex = nearestDataYIndex = -1;
                // The first suitable plot sets the starting distance; unlike the loop below, it
                // does not check IsValidState or look for empty arrays.
                for (int i = 0; i < Plots.Count; i++)
                {
                    IntensityPlotElement plot = Plots[i] as IntensityPlotElement;
                    if (plot.Snappable)
                    {
                        double[,] zData;
                        plot.MapIntensityDataPoints(bounds, out mappedXData, out mappedYData, out zData, false);
                        //We dont want to call FindClosestPointIndexWithoutSpecialValueCheckToXValue because the predicate is passed the domain which doesnt modify the pixel values. So if the domain is not the graph domain an incorrect pixel value will occur at the special value check.
                        nearestDataXIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(mappedXData, xValue);
                        nearestDataYIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(mappedYData, yValue);
                        if (nearestDataXIndex >= 0 && nearestDataYIndex >= 0)
                        {
                            // The distance is kept squared, which is enough for comparing; for
                            // example, offsets of 3 and 4 give 25.
                            smallestDistanceSquared = MathInternal.CalculateDistanceOptimized(mappedXData[nearestDataXIndex], mappedYData[nearestDataYIndex], xValue, yValue);
                            nearestPlot = plot;
                            firstSuitablePlotIndex = i;
                            break;
                        }
                    }
                }
                // If no plot was suitable, the function returns with the first plot and -1 indices
                // left as they are.
                if (firstSuitablePlotIndex < 0)
                    return;
                for (int i = firstSuitablePlotIndex + 1; i < Plots.Count; i++)
                {
                    IntensityPlotElement plot = Plots[i] as IntensityPlotElement;
                    if (plot.Snappable)
                    {
                        // An exact hit cannot be beaten, so the search ends early.
                        if (smallestDistanceSquared == 0)
                            break;
                        if (plot.IsValidState)
                        {
                            double[,] zData;
                            plot.MapIntensityDataPoints(bounds, out mappedXData, out mappedYData, out zData, false);
                            if (mappedXData == null || mappedXData.Length == 0 || mappedYData == null || mappedYData.Length == 0)
                                continue;
                            currentPlotXIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(mappedXData, xValue);
                            currentPlotYIndex = MathInternal.FindClosestPointIndexWithoutSpecialValueCheck(mappedYData, yValue);
                            if (currentPlotXIndex >= 0 && currentPlotYIndex >= 0)
                            {
                                double distanceSquared = MathInternal.CalculateDistanceOptimized(mappedXData[currentPlotXIndex], mappedYData[currentPlotYIndex], xValue, yValue);
                                // A strict less-than keeps the earlier plot when distances tie.
                                if (distanceSquared < smallestDistanceSquared)
                                {
                                    nearestPlot = plot;
                                    nearestDataXIndex = currentPlotXIndex;
                                    nearestDataYIndex = currentPlotYIndex;
                                    smallestDistanceSquared = distanceSquared;
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                nearestPlot = null;
                // With no plots, the indices are 0 here rather than the -1 used elsewhere for "no
                // point".
                nearestDataXIndex = 0;
                nearestDataYIndex = 0;
            }
        }
        #endregion
        /// <summary>
        /// This shared empty element is the parent the parameterless constructors pass to the base
        /// class.
        /// </summary>
        private static readonly ControlElement s_intensityPlotAreaManagers = ControlElement.Empty;
    }
}

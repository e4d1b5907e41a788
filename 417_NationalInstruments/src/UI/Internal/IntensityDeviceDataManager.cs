using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Derives from <see cref="XYDeviceDataManager"/>, used internally within plots to get device data mapped
    /// to a given domain.
    /// </summary>
    /// <remarks>
    /// <para>This class is used by the 2D plot to get data mapped and clipped to a proxy domain.</para>
    /// <para>It also has facility to cache the mapped data if the domain has not changed.</para>
    /// </remarks>
    internal class IntensityDeviceDataManager : XYDeviceDataManager
    {
        /// <summary>
        /// The intensity data provider.
        /// </summary>
        private IIntensityDataProvider intensityDataProvider;

        /// <summary>
        /// Mapped X Data.
        /// </summary>
        private double[] deviceMappedXData;

        /// <summary>
        /// Mapped Y Data.
        /// </summary>
        private double[] deviceMappedYData;

        /// <summary>
        /// Mapped Z Data.
        /// </summary>
        private double[,] deviceClippedZData;

        /// <summary>
        /// Mapped X Data indices.
        /// </summary>
        private int[] deviceClippedXIndices;

        /// <summary>
        /// Mapped Y Data indices.
        /// </summary>
        private int[] deviceClippedYIndices;

        /// <summary>
        /// Mapped color block width.
        /// </summary>
        private double colorBlockWidth;

        /// <summary>
        /// Mapped color block height.
        /// </summary>
        private double colorBlockHeight;

        /// <summary>
        /// Initializes a new instance of <see cref="IntensityDeviceDataManager"/>.
        /// </summary>
        /// <param name="intensityDataProvider">Intensity plot which uses this object.</param>
        public IntensityDeviceDataManager(IIntensityDataProvider intensityDataProvider) : base(intensityDataProvider)
        {
            // The provider is kept as its intensity interface so the Z grid, history counts and
            // increments can be read live on each access instead of being copied here.
            this.intensityDataProvider = intensityDataProvider;
            // These arrays only make the cache non-null before the first mapping; they are
            // replaced once a mapping runs, so their length says nothing about later data.
            deviceMappedXData = new double[intensityDataProvider.HistoryCountX];
            deviceMappedYData = new double[intensityDataProvider.HistoryCountY];
            colorBlockWidth = colorBlockHeight = 0;
        }

        /// <summary>
        /// Maps the device data to the given physical coordinates.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="bounds">Mapped rectangle.</param>
        /// <param name="invertedX">Whether the X axis range is inverted or not.</param>
        /// <param name="invertedY">Whether the Y axis range is inverted or not.</param>
        /// <param name="mappedXData">Mapped X data.</param>
        /// <param name="mappedYData">Mapped Y data.</param>
        /// <param name="clippedZData">Mapped Z data.</param>
        /// <returns>True, if the data was mapped, otherwise false.</returns>
        public virtual bool MapIntensityData(
            Domain fromXDomain,
            Domain fromYDomain,
            System.Drawing.Rectangle bounds,
            bool invertedX,
            bool invertedY,
            out double[] mappedXData,
            out double[] mappedYData,
            out double[,] clippedZData)
        {
            Domain XDomain, YDomain;
            // The pixel domains come from the bounds and the inversion flags, so a resize or an
            // axis flip produces a different target and marks the cache dirty.
            InitializeDomain(bounds, invertedX, invertedY, out XDomain, out YDomain);
            // When the domains match the last mapping, the cached clipped grid, pixel positions
            // and block size are returned as they are, and false tells the caller nothing was
            // recomputed.
            bool wasDirty = IsDirty(fromXDomain, fromYDomain, XDomain, YDomain);
            if (wasDirty)
            {
                double[] clippedXData, clippedYData;
                // Clipping has to come first because the mapping and the block size use only the
                // clipped X and Y values, and the clipped indices are kept for hit tests that turn
                // a cached position back into a source index.
                GetClippedData(fromXDomain, fromYDomain, out clippedXData, out clippedYData, out deviceClippedZData, out deviceClippedXIndices, out deviceClippedYIndices);
                MapIntensityDataPoints(fromXDomain, fromYDomain, XDomain, YDomain, clippedXData, clippedYData, clippedXData.Length, clippedYData.Length, out deviceMappedXData, out deviceMappedYData);
                // The block size is measured from the freshly mapped arrays, so it has to run
                // after the mapping and must be refreshed together with it.
                CalculateColorBlockDimensions(fromXDomain, fromYDomain, XDomain, YDomain, deviceMappedXData, deviceMappedYData, out colorBlockWidth, out colorBlockHeight);
            }
            // The returned arrays are the cached fields themselves, so a caller that writes into
            // them changes what later calls get.
            clippedZData = deviceClippedZData;
            mappedXData = deviceMappedXData;
            mappedYData = deviceMappedYData;
            return wasDirty;
        }

        /// <summary>
        /// Maps the <paramref name="xData"/> and <paramref name="yData"/> to the given physical coordinates.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="bounds">Mapped rectangle.</param>
        /// <param name="invertedX">Whether the X axis range is inverted or not.</param>
        /// <param name="invertedY">Whether the Y axis range is inverted or not.</param>
        /// <param name="xData">X data to be mapped.</param>
        /// <param name="yData">Y data to be mapped.</param>
        /// <param name="zData">Z data to be clipped.</param>
        /// <param name="xLength">Length of <paramref name="xData"/> array.</param>
        /// <param name="yLength">Length of <paramref name="yData"/> array.</param>
        /// <param name="mappedXData">Mapped X data.</param>
        /// <param name="mappedYData">Mapped Y data.</param>
        /// <param name="clippedZData">Z data clipped to the map.</param>
        /// <param name="clip">Whether to clip the data or not.</param>
        public void MapIntensityDataPoints(
             Domain fromXDomain,
             Domain fromYDomain,
             System.Drawing.Rectangle bounds,
            bool invertedX,
            bool invertedY,
             double[] xData,
             double[] yData,
             double[,] zData,
             int xLength,
             int yLength,
             out double[] mappedXData,
             out double[] mappedYData,
             out double[,] clippedZData,
             bool clip)
        {
            Domain XDomain, YDomain;
            InitializeDomain(bounds, invertedX, invertedY, out XDomain, out YDomain);
            double[] clippedXData, clippedYData;
            // This path never touches the cached fields, so it can map arbitrary data without
            // disturbing the cache used by hit testing.
            GetClippedDeviceData(fromXDomain, fromYDomain, xData, yData, zData, xLength, yLength, out clippedXData, out clippedYData, out clippedZData, clip);
            MapIntensityDataPoints(fromXDomain, fromYDomain, XDomain, YDomain, clippedXData, clippedYData, clippedXData.Length, clippedYData.Length, out mappedXData, out mappedYData);
        }

        /// <summary>
        /// Returns the color block dimensions.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="bounds">Mapped rectangle.</param>
        /// <param name="invertedX">Whether the X axis range is inverted or not.</param>
        /// <param name="invertedY">Whether the Y axis range is inverted or not.</param>
        /// <param name="blockWidth">Width of color block.</param>
        /// <param name="blockHeight">Height of color block.</param>
        public virtual void GetColorBlockDimensions(
            Domain fromXDomain,
            Domain fromYDomain,
            System.Drawing.Rectangle bounds,
            bool invertedX,
            bool invertedY,
             out double blockWidth,
             out double blockHeight)
        {
            Domain XDomain, YDomain;
            InitializeDomain(bounds, invertedX, invertedY, out XDomain, out YDomain);
            // This repeats the same refresh as MapIntensityData so the block size never belongs to
            // an older domain than the cached mapped data.
            bool wasDirty = IsDirty(fromXDomain, fromYDomain, XDomain, YDomain);
            if (wasDirty)
            {
                double[] clippedXData, clippedYData;
                GetClippedData(fromXDomain, fromYDomain, out clippedXData, out clippedYData, out deviceClippedZData,
                    out deviceClippedXIndices, out deviceClippedYIndices);
                MapIntensityDataPoints(fromXDomain, fromYDomain, XDomain, YDomain, clippedXData, clippedYData,
                    clippedXData.Length, clippedYData.Length, out deviceMappedXData, out deviceMappedYData);
                CalculateColorBlockDimensions(fromXDomain, fromYDomain, XDomain, YDomain, deviceMappedXData,
                    deviceMappedYData, out colorBlockWidth, out colorBlockHeight);
            }
            blockWidth = colorBlockWidth;
            blockHeight = colorBlockHeight;
        }

        /// <summary>
        /// Maps the x and y data points of the cluster to the logical coordinates.
        /// </summary>
        /// <param name="mappedXData">Array of mapped x data.</param>
        /// <param name="mappedYData">Array of mapped y data.</param>
        /// <param name="bounds">Mapped rectangle.</param>
        /// <param name="invertedX">True if the X axis is inverted, otherwise false.</param>
        /// <param name="invertedY">True if the Y axis is inverted, otherwise false.</param>
        /// <param name="toXDomain">Target X domain.</param>
        /// <param name="toYDomian">Target Y domain.</param>
        /// <param name="xData">Corresponding mapped x data.</param>
        /// <param name="yData">Corresponding mapped y data.</param>
        public void InverseMapIntensityDataPoints(double[] mappedXData, double[] mappedYData,
            System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomian, out double[] xData,
            out double[] yData)
        {
            Domain xDomain, yDomain;
            InitializeDomain(bounds, invertedX, invertedY, out xDomain, out yDomain);
            InverseMapIntensityDataPoints(xDomain, yDomain, toXDomain, toYDomian, mappedXData, mappedYData, out xData,
                out yData);
        }

        /// <summary>
        /// Maps the x and y data points of the cluster to the logical coordinates.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="toXDomain">Target X domain.</param>
        /// <param name="toYDomain">Target Y domain.</param>
        /// <param name="mappedXData">Array of mapped x data.</param>
        /// <param name="mappedYData">Array of mapped y data.</param>
        /// <param name="xData">Corresponding mapped x data.</param>
        /// <param name="yData">Corresponding mapped y data.</param>
        protected void InverseMapIntensityDataPoints(
            Domain fromXDomain,
            Domain fromYDomain,
            Domain toXDomain,
            Domain toYDomain,
            double[] mappedXData,
            double[] mappedYData,
            out double[] xData,
            out double[] yData)
        {
            xData = InverseMapSingleArray(fromXDomain, toXDomain, mappedXData);
            yData = InverseMapSingleArray(fromYDomain, toYDomain, mappedYData);
        }

        /// <summary>
        /// Maps the given x and y data to the target domains.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="toXDomain">Target X domain.</param>
        /// <param name="toYDomain">Target Y domain.</param>
        /// <param name="xData">X data to be mapped.</param>
        /// <param name="yData">Y data to be mapped.</param>
        /// <param name="xLength">Length of <paramref name="xData"/>.</param>
        /// <param name="yLength">Length of <paramref name="yData"/>.</param>
        /// <param name="mappedXData">Corresponding mapped x data.</param>
        /// <param name="mappedYData">Corresponding mapped y data.</param>
        protected void MapIntensityDataPoints(
            Domain fromXDomain,
            Domain fromYDomain,
            Domain toXDomain,
            Domain toYDomain,
            double[] xData,
            double[] yData,
            int xLength,
            int yLength,
            out double[] mappedXData,
            out double[] mappedYData)
        {
            // The length argument may be shorter than the array, and only that many leading values
            // are mapped.
            mappedXData = MapSingleArray(fromXDomain, toXDomain, xData, xLength);
            mappedYData = MapSingleArray(fromYDomain, toYDomain, yData, yLength);
        }

        /// <summary>
        /// Returns the color block dimensions.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="toXDomain">Target X Domain.</param>
        /// <param name="toYDomain">Target Y Domain.</param>
        /// <param name="mappedXData">Mapped X Data.</param>
        /// <param name="mappedYData">Mapped Y Data.</param>
        /// <param name="width">Width of the Color block.</param>
        /// <param name="height">Height of the Color block.</param>
        protected void CalculateColorBlockDimensions(
            Domain fromXDomain,
            Domain fromYDomain,
            Domain toXDomain,
            Domain toYDomain,
            double[] mappedXData,
            double[] mappedYData,
            out double width,
            out double height)
        {
            int xLength = mappedXData.Length;
            int yLength = mappedYData.Length;
            //Handles the condition when there is no or only one data point in the recently modified x and y arrays.
            if (xLength > 0 && yLength > 0)
            {
                double[] xData = new double[2], yData = new double[2];
                double[] testX, testY;
                // A lone value is turned back into data space here so that one increment can be
                // added to it and the result mapped to pixels again.
                InverseMapIntensityDataPoints(toXDomain, toYDomain, fromXDomain, fromYDomain, mappedXData,
                    mappedYData, out testX, out testY);
                double x1 = testX[0];
                double y1 = testY[0];
                if (xLength == 1)
                {
                    xData[0] = x1;
                    xData[1] = xData[0] + XIncrement;
                    double[] yInPixels = MapSingleArray(fromXDomain, toXDomain, xData, xData.Length);
                    // With a single column, the width is the pixel distance of one XIncrement; for
                    // example, pixels 100 and 110 give a width of 10.
                    width = yInPixels[1] - yInPixels[0];
                }
                else
                {
                    xData[0] = mappedXData[0];
                    xData[1] = mappedXData[xLength - 1];
                    // With several columns, the width is the average spacing of the first and last
                    // pixel positions; for example, positions 10 and 50 over 5 points give (50 -
                    // 10) / 4 = 10.
                    width = (xData[1] - xData[0]) / (xLength - 1);
                }
                if (yLength == 1)
                {
                    yData[0] = y1;
                    yData[1] = yData[0] + YIncrement;
                    double[] yInPixels = MapSingleArray(fromYDomain, toYDomain, yData, yData.Length);
                    // Height is measured as first minus second because pixel Y normally grows
                    // downward, which keeps the height positive when Y values rise up the screen.
                    height = (yInPixels[0] - yInPixels[1]);
                }
                else
                {
                    yData[0] = mappedYData[0];
                    yData[1] = mappedYData[yLength - 1];
                    // Same first-minus-last order as the single-row case; for example, positions
                    // 200 and 100 over 3 rows give (200 - 100) / 2 = 50.
                    height = (yData[0] - yData[1]) / (yLength - 1);
                }
            }
            else
            {
                // With no X or no Y values there are no blocks to draw, so both sizes are zero
                // instead of causing an index error.
                width = height = 0;
            }
        }

        /// <summary>
        /// Maps the given array of single dimensional data using the given domains.
        /// </summary>
        /// <param name="fromDomain">Source domain of the map.</param>
        /// <param name="toDomain">Target domain of the map.</param>
        /// <param name="data">Unmapped array of data.</param>
        /// <param name="length">Length of <paramref name="data"/>.</param>
        /// <returns> Mapped array of data.</returns>
        protected double[] MapSingleArray(Domain fromDomain, Domain toDomain, double[] data,
            int length)
        {
            double[] mappedData = new double[length];

            if (length > 0)
            {
                // An infinite source delta cannot be mapped with one linear map, so the domain is
                // split at zero and each half is mapped separately.
                if (Double.IsPositiveInfinity(fromDomain.Delta))
                {
                    double overallIncrementBoundary = 0;
                    Domain fromDomainTopHalf, toDomainTopHalf;
                    Domain fromDomainBottomHalf, toDomainBottomHalf;
                    SplitDomain(fromDomain, toDomain, overallIncrementBoundary,
                        out fromDomainTopHalf, out fromDomainBottomHalf,
                        out toDomainTopHalf, out toDomainBottomHalf);

                    for (int i = 0; i < length; ++i)
                    {
                        // Values below zero use the bottom half and zero or above use the top
                        // half, so zero always falls in the top half.
                        if (data[i] < overallIncrementBoundary)
                        {
                            mappedData[i] = DeviceProvider.Map(fromDomainBottomHalf, data[i], toDomainBottomHalf);
                        }
                        else
                        {
                            mappedData[i] = DeviceProvider.Map(fromDomainTopHalf, data[i], toDomainTopHalf);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < length; ++i)
                    {
                        mappedData[i] = DeviceProvider.Map(fromDomain, data[i],
                            toDomain);
                    }
                }
            }
            return mappedData;
        }

        /// <summary>
        /// Maps the given array of mapped data to the given domain.
        /// </summary>
        /// <param name="fromDomain">Source domain of the map.</param>
        /// <param name="toDomain">Target domain of the map.</param>
        /// <param name="mappedData">Mapped array of data.</param>
        /// <returns>Unmapped array of data.</returns>
        protected double[] InverseMapSingleArray(Domain fromDomain, Domain toDomain, double[] mappedData)
        {
            int length = mappedData.Length;
            double[] data = new double[length];
            if (length > 0)
            {
                // The inverse tests the target domain for an infinite delta, since here the data
                // domain is the target and the pixel domain is the source.
                if (Double.IsPositiveInfinity(toDomain.Delta))
                {
                    double overallIncrementBoundary = 0;
                    Domain fromDomainBottomHalf;
                    Domain fromDomainTopHalf;
                    Domain toDomainBottomHalf, toDomainTopHalf;
                    double boundaryValue;
                    SplitDomain(toDomain, fromDomain, overallIncrementBoundary, out fromDomainBottomHalf,
                        out fromDomainTopHalf, out toDomainBottomHalf, out toDomainTopHalf, out boundaryValue);

                    for (int i = 0; i < data.Length; i++)
                    {
                        // The comparison reads the mapped input, so each value is placed by which
                        // side of boundaryValue it falls on.
                        if (mappedData[i] < boundaryValue)
                        {
                            data[i] = DeviceProvider.Map(toDomainTopHalf, mappedData[i], fromDomainTopHalf);
                            continue;
                        }
                        data[i] = DeviceProvider.Map(toDomainBottomHalf, mappedData[i], fromDomainBottomHalf);
                    }
                }
                else
                {
                    for (int i = 0; i < length; ++i)
                    {
                        data[i] = DeviceProvider.Map(fromDomain, mappedData[i],
                            toDomain);
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Maps the given data points to logical coordinates.
        /// </summary>
        /// <param name="xDeviceDataIndex">Index of x data.</param>
        /// <param name="yDeviceDataIndex">Index of y data.</param>
        /// <param name="xData">Mapped x data.</param>
        /// <param name="yData">Mapped y data.</param>
        /// <param name="zData">Mapped z data.</param>
        /// <param name="xDataIndex"> Index of x data in mapped x data.</param>
        /// <param name="yDataIndex">Index of y data in mapped y data.</param>
        protected void InverseMapIntensityDataPoints(int xDeviceDataIndex, int yDeviceDataIndex, out double xData,
            out double yData, out double zData, out int xDataIndex, out int yDataIndex)
        {
            // The device indices point into the clipped arrays, and these tables turn them back
            // into indices in the full provider arrays.
            xDataIndex = deviceClippedXIndices[xDeviceDataIndex];
            yDataIndex = deviceClippedYIndices[yDeviceDataIndex];
            xData = XData[xDataIndex];
            yData = YData[yDataIndex];
            zData = ZData[xDataIndex, yDataIndex];
        }

        /// <summary>
        /// Clips the given x, y, z data to the given range.
        /// </summary>
        /// <param name="xmin">Minimum value of the range in x.</param>
        /// <param name="ymin">Minimum value of the range in y.</param>
        /// <param name="xmax">Maximum value of the range in x.</param>
        /// <param name="ymax">Maximum value of the range in y.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        public void ClipIntensityData(double xmin, double ymin, double xmax, double ymax, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData)
        {
            int[] clippedXIndices, clippedYIndices;
            ClipIntensityData(xmin, ymin, xmax, ymax, out clippedXData, out clippedYData, out clippedZData, out clippedXIndices, out clippedYIndices);
        }

        /// <summary>
        /// Clips the given data to the given range.
        /// </summary>
        /// <param name="xmin">Minimum value of range in x.</param>
        /// <param name="ymin">Minimum value of range in y.</param>
        /// <param name="xmax">Maximum value of range in x.</param>
        /// <param name="ymax">Maximum value of range in y.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        /// <param name="clippedXIndices">Indices of the clipped x data in <see cref="XIntensityPlotDataProvider.XData"/>.</param>
        /// <param name="clippedYIndices">Indices of the clipped y data in <see cref="YIntensityPlotDataProvider.YData"/>.</param>
        public void ClipIntensityData(double xmin, double ymin, double xmax, double ymax, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData, out int[] clippedXIndices, out int[] clippedYIndices)
        {
            ClipIntensityData(xmin, ymin, xmax, ymax, XData, YData, ZData, HistoryCountX, HistoryCountY, out clippedXData, out clippedYData, out clippedZData, out clippedXIndices, out clippedYIndices);
        }

        /// <summary>
        /// Clips the given x, y, z data to the given range.
        /// </summary>
        /// <param name="xmin">Minimum value of the range in x.</param>
        /// <param name="ymin">Minimum value of the range in y.</param>
        /// <param name="xmax">Maximum value of the range in x.</param>
        /// <param name="ymax">Maximum value of the range in y.</param>
        /// <param name="xData">X data to be clipped.</param>
        /// <param name="yData">Y data to be clipped.</param>
        /// <param name="zData">Z data to be clipped.</param>
        /// <param name="xLength">Length of <paramref name="xData"/> array.</param>
        /// <param name="yLength">Length of <paramref name="yData"/> array.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        public void ClipIntensityData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, double[,] zData, int xLength, int yLength, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData)
        {
            int[] clippedXIndices, clippedYIndices;
            ClipIntensityData(xmin, ymin, xmax, ymax, xData, yData, zData, xLength, yLength, out clippedXData, out clippedYData, out clippedZData, out clippedXIndices, out clippedYIndices);
        }

        /// <summary>
        /// Clips the given data to the given range.
        /// </summary>
        /// <param name="xmin">Minimum value of range in x.</param>
        /// <param name="ymin">Minimum value of range in y.</param>
        /// <param name="xmax">Maximum value of range in x.</param>
        /// <param name="ymax">Maximum value of range in y.</param>
        /// <param name="xData">X data to be clipped.</param>
        /// <param name="yData">Y data to be clipped.</param>
        /// <param name="zData">Z data to be clipped.</param>
        /// <param name="xDataLength">Length of <paramref name="xData"/> array.</param>
        /// <param name="yDataLength">Length of <paramref name="yData"/> array.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        /// <param name="clippedXDataIndices">Indices of the clipped x data in <paramref name="xData"/> array.</param>
        /// <param name="clippedYDataIndices">Indices of the clipped y data in <paramref name="yData"/> array.</param>
        protected virtual void ClipIntensityData(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, double[,] zData, int xDataLength, int yDataLength, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData, out int[] clippedXDataIndices, out int[] clippedYDataIndices)
        {
            // Each grid value covers half an increment on either side, so the range counts as
            // overlapping while it touches any cell's edge. This check assumes xData and yData are
            // sorted in ascending order.
            if (xDataLength == 0 || yDataLength == 0 || (xmax < xData[0] - (XIncrement / 2))
                || (xmin > xData[xDataLength - 1] + (XIncrement / 2)) || (ymax < yData[0] - (YIncrement / 2))
                || (ymin > yData[yDataLength - 1] + (YIncrement / 2)))
            {
                // Both outputs share one empty array, which is fine because an empty array has
                // nothing to change.
                clippedXData = clippedYData = new double[0];
                clippedZData = new double[0, 0];
                clippedXDataIndices = clippedYDataIndices = new int[0];
                return;
            }
            // When a bound is not exactly a grid value, it is widened by one increment so the cell
            // partly cut by that edge is still included and drawn.
            if (Array.BinarySearch(xData, xmin) < 0)
            {
                xmin -= XIncrement;
            }
            if (Array.BinarySearch(yData, ymin) < 0)
            {
                ymin -= YIncrement;
            }
            if (Array.BinarySearch(xData, xmax) < 0)
            {
                xmax += XIncrement;
            }
            if (Array.BinarySearch(yData, ymax) < 0)
            {
                ymax += YIncrement;
            }
            // doClip returns one contiguous run of indices, so the Z sub-block can be copied as a
            // rectangle from the first to the last index.
            doClip(xmin, xmax, xData, xDataLength, out clippedXData, out clippedXDataIndices);
            doClip(ymin, ymax, yData, yDataLength, out clippedYData, out clippedYDataIndices);
            int clippedXLength = clippedXData.Length;
            int clippedYLength = clippedYData.Length;
            // The Z block is always allocated with the clipped X count by the clipped Y count,
            // even when one of them is zero.
            clippedZData = new double[clippedXLength, clippedYLength];
            if (clippedXData.Length != 0 && clippedYData.Length != 0)
            {
                int xIndexStart = clippedXDataIndices[0];
                int yIndexStart = clippedYDataIndices[0];
                int xIndexEnd = clippedXDataIndices[clippedXDataIndices.Length - 1];
                int yIndexEnd = clippedYDataIndices[clippedYDataIndices.Length - 1];
                for (int i = xIndexStart, p = 0; i <= xIndexEnd; ++i, ++p)
                {
                    for (int j = yIndexStart, q = 0; j <= yIndexEnd; ++j, ++q)
                    {
                        clippedZData[p, q] = zData[i, j];
                    }
                }
            }
        }

        /// <summary>
        /// Gets the clipped device data using the given map domains.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        /// <param name="clippedXIndices">Indices of the clipped x data in <see cref="XIntensityPlotDataProvider.XData"/>.</param>
        /// <param name="clippedYIndices">Indices of the clipped y data in <see cref="YIntensityPlotDataProvider.YData"/>.</param>
        private void GetClippedData(Domain fromXDomain, Domain fromYDomain, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData, out int[] clippedXIndices, out int[] clippedYIndices)
        {
            double minX = fromXDomain.Start;
            double minY = fromYDomain.Start;
            double maxX = fromXDomain.End;
            double maxY = fromYDomain.End;
            // Domain start and end may be reversed on inverted axes, so min and max put the range
            // in order before clipping.
            ClipIntensityData(Math.Min(minX, maxX), Math.Min(minY, maxY), Math.Max(minX, maxX), Math.Max(minY, maxY),
                out clippedXData, out clippedYData, out clippedZData, out clippedXIndices, out clippedYIndices);
        }

        /// <summary>
        /// Gets the clipped device data using the given map domains.
        /// </summary>
        /// <param name="fromXDomain">X Domain of the map.</param>
        /// <param name="fromYDomain">Y Domain of the map.</param>
        /// <param name="xData">X data before clipping.</param>
        /// <param name="yData">Y data before clipping.</param>
        /// <param name="zData">Z data before clipping.</param>
        /// <param name="xLength">Length of the array <paramref name="xData"/>.</param>
        /// <param name="yLength">Length of the array <paramref name="yData"/>.</param>
        /// <param name="clippedXData">Clipped x data.</param>
        /// <param name="clippedYData">Clipped y data.</param>
        /// <param name="clippedZData">Clipped z data.</param>
        /// <param name="clip">True to clip data, false otherwise.</param>
        private void GetClippedDeviceData(Domain fromXDomain, Domain fromYDomain, double[] xData, double[] yData, double[,] zData, int xLength, int yLength, out double[] clippedXData, out double[] clippedYData, out double[,] clippedZData, bool clip)
        {
            if (clip)
            {
                double minX = fromXDomain.Start;
                double minY = fromYDomain.Start;
                double maxX = fromXDomain.End;
                double maxY = fromYDomain.End;
                ClipIntensityData(Math.Min(minX, maxX), Math.Min(minY, maxY),
                    Math.Max(minX, maxX), Math.Max(minY, maxY), xData, yData, zData, xLength, yLength,
                    out clippedXData, out clippedYData, out clippedZData);
            }
            else
            {
                // Without clipping, the arrays are copied so later changes to the outputs do not
                // reach the caller's arrays.
                clippedXData = new double[xLength];
                Array.Copy(xData, 0, clippedXData, 0, xLength);
                clippedYData = new double[yLength];
                Array.Copy(yData, 0, clippedYData, 0, yLength);
                clippedZData = new double[xLength, yLength];
                for (int i = 0; i < xLength; i++)
                {
                    for (int j = 0; j < yLength; j++)
                    {
                        clippedZData[i, j] = zData[i, j];
                    }
                }
            }
        }

        /// <summary>
        /// Finds the elements of the array present in the given range.
        /// </summary>
        /// <param name="xmin">Minimum value of the range.</param>
        /// <param name="xmax">Maximum value of the range.</param>
        /// <param name="data">Array to be checked.</param>
        /// <param name="dataLength">Length of the array.</param>
        /// <param name="clippedData">Elements present in the given range.</param>
        /// <param name="clippedIndices">Indices in the original array of the elements present in the given range.</param>
        private static void doClip(double xmin, double xmax, double[] data, int dataLength, out double[] clippedData,
            out int[] clippedIndices)
        {
            if (dataLength > 0)
            {
                int min, max;
                int index;
                for (index = 0; index < dataLength; index++)
                {
                    // The first and last values inside the range are found; everything between
                    // them is taken, even values inside that run that fall outside the range.
                    if (xmin <= data[index] && data[index] <= xmax)
                        break;
                }
                min = index;
                for (index = dataLength - 1; index >= 0; index--)
                {
                    if (xmin <= data[index] && data[index] <= xmax)
                        break;
                }
                max = index;
                // If no value falls in the range, min ends up as dataLength and max as -1, so this
                // check gives empty results.
                if (max >= min)
                {
                    int length = max - min + 1;
                    clippedData = new double[length];
                    clippedIndices = new int[length];
                    int j = 0;
                    for (index = min; index <= max; index++)
                    {
                        clippedData[j] = data[index];
                        clippedIndices[j++] = index;
                    }

                }
                else
                {
                    clippedData = new double[0];
                    clippedIndices = new int[0];
                }
            }
            else
            {
                clippedData = new double[0];
                clippedIndices = new int[0];
            }
        }

        /// <summary>
        /// Determines if the intensity plot entity is hit.
        /// </summary>
        /// <param name="point">Point in the 2D pixel coordinate system.</param>
        /// <param name="bounds">Bounds of the plot body.</param>
        /// <param name="invertedX">Indicates whether the X axis is inverted.</param>
        /// <param name="invertedY">Indicates whether the Y axis is inverted.</param>
        /// <param name="toXDomain">Logical X Domain.</param>
        /// <param name="toYDomain">Logical Y Domain.</param>
        /// <param name="pixelInterpolation">Hit test with pixel interpolation.</param>
        /// <returns>True if the point is hit on the intensity plot body, false otherwise.</returns>
        public bool HitTest(System.Drawing.Point point, System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomain, bool pixelInterpolation)
        {
            double xData, yData, zData;
            int xIndex, yIndex;
            return HitTest(point, bounds, invertedX, invertedY, toXDomain, toYDomain, pixelInterpolation, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Determines if the intensity plot entity is hit.
        /// </summary>
        /// <param name="point">Point in the 2D pixel coordinate system.</param>
        /// <param name="bounds">Bounds of the plot body.</param>
        /// <param name="invertedX">Indicates whether the X axis is inverted.</param>
        /// <param name="invertedY">Indicates whether the Y axis is inverted.</param>
        /// <param name="toXDomain">Logical X Domain.</param>
        /// <param name="toYDomain">Logical Y Domain.</param>
        /// <param name="pixelInterpolation">Hit test with pixel interpolation.</param>
        /// <param name="xData">X data.</param>
        /// <param name="yData">Y data.</param>
        /// <returns>True if the point is hit on the intensity plot body, false otherwise.</returns>
        public bool HitTest(System.Drawing.Point point, System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomain, bool pixelInterpolation, out double xData, out double yData)
        {
            double zData;
            int xIndex, yIndex;
            return HitTest(point, bounds, invertedX, invertedY, toXDomain, toYDomain, pixelInterpolation, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Determines if the intensity plot entity is hit.
        /// </summary>
        /// <param name="point">Point in the 2D pixel coordinate system.</param>
        /// <param name="bounds">Bounds of the plot body.</param>
        /// <param name="invertedX">Indicates whether the X axis is inverted.</param>
        /// <param name="invertedY">Indicates whether the Y axis is inverted.</param>
        /// <param name="toXDomain">Logical X Domain.</param>
        /// <param name="toYDomain">Logical Y Domain.</param>
        /// <param name="pixelInterpolation">Hit test with pixel interpolation.</param>
        /// <param name="xData">X data.</param>
        /// <param name="yData">Y data.</param>
        /// <param name="zData">Z data.</param>
        /// <returns>True if the point is hit on the intensity plot body, false otherwise.</returns>
        public bool HitTest(System.Drawing.Point point, System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomain, bool pixelInterpolation, out double xData, out double yData, out double zData)
        {
            int xIndex, yIndex;
            return HitTest(point, bounds, invertedX, invertedY, toXDomain, toYDomain, pixelInterpolation, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Determines if the intensity plot entity is hit.
        /// </summary>
        /// <param name="point">Point in the 2D pixel coordinate system.</param>
        /// <param name="bounds">Bounds of the plot body.</param>
        /// <param name="invertedX">Indicates whether the X axis is inverted.</param>
        /// <param name="invertedY">Indicates whether the Y axis is inverted.</param>
        /// <param name="pixelInterpolation">Hit test with pixel interpolation.</param>
        /// <param name="toXDomain">Logical X Domain.</param>
        /// <param name="toYDomain">Logical Y Domain.</param>
        /// <param name="xIndex">Index of the hit x Data in <see cref="XData"/>.</param>
        /// <param name="yIndex">Index of the hit y Data in <see cref="YData"/>.</param>
        /// <returns>True if the point is hit on the intensity plot body, false otherwise.</returns>
        public bool HitTest(System.Drawing.Point point, System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, bool pixelInterpolation, Domain toXDomain, Domain toYDomain, out int xIndex, out int yIndex)
        {
            double xData, yData, zData;
            return HitTest(point, bounds, invertedX, invertedY, toXDomain, toYDomain, pixelInterpolation, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        /// <summary>
        /// Determines if the intensity plot entity is hit.
        /// </summary>
        /// <param name="point">Point in the 2D pixel coordinate system.</param>
        /// <param name="bounds">Bounds of the plot body.</param>
        /// <param name="invertedX">Indicates whether the X axis is inverted.</param>
        /// <param name="invertedY">Indicates whether the Y axis is inverted.</param>
        /// <param name="toXDomain">Logical X Domain.</param>
        /// <param name="toYDomain">Logical Y Domain.</param>
        /// <param name="pixelInterpolation">Hit test with pixel interpolation.</param>
        /// <param name="xData">X data.</param>
        /// <param name="yData">Y data.</param>
        /// <param name="zData">Z data.</param>
        /// <param name="xIndex">Index of the hit x Data in <see cref="XData"/>.</param>
        /// <param name="yIndex">Index of the hit y Data in <see cref="YData"/>.</param>
        /// <returns>True if the point is hit on the intensity plot body, false otherwise.</returns>
        public virtual bool HitTest(System.Drawing.Point point, System.Drawing.Rectangle bounds, bool invertedX, bool invertedY, Domain toXDomain, Domain toYDomain, bool pixelInterpolation, out double xData, out double yData, out double zData, out int xIndex, out int yIndex)
        {
            xIndex = yIndex = -1;
            xData = yData = zData = double.NaN;
            Domain XDomain, YDomain;
            InitializeDomain(bounds, invertedX, invertedY, out XDomain, out YDomain);
            // The cache is used only when the point lies inside the bounds and the domains are
            // unchanged; otherwise the full unclipped data is mapped here without updating the
            // cache.
            bool contained = RectangleInternal.Contains(bounds, point);
            // The false argument is passed on to IsDirty's extra parameter, which the
            // cache-filling calls above do not set.
            bool isDirty = IsDirty(toXDomain, toYDomain, XDomain, YDomain, false);
            double[] mappedXData, mappedYData;
            double[,] clippedZData;
            double colorBlockWidth, colorBlockHeight;
            if (!isDirty && contained)
            {
                mappedXData = deviceMappedXData;
                mappedYData = deviceMappedYData;
                clippedZData = deviceClippedZData;
                colorBlockWidth = this.colorBlockWidth;
                colorBlockHeight = this.colorBlockHeight;
            }
            else
            {
                // This fallback maps the full data without clipping, so its indices are already
                // source indices; only the cached path needs the translation further down.
                MapIntensityDataPoints(toXDomain, toYDomain, bounds, invertedX, invertedY, XData, YData, ZData, HistoryCountX, HistoryCountY, out mappedXData, out mappedYData, out clippedZData, false);
                CalculateColorBlockDimensions(toXDomain, toYDomain, XDomain, YDomain, mappedXData, mappedYData, out colorBlockWidth, out colorBlockHeight);
            }

            if (mappedXData.Length == 0 || mappedYData.Length == 0)
                return false;

            double left, right;
            // The hit area reaches half a block past the outer cell centres, because each cell is
            // drawn centred on its value.
            if (!invertedX)
            {
                left = mappedXData[0] - colorBlockWidth / 2;
                right = mappedXData[mappedXData.Length - 1] + colorBlockWidth / 2;
            }
            else
            {
                left = mappedXData[mappedXData.Length - 1] + colorBlockWidth / 2;
                right = mappedXData[0] - colorBlockWidth / 2;
            }

            double top, bottom;
            if (!invertedY)
            {
                // Top is the larger pixel Y here, which matches the positive heights computed from
                // first minus last.
                top = mappedYData[0] + colorBlockHeight / 2;
                bottom = mappedYData[mappedYData.Length - 1] - colorBlockHeight / 2;
            }
            else
            {
                top = mappedYData[mappedYData.Length - 1] - colorBlockHeight / 2; ;
                bottom = mappedYData[0] + colorBlockHeight / 2;
            }

            // The tests are written as negated comparisons so that a NaN edge counts as a miss.
            if (!(point.X >= left) || !(point.X <= right))
            {
                return false;
            }
            if (!(point.Y <= top) || !(point.Y >= bottom))
            {
                return false;
            }

            int xIndex1, xIndex2, yIndex1, yIndex2;
            double alpha = GetWeightAndAdjacentPoints(point.X, mappedXData, invertedX, out xIndex1, out xIndex2);
            // The Y direction is flipped because pixel Y values fall as the index rises when the
            // axis is not inverted.
            double beta = GetWeightAndAdjacentPoints(point.Y, mappedYData, !invertedY, out yIndex1, out yIndex2);
            if (!pixelInterpolation)
            {
                // Nearest-cell selection: a weight of exactly 0.5 goes to the first neighbour.
                xIndex = alpha <= 0.5 ? xIndex1 : xIndex2;
                yIndex = beta <= 0.5 ? yIndex1 : yIndex2;
                zData = clippedZData[xIndex, yIndex];
                // Cached indices refer to the clipped arrays and must be mapped back before XData
                // and YData are read.
                if (!isDirty && contained)
                {
                    xIndex = deviceClippedXIndices[xIndex];
                    yIndex = deviceClippedYIndices[yIndex];
                }
                xData = XData[xIndex];
                yData = YData[yIndex];
            }
            else
            {
                // With interpolation, X and Y are the exact data coordinates of the pixel and not
                // a grid point, and the indices stay at -1.
                double[] testxData = InverseMapSingleArray(XDomain, toXDomain, new double[] { point.X });
                double[] testyData = InverseMapSingleArray(YDomain, toYDomain, new double[] { point.Y });
                xData = testxData[0];
                yData = testyData[0];
                zData = GetInterpolatedPixelValue(alpha, beta, clippedZData, xIndex1, xIndex2, yIndex1, yIndex2);
            }
            return true;
        }

        /// <summary>
        /// Finds an interpolated z value for a point inbetween four given control points on a 2D grid.
        /// </summary>
        /// <param name="alpha">Weight horizontally.</param>
        /// <param name="beta">Weight vertically.</param>
        /// <param name="zData">Density on the 2D grid.</param>
        /// <param name="xIndex1">X-index of first point.</param>
        /// <param name="xIndex2">X-index of second point.</param>
        /// <param name="yIndex1">Y-index of third point.</param>
        /// <param name="yIndex2">Y-index of fourth point.</param>
        /// <returns>Interpolated value.</returns>
        internal static double GetInterpolatedPixelValue(double alpha, double beta, double[,] zData, int xIndex1,
            int xIndex2, int yIndex1, int yIndex2)
        {
            // Bilinear weights that always add up to 1; for example, alpha 0.25 and beta 0.5 give
            // A = 0.375, B = 0.375, C = 0.125 and D = 0.125.
            double A = (1 - alpha) * (1 - beta);
            double B = (1 - alpha) * beta;
            double C = alpha * (1 - beta);
            double D = alpha * beta;
            // A term with zero weight is left out, so a NaN or infinity in a cell that gets no
            // weight does not spoil the result.
            return (A == 0 ? 0 : A * zData[xIndex1, yIndex1])
                             + (B == 0 ? 0 : B * zData[xIndex1, yIndex2])
                             + (C == 0 ? 0 : C * zData[xIndex2, yIndex1])
                             + (D == 0 ? 0 : D * zData[xIndex2, yIndex2]);
        }

        /// <summary>
        /// Gets the weight and the indices of the adjacent points.
        /// </summary>
        /// <param name="coordinate">Coordinate to weight with.</param>
        /// <param name="mappedData">Mapped data.</param>
        /// <param name="reverseDirection">True for reverse weight, false otherwise.</param>
        /// <param name="index1">Index of first point.</param>
        /// <param name="index2">Index of second point.</param>
        /// <returns>Weight of coordinate between points.</returns>
        internal static double GetWeightAndAdjacentPoints(double coordinate, double[] mappedData, bool reverseDirection,
            out int index1, out int index2)
        {
            index1 = 0;
            index2 = 0;
            // Fewer than two points cannot form an interval, so weight 0 with both indices 0 picks
            // the single cell.
            if (mappedData.Length < 2)
                return 0;
            if (!reverseDirection)
            {
                // Coordinates beyond either end are clamped to the end cell, with a weight of 0 or
                // 1 and the same index on both sides.
                if (coordinate <= mappedData[0])
                {
                    index1 = 0;
                    index2 = 0;
                    return 0;
                }
                if (coordinate >= mappedData[mappedData.Length - 1])
                {
                    index1 = mappedData.Length - 1;
                    index2 = mappedData.Length - 1;
                    return 1;
                }
                // The search is linear from the start, so with repeated values the first matching
                // interval wins.
                for (int i = 0; i < mappedData.Length - 1; ++i)
                {
                    if (mappedData[i] <= coordinate && mappedData[i + 1] >= coordinate)
                    {
                        index1 = i;
                        index2 = i + 1;
                        break;
                    }
                }
                // If two neighbouring values are equal, the division by zero makes this NaN or
                // infinite.
                return (coordinate - mappedData[index1]) / (mappedData[index2] - mappedData[index1]);
            }
            else
            {
                if (coordinate <= mappedData[mappedData.Length - 1])
                {
                    index1 = mappedData.Length - 1;
                    index2 = mappedData.Length - 1;
                    return 0;
                }
                if (coordinate >= mappedData[0])
                {
                    index1 = 0;
                    index2 = 0;
                    return 1;
                }
                // For descending data, index1 is the higher index, so the weight still runs from 0
                // at index1 to 1 at index2.
                for (int i = mappedData.Length - 1; i > 0; --i)
                {
                    if (mappedData[i] <= coordinate && mappedData[i - 1] >= coordinate)
                    {
                        index1 = i;
                        index2 = i - 1;
                        break;
                    }
                }
                return (coordinate - mappedData[index1]) / (mappedData[index2] - mappedData[index1]);
            }
        }

        /// <summary>
        /// Tries to get the Z value for a given X and Y value.
        /// </summary>
        /// <param name="xValue">X value.</param>
        /// <param name="yValue">Y value.</param>
        /// <param name="xData">X data.</param>
        /// <param name="yData">Y data.</param>
        /// <param name="zData">Z data.</param>
        /// <param name="pixelInterpolation">Whether to use pixel interpolation or not.</param>
        /// <param name="zValue">Z value.</param>
        /// <returns>True if the value can be determined, false otherwise.</returns>
        public bool TryGetZValue(double xValue, double yValue, double[] xData, double[] yData, double[,] zData, bool pixelInterpolation, out double zValue)
        {
            zValue = double.NaN;
            // The last value is read with HistoryCountX instead of xData.Length, so xData must
            // hold at least that many entries.
            if (xData.Length == 0 || xValue < xData[0] - (XIncrement / 2) || xValue > xData[HistoryCountX - 1] + (XIncrement / 2))
            {
                return false;
            }
            if (yData.Length == 0 || yValue < yData[0] - (YIncrement / 2) || yValue > yData[HistoryCountY - 1] + (YIncrement / 2))
            {
                return false;
            }
            int xIndex1, xIndex2, yIndex1, yIndex2;
            // This compares raw data values rather than pixels, so X and Y are taken as ascending.
            double alpha = GetWeightAndAdjacentPoints(xValue, xData, false, out xIndex1, out xIndex2);
            double beta = GetWeightAndAdjacentPoints(yValue, yData, false, out yIndex1, out yIndex2);
            if (!pixelInterpolation)
            {
                int xIndex = alpha <= 0.5 ? xIndex1 : xIndex2;
                int yIndex = beta <= 0.5 ? yIndex1 : yIndex2;
                zValue = zData[xIndex, yIndex];
            }
            else
            {
                zValue = GetInterpolatedPixelValue(alpha, beta, zData, xIndex1, xIndex2, yIndex1, yIndex2);
            }
            return true;
        }

        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <param name="xyDataProvider">Original object.</param>
        /// <returns>Cloned object.</returns>
        protected override XYDeviceDataManager CreateClone(IXYDataProvider xyDataProvider)
        {
            // A provider that is not an IIntensityDataProvider becomes null here, and the
            // constructor then fails when it reads the history counts.
            return new IntensityDeviceDataManager(xyDataProvider as IIntensityDataProvider);
        }

        /// <summary>
        /// 2D array of z data.
        /// </summary>
        protected double[,] ZData
        {
            get
            {
                return intensityDataProvider.ZData;
            }
        }

        /// <summary>
        /// Number of horizontal intensity data.
        /// </summary>
        protected int HistoryCountX
        {
            get
            {
                return intensityDataProvider.HistoryCountX;
            }
        }

        /// <summary>
        /// Number of vertical intensity data.
        /// </summary>
        protected int HistoryCountY
        {
            get
            {
                return intensityDataProvider.HistoryCountY;
            }
        }

        /// <summary>
        /// Horizontal resolution.
        /// </summary>
        protected double XIncrement
        {
            get
            {
                return intensityDataProvider.XIncrement;
            } 
        }

        /// <summary>
        /// Vertical resolution.
        /// </summary>
        protected double YIncrement
        {
            get
            {
                return intensityDataProvider.YIncrement;
            }
        }
    }
}

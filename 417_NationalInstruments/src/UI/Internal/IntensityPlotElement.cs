/*
 * Stores intensity data (a z value for each x and y sample pair) for a Cartesian plot, draws it as
 * colored cells, and handles hit testing, tooltips, serialization and cloning. An
 * IntensityDataManager holds the raw arrays, increments, extremes and history. An
 * IntensityDeviceDataManager built over it maps that data to pixels using the axes' data domains
 * and inversion flags, and this element forwards most queries to one of the two. Drawing first
 * maps the data to pixel sample positions and gets the signed pixel size of one cell. It then
 * fills one rectangle per cell, skipping cells when they are smaller than a pixel, or colors each
 * pixel from neighboring cells when PixelInterpolation is on, taking every color from the color
 * scale. Mapping, block sizing, inverse mapping and hit testing return empty arrays, zeros or NaN
 * while IsValidState is false.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// The plot element responsible for plotting and interacting
    /// with intensity plots.
    /// </summary>
    internal class IntensityPlotElement : CartesianPlotElement, IXYZFormatProvider
    {
        #region Property Keys

        /// <summary>
        /// Each key names its property in OnPropertyChanged notifications. ShouldSerializeValue and
        /// ResetValue compare the incoming object by reference against these static instances, so
        /// only these exact objects are recognized.
        /// </summary>
        public static readonly PropertyKey PropertyColorScale =
            new PropertyKey("ColorScale");

        public static readonly PropertyKey PropertyCanScaleColorScale =
            new PropertyKey("CanScaleColorScale");

        public static readonly PropertyKey PropertyDefaultXStart =
            new PropertyKey("DefaultXStart");

        public static readonly PropertyKey PropertyDefaultYStart =
            new PropertyKey("DefaultYStart");

        public static readonly PropertyKey PropertyDefaultXIncrement =
            new PropertyKey("DefaultXIncrement");

        public static readonly PropertyKey PropertyDefaultYIncrement =
            new PropertyKey("DefaultYIncrement");

        public static readonly PropertyKey PropertyToolTipZFormat =
            new PropertyKey("ToolTipZFormat");

        public static readonly PropertyKey PropertyHistoryCapacityX =
            new PropertyKey("HistoryCapacityX");

        public static readonly PropertyKey PropertyHistoryCapacityY =
            new PropertyKey("HistoryCapacityY");

        public static readonly PropertyKey PropertyPixelInterpolation =
            new PropertyKey("PixelInterpolation");

        #endregion

        #region Constants

        /// <summary>
        /// Each default is both the value the constructor assigns and the baseline
        /// ShouldSerializeValue compares against, so changing a constant also changes which values
        /// are reported as modified and what ResetValue restores.
        /// </summary>
        public const bool DefaultCanScaleColorScale = true;

        private const double DefaultDefaultXStart                   = 0.0;

        private const double DefaultDefaultYStart                   = 0.0;

        private const double DefaultDefaultXIncrement               = 1.0;

        private const double DefaultDefaultYIncrement               = 1.0;

        /// <summary>
        /// The history capacity defaults go through the HistoryCapacityX and HistoryCapacityY
        /// setters into intensityDataManager, because this class keeps no fields for them.
        /// </summary>
        private const int DefaultHistoryCapacityX                   = 100;

        private const int DefaultHistoryCapacityY                   = 100;

        private const bool DefaultPixelInterpolation                = false;

        #endregion

        #region Static Variables

        /// <summary>
        /// The "no color scale" value, which is null. ColorScale starts as this, ResetValue
        /// restores it, ShouldSerializeValue treats any other reference as modified, and CopyTo
        /// gives it to every clone.
        /// </summary>
        private static readonly ColorScaleElement NullColorScaleElement = null;

        #endregion

        #region Instance Varaibles

        /// <summary>
        /// Supplies the color for each z value. MapColor uses it only while IsValidColorScale holds
        /// and otherwise returns Color.Empty.
        /// </summary>
        private ColorScaleElement colorScaleElement;

        private bool canScaleColorScale;

        /// <summary>
        /// Holds the raw x, y and z data, their extremes and increments, and the history capacities
        /// and counts. The data properties forward to it, and its PlotDataChanged and DataCleared
        /// events are relayed by this element's handlers.
        /// </summary>
        private IntensityDataManager intensityDataManager;

        /// <summary>
        /// Created over intensityDataManager in CreateDeviceDataManager. Everything that needs
        /// pixel bounds goes through it: mapping, inverse mapping, clipping, cell sizing, dirty
        /// checks, hit testing and z lookup.
        /// </summary>
        private IntensityDeviceDataManager intensityDeviceDataManager;

        /// <summary>
        /// Assigned only by CreateToolTipFormatter or CloneToolTipFormatter. ToolTipZFormat,
        /// ShouldSerializeValue, ResetValue and FormatDataToolTip dereference it, so one of those
        /// two methods must have run before them.
        /// </summary>
        private XYZDataFormatter xyzToolTipFormatter;

        /// <summary>
        /// The four default start and increment values are read only by the Plot, PlotXAppend,
        /// PlotYAppend and CopyIntensityData overloads that take no start or increment arguments.
        /// </summary>
        private double defaultXStart;

        private double defaultYStart;

        private double defaultXIncrement;

        private double defaultYIncrement;

        /// <summary>
        /// Chooses the per-pixel renderer in DrawIntensityPlot. It is also the interpolation flag
        /// that TryGetZValue and HitTestForToolTip pass to the device data manager.
        /// </summary>
        private bool pixelInterpolation;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an element whose parent is ControlElement.Empty, forwarding obj unchanged.
        /// </summary>
        public IntensityPlotElement(object obj)
            : this(ControlElement.Empty, obj)
        {
        }

        public IntensityPlotElement(ControlElement parent, object obj)
            : base(parent, obj)
        {
            DrawPhases = DrawPhases.Foreground;
            colorScaleElement = NullColorScaleElement;
            canScaleColorScale = DefaultCanScaleColorScale;
            defaultXStart = DefaultDefaultXStart;
            defaultXIncrement = DefaultDefaultXIncrement;
            defaultYStart = DefaultDefaultYStart;
            defaultYIncrement = DefaultDefaultYIncrement;
            pixelInterpolation = DefaultPixelInterpolation;
            // The setters store these values in intensityDataManager. They raise appearance and
            // property notifications only when the value differs from what the manager already
            // reports.
            HistoryCapacityX = DefaultHistoryCapacityX;
            HistoryCapacityY = DefaultHistoryCapacityY;
            // These subscriptions dereference intensityDataManager, which this class assigns only
            // in CreateDataManager, CreateDeviceDataManager and CloneDataManager, so one of them
            // must have run before this point. Dispose detaches the same two handlers.
            intensityDataManager.PlotDataChanged += 
                IntensityDataManagerPlotDataChanged;
            intensityDataManager.DataCleared += 
                IntensityDataManagerDataCleared;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Every cell color comes from the color scale through MapColor, so a new scale raises
        /// OnAppearanceChanged. Assigning the reference already held does nothing.
        /// </summary>
        public ColorScaleElement ColorScale
        {
            get
            {
                return colorScaleElement;
            }
            set
            {
                if (colorScaleElement != value)
                {
                    colorScaleElement = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyColorScale);
                }
            }
        }

        /// <summary>
        /// Raises only a property notification, without OnAppearanceChanged, so changing it does
        /// not by itself trigger a redraw.
        /// </summary>
        public bool CanScaleColorScale
        {
            get
            {
                return canScaleColorScale;
            }
            set
            {
                if (canScaleColorScale != value)
                {
                    canScaleColorScale = value;
                    OnPropertyChanged(PropertyCanScaleColorScale);
                }
            }
        }

        /// <summary>
        /// XData, YData, ZData, the extremes, the increments and the history counts are all
        /// returned straight from intensityDataManager. The GetXData, GetYData and GetZData methods
        /// further down are the ones documented as returning copies.
        /// </summary>
        public override double[] XData
        {
            get
            {
                return intensityDataManager.XData;
            }
        }

        public override double[] YData
        {
            get
            {
                return intensityDataManager.YData;
            }
        }

        public double[,] ZData
        {
            get
            {
                return intensityDataManager.ZData;
            }
        }

        public override double XDataMinimum
        {
            get
            {
                return intensityDataManager.XDataMinimum;
            }
        }

        public override double XDataMaximum
        {
            get
            {
                return intensityDataManager.XDataMaximum;
            }
        }

        public override double YDataMinimum
        {
            get
            {
                return intensityDataManager.YDataMinimum;
            }
        }

        public override double YDataMaximum
        {
            get
            {
                return intensityDataManager.YDataMaximum;
            }
        }

        public double ZDataMinimum
        {
            get
            {
                return intensityDataManager.ZDataMinimum;
            }
        }

        public double ZDataMaximum
        {
            get
            {
                return intensityDataManager.ZDataMaximum;
            }
        }

        public double XIncrement
        {
            get
            {
                return intensityDataManager.XIncrement;
            }
        }

        public double YIncrement
        {
            get
            {
                return intensityDataManager.YIncrement;
            }
        }

        /// <summary>
        /// The change check reads the getter, so it compares against the manager's current capacity
        /// rather than a value cached here.
        /// </summary>
        public int HistoryCapacityX
        {
            get
            {
                return intensityDataManager.HistoryCapacityX;
            }
            set
            {
                if (HistoryCapacityX != value)
                {
                    intensityDataManager.HistoryCapacityX = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyHistoryCapacityX);
                }
            }
        }

        public int HistoryCapacityY
        {
            get
            {
                return intensityDataManager.HistoryCapacityY;
            }
            set
            {
                if (HistoryCapacityY != value)
                {
                    intensityDataManager.HistoryCapacityY = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyHistoryCapacityY);
                }
            }
        }

        /// <summary>
        /// The getter reports the manager's HistoryCapacity, but the setter discards its value.
        /// Capacity changes only per axis, through HistoryCapacityX and HistoryCapacityY.
        /// </summary>
        public override int HistoryCapacity
        {
            get
            {
                return intensityDataManager.HistoryCapacity;
            }
            set
            {
                // Do nothing
            }
        }

        public int HistoryCountX
        {
            get
            {
                return intensityDataManager.HistoryCountX;
            }
        }

        public int HistoryCountY
        {
            get
            {
                return intensityDataManager.HistoryCountY;
            }
        }

        public override int HistoryCount
        {
            get
            {
                return intensityDataManager.HistoryCount;
            }
        }

        /// <summary>
        /// The format is stored in xyzToolTipFormatter, not in a field here. The setter raises no
        /// appearance change, because the format only affects tooltip text.
        /// </summary>
        public FormatString ToolTipZFormat
        {
            get
            {
                return xyzToolTipFormatter.ZFormat;
            }
            set
            {
                if (ToolTipZFormat != value)
                {
                    xyzToolTipFormatter.ZFormat = value;
                    OnPropertyChanged(PropertyToolTipZFormat);
                }
            }
        }

        /// <summary>
        /// Raises OnAppearanceChanged even though, in this class, the value is read only by later
        /// Plot calls that omit a start or increment.
        /// </summary>
        public double DefaultXStart
        {
            get
            {
                return defaultXStart;
            }
            set
            {
                if (defaultXStart != value)
                {
                    defaultXStart = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyDefaultXStart);
                }
            }
        }

        public double DefaultXIncrement
        {
            get
            {
                return defaultXIncrement;
            }
            set
            {
                if (defaultXIncrement != value)
                {
                    defaultXIncrement = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyDefaultXIncrement);
                }
            }
        }

        public double DefaultYStart
        {
            get
            {
                return defaultYStart;
            }
            set
            {
                if (defaultYStart != value)
                {
                    defaultYStart = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyDefaultYStart);
                }
            }
        }

        public double DefaultYIncrement
        {
            get
            {
                return defaultYIncrement;
            }
            set
            {
                if (defaultYIncrement != value)
                {
                    defaultYIncrement = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyDefaultYIncrement);
                }
            }
        }

        /// <summary>
        /// Switching renderer changes how every pixel is produced, so the setter raises an
        /// appearance change as well as the property notification.
        /// </summary>
        public bool PixelInterpolation
        {
            get
            {
                return pixelInterpolation;
            }
            set
            {
                if (pixelInterpolation != value)
                {
                    pixelInterpolation = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyPixelInterpolation);
                }
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns true only when the property differs from its default. Keys are tested in order
        /// and the first match returns. For example, a DefaultXIncrement of 2.0 against the default
        /// 1.0 gives true. Unrecognized keys go to the base class.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyColorScale)
            {
                // This is a reference comparison against null, so any assigned color scale counts
                // as a non-default value.
                return (ColorScale != NullColorScaleElement); 
            }
            if (propertyKey == PropertyCanScaleColorScale)
            {
                return (CanScaleColorScale != DefaultCanScaleColorScale);
            }
            if (propertyKey == PropertyToolTipZFormat)
            {
                // Only the formatter knows the z format's default, so the decision is left to it.
                return xyzToolTipFormatter.ShouldSerializeZFormat();
            }
            if (propertyKey == PropertyDefaultXStart)
            {
                return DefaultXStart != DefaultDefaultXStart;
            }
            if (propertyKey == PropertyDefaultXIncrement)
            {
                return DefaultXIncrement != DefaultDefaultXIncrement;
            }
            if (propertyKey == PropertyDefaultYStart)
            {
                return DefaultYStart != DefaultDefaultYStart;
            }
            if (propertyKey == PropertyDefaultYIncrement)
            {
                return DefaultYIncrement != DefaultDefaultYIncrement;
            }
            if (propertyKey == PropertyHistoryCapacityX)
            {
                return HistoryCapacityX != DefaultHistoryCapacityX;
            }
            if (propertyKey == PropertyHistoryCapacityY)
            {
                return HistoryCapacityY != DefaultHistoryCapacityY;
            }
            if (propertyKey == PropertyPixelInterpolation)
            {
                return PixelInterpolation != DefaultPixelInterpolation;
            }

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Mirrors ShouldSerializeValue. Most resets go through the public setters, so the usual
        /// notifications fire only when the value actually changes. Unrecognized keys go to the
        /// base class.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyColorScale)
            {
                ColorScale = NullColorScaleElement;
            }
            else if (propertyKey == PropertyCanScaleColorScale)
            {
                CanScaleColorScale = DefaultCanScaleColorScale;
            }
            else if (propertyKey == PropertyDefaultXStart)
            {
                DefaultXStart = DefaultDefaultXStart;
            }
            else if (propertyKey == PropertyDefaultXIncrement)
            {
                DefaultXIncrement = DefaultDefaultXIncrement;
            }
            else if (propertyKey == PropertyDefaultYStart)
            {
                DefaultYStart = DefaultDefaultYStart;
            }
            else if (propertyKey == PropertyDefaultYIncrement)
            {
                DefaultYIncrement = DefaultDefaultYIncrement;
            }
            else if (propertyKey == PropertyToolTipZFormat)
            {
                // This reset calls the formatter directly instead of the ToolTipZFormat setter, so
                // no PropertyToolTipZFormat notification is raised from here.
                xyzToolTipFormatter.ResetZFormat();
            }
            else if (propertyKey == PropertyHistoryCapacityX)
            {
                HistoryCapacityX = DefaultHistoryCapacityX;
            }
            else if (propertyKey == PropertyHistoryCapacityY)
            {
                HistoryCapacityY = DefaultHistoryCapacityY;
            }
            else if (propertyKey == PropertyPixelInterpolation)
            {
                PixelInterpolation = DefaultPixelInterpolation;
            }
            else
            {
                base.ResetValue(propertyKey);
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Maps the data into args.Bounds and then draws it. In an invalid state the mapping yields
        /// empty arrays, and DrawIntensityPlot then returns without drawing.
        /// </summary>
        protected override void DrawPlot(ComponentDrawArgsInternal args)
        {
            if (DesignMode)
            {
                // We sample data only if in design mode
                // Otherwise, sample data may be mixed with real data if a 
                // real data is rendered before, during or after this plot is rendered
                GenerateSampleData();
            }

            Graphics graphics = args.Graphics;
            Rectangle plotBounds = args.Bounds;

            double[] mappedXData;
            double[] mappedYData;
            double[,] mappedClippedZData;
            // Produces one pixel position per x sample and per y sample, together with the z array
            // that goes with them. The renderers index that array as [xIndex, yIndex], in the same
            // order as these arrays.
            MapIntensityData(
                plotBounds,
                out mappedXData,
                out mappedYData,
                out mappedClippedZData
                );

            DrawIntensityPlot(
                graphics,
                plotBounds,
                mappedClippedZData,
                mappedXData,
                mappedYData    
                );
        }

        /// <summary>
        /// Hands the device manager the current axis data domains, plot bounds and inversion flags,
        /// and returns its answer unchanged.
        /// </summary>
        protected override bool IsDeviceDataDirty(Rectangle bounds)
        {
            return
                intensityDeviceDataManager.IsDataDirty(
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted
                    );
        }

        /// <summary>
        /// Draws nothing when there are no samples or a cell has zero size. Otherwise it picks one
        /// of the two renderers using the same signed cell size.
        /// </summary>
        private void DrawIntensityPlot(
            Graphics graphics,
            Rectangle plotBounds,
            double[,] mappedClippedZData,
            double[] mappedXData,
            double[] mappedYData)
        {
            // Without x or y samples there are no cells to draw. This is also what
            // MapIntensityData returns in an invalid state.
            if ((mappedXData.Length == 0) ||
                (mappedYData.Length == 0))
            {
                return;
            }

            double width;
            double height;
            // The width and height are the signed pixel sizes of one data cell along x and y. Both
            // are zero in an invalid state, which stops drawing at the next check.
            GetColorBlockDimensions(
                plotBounds,
                out width,
                out height);
            
            if (width == 0.0 ||
                0.0 == height)
            {
                return;
            }

            // A 1 by 1 z array always uses the scaled renderer, even when PixelInterpolation is
            // on. Any other shape follows the PixelInterpolation setting.
            if (!PixelInterpolation ||
                mappedClippedZData.Length == 1
                )
            {
                DrawScaledIntensityPlot(
                    graphics,
                    plotBounds,
                    mappedClippedZData,
                    mappedXData,
                    mappedYData,
                    width,
                    height); 
            }
            else
            {
                DrawInterpolatedIntensityPlot(
                    graphics,
                    plotBounds,
                    mappedClippedZData,
                    mappedXData,
                    mappedYData,
                    width,
                    height);
            }
        }

        /// <summary>
        /// Fills one axis-aligned rectangle per drawn cell, colored by MapColor of that cell's z
        /// value. The rectangles step by the signed cell size, so the sign of width and height
        /// decides which way the columns and rows advance.
        /// </summary>
        private void DrawScaledIntensityPlot(
            Graphics graphics,
            Rectangle plotBounds,
            double[,] mappedClippedZData,
            double[] mappedXData,
            double[] mappedYData,
            double width,
            double height)
        {
            double absWidth = Math.Abs(width);
            double absHeight = Math.Abs(height);
            // The number of data indices each drawn rectangle advances along its axis. The value
            // 1.0 gives every cell its own rectangle.
            double xRectSerial = 1.0;
            double yRectSerial = 1.0;
            // Simple non-interpolated render
            // Determine the rect that gets drawn for each element
            if (absWidth < 1.0)
            {
                // Forces the magnitude to one pixel but keeps the sign, so the stepping direction
                // is unchanged.
                width = ((width < 0.0) ? -1 : 1);
                xRectSerial = 1.0/absWidth;
                absWidth = 1.0;
            }

            // Applies the same one-pixel floor and index skipping along y, using yRectSerial.
            if (absHeight < 1.0)
            {
                height = ((height < 0.0) ? -1 : 1);
                yRectSerial = 1.0/absHeight;
                absHeight = 1.0;
            }

            // We wish to place each rect to be drawn such that it is centered on the data's
            // given mapped point on the x axis. Compute the X and Y pixels where to draw the rect
            // so that it is centered.
            double xPixel;
            // For ordinary sizes the first rectangle is centered on the first sample's pixel.
            // Sizes at or above GraphicsInternal.MaxValue go through GetRectArguments instead,
            // which returns a size no larger than the plot span.
            if (absWidth < GraphicsInternal.MaxValue)
            {
                xPixel = (mappedXData[0] - absWidth/2);
            }
            else
            {
                GetRectArguments(mappedXData, plotBounds.Left, plotBounds.Right, width, out xPixel,
                                 out width);
            }

            double yPixel;
            if (absHeight < GraphicsInternal.MaxValue)
            {
                yPixel = (mappedYData[0] - absHeight/2);
            }
            else
            {
                // The sign is flipped before and after the call. The drawing loop moves through
                // rows by subtracting height, while GetRectArguments receives Top and Bottom as an
                // increasing minimum and maximum.
                height = -height;
                GetRectArguments(mappedYData, plotBounds.Top, plotBounds.Bottom, height, out yPixel,
                                 out height);
                height = -height;
            }

            float xPixelFloat = (float) xPixel;
            float yPixelFloat = (float) yPixel;
            float widthFloat = (float) width;
            float heightFloat = (float) height;
            float absWidthFloat = Math.Abs(widthFloat);
            float absHeightFloat = Math.Abs(heightFloat);
            // A single brush is reused for every cell, with only its color changing, and the using
            // block disposes it after the last rectangle.
            using (SolidBrush brush = new SolidBrush(Color.Empty))
            {
                float xCoord = xPixelFloat;
                int xIndex = 0;
                int nextXIndex;
                double dataSerialX = 0.0;
                double nextSerialX;
                while (xIndex < mappedXData.Length)
                {
                    // Compute the indices of the in data arrays
                    nextSerialX = dataSerialX + xRectSerial;
                    // The next column's index is computed before the inner loop but applied after
                    // it, so every row of this column reads the same xIndex.
                    nextXIndex = (int) Math.Round(nextSerialX);

                    float yCoord = yPixelFloat;
                    int yIndex = 0;
                    double dataSerialY = 0.0;
                    while (yIndex < mappedYData.Length)
                    {
                        // The rectangle always gets positive sizes. Direction comes only from
                        // adding widthFloat to xCoord and subtracting heightFloat from yCoord.
                        RectangleF rect = new RectangleF(xCoord, yCoord, absWidthFloat, absHeightFloat);
                        brush.Color = MapColor(mappedClippedZData[xIndex, yIndex]);
                        graphics.FillRectangle(brush, rect);
                        yCoord -= heightFloat;
                        dataSerialY += yRectSerial;
                        // Like x, the y index comes from rounding the accumulated serial. The loop
                        // ends once the index reaches the length of mappedYData.
                        yIndex = (int) Math.Round(dataSerialY);
                    }

                    xCoord += widthFloat;
                    dataSerialX += xRectSerial;
                    xIndex = nextXIndex;
                }
            }
        }

        /// <summary>
        /// Places the first rectangle for cells too large to draw at their real size, returning its
        /// start position and a signed size no larger than the plot span. The boundary between the
        /// first and second cells stays at its true pixel position, so two rectangles of this size
        /// cover the visible plot.
        /// </summary>
        private static void GetRectArguments(double[] mappedData, int plotMin, int plotMax, double dataRectSize, 
            out double plotRectPosition, out double plotRectSize)
        {
            int dataRectSign = ((dataRectSize < 0) ? -1 : 1);
            double dataRectAbsSize, dataRectEnd;
            // With one sample, the rectangle is centered on it and clipped to plotMin..plotMax.
            // For example, a sample at 10 with size 40 in a 0..100 plot starts at -10, which is
            // clipped to 0, and ends at 30, so the size is 30 with the sign of dataRectSize.
            if (mappedData.Length == 1)
            {
                dataRectAbsSize = Math.Abs(dataRectSize);
                plotRectPosition = mappedData[0] - dataRectAbsSize / 2;
                dataRectEnd = mappedData[0] + dataRectAbsSize / 2;
                // Check if first rect falls off the end
                if (plotRectPosition < plotMin)
                {
                    plotRectPosition = plotMin;
                }

                // Check if the second falls off the end
                if (dataRectEnd > plotMax)
                {
                    dataRectEnd = plotMax;
                }

                plotRectSize = dataRectSign * (dataRectEnd - plotRectPosition);
                return;
            }

            // The midpoint of the first two samples is the boundary between the first and second
            // cells. The plot span is measured from plotMin to plotMax.
            double mappedThreshold = (mappedData[0] + mappedData[1]) / 2;
            float plotRectAbsSize = plotMax - plotMin;
            // Check if the first rect is even visible
            if (mappedThreshold < plotMin)
            {
                plotRectSize = dataRectSign * plotRectAbsSize;

                if (dataRectSign > 0)
                {
                    plotRectPosition = plotMin - plotRectSize;
                }
                else
                {
                    plotRectPosition = plotMin;
                }

                return;
            }

            // Check if the rect is even visible
            if (mappedThreshold > plotMax)
            {
                plotRectSize = dataRectSign * plotRectAbsSize;
                if (dataRectSign > 0)
                {
                    plotRectPosition = plotMin;
                }
                else
                {
                    plotRectPosition = plotMin - plotRectSize;
                }

                return;
            }

            // Must subdivide
            double bottomRectAbsSize = mappedThreshold - plotMin;
            double topRectAbsSize = plotMax - mappedThreshold;
            // If the part before the boundary is larger, a positive size starts at plotMin and
            // ends exactly at the boundary. A negative size starts at plotMax minus the top part,
            // which is the boundary itself.
            if (bottomRectAbsSize > topRectAbsSize)
            {
                plotRectSize = dataRectSign * bottomRectAbsSize;
                
                if (dataRectSign > 0)
                {
                    plotRectPosition = plotMin;
                }
                else
                {
                    plotRectPosition = plotMax - topRectAbsSize;
                }
                
                return;
            }

            // Top was bigger
            plotRectSize = dataRectSign * topRectAbsSize;
            double bottomOverlap = topRectAbsSize - bottomRectAbsSize;
            
            if (dataRectSign > 0)
            {
                plotRectPosition = plotMin - bottomOverlap;
            }
            else
            {
                plotRectPosition = plotMax - topRectAbsSize;
            }
        }

        /// <summary>
        /// Colors each pixel separately. The color comes from MapColor of a value that the device
        /// data manager interpolates from the cells next to that pixel, using a weight along each
        /// axis.
        /// </summary>
        private void DrawInterpolatedIntensityPlot(
            Graphics graphics,
            Rectangle plotBounds,
            double[,] mappedClippedZData,
            double[] mappedXData,
            double[] mappedYData,
            double width,
            double height)
        {
            // The drawn extent runs half a cell beyond the outermost samples on each side. Axis
            // inversion swaps which end sample lies at the low pixel end.
            double xMin;
            double xMax;
            if (this.XAxis.Inverted == false)
            {
                xMin = mappedXData[0] - (width/2);
                xMax = mappedXData[mappedXData.Length - 1] + (width/2);
            }
            else
            {
                xMin = mappedXData[mappedXData.Length - 1] + (width/2);
                xMax = mappedXData[0] - (width/2);
            }

            double yMin;
            double yMax;
            if (this.YAxis.Inverted == false)
            {
                yMax = mappedYData[0] + (height/2);
                yMin = mappedYData[mappedYData.Length - 1] - (height/2);
            }
            else
            {
                yMax = mappedYData[mappedYData.Length - 1] - (height/2);
                yMin = mappedYData[0] + (height/2);
            }

            // Clamps the extent to the plot. Right - 1 and Bottom - 1 are the last pixel column
            // and row inside the bounds.
            xMin = (xMin > plotBounds.Left) ? xMin : plotBounds.Left;
            xMax = (xMax < (plotBounds.Right - 1)) ? xMax : (plotBounds.Right - 1);
            yMax = (yMax < (plotBounds.Bottom - 1)) ? yMax : (plotBounds.Bottom - 1);
            yMin = (yMin > plotBounds.Top) ? yMin : plotBounds.Top;

            using (SolidBrush brush = new SolidBrush(Color.Empty))
            {
                // Steps one pixel at a time from xMin, which may be fractional. The (int) casts
                // below truncate each step to a pixel.
                for (double x = xMin; x <= xMax; x++)
                {
                    int leftIndex, rightIndex;
                    // The x weight and the two neighboring x indices are computed once per column
                    // and reused for every pixel in it.
                    double leftWeight = 
                        IntensityDeviceDataManager.GetWeightAndAdjacentPoints(x, 
                        mappedXData, this.XAxis.Inverted, out leftIndex, out rightIndex);
                    for (double y = yMax; y >= yMin; y--)
                    {
                        int topIndex, bottomIndex;
                        // The y search receives the opposite of YAxis.Inverted, while the x search
                        // above receives XAxis.Inverted unchanged.
                        double topWeight = IntensityDeviceDataManager.GetWeightAndAdjacentPoints(y, mappedYData, 
                            !this.YAxis.Inverted, out topIndex, out bottomIndex);

                        double interpolatedPixelValue = IntensityDeviceDataManager.GetInterpolatedPixelValue(
                            leftWeight,
                            topWeight,
                            mappedClippedZData,
                            leftIndex,
                            rightIndex,
                            topIndex,
                            bottomIndex
                        );
                        Color c = MapColor(interpolatedPixelValue);

                        // With SmoothUpdates on, the color is written into Bitmap at the truncated
                        // pixel. Otherwise a 1 by 1 rectangle is filled on graphics.
                        if (SmoothUpdates)
                        {
                            Bitmap.SetPixel((int)x, (int)y, c);
                        }
                        else
                        {
                            RectangleF rect = new RectangleF((float)x, (float)y, 1, 1);
                            brush.Color = c;
                            graphics.FillRectangle(brush, rect);
                        }
                    }
                }
            }
        }

        #endregion

        #region Mapping

        /// <summary>
        /// Returns Color.Empty whenever IsValidColorScale is false, and every renderer here fills
        /// with whatever this returns.
        /// </summary>
        public Color MapColor(double value)
        {
            if (IsValidColorScale)
            {
                return ColorScale.GetColor(value);
            }
            else
            {
                return Color.Empty;
            }
        }

        /// <summary>
        /// A color scale counts as valid only if it is set and has the same Owner as this element.
        /// A scale with a different owner is treated the same as having no scale.
        /// </summary>
        protected bool IsValidColorScale
        {
            get
            {
                return (ColorScale != null && Owner == ColorScale.Owner);
            }
        }

        /// <summary>
        /// Returns empty arrays in an invalid state, and DrawIntensityPlot treats that as nothing
        /// to draw.
        /// </summary>
        public void MapIntensityData(
            Rectangle bounds,
            out double[] mappedXData,
            out double[] mappedYData,
            out double[,] clippedZData)
        {
            if (IsValidState)
            {
                intensityDeviceDataManager.MapIntensityData(
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted,
                    out mappedXData,
                    out mappedYData,
                    out clippedZData
                    );
            }
            else
            {
                mappedXData = new double[0];
                mappedYData = new double[0];
                clippedZData = new double[0, 0];
            }
        }

        /// <summary>
        /// This mapping considers the z axis.
        /// </summary>
        public void MapIntensityDataPoints(
            Rectangle bounds,
            double[] xData,
            double[] yData,
            double[,] zData,
            out double[] mappedXData,
            out double[] mappedYData,
            out double[,] clippedZData,
            bool clipData
            )
        {
            // Unlike MapIntensityData, this has no IsValidState check and maps the arrays the
            // caller supplies. Their lengths are passed as the x and y counts to map.
            intensityDeviceDataManager.MapIntensityDataPoints(
                this.XAxis.DataDomain,
                this.YAxis.DataDomain,
                bounds,
                this.XAxis.Inverted,
                this.YAxis.Inverted, 
                xData,
                yData,
                zData,
                xData.Length,
                yData.Length,
                out mappedXData,
                out mappedYData,
                out clippedZData,
                clipData);
        }

        /// <summary>
        /// This mapping does not need to consider the z axis.
        /// </summary>
        public void MapIntensityDataPoint(
            Rectangle bounds,
            double xData,
            double yData,
            out double mappedXData,
            out double mappedYData
            )
        {
            // Wraps the single coordinates in one-element arrays with a 1 by 1 zeroed z array,
            // passes clipData false, and reads element 0 of each mapped array.
            double[] xArray = new double[] { xData };
            double[] yArray = new double[] { yData };
            double[,] zArray = new double[xArray.Length, yArray.Length];
            double[] mappedXDataArray;
            double[] mappedYDataArray;
            double[,] mappedClippedZDataArray;
            MapIntensityDataPoints(
                bounds,
                xArray,
                yArray,
                zArray,
                out mappedXDataArray,
                out mappedYDataArray,
                out mappedClippedZDataArray,
                false
                );
            mappedXData = mappedXDataArray[0];
            mappedYData = mappedYDataArray[0];
        }

        /// <summary>
        /// This mapping does not need to consider the z axis.
        /// </summary>
        public PointF MapIntensityDataPoint(
            Rectangle bounds,
            double xData,
            double yData)
        {
            // Returns the same mapping as a PointF, narrowing both coordinates to float.
            double xMapped;
            double yMapped;
            MapIntensityDataPoint(
                bounds,
                xData,
                yData,
                out xMapped,
                out yMapped
                );
            return new PointF((float)xMapped, (float)yMapped);
        }

        public void MapIntensityDataPoints(
            Rectangle bounds,
            out double[] mappedXData,
            out double[] mappedYData,
            out double[,] clippedZData
            )
        {
            // Defaults clipData to true.
            MapIntensityDataPoints(bounds, out mappedXData, out mappedYData, out clippedZData, true);
        }

        public void MapIntensityDataPoints(
            Rectangle bounds,
            out double[] mappedXData,
            out double[] mappedYData,
            out double[,] clippedZData, bool clipData
            )
        {
            // Maps the plot's current data, taken through GetXData, GetYData and GetZData.
            MapIntensityDataPoints(
                bounds,
                GetXData(),
                GetYData(),
                GetZData(),
                out mappedXData,
                out mappedYData,
                out clippedZData,
                clipData
                );
        }

        /// <summary>
        /// Returns pixel coordinates for the given bounds.
        /// </summary>
        public void MapIntensityDataPoints(
            Rectangle bounds, double[] xData, double[] yData, double[,] zData,
            out double[] mappedXData, out double[] mappedYData,
            out double[,] clippedZData)
        {
            // Same as the eight-argument overload, with clipData set to true.
            MapIntensityDataPoints(bounds, xData, yData, zData, out mappedXData, out mappedYData, out clippedZData, true);
        }

        /// <summary>
        /// Reports the signed pixel size of one data cell, or zero for both values when
        /// IsValidState is false.
        /// </summary>
        public void GetColorBlockDimensions(
            Rectangle bounds,
            out double width,
            out double height)
        {
            if (IsValidState)
            {
                intensityDeviceDataManager.GetColorBlockDimensions(
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted,
                    out width,
                    out height
                    );
            }
            else
            {
                width = 0.0;
                height = 0.0;
            }
        }

        public void InverseMapIntensityDataPoint(
            Rectangle bounds,
            PointF point,
            out double xData,
            out double yData
            )
        {
            // Forwards the float coordinates of the point as doubles.
            InverseMapIntensityDataPoint(bounds, point.X, point.Y, out xData, out yData);
        }

        public void InverseMapIntensityDataPoint(
            Rectangle bounds,
            double mappedXData,
            double mappedYData,
            out double xData,
            out double yData
            )
        {
            // Wraps the pixel coordinates in one-element arrays and reads element 0 of each
            // result.
            double[] mappedXDataPoints = new double[] { mappedXData };
            double[] mappedYDataPoints = new double[] { mappedYData };
            double[] xDataArray;
            double[] yDataArray;
            InverseMapIntensityDataPoints(
                bounds,
                mappedXDataPoints,
                mappedYDataPoints,
                out xDataArray,
                out yDataArray
                );
            xData = xDataArray[0];
            yData = yDataArray[0];
        }

        public void InverseMapIntensityDataPoints(
            Rectangle bounds,
            double[] mappedXData,
            double[] mappedYData,
            out double[] xData,
            out double[] yData
            )
        {
            // The device manager takes the pixel arrays first, then the bounds, inversion flags
            // and domains, which is a different order from the mapping calls. It returns empty
            // arrays when the state is invalid.
            if (IsValidState)
            {
                intensityDeviceDataManager.InverseMapIntensityDataPoints(
                    mappedXData,
                    mappedYData,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted,
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    out xData,
                    out yData
                    );
            }
            else
            {
                xData = new double[0];
                yData = new double[0];
            }
        }

        /// <summary>
        /// Returns the clipped xData, yData and zData.
        /// </summary>
        public void ClipIntensityDataPoints(
            out double[] clippedXData,
            out double[] clippedYdata,
            out double[,] clippedZData
            )
        {
            // Clips against the axes' ActualRange minimum and maximum, while the mapping methods
            // use the axes' DataDomain.
            Range xRange = this.XAxis.ActualRange;
            Range yRange = this.YAxis.ActualRange;
            double xMin = xRange.Minimum;
            double yMin = yRange.Minimum;
            double xMax = xRange.Maximum;
            double yMax = yRange.Maximum;
            intensityDeviceDataManager.ClipIntensityData(
                xMin,
                yMin,
                xMax,
                yMax,
                out clippedXData,
                out clippedYdata,
                out clippedZData
                );
        }

        /// <summary>
        /// Clips the given points - xData, yData and zData
        /// </summary>
        public void ClipIntensityDataPoints(
            double[] xData,
            double[] yData,
            double[,] zData,
            out double[] clippedXData,
            out double[] clippedYData,
            out double[,] clippedZData
            )
        {
            Range xRange = this.XAxis.ActualRange;
            Range yRange = this.YAxis.ActualRange;
            double xMin = xRange.Minimum;
            double yMin = yRange.Minimum;
            double xMax = xRange.Maximum;
            double yMax = yRange.Maximum;
            // Clips the caller's arrays against the same ActualRange limits, passing their lengths
            // as the x and y counts.
            intensityDeviceDataManager.ClipIntensityData(
                xMin,
                yMin,
                xMax,
                yMax,
                xData,
                yData,
                zData,
                xData.Length,
                yData.Length,
                out clippedXData,
                out clippedYData,
                out clippedZData
                );
        }

        #endregion

        #region Hit Test

        /// <summary>
        /// Every HitTest overload ends in the eight-argument overload at the end of this group.
        /// This one adds a buffer of 2.
        /// </summary>
        public override bool HitTest(
            int x,
            int y,
            Rectangle bounds)
        {
            return HitTest(x, y, 2, bounds);
        }

        public override bool HitTest(int x,
            int y,
            int buffer,
            Rectangle bounds)
        {
            double xData, yData;
            return HitTest(x, y, bounds, out xData, out yData);
        }

        public override bool HitTest(int x,
            int y,
            int buffer,
            Rectangle bounds,
            out double xData,
            out double yData)
        {
            double zData;
            int xIndex, yIndex;
            // Discards the z value and the cell indices, keeping only the data coordinates.
            return HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        public override bool HitTest(
            int x,
            int y,
            Rectangle bounds,
            out double xData,
            out double yData)
        {
            double zData;
            int xIndex, yIndex;
            return HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        public bool HitTest(
            int x,
            int y,
            Rectangle bounds,
            out double xData,
            out double yData,
            out double zData)
        {
            int xIndex, yIndex;
            return HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        public bool HitTest(
            int x,
            int y,
            Rectangle bounds,
            out int xIndex,
            out int yIndex)
        {
            double xData, yData, zData;
            return HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        public bool HitTest(
            int x,
            int y,
            int buffer,
            Rectangle bounds,
            out int xIndex,
            out int yIndex)
        {
            double xData, yData, zData;
            return HitTest(x, y, bounds, out xData, out yData, out zData, out xIndex, out yIndex);
        }

        public bool HitTest(
            int x,
            int y,
            Rectangle bounds,
            out double xData,
            out double yData,
            out double zData,
            out int xIndex,
            out int yIndex)
        {
            // Hit testing always passes false for interpolation. When the state is invalid the
            // method returns false, every data output is NaN and both indices are -1.
            bool result = false;
            if (IsValidState)
            {
                Point point = new Point(x, y);
                result = intensityDeviceDataManager.HitTest(
                    point,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted,
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    false,
                    out xData,
                    out yData,
                    out zData,
                    out xIndex,
                    out yIndex);
            }
            else
            {
                xData = yData = zData = Double.NaN;
                xIndex = yIndex = -1;
            }
            return result;
        }

        /// <summary>
        /// Unlike HitTest, this passes PixelInterpolation through and can make the point relative
        /// to the bounds. The cell indices are discarded.
        /// </summary>
        public bool HitTestForToolTip(
    int x,
    int y,
    Rectangle bounds,
    out double xData,
    out double yData,
    out double zData)
        {
            bool result = false;
            if (IsValidState)
            {
                // With SmoothUpdates on, the point and bounds are moved so that the bounds start
                // at the origin. For example, point (110, 60) with bounds at (100, 50) is tested
                // as (10, 10) within bounds at (0, 0).
                if (SmoothUpdates)
                {
                    x -= bounds.X;
                    y -= bounds.Y;
                    bounds = RectangleInternal.MoveToOrigin(bounds);
                }
                int xIndex, yIndex;
                Point point = new Point(x, y);
                result = intensityDeviceDataManager.HitTest(
                    point,
                    bounds,
                    this.XAxis.Inverted,
                    this.YAxis.Inverted,
                    this.XAxis.DataDomain,
                    this.YAxis.DataDomain,
                    PixelInterpolation,
                    out xData,
                    out yData,
                    out zData,
                    out xIndex,
                    out yIndex);
            }
            else
            {
                xData = yData = zData = Double.NaN;
            }
            return result;
        }

        #endregion

        #region Plot Methods

        /// <summary>
        /// Plots intensity chart data, where xIncrement and yIncrement
        /// are set as DefaultXIncrement and DefaultYIncrement.
        /// </summary>
        public void Plot(double[,] zData)
        {
            // Takes the start and increment from the current DefaultXStart, DefaultXIncrement,
            // DefaultYStart and DefaultYIncrement values.
            Plot(zData, DefaultXStart, DefaultXIncrement, DefaultYStart, DefaultYIncrement);
        }

        /// <summary>
        /// Plots intensity chart data, where xIncrement and yIncrement
        /// are set as DefaultXIncrement and DefaultYIncrement.
        /// </summary>
        public void Plot(double[,] zData, bool transposeZData)
        {
            Plot(zData, DefaultXStart, DefaultXIncrement, DefaultYStart, DefaultYIncrement, transposeZData);
        }

        /// <summary>
        /// Plots intensity chart data.
        /// </summary>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement, bool transposeZData)
        {
            // Swaps the two dimensions of zData before plotting, so a 3 by 5 array becomes 5 by 3.
            if (transposeZData)
            {
                zData = Transpose(zData);
            }

            this.Plot(zData, xStart, xIncrement, yStart, yIncrement);
        }

        /// <summary>
        /// Plots intensity chart data.
        /// </summary>
        public void Plot(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            // Both append flags are false, so the new data replaces the old data instead of
            // extending it.
            CopyIntensityData(zData, xStart, xIncrement, yStart, yIncrement, false, false);
        }

        /// <summary>
        /// Appends rows to the z data array. If we are already
        /// displaying an array of y-size n, and you pass in i rows, 
        /// you then get a total of n + i rows of data. Horizontally,
        /// the row length must be n. Vertically, i must be nonnegative.
        /// </summary>
        public void PlotXAppend(double[,] zData)
        {
            // Appends along x with the current default starts and increments.
            CopyIntensityData(zData, true, false);
        }

        /// <summary>
        /// Appends rows to the z data array. If we are already
        /// displaying an array of y-size n, and you pass in i rows, 
        /// you then get a total of n + i rows of data. Horizontally,
        /// the row length must be n. Vertically, i must be nonnegative.
        /// </summary>
        public void PlotXAppend(double[,] zData, bool transposeZData)
        {
            if (transposeZData)
            {
                zData = Transpose(zData);
            }

            this.PlotXAppend(zData);
        }

        /// <summary>
        /// Appends columns to the z data array. If we are already
        /// displaying an array of x-size m, and you pass in j 
        /// columns, you then get a total of m + j columns of z data.
        /// Vertical, the column length must be m. Horizontally, j must 
        /// be nonnegative. 
        /// </summary>
        public void PlotYAppend(double[,] zData)
        {
            // Appends along y with the current default starts and increments.
            CopyIntensityData(zData, false, true);
        }

        /// <summary>
        /// Appends columns to the z data array. If we are already
        /// displaying an array of x-size m, and you pass in j 
        /// columns, you then get a total of m + j columns of z data.
        /// Vertical, the column length must be m. Horizontally, j must 
        /// be nonnegative. 
        /// </summary>
        public void PlotYAppend(double[,] zData, bool transposeZData)
        {
            if (transposeZData)
            {
                zData = Transpose(zData);
            }

            this.PlotYAppend(zData);
        }

        #endregion

        #region Plot Implementation

        /// <summary>
        /// All four protected overloads end in the seven-argument one, and any missing start or
        /// increment comes from the default fields.
        /// </summary>
        protected void CopyIntensityData(double[,] zData)
        {
            CopyIntensityData(zData, defaultXStart, defaultXIncrement, defaultYStart, defaultYIncrement);
        }

        protected void CopyIntensityData(double[,] zData, bool xAppend, bool yAppend)
        {
            CopyIntensityData(zData, defaultXStart, defaultXIncrement, defaultYStart, defaultYIncrement, xAppend, yAppend);
        }

        protected void CopyIntensityData(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement)
        {
            CopyIntensityData(zData, xStart, xIncrement, yStart, yIncrement, false, false);
        }

        protected void CopyIntensityData(double[,] zData, double xStart, double xIncrement, double yStart, double yIncrement, bool xAppend, bool yAppend)
        {
            // The final argument passed to the manager is false on every call from this class.
            intensityDataManager.CopyIntensityData(zData, xStart, xIncrement, yStart, yIncrement, xAppend, yAppend, false);
        }

        protected override void ClearData(bool raiseDataChanged)
        {
            // Forwards the clear to the manager, and raiseDataChanged decides whether a change
            // notification is requested.
            intensityDataManager.ClearData(raiseDataChanged);
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Returns a copy of the x data.
        /// </summary>
        public override double[] GetXData()
        {
            return intensityDataManager.GetXData();
        }

        /// <summary>
        /// Returns a copy of the y data.
        /// </summary>
        public override double[] GetYData()
        {
            return intensityDataManager.GetYData();
        }

        /// <summary>
        /// Returns a copy of the z data.
        /// </summary>
        public double[,] GetZData()
        {
            return intensityDataManager.GetZData();
        }

        /// <summary>
        /// Tries to get the z value at the given x and y values.
        /// </summary>
        public bool TryGetZValue(double xValue, double yValue, out double zValue)
        {
            // Uses the current PixelInterpolation setting, so the value found matches the renderer
            // currently in use.
            return TryGetZValue(xValue, yValue, PixelInterpolation, out zValue);
        }

        /// <summary>
        /// Tries to get the z value at the given x and y values.
        /// </summary>
        public bool TryGetZValue(
            double xValue,
            double yValue,
            bool pixelInterpolation,
            out double zValue)
        {
            // Passes the results of GetXData, GetYData and GetZData, so each lookup takes the data
            // arrays afresh from the manager.
            return intensityDeviceDataManager.TryGetZValue(
                xValue,
                yValue,
                GetXData(),
                GetYData(),
                GetZData(),
                pixelInterpolation,
                out zValue);
        }

        /// <summary>
        /// Returns the x, y and z value at a certain x and y index.
        /// </summary>
        public void GetDataPoint(int xIndex, int yIndex, out double xData, out double yData, out double zData)
        {
            // Looks the point up by index in the data manager, with no pixel mapping involved.
            intensityDataManager.GetDataPoint(xIndex, yIndex, out xData, out yData, out zData);
        }

        #endregion

        #region Sample Data

        protected override void GenerateSampleData()
        {
            double xStart, yStart, zStart, xEnd, yEnd, zEnd;
            // Sample data spans the visible axis ranges and the color scale range, but only when
            // all three objects exist.
            if (XAxis != null && YAxis != null && ColorScale != null)
            {
                xStart = XAxis.Range.Minimum;
                yStart = YAxis.Range.Minimum;
                zStart = ColorScale.Range.Minimum;

                xEnd = XAxis.Range.Maximum;
                yEnd = YAxis.Range.Maximum;
                zEnd = ColorScale.Range.Maximum;
            }
            else
            {
                // Otherwise x, y and z all span the fallback range 0 to 10.
                Range defaultRange = new Range(0, 10);
                xStart = defaultRange.Minimum;
                yStart = defaultRange.Minimum;
                zStart = defaultRange.Minimum;

                xEnd = defaultRange.Maximum;
                yEnd = defaultRange.Maximum;
                zEnd = defaultRange.Maximum;
            }

            intensityDataManager.GenerateSampleData(xStart, yStart, zStart, xEnd, yEnd, zEnd);
        }

        #endregion

        #region Private Utilities

        /// <summary>
        /// Performs a simple matrix transposition.
        /// </summary>
        private static double[,] Transpose(double[,] source)
        {
            // Allocates the destination with the dimensions swapped, so an empty 0 by 4 source
            // still returns a 4 by 0 array.
            int sourceX = source.GetLength(0);
            int sourceY = source.GetLength(1);
            double[,] destination = new double[sourceY, sourceX];
            if (source.Length > 0)
            {
                for (int i = 0; i < sourceX; i++)
                {
                    for (int j = 0; j < sourceY; j++)
                    {
                        destination[j, i] = source[i, j];
                    }
                }
            }
            
            return destination;
        }

        #endregion

        #region Data Manager

        private void IntensityDataManagerDataCleared(
            object sender,
            EventArgs e)
        {
            // Relays the manager's DataCleared event as this element's own data-cleared
            // notification.
            OnDataCleared();
        }

        private void IntensityDataManagerPlotDataChanged(
            object sender,
            PlotDataChangedEventArgs e)
        {
            // Relays every PlotDataChanged from the manager as a plain data-changed notification,
            // ignoring the event arguments.
            OnDataChanged();
        }

        #endregion

        #region Data Formatting

        /// <summary>
        /// Creates the formatter the first time it is called and returns that same instance on
        /// every later call.
        /// </summary>
        protected override XYDataFormatter CreateToolTipFormatter()
        {
            if (xyzToolTipFormatter == null)
            {
                xyzToolTipFormatter = new XYZDataFormatter(this);
            }
            return xyzToolTipFormatter;
        }

        /// <summary>
        /// Performs custom data formatting tasks, such as formatting 
        /// x, y, and z data, then concatenates the result into a string. 
        /// </summary>
        /// <returns>The formatted data.</returns>
        public string FormatDataToolTip(
            double xData,
            double yData,
            double zData)
        {
            // The formatter combines the x, y and z strings, using the formats supplied by the
            // provider members below.
            return xyzToolTipFormatter.FormatXYZ(
                xData,
                yData,
                zData
                );
        }
        #endregion
        
        #region IXYFormatProvider Members

        FormatString IXYFormatProvider.XFormat
        {
            get
            {
                // The x and y formats are the label formats of the axes' major divisions, or null
                // when the axis element is null.
                return GetIntensityAxisFormatString(this.XAxis);
            }
        }

        FormatString IXYFormatProvider.YFormat
        {
            get
            {
                return GetIntensityAxisFormatString(this.YAxis);
            }
        }

        #endregion

        #region IXYZFormatProvider Members

        FormatString IXYZFormatProvider.ZFormat
        {
            get
            {
                // The z format is the label format of the color scale's major divisions, or null
                // when no color scale is set.
                return GetColorScaleFormatString(this.ColorScale);
            }
        }

        protected static FormatString GetIntensityAxisFormatString(AxisElement element)
        {
            FormatString format = null;
            if (element != null)
            {
                // Reads the label format through the axis element's Object, cast to IntensityAxis.
                IntensityAxis intensityAxis = (element.Object as IntensityAxis);
                format = intensityAxis.MajorDivisions.LabelFormat;
            } 
            return format;
        }

        protected static FormatString GetColorScaleFormatString(ColorScaleElement element)
        {
            FormatString format = null;
            if (element != null)
            {
                // Reads the label format through the color scale element's Object, cast to
                // ColorScale.
                ColorScale intensityAxis = (element.Object as ColorScale);
                format = intensityAxis.MajorDivisions.LabelFormat;
            }
            return format;
        }

        protected override XYDataFormatter CloneToolTipFormatter(CartesianPlotElement plotClone)
        {
            IntensityPlotElement inPlotClone = (plotClone as IntensityPlotElement);
            // Clones the formatter bound to the clone and stores it on the clone, so the clone's
            // ToolTipZFormat and FormatDataToolTip use their own formatter.
            inPlotClone.xyzToolTipFormatter = xyzToolTipFormatter.Clone(inPlotClone);
            return inPlotClone.xyzToolTipFormatter;
        }
        #endregion
        
        protected override ControlElement CreateClone()
        {
            // Creates the clone with a null obj, and CopyTo then copies this element's settings
            // onto it.
            return new IntensityPlotElement(null);
        }

        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);
            IntensityPlotElement intensityPlotClone = clone as IntensityPlotElement;
            // The clone gets no color scale. The scalar settings are copied after base.CopyTo has
            // run.
            intensityPlotClone.colorScaleElement = NullColorScaleElement;
            intensityPlotClone.canScaleColorScale = canScaleColorScale;
            intensityPlotClone.defaultXStart = defaultXStart;
            intensityPlotClone.defaultXIncrement = defaultXIncrement;
            intensityPlotClone.defaultYStart = defaultYStart;
            intensityPlotClone.defaultYIncrement = defaultYIncrement;
            intensityPlotClone.pixelInterpolation = pixelInterpolation;
            // Attaches the clone's handlers to whichever intensity data manager the clone holds
            // when CopyTo runs.
            intensityPlotClone.intensityDataManager.PlotDataChanged += 
                intensityPlotClone.IntensityDataManagerPlotDataChanged;
            intensityPlotClone.intensityDataManager.DataCleared += 
                intensityPlotClone.IntensityDataManagerDataCleared;
        }

        /// <summary>
        /// Creates the data manager as well if it is still missing, so the device manager always
        /// wraps one. Repeated calls return the same instance.
        /// </summary>
        protected override XYDeviceDataManager CreateDeviceDataManager(
            IXYDataProvider xyDataProvider)
        {
            if (intensityDataManager == null)
            {
                intensityDataManager = new IntensityDataManager();
            }

            if (intensityDeviceDataManager == null)
            {
                intensityDeviceDataManager =
                    new IntensityDeviceDataManager(intensityDataManager);
            }

            return intensityDeviceDataManager;
        }

        protected override XYDataManager CreateDataManager()
        {
            if (intensityDataManager == null)
            {
                intensityDataManager = new IntensityDataManager();
            }

            // The base class receives a separate new XYDataManager, while the intensity data is
            // kept in intensityDataManager.
            return new XYDataManager(1, false);
        }

        protected override XYDataManager CloneDataManager(
            CartesianPlotElement plotClone)
        {
            IntensityPlotElement clonePlotElement = plotClone as IntensityPlotElement;
            // The clone gets its own copy of the intensity data before the base class clones its
            // data manager.
            clonePlotElement.intensityDataManager = intensityDataManager.Clone();

            return base.CloneDataManager(plotClone);
        }

        protected override XYDeviceDataManager CloneDeviceDataManager(
            CartesianPlotElement plotClone)
        {
            IntensityPlotElement clonePlotElement = plotClone as IntensityPlotElement;
            // Wraps the device manager clone around the clone's intensity data manager. For the
            // two clones to share data, CloneDataManager must already have replaced that manager.
            clonePlotElement.intensityDeviceDataManager =
                intensityDeviceDataManager.Clone(
                    clonePlotElement.intensityDataManager
                ) as IntensityDeviceDataManager;

            return clonePlotElement.intensityDeviceDataManager;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> to release both managed and unmanaged resources; 
        /// <b>false</b> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches both manager handlers while holding a lock on this element, and only
                // when disposing is true.
                lock (this)
                {
                    intensityDataManager.PlotDataChanged -= 
                        IntensityDataManagerPlotDataChanged;
                    intensityDataManager.DataCleared -= 
                        IntensityDataManagerDataCleared;
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Draws a representation of the plot in the legend.
        /// </summary>
        /// <param name="args">Arguments of the drawing.</param>
        public override void DrawLegendItem(ComponentDrawArgs args)
        {
            // Draws nothing when the arguments or their Graphics are missing.
            if (args == null || args.Graphics == null)
            {
                return;
            }

            Graphics graphics = args.Graphics;

            // The swatch is drawn inside the inner rectangle of a sunken border around
            // args.Bounds.
            Rectangle itemRectangle = NationalInstruments.UI.Border.SunkenLite.GetInnerRectangle(args.Bounds);

            // The graph is null when there is no Manager or its Object is not an IGraph.
            IGraph graph = 
                Manager != null ? Manager.Object as IGraph : null;

            DrawLegendBackground(graphics, itemRectangle, graph);

            DrawIntensityLegend(graphics, itemRectangle);
         
            // The border is drawn last, on top of the background and the swatch.
            NationalInstruments.UI.Border.SunkenLite.Draw(
                graph,
                new BorderDrawArgs(graphics, args.Bounds));
        }

        private void DrawIntensityLegend(Graphics graphics, Rectangle itemRectangle)
        {
            // Without a color scale, a new ColorScaleElement is created for the legend so the
            // swatch still has colors.
            ColorScaleElement colorScale = this.ColorScale != null ? this.ColorScale : new ColorScaleElement(null);

            // The legend is a 5 by 5 grid of colored blocks.
            int colorBlocks = 5;

            // Both divisions are integer divisions, so a Width of 42 gives 10. The variable height
            // holds the horizontal step and width holds the vertical step.
            double height = itemRectangle.Width / (colorBlocks - 1);
            double width = itemRectangle.Height / (colorBlocks - 1);

            double[] xPoints, yPoints;
            double[,] intensities;

            GenerateLegendData(itemRectangle, colorBlocks, colorScale.Range.Minimum, colorScale.Range.Maximum,
                out xPoints, out yPoints, out intensities);

            using (SolidBrush brush = new SolidBrush(Color.Empty))
            {
                float heightFloat = (float) height;
                float widthFloat = (float) width;
                // Columns start half a block left of the first grid point. Each row starts half a
                // block below the bottom point and is moved up before drawing, so every block is
                // centered on its grid point.
                float xCoord = (float) xPoints[0] - heightFloat/2;
                for (int x = 0; x < xPoints.Length; x++)
                {
                    float yCoord = (float)yPoints[0] + widthFloat/2;
                    for (int y = 0; y < yPoints.Length; y++)
                    {
                        yCoord -= widthFloat;
                        RectangleF rect = new RectangleF(xCoord, yCoord, heightFloat, widthFloat);
                        brush.Color = colorScale.GetColor(intensities[x, y]);
                        graphics.FillRectangle(brush, rect);
                    }
                    xCoord += heightFloat;
                }
            }
        }

        /// <summary>
        /// Builds grid points across the item rectangle and a z value for each point, running from
        /// z1 to z2.
        /// </summary>
        private static void GenerateLegendData(Rectangle itemRectangle, int colorBlocks, double z1, double z2, 
            out double[] xPoints, out double[] yPoints, out double[,] intensities)
        {
            xPoints = new double[colorBlocks];
            xPoints[0] = itemRectangle.X;
            // This is an integer division, so any remainder of Width over colorBlocks - 1 is
            // dropped from the spacing.
            double xSpace = itemRectangle.Width/(colorBlocks - 1);
            for (int x = 1; x < colorBlocks; x++)
            {
                xPoints[x] = xPoints[x - 1] + xSpace;
            }

            yPoints = new double[colorBlocks];
            // The y points start at the bottom edge and move up by ySpace each step.
            yPoints[0] = itemRectangle.Y + itemRectangle.Height;
            double ySpace = itemRectangle.Height / (colorBlocks - 1);
            for (int y = 1; y < colorBlocks; y++)
            {
                yPoints[y] = yPoints[y - 1] - ySpace;
            }

            intensities = new double[colorBlocks, colorBlocks];
            double currentIntensity = z1;
            // The z value rises equally along both axes, so [0, 0] is z1 and [n-1, n-1] is z2. For
            // example, z1 0, z2 8 and 5 blocks give a step of 1, so [2, 1] is 3 and [4, 4] is 8.
            double intensitySpace = (double) (z2 - z1)/((colorBlocks - 1)*2);
            for (int x = 0; x < colorBlocks; x++)
            {
                for (int y = 0; y < colorBlocks; y++)
                {
                    intensities[x, y] = currentIntensity + x*intensitySpace + y*intensitySpace;
                }
            }
        }
    }
}

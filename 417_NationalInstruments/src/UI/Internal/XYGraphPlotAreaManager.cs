using System;
using System.Collections;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Interface for the PlotAreaElement that is contained in the XYGraph control
    /// </summary>
    internal class XYGraphPlotAreaManager : GraphPlotAreaManager, IFindPlotNearestPointService
    {
        private static readonly ControlElement s_parent = ControlElement.Empty;
        
        #region Construction

        public XYGraphPlotAreaManager() : this(s_parent, ControlElement.DefaultObject)
        {
        }

        public XYGraphPlotAreaManager(object obj)
            : this(s_parent, obj)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="XYGraphPlotAreaManager" /> Class.
        /// </summary>
        public XYGraphPlotAreaManager(ControlElement parent, object obj)
            :base(parent, obj)
        { 
            using (GenericScope scope = GenericScope.CreateEventLockScope(Events))
         {
            DrawPhases = DrawPhases.Border | DrawPhases.Background | DrawPhases.BackgroundImage | DrawPhases.Foreground | DrawPhases.Children;
         }

        }

        #endregion

        #region XYGraphPlotAreaElement Implementation

        /// <summary>
        /// Minor, then major, then custom lines are drawn so later kinds paint over earlier ones.
        /// </summary>
        private void DrawGridLines(Graphics graphics, Rectangle bounds, bool layout)
        {
            IGridDataInfoService gridDataInfo = Manager.GetService(typeof(IGridDataInfoService)) as IGridDataInfoService;
            if (layout)
                gridDataInfo.RecalculateGridInfo(graphics, bounds);

            GridDataStore gridData = gridDataInfo.GetXData();
            GridsHashTableEnumeratorsContainer xGrids = gridData.GetGridsHashTableEnumeratorsContainer();
            gridData = gridDataInfo.GetYData();
            GridsHashTableEnumeratorsContainer yGrids = gridData.GetGridsHashTableEnumeratorsContainer();

            DrawXGridLines(graphics, bounds, xGrids.MinorGridsEnumerators);
            DrawYGridLines(graphics, bounds, yGrids.MinorGridsEnumerators);
            DrawXGridLines(graphics, bounds, xGrids.MajorGridsEnumerators);
            DrawYGridLines(graphics, bounds, yGrids.MajorGridsEnumerators);
            DrawXGridLines(graphics, bounds, xGrids.CustomGridsEnumerators);
            DrawYGridLines(graphics, bounds, yGrids.CustomGridsEnumerators);

            if (layout)
                OnLayoutChanged();
        }

        private static void DrawXGridLines(Graphics graphics, Rectangle bounds, ArrayList gridEnumerators)
        {
            PointF[] gridLine = new PointF[2];
            for (int i = 0; i < gridEnumerators.Count; i++)
            {
                IDictionaryEnumerator enumerator = gridEnumerators[i] as IDictionaryEnumerator;
                while (enumerator.MoveNext())
                {
                    GridDrawingInfo grid = enumerator.Value as GridDrawingInfo;
                    gridLine[0].X = (float)grid.GridScreenValue;
                    gridLine[1].X = (float)grid.GridScreenValue;
                    // Bottom - 1 keeps the line end on the last pixel row inside the bounds.
                    gridLine[0].Y = bounds.Bottom - 1f;
                    gridLine[1].Y = (float)bounds.Top;
                    DrawGridLine(graphics, bounds, grid.Division, gridLine);
                }
            }
        }

        private static void DrawYGridLines(Graphics graphics, Rectangle bounds, ArrayList gridEnumerators)
        {
            PointF[] gridLine = new PointF[2];
            for (int i = 0; i < gridEnumerators.Count; i++)
            {
                IDictionaryEnumerator enumerator = gridEnumerators[i] as IDictionaryEnumerator;
                while (enumerator.MoveNext())
                {
                    GridDrawingInfo grid = enumerator.Value as GridDrawingInfo;
                    gridLine[0].X = bounds.Right - 1f;
                    gridLine[1].X = (float)bounds.Left;
                    gridLine[0].Y = (float)grid.GridScreenValue;
                    gridLine[1].Y = (float)grid.GridScreenValue;
                    DrawGridLine(graphics, bounds, grid.Division, gridLine);
                }
            }
        }

        private static void DrawGridLine(Graphics graphics, Rectangle bounds, ScaleElement.DivisionBase division, PointF[] line)
        {
            LineStyle lineStyle = division.GridLineStyle;
            LineStyleDrawArgs lineStyleArgs;
            if (lineStyle.IsContextDependent)
                lineStyleArgs = new LineStyleDrawArgs(bounds, division.GridColor, division.LineWidth);
            else
                lineStyleArgs = new LineStyleDrawArgs(division.GridColor, division.LineWidth);

            // Custom divisions and context dependent styles get a fresh pen that is disposed here;
            // otherwise the division's shared pen is used and must not be disposed.
            bool ownsPen = division.DivisionType == DivisionType.Custom || lineStyle.IsContextDependent;
            Pen pen = null;
            try
            {
                if (ownsPen)
                    pen = lineStyle.CreateValidPen(division.Object, lineStyleArgs);
                else
                    pen = division.GridPen;
                graphics.DrawLines(pen, line);
            }
            finally
            {
                if (pen != null && ownsPen)
                    pen.Dispose();
            }
        }

        /// <summary>
        /// Gets the cursor that encloses the point described by the window location 
        /// (x and y). Cursors are searched top-down so the first cursor that is found 
        /// to enclose the point is returned. If the search is exhausted and no cursor 
        /// enclosing the point is found, null (or nothing) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <returns>Either the found cursor or null.</returns>
        public XYCursorElement GetCursorAt(int x, int y)
        {
            XYCursorElement result = null;
            // Walks from the last cursor back to the first so the topmost drawn cursor wins.
            for (int i = Cursors.Count - 1; i >= 0; i--)
            {
                XYCursorElement element = Cursors[i] as XYCursorElement;
                if (element.HitTest(x, y))
                {
                    result = element;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the annotation that encloses the point described by the window location 
        /// (x and y). Annotations are searched top-down so the first annotation that is found 
        /// to enclose the point is returned. If the search is exhausted and no annotation 
        /// enclosing the point is found, null (or nothing) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <returns>Either the annotation found or null.</returns>
        public XYAnnotationElement GetAnnotationAt(int x, int y)
        {
            XYAnnotationElement result = null;
            for (int i = Annotations.Count - 1; i >= 0; i--)
            {
                XYAnnotationElement element = Annotations[i] as XYAnnotationElement;
                // HitTest runs before the visibility check, so hidden annotations are tested but
                // never returned.
                if (element.HitTest(x, y) && element.Visible)
                {
                    result = element;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>        
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetPlotAt(int x, int y, Rectangle bounds)
        {
            double useless1, useless2;
            int useless3;
            return GetPlotAt(x, y, bounds, out useless1, out useless2, out useless3);
        }

        /// <overloads>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="index">Describes the index of the nearest data point to the x and y location.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetPlotAt(int x, int y, Rectangle bounds, out int index)
        {
            double useless1, useless2;
            return GetPlotAt(x, y, bounds, out useless1, out useless2, out index);
        }

        /// <overloads>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). 
        /// Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. 
        /// If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="xData">Receives the value of the xData that is nearest to the point x exists in the found plot.</param>
        /// <param name="yData">Receives the value of the yData that is nearest to the point y exists in the found plot.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetPlotAt(int x, int y, Rectangle bounds, out double xData, out double yData)
        {
            int useless;
            return GetPlotAt(x, y, bounds, out xData, out yData, out useless);
        }

        /// <overloads>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot that encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="xData">Receives the value of the xData that exists in the found plot.</param>
        /// <param name="yData">Receives the value of the yData that exists in the found plot.</param>
        /// <param name="index">Receives the index of the nearest data point to the x and y location.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetPlotAt(int x, int y, Rectangle bounds, out double xData, out double yData, out int index)
        {
            // If no visible plot is hit, the outputs hold whatever the last HitTest wrote, not the
            // NaN and -1 set here.
            CartesianPlotElement result = null;
            xData = Double.NaN;
            yData = Double.NaN;
            index = -1;
            
            for (int i = Plots.Count - 1; i >= 0; i--)
            {
                CartesianPlotElement element = Plots[i] as CartesianPlotElement;
                // A hidden plot that is hit does not stop the search; a visible plot beneath it
                // can still be returned.
                if (element.HitTest(x, y, bounds, out xData, out yData, out index))
                {
                    if (element.Visible)
                    {
                        result = element;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>        
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetErrorBandAt(int x, int y, Rectangle bounds)
        {
            double useless1, useless2;
            int useless3;
            return GetErrorBandAt(x, y, bounds, out useless1, out useless2, out useless3);
        }

        /// <overloads>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="index">Describes the index of the nearest data point to the x and y location.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetErrorBandAt(int x, int y, Rectangle bounds, out int index)
        {
            double useless1, useless2;
            return GetErrorBandAt(x, y, bounds, out useless1, out useless2, out index);
        }

        /// <overloads>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="xErrorData">Receives the value of the x error value that is nearest to the point x exists in the found plot.</param>
        /// <param name="yErrorData">Receives the value of the y error value that is nearest to the point y exists in the found plot.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetErrorBandAt(int x, int y, Rectangle bounds, out double xErrorData, out double yErrorData)
        {
            int useless;
            return GetErrorBandAt(x, y, bounds, out xErrorData, out yErrorData, out useless);
        }

        /// <overloads>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </overloads>
        /// <summary>
        /// Gets the plot whose visible error band encloses the point described by the window location 
        /// (x and y). Plots are searched top-down so the first plot that is found to enclose 
        /// the point is returned. If the search is exhausted and no plot enclosing 
        /// the point is found, nothing (or null) is returned.
        /// </summary>
        /// <param name="x">Describes the window position to use during hit test.</param>
        /// <param name="y">Describes the window position to use during hit test.</param>
        /// <param name="bounds">Describes the bounds to use during hit test.</param>
        /// <param name="xErrorData">Receives the value of the x error value that exists in the found plot.</param>
        /// <param name="yErrorData">Receives the value of the y error value that exists in the found plot.</param>
        /// <param name="index">Receives the index of the nearest data point to the x and y location.</param>
        /// <returns>Either the plot found or null.</returns>
        public CartesianPlotElement GetErrorBandAt(int x, int y, Rectangle bounds, 
                                                   out double xErrorData, out double yErrorData, out int index)
        {
            CartesianPlotElement result = null;                                           
            xErrorData = Double.NaN;
            yErrorData = Double.NaN;
            index = -1;
            
            for (int i = Plots.Count - 1; i >= 0; i--)
            {
                CartesianPlotElement element = Plots[i] as CartesianPlotElement;
                // Unlike GetPlotAt, visibility is not checked here; the first error band hit is
                // returned.
                if (element.HitTestErrorData(bounds, x, y, out xErrorData, out yErrorData, out index))
                {                    
                    result = element;
                    break;
                }
            }

            return result;
        }

        public override void DrawGridLines(ComponentDrawArgsInternal args, bool layout)
        {
            DrawGridLines(args.Graphics, args.Bounds, layout);
        }

        /// <summary>
        /// Internal method that draws the X-Axis and Y-Axis origin gridlines for the XY graph.
        /// </summary>
        public void DrawOriginLines(ComponentDrawArgsInternal args)
        {
            DrawOriginLines(args.Graphics, args.Bounds);
        }

        private void DrawOriginLines(Graphics graphics, Rectangle bounds)
        {
            IOriginLineInfoService originLineInfo = Manager.GetService(typeof(IOriginLineInfoService)) as IOriginLineInfoService;

            PointF[] originLine = new PointF[2];

            OriginLineDrawingInfo[] xOrigins = originLineInfo.GetXOriginLineInfo();
            foreach (OriginLineDrawingInfo origin in xOrigins)
            {
                originLine[0].X = (float)origin.OriginLineDeviceTickValue;
                originLine[0].Y = (float)bounds.Bottom;
                originLine[1].X = (float)origin.OriginLineDeviceTickValue;
                originLine[1].Y = (float)bounds.Top;
                DrawOriginLines(graphics, origin, originLine);
            }

            OriginLineDrawingInfo[] yOrigins = originLineInfo.GetYOriginLineInfo();
            foreach (OriginLineDrawingInfo origin in yOrigins)
            {
                originLine[0].X = (float)bounds.Left;
                originLine[0].Y = (float)origin.OriginLineDeviceTickValue;
                originLine[1].X = (float)bounds.Right;
                originLine[1].Y = (float)origin.OriginLineDeviceTickValue;
                DrawOriginLines(graphics, origin, originLine);
            }
        }

        private void DrawOriginLines(Graphics graphics, OriginLineDrawingInfo origin, PointF[] line)
        {
            LineStyleDrawArgs lineStyleArgs = new LineStyleDrawArgs(origin.OriginLineColor, origin.OriginLineWidth);
            using (Pen pen = origin.OriginLineStyle.CreateValidPen(this, lineStyleArgs))
            {
                graphics.DrawLines(pen, line);
            }
        }

        /// <summary>
        /// Grid lines, then origin lines, then the base foreground, so plots draw over both kinds
        /// of lines.
        /// </summary>
        protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
            DrawGridLines(args, false);
            DrawOriginLines(args);
            base.DrawForeground(args);
        }

        /// <summary>
        /// Picks, among snappable plots, the one whose mapped point is closest to the given
        /// position; with no plots the index is 0, and with no snappable point it stays -1 with the
        /// first plot.
        /// </summary>
        void IFindPlotNearestPointService.FindPlotNearestPoint(double xValue, double yValue, Rectangle bounds, out CartesianPlotElement nearestPlot, out int nearestDataIndex)
        {
            int plotCount = Plots.Count;
            if (plotCount > 0)
            {

                int defaultPlotIndex = -1;
                int i;
                double tempDistance;
                int index;
                double[] plotXs;
                double[] plotYs;
                double minimumDistance = 0.0;
                nearestPlot = Plots[0] as CartesianPlotElement;
                nearestDataIndex = -1;
                CartesianPlotElement tempPlot;

                // Find the first plot that has at least 1 point that is nearest to the input xy
                for (i = 0; i < plotCount; i++)
                {
                    tempPlot = Plots[i] as CartesianPlotElement;
                    if (tempPlot.Snappable)
                    {
                        tempPlot.MapDataPoints(bounds, out plotXs, out plotYs, false);
                        minimumDistance = MathInternal.CalculateMinimumDistance(plotXs, plotYs, xValue, yValue, out nearestDataIndex);
                        if (nearestDataIndex >= 0)
                        {
                            nearestPlot = tempPlot;
                            defaultPlotIndex = i;
                            break;
                        }
                    }
                }
                if (defaultPlotIndex < 0)
                {
                    //No snappable plot has a data point.
                    return;
                }


                // If this is not the last Plot, we search the rest of the Plots to find out 
                // the nearest point among these plots.
                for (i = defaultPlotIndex + 1; i < plotCount; i++)
                {
                    tempPlot = Plots[i] as CartesianPlotElement;

                    if (tempPlot.Snappable)
                    {
                        // A distance of zero cannot be beaten, so the search stops early.
                        if (minimumDistance == 0.0)
                        {
                            break;
                        }

                        if (!tempPlot.IsValidState)
                        {
                            continue;
                        }

                        tempPlot.MapDataPoints(bounds, out plotXs, out plotYs, false);
                        if (plotXs == null || plotXs.Length == 0 || plotYs == null || plotYs.Length == 0)
                        {
                            continue;
                        }

                        tempDistance = MathInternal.CalculateMinimumDistance(plotXs, plotYs, xValue, yValue, out index);
                        if (index < 0)
                        {
                            continue;
                        }

                        // Strict less than keeps the earlier plot when distances tie.
                        if (tempDistance < minimumDistance)
                        {
                            nearestPlot = tempPlot;
                            nearestDataIndex = index;
                            minimumDistance = tempDistance;
                        }
                    }


                }

            }
            else
            {
                nearestPlot = null;
                nearestDataIndex = 0;
            }

        }
        #endregion
    }
}

/*
 * Turns a classic graph or chart description (StdGraph) into a Cartesian graph or chart model in
 * two passes. CreateControl builds the model and fills it with legends, then one axis per scale
 * part, then one plot per plot record, then one cursor per cursor record. The order matters
 * because plots look up axes by index, and cursors look up both axes and plots by index.
 * ConfigureGraphControl later applies properties to that same model; the chart path also sets the
 * history buffer size and logs chart features that have no counterpart. The _isChart flag given at
 * construction selects the model type, the axis range mode and the configuration path.
 */
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.PanelCommon.SourceModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using LineStyle = NationalInstruments.Conversion.Classic.Heap.PlotDataLineStyle;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class CartesianGraphInitializer : GraphInitializerBase
    {
        #region constructor

        /// <summary>
        /// Both CreateControl and ConfigureGraphControl read isChart, so one instance always
        /// creates and configures the same kind of model.
        /// </summary>
        public CartesianGraphInitializer(StdGraph stdGraph, bool isChart)
            : base(stdGraph)
        {
            _isChart = isChart;
        }
        #endregion

        #region public members
        /// <summary>
        /// Creates a ChartModel when built as a chart, otherwise a plain CartesianGraphModel, and
        /// fills it from Graph before returning it; controlContext is not read here.
        /// </summary>
        public override GraphBaseModel CreateControl(BasicObjectConversionContext context, IControlContext controlContext)
        {
            CartesianGraphModel graphModel = null;
            if (_isChart)
            {
                graphModel = ChartModel.Create(ElementCreateInfo.ForNew);
            }
            else
            {
                graphModel = CartesianGraphModel.Create(ElementCreateInfo.ForNew);
            }
            InitializeCartesianModel(context, graphModel);
            return graphModel;
        }

        /// <summary>
        /// Expects the model returned by CreateControl; the as-cast picks the chart or graph type
        /// to match _isChart.
        /// </summary>
        public override void ConfigureGraphControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext)
        {
            if (_isChart)
            {
                ConfigureChart(Graph, context, model as ChartModel);
            }
            else
            {
                ConfigureGraph(Graph, context, model as CartesianGraphModel);
            }
        }
        #endregion

        #region private members
        private void InitializeCartesianModel(BasicObjectConversionContext context, CartesianGraphModel graphModel)
        {
            // Empties axes and plots first so that the model holds only those built from Graph
            // below.
            graphModel.Axes.Clear();
            graphModel.Plots.Clear();

            CreateCommonLegends(graphModel);
            CreatePlotLegend(graphModel);

            // Charts use ContinuousChart range adjustment and graphs use FitLoosely; every axis
            // created in this call gets the same adjuster.
            RangeAdjuster rangeAdjuster = _isChart ? RangeAdjuster.ContinuousChart : RangeAdjuster.FitLoosely;
            GetScalePartsInOrder(Graph).SafeForEach(scale =>
                {
                    // Only YScale parts become vertical axes and every other scale part becomes
                    // horizontal. Axes are added in GetScalePartsInOrder order, which is the order
                    // that the per-orientation indexes in plots and cursors refer to.
                    CartesianAxisModel cartesianAxisModel = CreateCartesianAxisModel(Graph, graphModel, scale.PartID == PartID.YScale ? NationalInstruments.Core.SMOrientation.Vertical : NationalInstruments.Core.SMOrientation.Horizontal, rangeAdjuster, scale);
                    // When no label can be taken from the scale, the model assigns the axis a
                    // unique name instead.
                    if (!TrySetScaleLabel(scale, cartesianAxisModel))
                    {
                        graphModel.AssignAxisUniqueName(cartesianAxisModel);
                    }

                    graphModel.Axes.Add(cartesianAxisModel);
                });

            // Plots must be created after the axes and before the cursors, since plots resolve
            // axes by index and cursors resolve both. A null MPlot or Cursors list adds nothing.
            Graph.MPlot?.SafeForEach(plotData => CreatePlotModel(graphModel, plotData));
            Graph.Cursors?.SafeForEach(cursorData => CreateCursorModel(Graph, graphModel, context, cursorData));
        }

        /// <summary>
        /// Applies common, legend, axis and plot settings, in that order, to a model already filled
        /// by InitializeCartesianModel.
        /// </summary>
        private static void ConfigureGraph(StdGraph stdGraph, BasicObjectConversionContext context, CartesianGraphModel model)
        {
            ConfigureCommonProperties(stdGraph, context, model);

            ConfigurePlotLegend(stdGraph, model);

            ConfigureCartesianAxes(stdGraph, context, model.Axes);

            ConfigurePlots(stdGraph, context, model.Plots);
        }

        /// <summary>
        /// Runs the same steps as ConfigureGraph, then sets the history buffer size and logs chart
        /// options that the new model does not support.
        /// </summary>
        private static void ConfigureChart(StdGraph stdGraph, BasicObjectConversionContext context, ChartModel model)
        {
            ConfigureCommonProperties(stdGraph, context, model);

            ConfigurePlotLegend(stdGraph, model);

            ConfigureCartesianAxes(stdGraph, context, model.Axes);

            ConfigurePlots(stdGraph, context, model.Plots);

            //  The following is a display of the history buffer size.  
            //  The classic control does not care whether the history buffer size is greater than the looping buffer size.   
            //  The wire also does not update itself after spaghetti view, etc
            //  so it is okay to ignore the fact that the value is negative.
            ClusterType historyClusterType = stdGraph.HistoryType as ClusterType;
            // The size is the first dimension of the array at element 3 of the cluster nested at
            // element 0 of HistoryType. If any of these has another type, the buffer size is left
            // unchanged.
            if (historyClusterType != null)
            {
                historyClusterType = historyClusterType.Elements[0] as ClusterType;
                if (historyClusterType != null)
                {
                    ArrayType historyDataType = historyClusterType.Elements[3] as ArrayType;
                    if (historyDataType != null)
                    {
                        int bufferSize = historyDataType.Dimensions[0];
                        if (bufferSize < 0)
                        {
                            // Clears the sign bit, so a stored -2147483548 (0x80000064) becomes
                            // 100.
                            bufferSize = bufferSize & int.MaxValue; // 2^31
                        }
                        // The size is applied only if the bindable model exposes a buffer size
                        // provider.
                        var provider = model.ToBindable().GetBufferSizeProvider();
                        if (provider != null)
                        {
                            provider.BufferSize = bufferSize;
                        }
                    }
                }
            }

            // Each of the following checks only logs a not-supported message; the setting itself
            // is not converted.
            if ((stdGraph.Flags & BasicObjectFlag.GrpNoDCOMask) != 0)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(stdGraph.Label.Text.Value, ClassicNodeResources.StackPlots));
            }

            if (stdGraph.GraphType == GraphType.ScopeChart || stdGraph.GraphType == GraphType.SweepChart)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(stdGraph.Label.Text.Value, ClassicNodeResources.UpdateMode));
            }

            if (stdGraph.FindPart(PartID.DigDisp) != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ControlPropertyNotSupported(stdGraph.Label.Text.Value, ClassicNodeResources.ShowDigitalDisplay));
            }
        }

        /// <summary>
        /// Binds the plot to the XScale-th horizontal axis and the YScale-th vertical axis, counted
        /// separately within each orientation. ElementAt throws if either index is past the axes
        /// present.
        /// </summary>
        private static void CreatePlotModel(CartesianGraphModel graphModel, PlotData plotData)
        {
            var plot = graphModel.CreatePlot(ElementCreateInfo.ForNew) as CartesianPlotModel;

            plot.HorizontalScale = graphModel.Axes.Where(a => a.Orientation == NationalInstruments.Core.SMOrientation.Horizontal).ElementAt((int)plotData.XScale);
            plot.VerticalScale = graphModel.Axes.Where(a => a.Orientation == NationalInstruments.Core.SMOrientation.Vertical).ElementAt((int)plotData.YScale);

            // The stored plot name is kept only if no plot added so far has that label. For
            // example, a second plot also named "Amplitude" gets a generated unique name instead.
            if (graphModel.Plots.FirstOrDefault(existingPlot => existingPlot.Label == plotData.PlotName) == null)
            {
                plot.Label = plotData.PlotName;
            }
            else
            {
                graphModel.AssignPlotUniqueName(plot);
            }

            graphModel.Plots.Add(plot);
        }

        /// <summary>
        /// Builds one cursor. Its axes are resolved the same way as for plots, and its watched
        /// plots are resolved against the plots already added. It then maps crosshair, snapping,
        /// glyph, colour and position from the cursor record.
        /// </summary>
        private static void CreateCursorModel(StdGraph stdGraph, CartesianGraphModel graphModel, BasicObjectConversionContext context, CursorData cursorData)
        {
            var cursor = graphModel.CreateCursor(ElementCreateInfo.ForNew);

            cursor.HorizontalScale = graphModel.Axes.Where(a => a.Orientation == NationalInstruments.Core.SMOrientation.Horizontal).ElementAt((int)cursorData.XScale);
            cursor.VerticalScale = graphModel.Axes.Where(a => a.Orientation == NationalInstruments.Core.SMOrientation.Vertical).ElementAt((int)cursorData.YScale);
            // Duplicate cursor names fall back to a generated unique name, as for plots.
            if (graphModel.Cursors.FirstOrDefault(existingCursor => existingCursor.Label == cursorData.Name) == null)
            {
                cursor.Label = cursorData.Name;
            }
            else
            {
                graphModel.AssignCursorUniqueName(cursor);
            }

            // Snapshot of the plots in creation order; the cursor's plot indexes refer to this
            // order.
            PlotBaseModel[] allPlotModels = graphModel.Plots.ToArray();

            // A non-empty WatchPlots list wins, and each entry is used as a plot index. Otherwise
            // Plot is used if it is a valid index: with three plots, Plot = 2 watches the third
            // plot, while Plot = -1 or 3 gives no watched plots.
            ICollection<PlotBaseModel> watchedPlots = cursorData.WatchPlots != null && cursorData.WatchPlots.Length > 0
                ? watchedPlots = cursorData.WatchPlots.Select(plotObserver => allPlotModels[plotObserver]).ToArray()
                : cursorData.Plot >= 0 && allPlotModels.Length > cursorData.Plot
                    ? new PlotBaseModel[] { allPlotModels[cursorData.Plot] }
                    : new PlotBaseModel[0];

            // Short and absent vertical crosshairs both map to length 0; only the long form
            // becomes an infinite crosshair.
            CursorFlags vertBits = cursorData.CursorDataFlags & CursorFlags.VMask;
            switch (vertBits)
            {
                case CursorFlags.None:
                    cursor.VerticalCrosshairLength = 0;
                    break;
                case CursorFlags.VShort:
                    cursor.VerticalCrosshairLength = 0;
                    break;
                case CursorFlags.VLong:
                    cursor.VerticalCrosshairLength = double.PositiveInfinity;
                    break;
                default:
                    Debug.Assert(false, "Unknown cursor data");
                    break;
            }

            // Horizontal bits map the same way as the vertical ones.
            CursorFlags horizBits = cursorData.CursorDataFlags & CursorFlags.HMask;
            switch (horizBits)
            {
                case CursorFlags.None:
                    cursor.HorizontalCrosshairLength = 0;
                    break;
                case CursorFlags.HShort:
                    cursor.HorizontalCrosshairLength = 0;
                    break;
                case CursorFlags.HLong:
                    cursor.HorizontalCrosshairLength = double.PositiveInfinity;
                    break;
                default:
                    Debug.Assert(false, "Unknown cursor data");
                    break;
            }

            // Single is tested before Multi, so a record with both flags is treated as single.
            // Every snapping mode sets SnapToData. AllowablePlots is assigned only when the chosen
            // plot list is non-empty; otherwise the cursor keeps its default.
            CursorFlags cursorMode = cursorData.CursorDataFlags;
            if ((cursorMode & CursorFlags.Single) != 0)
            {
                // With snap-to-one-plot, snapping is limited to the watched plots; without it,
                // snapping covers all plots.
                if ((cursorMode & CursorFlags.SnapOnePlot) != 0)
                {
                    cursor.SnapToData = true;
                    cursor.SnapToWatchedPlotsOnly = true;
                    if (watchedPlots.Count > 0)
                    {
                        cursor.AllowablePlots = watchedPlots;
                    }
                }
                else
                {
                    cursor.SnapToData = true;
                    cursor.SnapToWatchedPlotsOnly = false;
                    if (allPlotModels.Length > 0)
                    {
                        cursor.AllowablePlots = allPlotModels;
                    }
                }
            }
            else if ((cursorMode & CursorFlags.Multi) != 0)
            {
                // In multi mode, watch-all-plots allows every plot and otherwise only the watched
                // ones are allowed; both cases restrict snapping to that list.
                if ((cursorMode & CursorFlags.WatchAllPlots) != 0)
                {
                    cursor.SnapToData = true;
                    cursor.SnapToWatchedPlotsOnly = true;
                    if (allPlotModels.Length > 0)
                    {
                        cursor.AllowablePlots = allPlotModels;
                    }
                }
                else
                {
                    cursor.SnapToData = true;
                    cursor.SnapToWatchedPlotsOnly = true;
                    if (watchedPlots.Count > 0)
                    {
                        cursor.AllowablePlots = watchedPlots;
                    }
                }
            }
            else
            {
                // With neither mode flag set, the cursor is free and does not snap.
                cursor.SnapToData = false;
                cursor.SnapToWatchedPlotsOnly = false;
            }

            // Any line style other than None is reported as unsupported rather than converted.
            if (cursorData.LineStyle != LineStyle.None)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.CursorLineStyleNotSupported(stdGraph.Label.Text.Value, cursor.Label));
            }

            cursor.TargetShape = GetPointShapeFromPointStyle(cursorData.Glyph);
            // Only the three filled glyphs produce a filled target; all other glyphs are drawn
            // unfilled.
            switch (cursorData.Glyph)
            {
                case PointStyle.FilledCircle:
                case PointStyle.FilledBigBox:
                case PointStyle.SmallFilledBox:
                    cursor.Fill = true;
                    break;
                default:
                    cursor.Fill = false;
                    break;
            }

            cursor.CrosshairColor = new NationalInstruments.Core.SMSolidColorBrush(ToSMColor(cursorData.Color));
            // The target colour is set only for filled targets, and it uses the same colour as the
            // crosshair.
            if (cursor.Fill)
            {
                cursor.TargetColor = new NationalInstruments.Core.SMSolidColorBrush(ToSMColor(cursorData.Color));
            }

            // A non-zero font reference is logged as unsupported.
            if (cursorData.Font != 0u)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.CursorFontNotSupported(stdGraph.Label.Text.Value, cursor.Label));
            }

            AddPointStyleErrorMessage(StyleErrorMessageObjectType.Cursor, context, stdGraph.Label.Text.Value, cursor.Label, cursorData.Glyph);
            // X and Y are combined, in that order, into one string value through
            // CursorValueConverter.
            string stringValue = CursorValueConverter.ListToString(new double[] { cursorData.X, cursorData.Y });
            cursor.Value = stringValue;

            graphModel.Cursors.Add(cursor);
        }
        #endregion

        #region members
        /// <summary>
        /// Set once by the constructor; selects chart or graph handling in both creation and
        /// configuration.
        /// </summary>
        private readonly bool _isChart;
        #endregion

    }
}

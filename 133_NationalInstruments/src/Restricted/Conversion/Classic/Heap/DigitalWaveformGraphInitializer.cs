/*
 * Converts a classic waveform graph into a digital waveform graph model in two passes.
 * CreateControl rejects cluster data types, then builds the plot list: first one grouped plot per
 * bus organization entry, holding a signal for each source plot index it lists, then one
 * single-signal plot for every source plot that no bus used. ConfigureGraphControl later maps the
 * legend, axes and plot appearance, and logs each source property the digital graph cannot
 * represent. The configure pass finds plots only by position, so it depends on the create pass
 * having put the buses first and the remaining plots after them in ascending index order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    internal class DigitalWaveformGraphInitializer : GraphInitializerBase
    {
        public DigitalWaveformGraphInitializer(StdGraph stdGraph)
            : base(stdGraph)
        {
        }

        public override GraphBaseModel CreateControl(BasicObjectConversionContext context, IControlContext controlContext)
        {
            // A source whose data type is or contains a cluster has no digital-graph equivalent,
            // so the failure is logged against the control's label and null is returned in place
            // of a model.
            if (controlContext.ControlDataType.IsOrContainsCluster())
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.TypeNotSupportedForControl(Graph.Label.Text.Value, ClassicNodeResources.DigitalGraph, ClassicNodeResources.Cluster, controlContext.ControlDataType.ToString(), controlContext.CreateIndicator));
                return null;
            }

            DigitalGraphModel createGraphModel = DigitalGraphModel.Create(ElementCreateInfo.ForNew);
            InitializeDigitalGraphModel(createGraphModel);
            return createGraphModel;
        }

        private void InitializeDigitalGraphModel(DigitalGraphModel graphModel)
        {
            // We clear the initialized plots because we are going to create all the plots in order from the original control.
            graphModel.Plots.Clear();

            // Legends are created before any plots. Plots are built only when the source graph has
            // a plot array, so a graph without one converts with an empty plot list.
            CreateCommonLegends(graphModel);
            CreatePlotLegend(graphModel);

            if (Graph.MPlot != null)
            {
                CreateDigitalPlotModels(graphModel, Graph);
            }
        }

        private static DigitalPlotModel CreateDigitalPlotModel(DigitalGraphModel graphModel, string plotName)
        {
            // This method does not add the plot to Plots; callers add it only after they have
            // filled in its signals.
            DigitalPlotModel digitalPlotModel = graphModel.CreatePlot(ElementCreateInfo.ForNew);

            // If we try to assign a unique name like 'Plot 0' that already exists in a plot we would get
            // an exception so we check to see if the plot already exists to use the unique name assignment.
            PlotBaseModel existingPlot = graphModel.Plots.FirstOrDefault(plot => plot.Label == plotName);
            // Example: if an existing plot is already labeled 'Plot 0' and the next source plot
            // also carries that name, the label is left to AssignPlotUniqueName instead of being
            // copied.
            if (existingPlot == null)
            {
                digitalPlotModel.Label = plotName;
            }
            else
            {
                graphModel.AssignPlotUniqueName(digitalPlotModel);
            }

            return digitalPlotModel;
        }

        /// <summary>
        /// Creates Group Plot and its associated Signal Plots.
        /// </summary>
        /// <param name="graphModel">SM DigitalGraphModel</param>
        /// <param name="digitalBusOrg">DigitalBusOrg object containing the plots index</param>
        /// <param name="plotsThatAreSignals">The indices of the plots that are already created as signals</param>
        /// <param name="stdGraph">StdGraph object</param>
        private static void CreateGroupedDigitalPlotModel(DigitalGraphModel graphModel, DigitalBusOrg digitalBusOrg, HashSet<int> plotsThatAreSignals, StdGraph stdGraph)
        {
            DigitalPlotModel plotModel = CreateDigitalPlotModel(graphModel, digitalBusOrg.PlotData.PlotName);

            // Each entry is an index into the source plot array. That plot's name becomes a signal
            // label, and the index is recorded so the caller does not also emit it as a standalone
            // plot. An index outside the array makes ElementAt throw.
            digitalBusOrg.DigitalBusOrgClusterArray.SafeForEach(plotIndex =>
                {
                    PlotData plotData = stdGraph.MPlot.ElementAt(plotIndex);
                    DigitalSignalPlotModel signalPlotModel = new DigitalSignalPlotModel();
                    signalPlotModel.Label = plotData.PlotName;
                    plotModel.Signals.Add(signalPlotModel);
                    plotsThatAreSignals.Add(plotIndex);

                    return;
                });

            // The group plot is appended only after all its signals exist, so buses land in Plots
            // in BusOrg order.
            graphModel.Plots.Add(plotModel);
        }

        private static void CreateDigitalPlotModels(DigitalGraphModel graphModel, StdGraph stdGraph)
        {
            // This set is shared by every bus, and it decides which source plots the standalone
            // loop below skips.
            HashSet<int> plotsThatAreSignals = new HashSet<int>();
            DigitalBusOrg[] busOrgArray = stdGraph.BusOrg;
            
            // Without bus organization data, every source plot becomes a standalone plot.
            if (busOrgArray != null)
            {
                busOrgArray.SafeForEach<DigitalBusOrg>(busOrg =>
                    {
                        CreateGroupedDigitalPlotModel(graphModel, busOrg, plotsThatAreSignals, stdGraph);
                        return;
                    });
            }

            // Example: five source plots and one bus listing indices 1 and 3 give Plots =
            // [bus(1,3), plot 0, plot 2, plot 4].
            for (int plotIndex = 0; plotIndex < stdGraph.MPlot.Length; plotIndex++)
            {
                if (!plotsThatAreSignals.Contains(plotIndex))
                {
                    PlotData plotData = stdGraph.MPlot.ElementAt(plotIndex);
                    DigitalPlotModel plotModel = CreateDigitalPlotModel(graphModel, plotData.PlotName);

                    // A standalone plot still carries exactly one signal, labeled with the same
                    // name as the plot.
                    DigitalSignalPlotModel signalPlotModel = new DigitalSignalPlotModel();
                    signalPlotModel.Label = plotData.PlotName;
                    plotModel.Signals.Add(signalPlotModel);
                    graphModel.Plots.Add(plotModel);
                }
            }
        }

        public override void ConfigureGraphControl(BasicObjectConversionContext context, VisualModel model, IControlContext controlContext)
        {
            DigitalGraphModel digitalGraphModel = model as DigitalGraphModel;
            // Models that are not digital graphs are returned without any changes.
            if (digitalGraphModel == null)
            {
                return;
            }

            ConfigureCommonProperties(Graph, context, digitalGraphModel);
            ConfigureDigitalPlotLegend(Graph, digitalGraphModel);

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D4.34
            var allScaleParts = GetScalePartsInOrder(Graph);
            var xScaleParts = allScaleParts.Where(x => x.PartID == PartID.XScale);
            // Extra X scales are only reported. The digital graph has a single horizontal axis, so
            // only the first one is converted.
            if (xScaleParts.Count() > 1)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.DigitalGraphMultipleAxes(Graph.Label.Text.Value));
            }

            // ElementAt(0) requires at least one X scale part; with none, it throws.
            ConfigureCartesianAxis(Graph, context, xScaleParts.ElementAt(0), digitalGraphModel.HorizontalAxis);
            Label label = xScaleParts.ElementAt(0).FindPart(PartID.ScaleName) as Label;
            if (label != null)
            {
                digitalGraphModel.HorizontalAxis.Label = label.Text.Value;
            }

            // We need to take the first Y axis.
            var yScaleParts = allScaleParts.First(x => x.PartID == PartID.YScale);

            // Only the first Y scale feeds the digital axis. Unlike extra X scales, extra Y scales
            // produce no log entry.
            ConfigureDigitalAxis(Graph, context, yScaleParts, digitalGraphModel.DigitalAxis);

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D4.9
            digitalGraphModel.GetDefaultValueProvider().DefaultValue = null;

            // Plots are configured last, and they are looked up by the positions
            // CreateDigitalPlotModels gave them.
            ConfigureDigitalPlots(Graph, context, digitalGraphModel.Plots);
        }

        private static void ConfigureDigitalPlotLegend(StdGraph stdGraph, GraphBaseModel model)
        {
            Cosmetic legendArea = stdGraph.FindPart(PartID.GraphLegendArea) as Cosmetic;
            PlotLegendModel plotLegendModel = model.FollowerControls.OfType<PlotLegendModel>().FirstOrDefault();

            // If the source has no legend area or the model has no plot legend follower, the
            // legend is left as created.
            if (legendArea != null && plotLegendModel != null)
            {
                plotLegendModel.Visible = !legendArea.Hidden;

                // Fix the cosmetic's bounds to be within the bounds of the graph.
                PositionChildAtCorrectOffset(stdGraph, legendArea, model, plotLegendModel);
            }
        }

        /// <summary>
        /// Configures the command properties of the <see cref="DigitalAxisModel"/>.
        /// </summary>
        /// <param name="stdGraph">StdGraph object containing the properties to be converted.</param>
        /// <param name="context">Current <see cref="BasicObjectConversionContext"/> for converting.</param>
        /// <param name="scalePart">The source scale object to be configured.</param>
        /// <param name="axisModel">The target axis model being configured.</param>
        private static void ConfigureDigitalAxis(StdGraph stdGraph, BasicObjectConversionContext context, Scale scalePart, DigitalAxisModel axisModel)
        {
            // The source graph's label is used as the parent name in every message this method
            // logs.
            string parentTec = stdGraph.Label.Text.Value;

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.19
            bool ignored;
            // The out flag from CreateScaleRange is discarded. Only the exact range 0.5 to 1.5
            // passes silently; any other bound, for example 0 to 1, is logged as an unsupported
            // range.
            Range<double> range = CreateScaleRange(scalePart, out ignored);

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.20
            if (range.Minimum != 0.5 || range.Maximum != 1.5)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.Range));
            }

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.21
            SMVisibility scaleLabelVisibility = GetScaleLabelVisibility(scalePart);
            if (scaleLabelVisibility == SMVisibility.Visible)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.ShowScaleLabel));
            }

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.22
            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.23
            Label label = scalePart.FindPart(PartID.ScaleName) as Label;
            // When the scale has no name label, the axis keeps the label it already had.
            axisModel.Label = label != null ? label.Text.Value : axisModel.Label;

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.26
            bool deferUpdatesFlag = (scalePart.Flags & BasicObjectFlag.DeferUpdates) != BasicObjectFlag.None;
            bool clusterAutoArrangeHorizontalFlag = (scalePart.Flags & BasicObjectFlag.ClusterAutoArrangeHorizontalMask) != BasicObjectFlag.None;
            bool tabAsFlatFlag = (scalePart.Flags & BasicObjectFlag.TabAsFlatMask) != BasicObjectFlag.None;
            bool clusterAutoArrangeVerticalFlag = (scalePart.Flags & BasicObjectFlag.ClusterAutoArrangeVerticalMask) != BasicObjectFlag.None;
            bool pictMenuActualSizeFlag = (scalePart.Flags & BasicObjectFlag.PictMenuActualSize) != BasicObjectFlag.None;
            // The scale style passes only when DeferUpdates and ClusterAutoArrangeHorizontalMask
            // are both set and PictMenuActualSize, ClusterAutoArrangeVerticalMask and
            // TabAsFlatMask are all clear. For example, DeferUpdates set on its own logs
            // ScaleStyle.
            if ((deferUpdatesFlag && clusterAutoArrangeHorizontalFlag) == false ||
                pictMenuActualSizeFlag ||
                clusterAutoArrangeVerticalFlag ||
                tabAsFlatFlag)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.ScaleStyle));
            }

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.28
            if (scalePart.Hidden)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.Hidden));
            }

            // Quality Report: WaveformGraph to DigitalWaveformGraph Conversion Rules: D5.25
            ScaleData associatedScaleData = stdGraph.ScaleData.FirstOrDefault(
                data => data.PartID == (short)scalePart.PartID &&
                        data.PartOrder == scalePart.PartOrder);

            if (associatedScaleData != null)
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.MinorGridVisibility));

                // Once scale data matches, minor grid visibility is always logged. Major grid
                // visibility is logged only when the grid color is not transparent.
                if (associatedScaleData.GridMaxColor != System.Drawing.Color.Transparent)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.MajorGridVisibility));
                }

                // D5:35
                if ((associatedScaleData.ScaleFlags & ScaleDataFlags.AutoScale) == ScaleDataFlags.Empty)
                {
                    // Autoscale being off is logged as AutoScale. With autoscale on, a clear
                    // DuplicateRadioItemMask bit is logged as LooseFit instead, so at most one of
                    // the two is reported.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.AutoScale));
                }
                else if ((scalePart.Flags & BasicObjectFlag.DuplicateRadioItemMask) == BasicObjectFlag.None)
                {
                    context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.LooseFit));
                }
            }

            Cosmetic tickObject = scalePart.FindPart(PartID.Tick) as Cosmetic;
            // A tick color passes only when its ARGB value is zero, and any other color is logged.
            // A scale without a tick part skips the check.
            if (tickObject != null && tickObject.ForeColor != System.Drawing.Color.FromArgb(0))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.MajorTickColor));
            }

            // Minor ticks follow the same zero-ARGB rule, reusing the same variable.
            tickObject = scalePart.FindPart(PartID.MinTick) as Cosmetic;
            if (tickObject != null && tickObject.ForeColor != System.Drawing.Color.FromArgb(0))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.MinorTickColor));
            }

            Label markerLabel = scalePart.FindPart(PartID.Marker) as Label;
            if (markerLabel != null &&
                markerLabel.Text.FontRuns.Count > 0 &&
                markerLabel.Text.FontRuns[0].Color != System.Drawing.Color.FromArgb(0))
            {
                context.ErrorLog.LogMessage(ConversionMessageFactory.ScalePropertyNotSupported(parentTec, axisModel.Label, ClassicNodeResources.MarkerTextColor));
            }
        }

        /// <summary>
        /// Walks the bus's plot indices in the same order CreateGroupedDigitalPlotModel added
        /// signals, so the i-th signal matches the i-th index.
        /// </summary>
        private static void ConfigureDigitalBusPlot(BasicObjectConversionContext context, DigitalPlotModel plotModel, DigitalBusOrg digitalBusOrg, StdGraph stdGraph, HashSet<int> plotsThatAreSignals)
        {
            DigitalPlotRendererModel groupRenderer = plotModel.GroupRenderer;
            DigitalPlotRendererModel signalRenderer = plotModel.SignalRenderer;
            // The bus's own plot color drives the group renderer, while the signal renderer takes
            // the color of the bus's first signal.
            groupRenderer.Stroke = new SMSolidColorBrush(ToSMColor(digitalBusOrg.PlotData.Color));

            PlotData previousSignalPlotData = null;
            for (int i = 0; i < digitalBusOrg.DigitalBusOrgClusterArray.Count(); i++)
            {
                int plotIndex = digitalBusOrg.DigitalBusOrgClusterArray.ElementAt(i);

                PlotData plotData = stdGraph.MPlot.ElementAt(plotIndex);
                if (i == 0)
                {
                    // One signal renderer serves the whole bus, so only the first signal's color
                    // can be kept.
                    signalRenderer.Stroke = new SMSolidColorBrush(ToSMColor(plotData.Color));
                    previousSignalPlotData = plotData;
                }
                else
                {
                    // previousSignalPlotData is set only for i == 0, so every later signal is
                    // compared with the first one. For example, colors red, red, blue, blue log
                    // two messages, for the third and fourth signals.
                    if (plotData.Color != previousSignalPlotData.Color)
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.PlotPropertyNotSupported(stdGraph.Label.Text.Value, plotData.PlotName, ClassicNodeResources.PlotColor));
                    }
                }

                // A hidden source plot suppresses only its own signal within the bus; the bus plot
                // itself stays as it is.
                plotModel.Signals.ElementAt(i).Visibility = (plotData.PlotDataFlags & PlotFlags.Hidden) != PlotFlags.Empty ? SMVisibility.Suppressed : SMVisibility.Visible;

                // Recording the index here lets ConfigureDigitalPlots skip source plots already
                // handled as bus signals.
                plotsThatAreSignals.Add(plotIndex);
            }
        }

        private static void ConfigureDigitalPlots(StdGraph stdGraph, BasicObjectConversionContext context, IList<PlotBaseModel> plots)
        {
            HashSet<int> plotsThatAreSignals = new HashSet<int>();
            int busesCount = 0;
            if (stdGraph.BusOrg != null)
            {
                busesCount = stdGraph.BusOrg.Length;
                for (int busIndex = 0; busIndex < busesCount; busIndex++)
                {
                    // Position busIndex is taken to be that bus's group plot, which holds because
                    // CreateDigitalPlotModels adds every bus before any standalone plot.
                    ConfigureDigitalBusPlot(context, plots[busIndex] as DigitalPlotModel, stdGraph.BusOrg.ElementAt(busIndex), stdGraph, plotsThatAreSignals);
                }
            }

            // Since we create the plots in order and then we move them into the correct place we need to skip the ones
            // that are already configured.
            int digitalPlots = 0;
            for (int plotIndex = 0; stdGraph.MPlot != null && plotIndex < stdGraph.MPlot.Length; plotIndex++)
            {
                if (!plotsThatAreSignals.Contains(plotIndex))
                {
                    PlotData plotData = stdGraph.MPlot.ElementAt(plotIndex);

                    // Standalone plots follow the buses in source-index order. In the five-plot
                    // example with one bus on indices 1 and 3, source plots 0, 2 and 4 map to
                    // plots[1], plots[2] and plots[3].
                    DigitalPlotModel plotModel = plots[busesCount + digitalPlots] as DigitalPlotModel;

                    DigitalPlotRendererModel groupRenderer = plotModel.GroupRenderer;
                    DigitalPlotRendererModel signalRenderer = plotModel.SignalRenderer;

                    // For a standalone plot, the hidden flag suppresses the whole plot rather than
                    // a single signal.
                    plotModel.Visibility = (plotData.PlotDataFlags & PlotFlags.Hidden) != PlotFlags.Empty ? SMVisibility.Suppressed : SMVisibility.Visible;
                    SMSolidColorBrush stroke = new SMSolidColorBrush(ToSMColor(plotData.Color));
                    // The bar fill, area baseline and point fill settings are cleared from the
                    // group renderer, which leaves the stroke as its only configured appearance.
                    groupRenderer.ClearProperty(PlotRendererModel.BarFillSymbol);
                    groupRenderer.ClearProperty(PlotRendererModel.AreaBaselineSymbol);
                    groupRenderer.ClearProperty(PlotRendererModel.PointFillSymbol);
                    // The group and signal renderers share one brush instance, so both draw in the
                    // source plot's color.
                    groupRenderer.Stroke = stroke;
                    signalRenderer.Stroke = stroke;
                    digitalPlots++;
                }
            }
        }
    }
}

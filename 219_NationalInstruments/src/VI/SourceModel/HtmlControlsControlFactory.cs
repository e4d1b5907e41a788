using System;
using System.ComponentModel.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>Factory for reusable Controls that are common across panel applications.</summary>
    /// <remarks>Contains anything that a model can use, from controls to the visual models that represent them.</remarks>
    [ExportControlFactory("HtmlPanel", 1.0)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class HtmlControlsControlFactory : ControlsControlFactoryBase
    {
        /// <summary>Initializes a new instance of the <see cref="HtmlControlsControlFactory"/> class.</summary>
        protected HtmlControlsControlFactory()
        {
            // Root output waveforms with supported integer samples get a cartesian graph, named
            // with the waveform base name and configured by ConfigureCartesianGraph.
            AddPredicateMapping(context => context.IsRoot && context.Directionality == Directionality.Output
                && IsSupportedIntegerWaveform(context.Type),
                HtmlControls.Resources.LocalizedStrings.WaveformBaseName,
                CreateCartesianGraph,
                ConfigureCartesianGraph);
        }

        /// <summary>Determines whether the type is an analog waveform with integer samples narrower than 64 bits.</summary>
        private static bool IsSupportedIntegerWaveform(ValriTor type)
        {
            // Types that are not analog waveforms are rejected before their sample type is
            // queried.
            if (!type.IsAnalogWaveform())
            {
                return false;
            }

            ValriTor sampleType = type.GetAnalogWaveformSampleType();
            // 64-bit samples, signed or unsigned, are excluded. Narrower signed and unsigned
            // integers pass.
            return sampleType.IsInteger() && !sampleType.IsInt64() && !sampleType.IsUInt64();
        }

        /// <summary>
        /// Determines whether a control is allowed to represent a particular type, given the input context. This is used
        /// when some common controls support only part of a type. 
        /// </summary>
        /// <param name="context">The input context.</param>
        /// <returns>True if this type is allowed in the particular host environment; otherwise, false.</returns>
        public override bool IsControlAllowedForType(ICreateControlContext context)
        {
            // Unsupported typedefs and fixed-point data anywhere in the type reject the control
            // before the base rules run.
            if (HtmlPanelCommonControlFactory.TypeContainsUnsupportedTypedef(context.Type))
            {
                return false;
            }
            if (context.Type.IsOrContainsFixedPoint())
            {
                return false;
            }
            return base.IsControlAllowedForType(context);
        }

        #region Element Creation

        /// <summary>Creates a boolean button.</summary>
        protected override BooleanButtonModel CreateBooleanButton()
        {
            return HtmlBooleanButtonModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a boolean switch.</summary>
        protected override BooleanSwitchModel CreateBooleanSwitch()
        {
            return HtmlBooleanSwitchModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a boolean LED.</summary>
        protected override BooleanLEDModel CreateBooleanLED()
        {
            return HtmlBooleanLEDModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a cartesian graph.</summary>
        protected override CartesianGraphModel CreateCartesianGraph()
        {
            return HtmlCartesianGraphModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a chart.</summary>
        protected override ChartModel CreateChart()
        {
            return HtmlChartModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a combo box.</summary>
        protected override ComboBoxSelectorModel CreateComboBox()
        {
            // Control kinds that this factory does not provide return null here and in the other
            // create methods below.
            return null;
        }

        /// <summary>Creates a digital table.</summary>
        protected override DigitalTableModel CreateDigitalTable()
        {
            return null;
        }

        /// <summary>Creates a digital waveform.</summary>
        protected override DigitalWaveformViewerModel CreateDigitalWaveform()
        {
            return null;
        }

        /// <summary>Creates an enum control.</summary>
        protected override EnumSelectorModel CreateEnum()
        {
            return HtmlEnumSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a generic name control (I/O name).</summary>
        protected override IONameControlModel CreateGenericNameControl()
        {
            return null;
        }

        /// <summary>Creates a Graph Axis.</summary>
        protected override CartesianAxisModel CreateGraphAxis()
        {
            return HtmlCartesianAxisModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a Graph Plot.</summary>
        protected override CartesianPlotModel CreateGraphPlot()
        {
            return HtmlCartesianPlotModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a Graph Plot Legend.</summary>
        protected override GraphLegendModel CreateGraphPlotLegend()
        {
            return HtmlPlotLegendModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a Graph Cursor Legend.</summary>
        protected override GraphLegendModel CreateGraphCursorLegend()
        {
            return HtmlCursorLegendModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a Graph Scales (Axes) Legend.</summary>
        protected override GraphLegendModel CreateGraphScaleLegend()
        {
            return HtmlScaleLegendModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates Graph Tools.</summary>
        protected override GraphFollowerModel CreateGraphTools()
        {
            return HtmlGraphToolsModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a numeric.</summary>
        protected override NumericTextBoxModel CreateNumeric()
        {
            return HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates an opaque refnum.</summary>
        protected override OpaqueRefnumModel CreateOpaqueRefnum()
        {
            // The opaque refnum is created only when the DetonatingHorse readiness is allowed.
            // Otherwise it is null.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.DetonatingHorse))
            {
                return HtmlOpaqueRefnumModel.Create(ElementCreateInfo.ForNew);
            }

            return null;
        }

        /// <summary>Creates a path.</summary>
        protected override PathSelectorModel CreatePath()
        {
            // Same readiness gate as the opaque refnum.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.DetonatingHorse))
            {
                return HtmlPathSelectorModel.Create(ElementCreateInfo.ForNew);
            }
            return null;
        }

        /// <summary>Creates a ring.</summary>
        protected override RingSelectorModel CreateRing()
        {
            return HtmlRingSelectorModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a string control.</summary>
        protected override StringControlModel CreateStringControl()
        {
            return HtmlStringControlModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a timestamp.</summary>
        protected override TimeStampTextBoxModel CreateTimestamp()
        {
            return HtmlTimeStampTextBoxModel.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>Creates a variant control.</summary>
        protected override VariantControlModel CreateVariantControl()
        {
            return null;
        }

        /// <summary>Creates a waveform viewer.</summary>
        protected override WaveformViewerModel CreateWaveform()
        {
            return null;
        }

        #endregion

        #region Element Configuration

        /// <summary> Configures a cartesian graph. </summary>
        /// <param name="context"> Create control context. </param>
        /// <param name="controlModel"> UI Model to be configured. </param>
        protected override void ConfigureCartesianGraph(ICreateControlContext context, UIModel controlModel)
        {
            // The base configuration runs first, so the zero border set below overrides the border
            // it sets.
            base.ConfigureCartesianGraph(context, controlModel);
            // Models that are not cartesian graphs keep the base configuration unchanged.
            var cgModel = controlModel as CartesianGraphModel;
            if (cgModel != null)
            {
                cgModel.BorderThickness = new SMThickness(0);
            }
        }

        /// <summary>Configures a Graph Plot.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="plotModel">The new plot.</param>
        protected override void ConfigureGraphPlot(ICreateControlContext context, CartesianPlotModel plotModel)
        {
            base.ConfigureGraphPlot(context, plotModel);
            // Each plot gets its own renderer, with a line one unit thick.
            var plotRenderer = HtmlPlotRendererModel.Create(ElementCreateInfo.ForNew);
            plotRenderer.LineThickness = 1.0;
            var cartesianGraph = plotModel.Owner as IRenderableGraphModel;
            // Takes the first default plot color of the owning graph. Red is used when the owner
            // is null or is not an IRenderableGraphModel.
            plotRenderer.LineStroke = new SMSolidColorBrush(cartesianGraph != null ? cartesianGraph.GetDefaultPlotColors()[0] : SMColors.Red);
            // The renderer is parented only after its stroke and thickness are set.
            plotRenderer.ReparentUnder(plotModel);
        }

        /// <summary>Configures a Graph Plot Legend.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="plotLegend">The new plot legend.</param>
        protected override void ConfigureGraphPlotLegend(ICreateControlContext context, GraphLegendModel plotLegend)
        {
            base.ConfigureGraphPlotLegend(context, plotLegend);
            // The plot legend (145x28 at 400,0) and the scale legend (145x60 at 400,232) share one
            // column, ending at x 545.
            plotLegend.Width = 145;
            plotLegend.Height = 28;
            plotLegend.Left = 400;
            plotLegend.Top = 0;
        }

        /// <summary>Configures a Graph Cursor Legend.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="cursorLegend">The new cursor legend.</param>
        protected override void ConfigureGraphCursorLegend(ICreateControlContext context, GraphLegendModel cursorLegend)
        {
            base.ConfigureGraphCursorLegend(context, cursorLegend);
            // The cursor legend starts at top 344, which is 5 below the bottom of graph tools (304
            // + 35 = 339).
            cursorLegend.Width = 320;
            cursorLegend.Height = 202;
            cursorLegend.Left = 5;
            cursorLegend.Top = 344;
        }

        /// <summary>Configures a Graph Scale Legend.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="scaleLegend">The new scale legend.</param>
        protected override void ConfigureGraphScaleLegend(ICreateControlContext context, GraphLegendModel scaleLegend)
        {
            base.ConfigureGraphScaleLegend(context, scaleLegend);
            scaleLegend.Width = 145;
            scaleLegend.Height = 60;
            scaleLegend.Left = 400;
            scaleLegend.Top = 232;
        }

        /// <summary>Configures Graph Tools.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="graphTools">The new Graph Tools.</param>
        protected override void ConfigureGraphTools(ICreateControlContext context, GraphFollowerModel graphTools)
        {
            base.ConfigureGraphTools(context, graphTools);
            // Graph tools share left 5 with the cursor legend and sit directly above it.
            graphTools.Width = 120;
            graphTools.Height = 35;
            graphTools.Left = 5;
            graphTools.Top = 304;
        }

        /// <summary>Configures a square LED.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="controlModel">UI Model to be configured.</param>
        protected override void ConfigureSquareLED(ICreateControlContext context, UIModel controlModel)
        {
            base.ConfigureSquareLED(context, controlModel);
            var visualModel = controlModel as VisualModel;
            if (visualModel != null)
            {
                // Square LEDs are 24 by 24.
                visualModel.Height = 24;
                visualModel.Width = 24;
            }
        }

        /// <summary>Configures a timestamp.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="controlModel">UI Model to be configured.</param>
        protected override void ConfigureTimestamp(ICreateControlContext context, UIModel controlModel)
        {
            base.ConfigureTimestamp(context, controlModel);
            // Only HtmlTimeStampTextBoxModel gets the 226 width. Other models keep the base width.
            var timestampModel = controlModel as HtmlTimeStampTextBoxModel;
            if (timestampModel != null)
            {
                timestampModel.Width = 226;
            }
        }

        /// <summary>Configures a round switch.</summary>
        /// <param name="context">The input context.</param>
        /// <param name="controlModel">UI Model to be configured.</param>
        protected override void ConfigureRoundSwitch(ICreateControlContext context, UIModel controlModel)
        {
            base.ConfigureRoundSwitch(context, controlModel);
            var switchModel = controlModel as HtmlBooleanSwitchModel;
            if (switchModel != null)
            {
                // Applies only to HtmlBooleanSwitchModel: horizontal, 72x24. The minimum width of
                // 36 is half the default width.
                switchModel.Shape = SwitchShape.Round;
                switchModel.Orientation = SMOrientation.Horizontal;
                switchModel.Width = 72;
                switchModel.Height = 24;
                switchModel.MinWidth = 36;
                switchModel.MinHeight = 12;
            }  
        }

        #endregion
    }
}

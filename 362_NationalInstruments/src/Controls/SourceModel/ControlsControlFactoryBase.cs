using System;
using System.Linq;
using System.Resources;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    using Resources = NationalInstruments.Controls.LabVIEW.Design.Resources;

    /// <summary>
    /// This is a UIModel factory used for replacing built-in types in the LabVIEW toolset with Control-based
    /// UIModels.
    /// </summary>
    public abstract class ControlsControlFactoryBase : RefnumControlFactory
    {
        /// <summary>
        /// Creates a new instance of a boolean button model.
        /// </summary>
        /// <ExpectedResult>New instance of BooleanButtonModel.</ExpectedResult>
        protected abstract BooleanButtonModel CreateBooleanButton ();

        /// <summary>
        /// Creates a new instance of an LED model.
        /// </summary>
        /// <ExpectedResult>New instance of BooleanLEDModel.</ExpectedResult>
        protected abstract BooleanLEDModel CreateBooleanLED ();

        /// <summary>
        /// Creates a new instance of a switch model.
        /// </summary>
        /// <ExpectedResult>New instance of BooleanSwitchModel.</ExpectedResult>
        protected abstract BooleanSwitchModel CreateBooleanSwitch ();

        /// <summary>
        /// Creates a new instance of a cartesian graph model.
        /// </summary>
        /// <ExpectedResult>New instance of CartesianGraphModel.</ExpectedResult>
        protected abstract CartesianGraphModel CreateCartesianGraph ();

        /// <summary>
        /// Creates a new instance of a chart model.
        /// </summary>
        /// <ExpectedResult>New instance of ChartModel.</ExpectedResult>
        protected abstract ChartModel CreateChart ();

        /// <summary>
        /// Creates a new instance of a combo box selector model.
        /// </summary>
        /// <ExpectedResult>New instance of ComboBoxSelectorModel.</ExpectedResult>
        protected abstract ComboBoxSelectorModel CreateComboBox ();

        /// <summary>
        /// Creates a new instance of a digital table model.
        /// </summary>
        /// <ExpectedResult>New instance of DigitalTableModel.</ExpectedResult>
        protected abstract DigitalTableModel CreateDigitalTable ();

        /// <summary>
        /// Creates a new instance of a digital waveform model.
        /// </summary>
        /// <ExpectedResult>New instance of DigitalWaveformViewerModel.</ExpectedResult>
        protected abstract DigitalWaveformViewerModel CreateDigitalWaveform ();

        /// <summary>
        /// Creates a new instance of an enum model.
        /// </summary>
        /// <ExpectedResult>New instance of EnumSelectorModel.</ExpectedResult>
        protected abstract EnumSelectorModel CreateEnum ();

        /// <summary>
        /// Creates a new instance of a generic name control model.
        /// </summary>
        /// <ExpectedResult>New instance of IONameControlModel.</ExpectedResult>
        protected abstract IONameControlModel CreateGenericNameControl ();

        /// <summary>
        /// Creates a new instance of a cartesian graph axis model.
        /// </summary>
        /// <ExpectedResult>New instance of CartesianAxisModel.</ExpectedResult>
        protected abstract CartesianAxisModel CreateGraphAxis ();

        /// <summary>
        /// Creates a new instance of a cartesian graph plot model.
        /// </summary>
        /// <ExpectedResult>New instance of CartesianPlotModel.</ExpectedResult>
        protected abstract CartesianPlotModel CreateGraphPlot ();

        /// <summary>
        /// Creates a new instance of a graph plot legend model.
        /// </summary>
        /// <ExpectedResult>New instance of GraphLegendModel.</ExpectedResult>
        protected abstract GraphLegendModel CreateGraphPlotLegend ();

        /// <summary>
        /// Creates a new instance of a graph cursor legend model.
        /// </summary>
        /// <ExpectedResult>New instance of GraphLegendModel.</ExpectedResult>
        protected abstract GraphLegendModel CreateGraphCursorLegend ();

        /// <summary>
        /// Creates a new instance of a graph scale legend model.
        /// </summary>
        /// <ExpectedResult>New instance of GraphLegendModel.</ExpectedResult>
        protected abstract GraphLegendModel CreateGraphScaleLegend ();

        /// <summary>
        /// Creates a new instance of a graph tools model.
        /// </summary>
        /// <ExpectedResult>New instance of GraphFollowerModel.</ExpectedResult>
        protected abstract GraphFollowerModel CreateGraphTools ();

        /// <summary>
        /// Creates a new instance of a NumericTextBoxModel.
        /// </summary>
        /// <ExpectedResult>A new instance of NumericTextBoxModel.</ExpectedResult>
        protected abstract NumericTextBoxModel CreateNumeric ();

        /// <summary>
        /// Creates a new instance of an OpaqueRefnumModel.
        /// </summary>
        /// <ExpectedResult>A new instance of OpaqueRefnumModel.</ExpectedResult>
        protected abstract OpaqueRefnumModel CreateOpaqueRefnum ();

        /// <summary>
        /// Creates a new instance of a PathSelectorModel.
        /// </summary>
        /// <ExpectedResult>A new instance of PathSelectorModel.</ExpectedResult>
        protected abstract PathSelectorModel CreatePath ();

        /// <summary>
        /// Creates a new instance of a RingSelectorModel.
        /// </summary>
        /// <ExpectedResult>A new instance of RingSelectorModel.</ExpectedResult>
        protected abstract RingSelectorModel CreateRing ();

        /// <summary>
        /// Creates a new instance of a StringControlModel.
        /// </summary>
        /// <ExpectedResult>A new instance of StringControlModel.</ExpectedResult>
        protected abstract StringControlModel CreateStringControl ();

        /// <summary>
        /// Creates a new instance of a TimeStampTextBoxModel.
        /// </summary>
        /// <ExpectedResult>A new instance of TimeStampTextBoxModel.</ExpectedResult>
        protected abstract TimeStampTextBoxModel CreateTimestamp ();

        /// <summary>
        /// Creates a new instance of a VariantControlModel.
        /// </summary>
        /// <ExpectedResult>A new instance of VariantControlModel.</ExpectedResult>
        protected abstract VariantControlModel CreateVariantControl ();

        /// <summary>
        /// Creates a new instance of a WaveformViewerModel.
        /// </summary>
        /// <ExpectedResult>A new instance of WaveformViewerModel.</ExpectedResult>
        protected abstract WaveformViewerModel CreateWaveform ();

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlsControlFactoryBase"/> class.
        /// </summary>
        protected ControlsControlFactoryBase ()
        {
            // Built-in mappings bind a named control kind to a fixed factory and configure pair,
            // regardless of the data type. The Graph entry uses the same pair as the waveform
            // predicate on line 184, so both produce the same default graph.
            AddBuiltInMapping (BuiltInControl.CartesianGraph, Resources.LocalizedStrings.GraphControlBaseName, CreateCartesianGraph, ConfigureCartesianGraph);
            AddBuiltInMapping (BuiltInControl.RoundSwitch, Resources.LocalizedStrings.RoundSwitchBaseName, CreateBooleanSwitch, ConfigureRoundSwitch);
            AddBuiltInMapping (BuiltInControl.StopButton, Resources.LocalizedStrings.BooleanControlButtonContent_Stop, CreateBooleanButton, ConfigureStopButton);

            // Boolean is split by direction: an input gets a vertical slider switch and an output
            // gets a read-only square LED. A change here changes the default for every boolean
            // terminal.
            AddTypeKindMapping (ValriTorKind.Boolean, Directionality.Input, Resources.LocalizedStrings.SwitchBaseName, CreateBooleanSwitch, ConfigureVerticalSliderSwitch);
            AddTypeKindMapping (ValriTorKind.Boolean, Directionality.Output, Resources.LocalizedStrings.SquareLEDBaseName, CreateBooleanLED, ConfigureSquareLED);
            AddTypeKindMapping (ValriTorKind.Enumeration, Resources.LocalizedStrings.EnumBaseName, CreateEnum, ConfigureEnum);

            // Every context that matches this predicate also matches the plain string predicate on
            // the next line. The narrower combo box rule is registered first and should stay ahead
            // of the general string rule.
            AddPredicateMapping (context => context.Type.IsString () && context.IsComboBox (), Resources.LocalizedStrings.ComboBoxBaseName, CreateComboBox, ConfigureComboBox);
            AddPredicateMapping (context => context.Type.IsString () , Resources.LocalizedStrings.StringBaseName, CreateStringControl, ConfigureStringControl);
            // This rule only applies to a root output whose type is a single- or double-precision
            // analog waveform, and it gives that output a full graph. Other analog waveforms, and
            // any that are inputs or not root, fall to the waveform viewer rule on the next line.
            AddPredicateMapping (context => context.IsRoot && context.Directionality == Directionality.Output && (context.Type.IsDoubleAnalogWaveform () || context.Type.IsSingleAnalogWaveform ()), Resources.LocalizedStrings.GraphControlBaseName, CreateCartesianGraph, ConfigureCartesianGraph);
            AddPredicateMapping (context => context.Type.IsAnalogWaveform (), Resources.LocalizedStrings.WaveformBaseName, CreateWaveform, ConfigureWaveform);
            AddPredicateMapping (context => context.Type.IsDigitalTable (), Resources.LocalizedStrings.DigitalTableBaseName, CreateDigitalTable, ConfigureDigitalTable);
            AddPredicateMapping (context => context.Type.IsDigitalWaveform (), Resources.LocalizedStrings.DigitalWaveformBaseName, CreateDigitalWaveform, ConfigureDigitalWaveformViewer);
            // A numeric ring is the narrower case of the numeric rule on line 190 and is
            // registered ahead of it. The buffered rule on line 189 also sits between them, so a
            // buffered numeric that is not a ring is matched by the chart rule before the plain
            // numeric rule.
            AddPredicateMapping (context => context.Type.IsNumeric () && context.IsRing (), Resources.LocalizedStrings.RingBaseName, CreateRing, ConfigureRing);
            // This predicate checks only IsBuffered and ignores the type, so any buffered context
            // that reaches it becomes a chart, whatever its type.
            AddPredicateMapping (context => context.IsBuffered, Resources.LocalizedStrings.ChartBaseName, CreateChart, ConfigureChart);
            AddPredicateMapping (context => context.Type.IsNumeric ( ), Resources.LocalizedStrings.NumericBaseName, CreateNumeric, ConfigureNumeric);
            AddPredicateMapping (context => PFTypes.IsPath (context.Type), Resources.LocalizedStrings.PathBaseName, CreatePath, ConfigurePath);
            // Tag refnums and tags are reference types, so they also satisfy the general refnum
            // rule on the next line. This narrower rule, which produces a name control, is
            // registered first.
            AddPredicateMapping (context => context.Type.IsReferenceType () && (RefnumAttributes.IsTagRefnum (context.Type) || RefnumAttributes.IsTag (context.Type)), Resources.LocalizedStrings.TagNameBaseName, CreateGenericNameControl, ConfigureGenericNameControl);
            // Events are grouped with reference types here, so both get an opaque refnum control.
            AddPredicateMapping (context => context.Type.IsReferenceType () || context.Type.IsEvent (), Resources.LocalizedStrings.OpaqueRefnumBaseName, CreateOpaqueRefnum, ConfigureOpaqueRefnum);
            AddPredicateMapping (context => context.Type.IsTimestamp (), Resources.LocalizedStrings.TimestampBaseName, CreateTimestamp, ConfigureTimestamp);
            AddPredicateMapping (context => context.Type.IsVariant (), Resources.LocalizedStrings.VariantBaseName, CreateVariantControl, ConfigureVariantControl);
        }

        /// <summary>Configures a new instance of a CartesianGraphModel.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureCartesianGraph (ICreateControlContext context, UIModel controlModel)
        {
            // Every configure method uses the same guard: if the created model is not the expected
            // type, the method does nothing, and the call is a silent no-op rather than an error.
            CartesianGraphModel model = controlModel as CartesianGraphModel;
            if (model != null)
            {
                model.RenderMode = RenderMode.Auto;
                model.PreferIndexData = false;
                model.SuppressScaleLayout = false;
                model.MetadataAlwaysOverridesPlotNames = true;
                model.BorderThickness = new SMThickness (1);
                // The legend and tools positions below are taken from this 392 by 296 size. If the
                // size changes, move them as well.
                model.Height = 296;
                model.Width = 392;

                // The axes and plots are cleared before the defaults are added, so the graph
                // always ends up with exactly one horizontal axis, one vertical axis and one plot,
                // whatever the created model already held.
                model.Axes.Clear ();
                model.Plots.Clear ();

                CartesianAxisModel horizontalAxis = CreateGraphAxis ();
                horizontalAxis.Orientation = SMOrientation.Horizontal;
                // Each axis is added to the graph before it is configured, so an override of the
                // axis configure methods sees an axis that already belongs to the graph.
                model.Axes.Add (horizontalAxis);
                ConfigureGraphHorizontalAxis (context, horizontalAxis);

                CartesianAxisModel verticalAxis = CreateGraphAxis ();
                verticalAxis.Orientation = SMOrientation.Vertical;
                model.Axes.Add (verticalAxis);
                ConfigureGraphVerticalAxis (context, verticalAxis);

                CartesianPlotModel plot = CreateGraphPlot ();
                // The plot is bound to the two axes created above. Binding it to any other axis
                // would leave it scaled against an axis that is not in this graph.
                plot.HorizontalScale = horizontalAxis;
                plot.VerticalScale = verticalAxis;
                model.Plots.Add (plot);
                ConfigureGraphPlot (context, plot);

                // Each of the four followers is handled in the same order: set its Graph, add it
                // to FollowerControls, register it with the scoped control builder, then configure
                // it. Registering it with the builder is what places it next to the graph.
                var plotLegend = CreateGraphPlotLegend ( );
                plotLegend.Graph = model;
                model.FollowerControls.Add (plotLegend);
                context.ScopedControlBuilder.AddControl (plotLegend);
                ConfigureGraphPlotLegend (context, plotLegend);

                var cursorLegend = CreateGraphCursorLegend ( );
                cursorLegend.Graph = model;
                model.FollowerControls.Add (cursorLegend);
                context.ScopedControlBuilder.AddControl (cursorLegend);
                ConfigureGraphCursorLegend (context, cursorLegend);

                var scaleLegend = CreateGraphScaleLegend ( );
                scaleLegend.Graph = model;
                model.FollowerControls.Add (scaleLegend);
                context.ScopedControlBuilder.AddControl (scaleLegend);
                ConfigureGraphScaleLegend (context, scaleLegend);

                var graphTools = CreateGraphTools ( );
                graphTools.Graph = model;
                model.FollowerControls.Add (graphTools);
                context.ScopedControlBuilder.AddControl (graphTools);
                ConfigureGraphTools (context, graphTools);

                // The representation type is set last, after all axes, plots and followers exist.
                model.RepresentationType = context.Type;
            }
        }

        /// <summary>Configures a new instance of a ChartModel.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureChart (ICreateControlContext context, UIModel controlModel)
        {
            // The full graph setup runs first, and the chart then overrides only the adjuster of
            // its horizontal axes. The base method ignores any model that is not a
            // CartesianGraphModel, so the shared setup only takes effect when the chart is also
            // one.
            ConfigureCartesianGraph (context, controlModel);

            if (controlModel is ChartModel chart)
            {
                // The horizontal axis gets a continuous chart adjuster, which replaces the
                // FitLoosely setting made in ConfigureGraphHorizontalAxis. The vertical axis keeps
                // FitVisibleLoosely.
                chart.Axes.Where (axis => axis.Orientation == SMOrientation.Horizontal).ForEach (axis => axis.Adjuster = RangeAdjuster.ContinuousChart);
            }
        }

        /// <summary>Configures a new instance of a ComboBoxSelectorModel.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureComboBox (ICreateControlContext context, UIModel controlModel)
        {
            ComboBoxSelectorModel model = controlModel as ComboBoxSelectorModel;
            if (model != null)
            {
                model.VisualMode = SelectorVisualMode.LabelColor;
                model.IsTypeAheadEnabled = true;
                // This is only the default. When an existing combo box model is found below, its
                // own setting replaces it.
                model.AllowUndefinedValueEntry = true;
                model.ValueType = PFTypes.String;
                model.Height = 24;
                model.Width = 72;
                model.MinHeight = 24;

                // The first IControlModel that the context service returns is taken as the source.
                // If there is none, or it is not a combo box, the combo box keeps its defaults and
                // an empty item list.
                var selectorController = context.QueryService<IControlModel> ().FirstOrDefault () as IComboBoxSelectorModel;
                if (selectorController != null)
                {
                    foreach (var selectorInfo in selectorController.SelectorInfos)
                    {
                        // Each selector entry is copied into a new info model, so the new control
                        // gets its own entries instead of sharing the source's objects. Entries
                        // keep their source order, and AddSelectorInfo is called once per entry,
                        // including any duplicates.
                        var selectorInfoModel = ComboBoxSelectorInfoModel.Create (ElementCreateInfo.ForNew);
                        selectorInfoModel.Value = selectorInfo.Value;
                        selectorInfoModel.DisplayValue = selectorInfo.DisplayValue;
                        selectorInfoModel.ValueType = selectorInfo.ValueType;
                        model.AddSelectorInfo (selectorInfoModel);
                    }

                    // These flags are copied after the entries are added, so they replace the
                    // defaults set above.
                    model.AllowUndefinedValueEntry = selectorController.AllowUndefinedValueEntry;
                    model.AllowDifferentText = selectorController.AllowDifferentText;
                }
            }
        }

        /// <summary>Configures a new instance of <see cref="DigitalTableModel"/>.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureDigitalTable (ICreateControlContext context, UIModel controlModel)
        {
            DigitalTableModel model = controlModel as DigitalTableModel;
            if (model != null)
            {
                model.Height = 136;
                model.Width = 188;
            }
        }

        /// <summary>Configures a new instance of <see cref="DigitalWaveformViewerModel"/>.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureDigitalWaveformViewer (ICreateControlContext context, UIModel controlModel)
        {
            DigitalWaveformViewerModel model = controlModel as DigitalWaveformViewerModel;
            if (model != null)
            {
                model.Height = 136;
                model.Width = 280;
            }
        }

        /// <summary>Configures a new instance of a EnumSelectorModel.</summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">The control model.</param>
        protected virtual void ConfigureEnum (ICreateControlContext context, UIModel controlModel)
        {
            EnumSelectorModel model = controlModel as EnumSelectorModel;
            if (model != null)
            {
                model.VisualMode = SelectorVisualMode.Default;
                model.IsTypeAheadEnabled = true;
                model.AllowUndefinedValueEntry = false;

                model.Height = 24;
                model.Width = 72;
                model.MinHeight = 24;
                model.RepresentationType = context.Type;
            }
        }
        
        /// <summary>
        /// Configures the control model for a horizontal axis model of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="axisModel">The control model for a horizontal axis model.</param>
        protected virtual void ConfigureGraphHorizontalAxis (ICreateControlContext context, CartesianAxisModel axisModel)
        {
            // The horizontal axis starts at 0 to 100 and fits loosely to the data. The vertical
            // axis below starts at 0 to 10 and fits only the visible data.
            axisModel.Adjuster = RangeAdjuster.FitLoosely;
            axisModel.ValueType = PFTypes.Double;
            axisModel.Range = Range.Create (0d, 100d);
            axisModel.Label = Resources.LocalizedStrings.HorizontalAxisDefaultLabel;
            // Major divisions must exist before a label presenter can be assigned to them. This
            // call makes sure they do.
            axisModel.EnsureMajorDivisions (ElementCreateInfo.ForNew);
            // The horizontal labels use a digits-of-precision formatter, while the vertical labels
            // use a significant-digits formatter.
            axisModel.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultDigitsOfPrecisionAxisFormatter;
        }

        /// <summary>
        /// Configures the control model for a vertical axis model of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="axisModel">The control model for a vertical axis model.</param>
        protected virtual void ConfigureGraphVerticalAxis (ICreateControlContext context, CartesianAxisModel axisModel)
        {
            axisModel.Adjuster = RangeAdjuster.FitVisibleLoosely;
            axisModel.ValueType = PFTypes.Double;
            axisModel.Range = Range.Create (0d, 10d);
            axisModel.Label = Resources.LocalizedStrings.VerticalAxisDefaultLabel;
            axisModel.EnsureMajorDivisions (ElementCreateInfo.ForNew);
            axisModel.MajorDivisions.LabelPresenter = GraphModelHelpers.DefaultSignificantDigitsAxisFormatter;
        }
        /// <summary>
        /// Configures the control model for a plot model of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="plotModel">The control model for a plot model.</param>
        protected virtual void ConfigureGraphPlot (ICreateControlContext context, CartesianPlotModel plotModel)
        {
            plotModel.Label = Resources.LocalizedStrings.PlotDefaultLabel;
        }

        /// <summary>
        /// Configures the control model for the plot legend of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="plotLegend">The control model for the plot legend.</param>
        protected virtual void ConfigureGraphPlotLegend (ICreateControlContext context, GraphLegendModel plotLegend)
        {
            plotLegend.Visible = true;
            // Left 399 puts the legend 7 units to the right of the 392-wide graph, and Top 0 lines
            // it up with the graph's top edge.
            plotLegend.Left = 399;
            plotLegend.Top = 0;
            plotLegend.Height = 28;
        }

        /// <summary>
        /// Configures the control model for the cursor legend of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="cursorLegend">The control model for the cursor legend.</param>
        protected virtual void ConfigureGraphCursorLegend (ICreateControlContext context, GraphLegendModel cursorLegend)
        {
            // The cursor legend is created hidden, 29 units below the 296-high graph, since 325 =
            // 296 + 29.
            cursorLegend.Visible = false;
            cursorLegend.Width = 251;
            cursorLegend.Height = 102;
            cursorLegend.Left = 5;
            cursorLegend.Top = 325;
            
            // The cursor colour is set only when the created legend is a CursorLegendModel. Any
            // other legend type keeps its own cursor foreground.
            var qualifiedLegend = cursorLegend as CursorLegendModel;
            if (qualifiedLegend != null)
            {
                qualifiedLegend.DefaultCursorForeground = new SMSolidColorBrush (SMColors.Black);
            }
        }

        /// <summary>
        /// Configures the control model for the scale legend of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="scaleLegend">The control model for the scale legend.</param>
        protected virtual void ConfigureGraphScaleLegend (ICreateControlContext context, GraphLegendModel scaleLegend)
        {
            scaleLegend.Visible = false;
            scaleLegend.Height = 50;
            // The scale legend is created hidden, in the same column as the plot legend at Left
            // 399.
            scaleLegend.Left = 399;
            scaleLegend.Top = 194;
        }

        /// <summary>
        /// Configures the control model for the cursor tools of a graph or chart.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="graphTools">The control model for the graph tools legend.</param>
        protected virtual void ConfigureGraphTools (ICreateControlContext context, GraphFollowerModel graphTools)
        {
            graphTools.Visible = false;
            graphTools.Left = 5;
            // Top 303 is 7 units below the 296-high graph, and Left 5 matches the cursor legend.
            graphTools.Top = 303;
        }

        /// <summary>
        /// Configures a new instance of the numeric UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureNumeric (ICreateControlContext context, UIModel controlModel)
        {
            NumericTextBoxModel model = controlModel as NumericTextBoxModel;
            if (model != null)
            {
                // The value type is taken from the context type, so the numeric keeps the numeric
                // representation the context was created for.
                model.ValueType = context.Type;
                model.Height = 24;
                model.Width = 72;
                model.MinHeight = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of the opaque refnum UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureOpaqueRefnum (ICreateControlContext context, UIModel controlModel)
        {
            OpaqueRefnumModel model = controlModel as OpaqueRefnumModel;
            if (model != null)
            {
                // The refnum type is taken from the context type. Per line 193, this can also be
                // an event type.
                model.RefnumType = context.Type;
                model.Height = 24;
                model.Width = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of the path UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigurePath (ICreateControlContext context, UIModel controlModel)
        {
            PathSelectorModel model = controlModel as PathSelectorModel;
            if (model != null)
            {
                // A browse dialog title is set only for inputs. Output paths keep the default
                // title.
                if (context.Directionality == Directionality.Input)
                {
                    model.BrowseDialogTitle = Resources.LocalizedStrings.PathControlPromptText;
                }
                model.Height = 24;
                model.Width = 152;
                model.MinHeight = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of a ring UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureRing (ICreateControlContext context, UIModel controlModel)
        {
            RingSelectorModel model = controlModel as RingSelectorModel;
            if (model != null )
            {
                model.VisualMode = SelectorVisualMode.Default;
                model.IsTypeAheadEnabled = true;
                // These defaults hold only when no ring model is found through the context service
                // below.
                model.AllowUndefinedValueEntry = false;
                model.AllowNonSequentialValues = false;
                model.Height = 24;
                model.Width = 72;
                model.MinHeight = 24;

                // This works the same way as the combo box: only the first IControlModel is
                // checked. Entries and the two flags are copied when it is a ring.
                var selectorController = context.QueryService<IControlModel> ().FirstOrDefault () as IRingSelectorModel;
                if (selectorController != null)
                {
                    foreach (var selectorInfo in selectorController.SelectorInfos)
                    {
                        var selectorInfoModel = RingSelectorInfoModel.Create (ElementCreateInfo.ForNew);
                        selectorInfoModel.Value = selectorInfo.Value;
                        selectorInfoModel.DisplayValue = selectorInfo.DisplayValue;
                        selectorInfoModel.ValueType = selectorInfo.ValueType;
                        model.AddSelectorInfo (selectorInfoModel);
                    }

                    model.AllowNonSequentialValues = selectorController.AllowNonSequentialValues;
                    model.AllowUndefinedValueEntry = selectorController.AllowUndefinedValueEntry;
                }
                // The value type is set from the context type after the entries are copied, so the
                // control's type follows the context rather than the source model.
                model.ValueType = context.Type;
            }
        }

        /// <summary>
        /// Configures a new instance of a round switch UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureRoundSwitch (ICreateControlContext context, UIModel controlModel)
        {
            BooleanSwitchModel model = controlModel as BooleanSwitchModel;
            if (model != null)
            {
                model.Shape = SwitchShape.Round;
                model.TrueContent = Resources.LocalizedStrings.BooleanControlTrueContent_On;
                model.FalseContent = Resources.LocalizedStrings.BooleanControlFalseContent_Off;
                model.Height = 72;
                model.Width = 88;
                model.MinHeight = 72;
                model.MinWidth = 88;
                // Both the round switch and the stop button are left out of captures.
                model.IncludeInCapture = false;
            }
        }

        /// <summary>
        /// Configures a new instance of a square LED UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureSquareLED (ICreateControlContext context, UIModel controlModel)
        {
            BooleanLEDModel model = controlModel as BooleanLEDModel;
            if (model != null)
            {
                model.Shape = LEDShape.Square;
                model.TrueContent = Resources.LocalizedStrings.BooleanControlTrueContent_On;
                model.FalseContent = Resources.LocalizedStrings.BooleanControlFalseContent_Off;
                // The LED is read-only because line 179 uses it only for boolean outputs.
                model.IsReadOnly = true;
                model.Height = 24;
                model.Width = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of a stop button UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureStopButton (ICreateControlContext context, UIModel controlModel)
        {
            BooleanButtonModel model = controlModel as BooleanButtonModel;
            if (model != null)
            {
                model.Content = Resources.LocalizedStrings.BooleanControlButtonContent_Stop;
                model.Foreground = SMColors.Red;
                model.Height = 24;
                model.Width = 72;
                // The minimum size of 13 by 13 is much smaller than the default size of 72 by 24,
                // so the button can be shrunk well below its default.
                model.MinHeight = 13;
                model.MinWidth = 13;
                model.IncludeInCapture = false;
                model.IsMomentary = false;
                model.Shape = ButtonShape.Standard;
            }
        }

        /// <summary>
        /// Configures a new instance of the string control UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureStringControl (ICreateControlContext context, UIModel controlModel)
        {
            StringControlModel model = controlModel as StringControlModel;
            if (model != null)
            {
                model.AcceptsReturn = true;
                model.HorizontalScrollBarVisibility = SMScrollBarVisibility.Auto;
                model.VerticalScrollBarVisibility = SMScrollBarVisibility.Visible;
                model.Height = 24;
                model.Width = 72;
                model.MinHeight = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of the timestamp UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureTimestamp (ICreateControlContext context, UIModel controlModel)
        {
            TimeStampTextBoxModel model = controlModel as TimeStampTextBoxModel;
            if (model != null)
            {
                // The bounds are built as local midnight and then converted to UTC, so the stored
                // limits shift by the local offset. For example, at UTC+1 the minimum becomes 31
                // December 1599, 23:00 UTC.
                var maximumDateTime = new DateTime (3001, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
                model.Maximum = new PrecisionDateTime (maximumDateTime.ToUniversalTime ( ));
                var minimumDateTime = new DateTime (1600, 1, 1, 0, 0, 0, 0, DateTimeKind.Local);
                model.Minimum = new PrecisionDateTime (minimumDateTime.ToUniversalTime ( ));
                model.Height = 24;
                model.Width = 216;
                model.MinHeight = 24;
            }
        }

        /// <summary>
        /// Configures a new instance of a VariantControlModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureVariantControl (ICreateControlContext context, UIModel controlModel)
        {
            VariantControlModel model = controlModel as VariantControlModel;
            if (model != null)
            {
                model.Height = 88;
                model.Width = 104;
            }
        }

        /// <summary>
        /// Configures a new instance of a vertical slider switch UIModel.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureVerticalSliderSwitch (ICreateControlContext context, UIModel controlModel)
        {
            BooleanSwitchModel model = controlModel as BooleanSwitchModel;
            if (model != null)
            {
                model.Shape = SwitchShape.Slider;
                model.Orientation = SMOrientation.Vertical;
                model.TrueContent = Resources.LocalizedStrings.BooleanControlTrueContent_On;
                model.FalseContent = Resources.LocalizedStrings.BooleanControlFalseContent_Off;
                model.Height = 72;
                model.Width = 40;
                // The minimum size of 34 by 36 allows shrinking to about half of the 40 by 72
                // default height.
                model.MinHeight = 36;
                model.MinWidth = 34;
            }
        }

        /// <summary>
        /// Configures a new instance of a WaveformViewer.
        /// </summary>
        /// <param name="context">Create control context.</param>
        /// <param name="controlModel">Control model.</param>
        protected virtual void ConfigureWaveform (ICreateControlContext context, UIModel controlModel)
        {
            WaveformViewerModel model = controlModel as WaveformViewerModel;
            if (model != null)
            {
                // The representation type comes from the context, so the viewer follows whichever
                // analog waveform type matched line 185.
                model.RepresentationType = context.Type;
                model.Width = 280;
                model.Height = 136;
            }
        }
    }
}

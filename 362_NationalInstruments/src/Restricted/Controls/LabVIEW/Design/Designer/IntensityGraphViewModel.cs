/*
 * Designer view model for an intensity graph: it creates an IntensityGraph view, attaches
 * color-scale and Cartesian axis component view models to it, and forwards PlotAreaMargin edits to
 * that view. When a run finishes, it copies axis ranges, inversion, scale kind and adjusters, plus
 * the color-scale markers, from the runtime graph back into the IntensityGraphModel. Axis
 * adjusters are switched between the model's setting and RangeAdjuster.None by setting the
 * "Adjuster" property through reflection on the proxied axis element. The plot-related overrides
 * report no plots, throw, or do nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>Hold the view model for an intensity graph.</summary>
    public class IntensityGraphViewModel : GraphBaseViewModel, IGraphViewModelWithPlotAreaMargin
    {
        /// <summary>Instantiates a new instance of the <see cref="IntensityGraphViewModel"/> class.</summary>
        public IntensityGraphViewModel(Element model)
            : base(model)
        {
        }

        private IntensityGraphModel GraphModel
        {
            // A direct cast, so a model that is not an IntensityGraphModel throws
            // InvalidCastException here.
            get { return (IntensityGraphModel)Model; }
        }

        /// <summary>Gets the default graph front view model URI.</summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(IntensityGraphViewModel),
                    "Resources/FrontPanel/NeutralIntensityGraph"); // no I18N
            }
        }

        /// <summary>Gets the element being proxied.</summary>
        protected IntensityGraph GraphElement
        {
            // Uses "as", so this yields null instead of throwing when ProxiedElement is not an
            // IntensityGraph; the margin getters below handle that null.
            get { return ProxiedElement as IntensityGraph; }
        }

        /// <inheritdoc/>
        public override SMSize MinimumSize
        {
            get
            {
                // _minimumSize is readonly and only ever initialized to Empty, so this getter
                // returns the fixed 132 by 75 size.
                if (_minimumSize == SMSize.Empty)
                {
                    return new SMSize(132f, 75f);
                }

                return _minimumSize;
            }
        }

        /// <summary>
        /// Creates the visual element for the control.
        /// </summary>
        public override object CreateView()
        {
            var graph = new IntensityGraph();
            InitializeView(graph);
            return graph;
        }

        /// <summary>
        /// Adds a new graph component to the graph.
        /// </summary>
        /// <param name="componentViewModel">View model for the axis or scale.</param>
        protected override void AddComponentToGraph(IUIViewModel componentViewModel)
        {
            // Dispatches on the component's runtime type; component view models that are neither
            // color scales nor Cartesian axes are silently ignored.
            if (componentViewModel is ColorScaleViewModel)
            {
                AddColorScale(componentViewModel as ColorScaleViewModel);
            }
            else if (componentViewModel is CartesianAxisViewModel)
            {
                AddAxis(componentViewModel as CartesianAxisViewModel);
            }
        }

        /// <summary>
        /// Remove a graph component from the graph.
        /// </summary>
        /// <param name="componentViewModel">View model for the axis or scale.</param>
        protected override void RemoveComponentFromGraph(IUIViewModel componentViewModel)
        {
            // Axes and scales are mandatory, so no need to remove them
        }

        private void AddColorScale(ColorScaleViewModel scaleViewModel)
        {
            // The scale's view is ensured before its element is read and assigned to the graph.
            scaleViewModel.EnsureViewCreated();
            GraphElement.ColorScale = scaleViewModel.ColorScaleElement;
        }

        private void AddAxis(CartesianAxisViewModel axisViewModel)
        {
            axisViewModel.EnsureViewCreated();
            // GraphParent reports which graph currently holds the axis element; the cast to
            // AxisDouble is unchecked.
            var graphParent = ((AxisDouble)axisViewModel.AxisElement).GraphParent;

            // An axis already attached to this graph is not reattached; only the selected-axis
            // default below still applies.
            if (graphParent != GraphElement)
            {
                if (graphParent != null)
                {
                    //If the axis had a parent from an old view the new
                    //view model would not add/subscribe to the properties.
                    //Remove the new entry on the old view and force a refresh
                    axisViewModel.Entry = null;
                    axisViewModel.EnsureViewCreated();
                }

                // Orientation picks the slot; each slot holds one axis, so a second horizontal
                // axis replaces the first.
                if (axisViewModel.AxisElement.Orientation == System.Windows.Controls.Orientation.Horizontal)
                {
                    GraphElement.HorizontalAxis = axisViewModel.AxisElement;
                }
                else
                {
                    GraphElement.VerticalAxis = axisViewModel.AxisElement;
                }
            }

            // The first axis added becomes the selected axis; later additions leave an existing
            // selection unchanged.
            if (GraphModel.SelectedAxis == null)
            {
                GraphModel.SelectedAxis = (CartesianAxisModel)axisViewModel.Model;
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Graph part commands are added before the visual style group, so they come first
                // in the configuration pane.
                GraphCommands.AddGraphPartCommandsContent(context, false, false, true, false);

                // The color-scale group is nested inside the visual style group; both scopes close
                // when the using block ends.
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                using (context.AddGroup(GraphScaleCommands.ColorScaleGroupCommand))
                {
                    context.Add(GraphCommands.ColorScaleSettingsCommand, ButtonFactory.ForConfigurationPane);
                    FontEditorHelpers.AddFontEditor(context,
                        GraphScaleCommands.ColorScaleFontFamilyCommand,
                        GraphScaleCommands.ColorScaleFontSizeCommand,
                        GraphScaleCommands.ColorScaleFontStyleCommand);
                }

                // Plot-area margin content is added last, still inside the configuration pane
                // scope.
                GraphCommands.AddPlotAreaMarginContent(context);
            }
        }

        /// <inheritdoc />
        protected override void UpdateAxesOnRunFinished(LayeredGraph runtimeGraph, bool needsAutoScale)
        {
            // The runtime graph is cast to IntensityGraph three times; any other LayeredGraph type
            // throws InvalidCastException.
            AxisDouble runtimeAxisX = (AxisDouble)((IntensityGraph)runtimeGraph).HorizontalAxis;
            AxisDouble runtimeAxisY = (AxisDouble)((IntensityGraph)runtimeGraph).VerticalAxis;
            ColorScaleBase runtimeColorScale = (ColorScaleBase)((IntensityGraph)runtimeGraph).ColorScale;
            // First throws InvalidOperationException when no axis of that orientation exists; only
            // the first horizontal and first vertical axis models are updated.
            CartesianAxisModel axisModelX = GraphModel.Axes.First(axis => axis.Orientation == SMOrientation.Horizontal);
            CartesianAxisModel axisModelY = GraphModel.Axes.First(axis => axis.Orientation == SMOrientation.Vertical);
            ColorScaleModel colorScaleModel = GraphModel.ColorScale;

            // When needsAutoScale is true, the model ranges are left unchanged here; every other
            // setting is still copied.
            if (!needsAutoScale)
            {
                axisModelX.Range = runtimeAxisX.Range;
                axisModelY.Range = runtimeAxisY.Range;
            }

            axisModelX.IsInverted = runtimeAxisX.IsInverted;
            axisModelY.IsInverted = runtimeAxisY.IsInverted;
            axisModelX.ScaleKind = runtimeAxisX.ScaleKind;
            axisModelY.ScaleKind = runtimeAxisY.ScaleKind;
            axisModelX.Adjuster = runtimeAxisX.Adjuster;
            axisModelY.Adjuster = runtimeAxisY.Adjuster;

            // Each runtime marker becomes one gradient stop, keeping the marker order. For
            // example, a red marker with value 50 gives a red stop at 50.0. The invariant culture
            // makes string values parse the same in every locale.
            SMLinearGradientBrush markers =
                new SMLinearGradientBrush(runtimeColorScale.Markers.Select(m => new SMGradientStop(m.Color, Convert.ToDouble(m.Value, System.Globalization.CultureInfo.InvariantCulture))));

            // The model receives a newly built brush rather than the runtime marker collection
            // itself.
            colorScaleModel.Markers = markers;
            colorScaleModel.IsInverted = runtimeColorScale.IsInverted;
            colorScaleModel.Adjuster = runtimeColorScale.Adjuster;
        }

        /// <inheritdoc />
        protected override PlotBaseModel CreateNewPlotModelOnRunFinished(IPlotObserver runtimePlot)
        {
            // The intensity graph has no plot models, so creating one after a run is rejected.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        protected override void UpdatePlotModelOnRunFinished(PlotBaseModel plotBaseModel, IPlot runtimePlot)
        {
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToModelSetting(UIComponentViewModel axisViewModel)
        {
            // View models whose model is not a CartesianAxisModel are skipped.
            var axisModel = axisViewModel.Model as CartesianAxisModel;
            if (axisModel != null)
            {
                // The property is looked up by name on the model's axis base type and set on the
                // proxied element, not on the model.
                axisModel.AxisBaseType.GetProperty("Adjuster")
                    .SetValue(axisViewModel.ProxiedElement, axisModel.Adjuster, null);
            }
        }

        /// <inheritdoc />
        protected override void SetAxisAdjusterToNone(UIComponentViewModel axisViewModel)
        {
            var axisModel = axisViewModel.Model as CartesianAxisModel;
            if (axisModel != null)
            {
                // Same reflective path as SetAxisAdjusterToModelSetting, but it writes
                // RangeAdjuster.None instead of the model's adjuster.
                axisModel.AxisBaseType.GetProperty("Adjuster")
                    .SetValue(axisViewModel.ProxiedElement, RangeAdjuster.None, null);
            }
        }

        /// <inheritdoc />
        protected override IEnumerable<object> Plots
        {
            // A new empty list on each call, since this graph has no plots.
            get { return new List<object>(); }
        }

        /// <summary>
        /// The preferred margin for the plot area.
        /// </summary>
        public virtual Thickness DesiredPlotAreaMargin
        {
            // Falls back to a zero Thickness when there is no IntensityGraph view.
            get { return GraphElement?.DesiredPlotAreaMargin ?? new Thickness(); }
        }

        /// <summary>
        /// The margin for the plot area.
        /// </summary>
        public virtual Thickness PlotAreaMargin
        {
            get { return GraphElement?.PlotAreaMargin ?? new Thickness(); }
        }

        private readonly SMSize _minimumSize = SMSize.Empty;

        /// <summary>
        /// Sets the given property and invokes the appropriate change action.
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <param name="value">The new value for the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            switch (identifier.Name)
            {
                case "PlotAreaMargin":
                    // The value arrives as an SMThickness and is converted explicitly to a WPF
                    // Thickness before it is assigned to the view.
                    GraphElement.PlotAreaMargin = (Thickness)(SMThickness)value;
                    break;

                default:
                    // Every other property goes to the base implementation.
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Releases any resources used by this object.
        /// </summary>
        public override void Removed()
        {
            // Base cleanup runs first, then each axis view model is unhooked from the designer;
            // the foreach casts every Axes entry to ScaleBaseViewModel.
            base.Removed();
            foreach (ScaleBaseViewModel axisViewModel in Axes)
            {
                UnhookComponentFromDesigner(axisViewModel);
            }
        }
    }
}

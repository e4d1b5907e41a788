/*
 * Connects a Cartesian plot model to its designer view and configuration pane. The base class
 * calls CreatePlotView to build a Plot and CreatePlotMonitor to build the PlotViewMonitor that
 * watches it. SetProperty then pushes model changes onto that Plot. Axis references stored on the
 * model are turned into the live axis elements of their axis view models. The view model is also
 * exposed to its owning graph through IGraphViewModelComponent.
 */
using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Designer view model for one plot inside a Cartesian graph; the Model it wraps must be a
    /// CartesianPlotModel, or the PlotModel cast throws.
    /// </summary>
    public class CartesianPlotViewModel : RenderablePlotViewModel, IGraphViewModelComponent
    {
        public CartesianPlotViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// The base content is added first, then three groups are appended to the configuration
        /// pane: plot style, visual style (line, fill and point options), and the Y and X axis
        /// choice boxes.
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    context.Add(NationalInstruments.Controls.Design.GraphPlotCommands.CartesianPlotStyleCommand, GalleryFactory.ForConfigurationPane);
                }
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    NationalInstruments.Controls.Design.GraphPlotCommands.AddLineOptionsContent(context);
                    context.Add(NationalInstruments.Controls.Design.GraphPlotCommands.SetPlotFillStyleCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    context.Add(NationalInstruments.Controls.Design.GraphPlotCommands.SetPointStyleCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                }
                using (context.AddGroup(NationalInstruments.Controls.Design.GraphCommands.PlotAxesGroupCommand))
                {
                    context.Add(NationalInstruments.Controls.Design.GraphPlotCommands.SetYAxisForPlotComboBoxCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    context.Add(NationalInstruments.Controls.Design.GraphPlotCommands.SetXAxisForPlotComboBoxCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }
        /// <summary>
        /// The owning graph reads ViewMonitor through this interface, so it gets the same
        /// PlotMonitor whose notifications SetProperty switches off and back on.
        /// </summary>
        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        IViewMonitor IGraphViewModelComponent.ViewMonitor => PlotMonitor;


        public CartesianPlotModel PlotModel => (CartesianPlotModel)Model;

        public NationalInstruments.Controls.Plot PlotElement => (NationalInstruments.Controls.Plot)ProxiedElement;

        protected override NationalInstruments.Controls.Primitives.PlotBase CreatePlotView()
        {
            return new NationalInstruments.Controls.Plot();
        }

        /// <summary>
        /// The plot passed in is cast back to Plot, so it must be the one CreatePlotView returned.
        /// </summary>
        protected override object CreatePlotMonitor(NationalInstruments.Controls.Primitives.PlotBase plot)
        {
            return new PlotViewMonitor(this, (NationalInstruments.Controls.Plot)plot);
        }

        /// <summary>
        /// A single icon entry is produced, so this plot is rendered only as the neutral plot
        /// image.
        /// </summary>
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(typeof(CartesianPlotViewModel), "Resources/FrontPanel/NeutralPlot")
                };
            }
        }

        /// <summary>
        /// PlotMonitor.DisableViewNotifications stays true while the view is changed, so the
        /// monitor is muted for the property being applied.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            PlotMonitor.DisableViewNotifications = true;
            switch (identifier.Name)
            {
                case "HorizontalScale":
                    if (value != null)
                    {
                        // The axis view model is looked up under the view model of the plot's
                        // owner (the graph), creating either one if needed. A null axis value
                        // leaves the current scale unchanged.
                        var parent = EditControl.FindOrCreateViewModelForModel(ParentViewModel, PlotModel.Owner);
                        var horizAxis = (CartesianAxisViewModel)EditControl.FindOrCreateViewModelForModel(parent, (CartesianAxisModel)value);
                        if (horizAxis != null)
                        {
                            // The axis view must exist before AxisElement is read; otherwise the
                            // plot would be bound to an element that has not been created yet.
                            horizAxis.EnsureViewCreated();
                            PlotElement.HorizontalScale = horizAxis.AxisElement;
                        }
                    }
                    break;
                case "VerticalScale":
                    if (value != null)
                    {
                        var parent = EditControl.FindOrCreateViewModelForModel(ParentViewModel, PlotModel.Owner);
                        var vertAxis = (CartesianAxisViewModel)EditControl.FindOrCreateViewModelForModel(parent, (CartesianAxisModel)value);
                        if (vertAxis != null)
                        {
                            vertAxis.EnsureViewCreated();
                            PlotElement.VerticalScale = vertAxis.AxisElement;
                        }
                    }
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
            PlotMonitor.DisableViewNotifications = false;
        }

        internal void NotifyPlotRemoved()
        {
            NotifyModelVisualRemoving(false, false);
        }

        /// <summary>
        /// Goes through the renderers of the plot to return the SMBrush set for the first visible renderer.
        /// </summary>
        /// <returns>SMBrush of the plot or null if no recognized renderer is found on the plot.</returns>
        private SMBrush GetPlotColor()
        {
            // Renderers are checked in a fixed priority order: Line, Point, Bar, Area. For
            // example, a plot with Line|Point returns LineStroke, and a plot with Bar|Area returns
            // BarFill.
            var plot = (CartesianPlotModel)Model;
            var renderers = plot.GetRenderers();
            var renderer = plot.Renderer;

            if (renderers.HasFlag(Renderers.Line))
                return renderer.LineStroke;
            if (renderers.HasFlag(Renderers.Point))
                return renderer.PointFill;
            if (renderers.HasFlag(Renderers.Bar))
                return renderer.BarFill;
            if (renderers.HasFlag(Renderers.Area))
                return renderer.AreaFill;
            return null;
        }
    }
}

/*
 * Base view model for renderer-drawn plots that keeps a plot model's renderer in step with its
 * view plot. The nested monitor compares renderer values through comparison keys on both sides.
 * When the view's renderer changes, the monitor stores it on the model and copies its settings
 * into the model's renderer. AddComponent and ComponentRemoved attach or detach a renderer view
 * model with view notifications turned off, so that wiring is not echoed back to the model.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public abstract class RenderablePlotViewModel : PlotBaseViewModel
    {
        #region Plot View Monitor

        protected class PlotViewMonitor : PlotBaseViewMonitor<RenderablePlot, RenderablePlotModel>
        {
            #region Dependency Properties

            /// <summary>
            /// Typed as object so any renderer value can be held; changes reach the base monitor
            /// through OnPropertyChanged.
            /// </summary>
            public static readonly DependencyProperty RendererProperty = DependencyProperty.Register("Renderer", typeof(object), typeof(RenderablePlotViewModel.PlotViewMonitor), new PropertyMetadata(OnPropertyChanged));

            #endregion

            /// <summary>
            /// Must equal the name registered for RendererProperty.
            /// </summary>
            protected const string RendererName = "Renderer";

            public PlotViewMonitor(RenderablePlotViewModel owner, RenderablePlot plot)
                : base(owner, plot, RendererProperty)
            {
            }

            /// <summary>
            /// For "Renderer" a comparison key is returned instead of the renderer. When the plot
            /// model has no renderer of its own, the owning graph, cast to IRenderableGraphModel,
            /// supplies the renderer used for this plot.
            /// </summary>
            protected override object GetModelValue(RenderablePlotModel model, string propertyName)
            {
                switch (propertyName)
                {
                    case RendererName:
                        if (model.HasRendererSet())
                        {
                            return model.Renderer.GetKeyForCompare();
                        }
                        else
                        {
                            // Uses the owner's model rather than the model argument to ask the
                            // graph.
                            RenderablePlotModel renderablePlotModel = (RenderablePlotModel)((RenderablePlotViewModel)Owner).Model;
                            return ((IRenderableGraphModel)renderablePlotModel.Owner).GetRendererForPlot(renderablePlotModel).GetKeyForCompare();
                        }
                    default:
                        return base.GetModelValue(model, propertyName);
                }
            }

            /// <summary>
            /// RendererFromView keeps the view's renderer object for AddComponent to reuse, while
            /// UpdateFromRenderer copies its settings into the model's renderer; returning keeps
            /// the base from seeing this name.
            /// </summary>
            protected override void SetProperty(RenderablePlotModel model, string propertyName, object value)
            {
                if (propertyName == RendererName)
                {
                    model.RendererFromView = (PlotRenderer)value;
                    model.Renderer.UpdateFromRenderer((PlotRenderer)value);
                    return;
                }

                base.SetProperty(model, propertyName, value);
            }

            /// <summary>
            /// Copies a view renderer into a temporary PlotRendererModel so it yields the same kind
            /// of key GetModelValue returns, letting both sides compare like with like.
            /// </summary>
            protected override object GetConvertedViewValue(object viewValue)
            {
                if (viewValue is PlotRenderer)
                {
                    PlotRendererModel plotRendererModel = new PlotRendererModel();
                    plotRendererModel.UpdateFromRenderer((PlotRenderer)viewValue);
                    return plotRendererModel.GetKeyForCompare();
                }
                else
                {
                    return base.GetConvertedViewValue(viewValue);
                }
            }
        }
        #endregion

        #region Constructors

        protected RenderablePlotViewModel(Element model) : base(model)
        {
        }
        #endregion

        #region Properties

        private RenderablePlot RenderablePlotElement => (RenderablePlot)ProxiedElement;

        #endregion

        #region Methods
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // Notifications stay off while the component is wired, so view changes caused by the
            // wiring do not flow back into the model.
            PlotMonitor.DisableViewNotifications = true;
            base.AddComponent(componentViewModel);

            PlotRendererViewModel rendererViewModel = componentViewModel as PlotRendererViewModel;
            if (rendererViewModel != null)
            {
                rendererViewModel.Owner = this;
                rendererViewModel.EnsureViewCreated();
                // When the change came from the view, the renderer view model proxies the renderer
                // object the view supplied, stored by the monitor's SetProperty.
                if (PlotMonitor.IsFromView)
                {
                    rendererViewModel.Entry.ProxiedElement = ((RenderablePlotModel)Model).RendererFromView;
                }
                // The plot element may not exist, so the renderer is bound to it only when it
                // does.
                if (RenderablePlotElement != null)
                {
                    rendererViewModel.Plot = RenderablePlotElement;
                }
            }

            PlotMonitor.DisableViewNotifications = false;
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // With notifications off, setting the view renderer to null below is not written back
            // to the model.
            PlotMonitor.DisableViewNotifications = true;

            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (RenderablePlotElement != null && oldComponent is PlotRendererModel)
            {
                RenderablePlotElement.Renderer = null;
            }

            PlotMonitor.DisableViewNotifications = false;
        }

        #endregion

        #region UIViewModel override
        public override bool ShowStandardSelectionAdorner => false;
        #endregion UIViewModel override
    }
}

/*
 * Mirrors a plot renderer model as a PlotRendererGroup view and hands that group to an attached
 * renderable plot. Setting Plot or any property rebuilds the group from the model's renderers.
 * When the owning plot view model reports that the change came from the view, the plot's existing
 * renderer is adopted instead of rebuilt.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    public class PlotRendererViewModel : NonVisualUIViewModel
    {
        /// <summary>
        /// Plot that receives the rebuilt group; when it is null, updates only refresh the group
        /// itself.
        /// </summary>
        NationalInstruments.Controls.Primitives.IRenderablePlot _plot;
        public PlotRendererViewModel(PlotRendererModel model) : base(model)
        {
        }

        public PlotRendererModel RendererModel
        {
            get
            {
                return (PlotRendererModel)Model;
            }
        }

        public PlotRendererGroup RendererElement
        {
            get
            {
                return (PlotRendererGroup)ProxiedElement;
            }
        }

        public IRenderablePlot Plot
        {
            get
            {
                return _plot;
            }
            set
            {
                _plot = value;
                // Assigning a plot passes the group to it at once, always as a model-driven
                // update.
                UpdateRenderer(false);
            }
        }

        public override object CreateView()
        {
            return new PlotRendererGroup();
        }

        /// <summary>
        /// The identifier and value are not inspected: every property change triggers a full
        /// renderer update.
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            bool fromView = false;
            if (Owner != null)
            {
                // View notifications stay off while the renderer is replaced so the owner's
                // monitor does not react to this update.
                Owner.PlotMonitor.DisableViewNotifications = true;
                fromView = Owner.PlotMonitor.IsFromView;
            }

            UpdateRenderer(fromView);

            if (Owner != null)
            {
                Owner.PlotMonitor.DisableViewNotifications = false;
            }
        }

        /// <summary>
        /// Set externally; when null, updates never count as coming from the view and the monitor
        /// is not touched.
        /// </summary>
        internal RenderablePlotViewModel Owner
        {
            get;
            set;
        }


        private void UpdateRenderer(bool fromView)
        {
            if(RendererModel == null)
            {
                return;
            }
            // A view-originated change keeps the plot's current renderer as the proxied element
            // rather than overwriting it from the model.
            if (fromView && Plot != null)
            {
                Entry.ProxiedElement = Plot.Renderer;
                return;
            }

            var renderers = RendererModel.GetRenderers();
            RendererElement.PlotRenderers.ReplaceAll(renderers);

            if (Plot != null)
            {
                // An empty renderer list gives the plot no renderer at all instead of an empty
                // group.
                Plot.Renderer = (PlotRenderer)(renderers.Count == 0 ? null : RendererElement);
            }
        }
    }
}

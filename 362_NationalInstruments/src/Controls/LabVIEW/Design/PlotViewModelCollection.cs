using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing.Design;
using NationalInstruments.Controls.LabVIEW.Design;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A view of a plot model collection
    /// </summary>
    public class PlotViewModelCollection : XamlElementViewModelCollection
    {
        /// <summary>
        /// Axes view model handed to every plot view model this collection creates.
        /// </summary>
        GraphAxesViewModel _graphAxesVM = null;
        /// <summary>
        /// Tracks the plot view models created here; an entry is added on creation and dropped on
        /// removal, so it holds only live views.
        /// </summary>
        List<PlotViewModel> _activeViews = new List<PlotViewModel>();
        
        private static readonly PropertyIdentifier _rendererPropIdentifier = new PropertyIdentifier("Renderer");
        private static readonly PropertyIdentifier _plotRenderersPropIdentifier = new PropertyIdentifier("PlotRenderers");
        private static readonly PropertyIdentifier _strokePropIdentifier = new PropertyIdentifier("Stroke");
        private static readonly PropertyIdentifier _fillPropIdentifier = new PropertyIdentifier("Fill");
        private static readonly PropertyIdentifier _namePropIdentifier = new PropertyIdentifier("Name");
        private static readonly PropertyIdentifier _hScalePropIdentifier = new PropertyIdentifier("HorizontalScale");
        private static readonly PropertyIdentifier _vScalePropIdentifier = new PropertyIdentifier("VerticalScale");

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="owner">The parent VM that will contain this VM Collection.</param>
        /// <param name="model">The list model representing the items.</param>
        /// <param name="axesVM">The view model for all the axes attached.</param>
        public PlotViewModelCollection(GraphPlotsViewModel owner, ListModelElement model, GraphAxesViewModel axesVM) : base(owner)
        {
            _graphAxesVM = axesVM;
            // Ensure that no items in our model are added or removed without us knowing, preventing the need to ever
            // traverse the model except at init time
            Source = model;
        }

        #region XamlElementViewModelCollection Definitions

        /// <summary>
        /// Creates a PlotViewModel to represent a plot in the model
        /// </summary>
        /// <param name="element">The XamlElement that this VM represents</param>
        /// <returns>New VM</returns>
        protected override XamlElementViewModel CreateViewModel(XamlElement element)
        {
            // Each plot view model gets the shared axes view model so its scales can be resolved
            // against the graph's axes.
            PlotViewModel plotVM = new PlotViewModel(this, element, _graphAxesVM);
            _activeViews.Add(plotVM);
            return plotVM;
        }

        /// <summary>
        /// Create a model for a plot given an item in the source
        /// </summary>
        /// <param name="item">Plot item from the source</param>
        /// <returns>Graph xamleditor model</returns>
        protected override XamlElement BuildModelForItem(object item)
        {
            Plot plot = (Plot)item;
            // The element factory comes from the composition container of the source's host, so
            // the new element belongs to the same host as the list it joins.
            var elementFactory = ((ExportProvider)((XamlElement)Source).Host.CompositionContainer).GetExportedValue<XamlElementFactory>();
            XamlElement plotModel = elementFactory.FromType(typeof(Plot));
            // The renderer must be set first; the renderer group element read below only exists
            // once this property holds a value.
            plotModel.SetValueProperty(_rendererPropIdentifier, plot.Renderer);

            //Needed for plotrenderer list
            PlotRendererGroup renderer = plot.Renderer as PlotRendererGroup;
            if (renderer != null)
            {
                // Passing true on these reads fetches the child elements under the renderer just
                // assigned; the loop relies on the model list and plot.Renderer's PlotRenderers
                // having the same order and length.
                XamlElement rendererGroup = plotModel.GetReferenceProperty(_rendererPropIdentifier, true);
                ListModelElement renderers = rendererGroup.GetReferenceProperty(_plotRenderersPropIdentifier, true) as ListModelElement;
                for (int i = 0; i < renderers.Count; i++)
                {
                    // Each renderer kind writes back only the brushes it uses: line uses stroke,
                    // area uses fill, point and bar use both. A renderer of any other type is left
                    // as is.
                    if (renderer.PlotRenderers[i] is LinePlotRenderer)
                    {
                        XamlElement plotRenderer = renderers[i];
                        // Reading a value and setting it again stores it explicitly on the
                        // element.
                        plotRenderer.SetValueProperty(_strokePropIdentifier, plotRenderer.GetValueProperty(_strokePropIdentifier));
                    }
                    else if (renderer.PlotRenderers[i] is PointPlotRenderer)
                    {
                        XamlElement plotRenderer = renderers[i];
                        plotRenderer.SetValueProperty(_strokePropIdentifier, plotRenderer.GetValueProperty(_strokePropIdentifier));
                        plotRenderer.SetValueProperty(_fillPropIdentifier, plotRenderer.GetValueProperty(_fillPropIdentifier));
                    }
                    else if (renderer.PlotRenderers[i] is AreaPlotRenderer)
                    {
                        XamlElement plotRenderer = renderers[i];
                        plotRenderer.SetValueProperty(_fillPropIdentifier, plotRenderer.GetValueProperty(_fillPropIdentifier));
                    }
                    else if (renderer.PlotRenderers[i] is BarPlotRenderer)
                    {
                        XamlElement plotRenderer = renderers[i];
                        plotRenderer.SetValueProperty(_strokePropIdentifier, plotRenderer.GetValueProperty(_strokePropIdentifier));
                        plotRenderer.SetValueProperty(_fillPropIdentifier, plotRenderer.GetValueProperty(_fillPropIdentifier));
                    }
                }
            }
            // Label, horizontal scale and vertical scale are copied after the renderer so these
            // values are not affected by the renderer handling above.
            plotModel.SetValueProperty(_namePropIdentifier, plot.Label);
            plotModel.SetValueProperty(_hScalePropIdentifier, plot.HorizontalScale);
            plotModel.SetValueProperty(_vScalePropIdentifier, plot.VerticalScale);

            return plotModel;
        }


        /// <summary>
        /// Removes a PlotViewModel from the active views
        /// </summary>
        /// <param name="model">View Model to be removed.</param>
        protected override void OnViewModelRemoved(XamlElementViewModel model)
        {
            // The base removal runs before the local tracking list is updated.
            base.OnViewModelRemoved(model);
            _activeViews.Remove((PlotViewModel)model);
        }

        #endregion
    }
}

using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
	/// <summary>
	/// Contains everything needed to render a plot.
	/// </summary>
    public abstract class RenderablePlotModel : PlotBaseModel, IXamlGenerable
    {
        /// <summary>Initializes a new instance of the <see cref="NationalInstruments.Controls.SourceModel.RenderablePlotModel" /> class.</summary>
        protected RenderablePlotModel()
        {
            // The collection is owned by this plot; in practice it holds at most one renderer, the
            // one returned by Renderer.
            _renderers = new OwnerComponentSubsetCollection<PlotRendererModel>(this);
        }

        #region Renderer Members

        /// <summary>
        /// Gets the plot renderer for this plot model.
        /// </summary>
        /// <value>The plot renderer.</value>
        public PlotRendererModel Renderer
        {
			// Accessing the renderer creates one on demand, so reading this property can change
			// the model.
			[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "All Instructions are generated here so they are not null")]
            get
            {
                EnsureRenderer();
                return _renderers[0];
            }

        }

        /// <summary>
        /// Returns whether a renderer is set on this plot.
        /// </summary>
        /// <returns><c>true</c> if a renderer is set; <c>false</c> otherwise.</returns>
        public bool HasRendererSet()
        {
            // Unlike Renderer, this check never creates a renderer, so it is the way to query
            // without side effects.
            return (_renderers.Count > 0);
        }

        /// <summary>
        /// Clears the current renderers.
        /// </summary>
        public void ClearRenderers()
        {
            _renderers.Clear();
        }

        /// <summary>
        /// Returns a flags enumeration of what renderers this plot uses.
        /// </summary>
        /// <returns>Flags enumeration of renderers in use.</returns>
        public Renderers GetRenderers()
        {
            // Order of preference: this plot's own renderer, then the first renderer of the owning
            // graph, and finally Line when neither gives anything, so the result is never None.
            var renderers = Renderers.None;

            var irgm = Owner as IRenderableGraphModel;

            if (HasRendererSet())
            {
                renderers = Renderer.GetUsedRenderers();
            }
            else if (irgm != null && irgm.Renderers.Any())
            {
                renderers = irgm.Renderers[0].GetUsedRenderers();
            }
            
            if (renderers == Renderers.None)
            {
                renderers = Renderers.Line;
            }

            return renderers;
        }

        /// <summary>
        /// Creates the PlotRendererModel.
        /// </summary>
        /// <returns>The new PlotRendererModel.</returns>
        protected virtual PlotRendererModel CreatePlotRendererModel()
        {
            return new PlotRendererModel();
        }

        /// <summary>
        /// Gets whether this element is deletable by the user.
        /// </summary>
        /// <value><c>true</c> if this element can be deleted; <c>false</c> otherwise.</value>
        public override bool CanDelete
        {
            get
            {
                // Plots are owned by their graph and cannot be removed by the user on their own.
                return false;
            }
        }

        #endregion

        #region Private Methods

        // Ensure that we have a renderer to work with
        private void EnsureRenderer()
        {
            // After the first renderer is added this returns at once, so the renderer is created
            // only once per plot.
            if (_renderers.Count != 0)
            {
                return;
            }

                // There may not be a transaction manager here, in which case
                // just do it now and then exit the method.
                if (TransactionManager == null ||
                    TransactionManager.ShouldBeginTransaction() == BeginTransactionState.NoTransaction ||
                    TransactionManager.ShouldBeginTransaction() == BeginTransactionState.DiscardTransaction)
                {
                    // With no transaction manager, or one that says not to open or to discard a
                    // transaction, the renderer is added directly and is not recorded for undo.
                    _renderers.Add(CreatePlotRendererModel());
                    return;
                }

                // Lazy load the renderer model in a transaction so that undo/redo works.
                using (var txn = TransactionManager.BeginTransaction("initializing plot renderer", TransactionPurpose.SystemGenerated))
                {
                    // Adding inside a committed system transaction lets undo and redo restore or
                    // remove the lazily created renderer.
                    _renderers.Add(CreatePlotRendererModel());
                    txn.Commit();
                }
        }
        #endregion

        #region Member Variables

        private readonly OwnerComponentSubsetCollection<PlotRendererModel> _renderers;

        internal PlotRenderer RendererFromView { get; set; }
        #endregion

        #region Schema

        #region RenderablePlotXamlHelper

        /// <summary>
        /// Visitor pattern class responsible for generating WPF XAML for the plot.
        /// </summary>
        protected abstract class RenderablePlotXamlHelper : PlotBaseXamlHelper
        {
			#region VisitComponent

			/// <summary>
			/// Visits the component model and creates or updates the associated XAml element as needed.
			/// </summary>
			/// <param name="model">The model associated with the element being updated.</param>
			/// <param name="component">The component of the model being visited.</param>
			/// <param name="uiElement">Element being updated</param>
			/// <param name="context">State information for the visitation pattern</param>
			public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
			{
				//Don't generate a renderer if it's empty
				var pr = component as PlotRendererModel;
				// Non-renderer components are always visited; a renderer model with no renderers
				// is skipped so no empty renderer element is emitted.
				if (pr == null || pr.GetRendererCount() > 0)
				{
					base.VisitComponent(model, component, uiElement, context);
				}
			}
			#endregion
		}
        #endregion
        #endregion
    }
}

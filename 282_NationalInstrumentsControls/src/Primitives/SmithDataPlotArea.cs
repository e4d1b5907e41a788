using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// UI independent container for a smith plot. <see cref="PlotArea"/> for more information.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class SmithDataPlotArea : DataPlotArea, IRenderTargetOwner
    {
        #region Constants

        /// <summary>Constant representing the log category for log messages for this type.</summary>
        private const string LogCategory = nameof(SmithDataPlotArea);

        #endregion

        #region Constructor

        static SmithDataPlotArea()
        {
            // Makes WPF look up a default style keyed by this type instead of the base class
            // style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithDataPlotArea), new FrameworkPropertyMetadata(typeof(SmithDataPlotArea)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SmithDataPlotArea"/> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public SmithDataPlotArea(Control owner) : base(owner)
        { }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handles a redraw request from a render target and raises a redraw if one is needed.
        /// </summary>
        /// <param name="target">The render target.</param>
        /// <param name="e">The event arguments.</param>
        void IRenderTargetOwner.RedrawTarget(IRenderTarget target, EventArgs e)
        {
            Log.Info(LogCategory, "Processing redraw requested from {0}.", target);
            bool redrawNeeded;
            // The render args are disposed before any event is raised.
            using (var args = CreatePlotRenderArgsFromCache())
            {
                // The decision also depends on the phosphor effect of the plot area.
                redrawNeeded = RenderTargetHelper.IsRedrawNeeded(LogCategory, target, args, PlotAreaPhosphorEffect);
            }

            if (redrawNeeded)
            {
                Log.Verbose(LogCategory, "Raising RedrawNeeded event, due to redraw request from {0}.", target);
                // Handlers never receive null event args.
                OnRedrawNeeded(e ?? EventArgs.Empty);
            }
            else
            {
                Log.Verbose(LogCategory, "Satisfied redraw request from {0}.", target);
            }
        }

        /// <summary>
        /// Creates a vector render target.
        /// </summary>
        /// <returns>A vector render target.</returns>
        protected override IVectorRenderTarget CreateVectorRenderTarget()
        {
            var target = new SmithRenderTarget(this);
            // Registered so that removal and redraw handling can find the target.
            RenderTargets.Add(target);
            return target;
        }

        /// <summary>
        /// Creates a raster render target.
        /// </summary>
        /// <returns>A raster render target.</returns>
        protected override IRasterRenderTarget CreateRasterRenderTarget()
        {
            // Only vector render targets are supported, so the raster and hardware paths throw.
            throw ExceptionBuilderBase.NotSupported("Raster rendering is not yet supported by SmithDataPlotArea.");
        }

        /// <summary>
        /// Creates a hardware render target.
        /// </summary>
        /// <returns>A hardware render target.</returns>
        protected override IRasterRenderTarget CreateHardwareRenderTarget()
        {
            throw ExceptionBuilderBase.NotSupported("Hardware rendering is not yet supported by SmithDataPlotArea.");
        }

        /// <summary>
        /// Gets the rendered content.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <returns>The rendered content.</returns>
        protected override object GetRenderedContent(IRenderTarget renderTarget)
        {
            // Only vector targets are created by this class, so anything else fails the assertion.
            var target = renderTarget.AssertType<VectorRenderTargetBase>();
            return target.RenderedContentContainer;
        }

        /// <summary>
        /// Removes the render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        protected override void RemoveRenderTarget(IRenderTarget renderTarget)
        {
            // The target is cleared before it leaves the collection.
            RenderTargetHelper.Clear(renderTarget);
            RenderTargets.Remove(renderTarget);
        }

        protected override void RemoveRenderTargets()
        {
            // Iterates backward because RemoveRenderTarget removes entries from RenderTargets.
            // Going forward would skip entries.
            for (int i = RenderTargets.Count - 1; i >= 0; i--)
            {
                RemoveRenderTarget(RenderTargets[i]);
            }
        }

        /// <summary>
        /// Image targets never exist here, so clearing them is unsupported.
        /// </summary>
        protected override void ClearImageRenderTarget(IRenderTarget renderTarget, bool onlyPhosphorState)
        {
            throw ExceptionBuilderBase.NotSupported("Raster rendering is not yet supported by SmithDataPlotArea.");
        }

        protected override void SetRenderTargetImageVisibility(IRenderTarget renderTarget, Visibility visibility)
        {
            throw ExceptionBuilderBase.NotSupported("Raster rendering is not yet supported by SmithDataPlotArea.");
        }

        #endregion

        #region IRenderTargetOwner interface

        /// <summary>
        /// Reports the actual size of Root.
        /// </summary>
        Size IRenderTargetOwner.RenderTargetSize => Root.GetValueOrDefault(root => new Size(root.ActualWidth, root.ActualHeight));

        #endregion
    }
}

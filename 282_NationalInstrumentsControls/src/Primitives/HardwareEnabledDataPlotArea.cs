namespace NationalInstruments.Controls.Primitives
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using Internal;
    using NationalInstruments.Restricted;
    using Rendering;

    /// <summary>
    /// Supports base renderer hardware interfaces.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class HardwareEnabledDataPlotArea : DataPlotArea, IRenderTargetOwner
    {
        /// <summary>
        /// Defines the log category used by instances of this class.
        /// </summary>
        private readonly string _logCategory;

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareEnabledDataPlotArea"/> class.
        /// </summary>
        /// <param name="owner">
        /// The <see cref="Control"/> that owns this instance.
        /// </param>
        /// <param name="logCategory">
        /// Defines the log category to use for this instance.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "For internal implementaiton only.")]
        internal HardwareEnabledDataPlotArea(Control owner, string logCategory)
            : base(owner)
        {
            // This category tags every log entry written for redraw requests.
            _logCategory = logCategory;
        }

        /// <summary>
        /// Override must provide a vector render target.
        /// </summary>
        /// <returns>A new vector render target.</returns>
        internal abstract VectorRenderTargetBase CreateVectorRenderTargetCore();

        /// <summary>
        /// Override must provide an image render target.
        /// </summary>
        /// <returns>A new raster render target.</returns>
        internal abstract IImageRenderTarget CreateRasterRenderTargetCore();

        /// <summary>
        /// Override this method to return a hardware-accelerated raster render target.
        /// </summary>
        /// <returns>A new hardware render target.</returns>
        internal abstract IRasterRenderTarget CreateHardwareRenderTargetCore();

        /// <summary>
        /// Must provide a vector render target.
        /// </summary>
        /// <returns>A new vector render target.</returns>
        protected sealed override IVectorRenderTarget CreateVectorRenderTarget()
        {
            var renderTarget = CreateVectorRenderTargetCore();
            // Every created target is tracked in RenderTargets, which is what RemoveRenderTargets
            // and RemoveRenderTarget later work from.
            RenderTargets.Add(renderTarget);
            return renderTarget;
        }

        /// <summary>
        /// Must provide a raster render target.
        /// </summary>
        /// <returns>A new raster render target.</returns>
        protected sealed override IRasterRenderTarget CreateRasterRenderTarget()
        {
            // The core factory returns an IImageRenderTarget, so this cast throws
            // InvalidCastException if an override returns a type that does not also implement
            // IRasterRenderTarget.
            var renderTarget = (IRasterRenderTarget)CreateRasterRenderTargetCore();
            RenderTargets.Add(renderTarget);
            return renderTarget;
        }

        /// <summary>
        /// Must provide a hardware-accelerated raster render target.
        /// </summary>
        /// <returns>A new hardware render target.</returns>
        protected sealed override IRasterRenderTarget CreateHardwareRenderTarget()
        {
            // Tracked like the other targets, so the same removal order applies to hardware
            // targets.
            var renderTarget = CreateHardwareRenderTargetCore();
            RenderTargets.Add(renderTarget);
            return renderTarget;
        }

        /// <summary>
        /// Returns the rendered content from a raster render target or the root panel from a vector render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <returns>The rendered content.</returns>
        protected sealed override object GetRenderedContent(IRenderTarget renderTarget)
        {
            // Image targets hand out their drawn content directly. Every other target must be a
            // VectorRenderTargetBase, which supplies its content container instead.
            var rasterRenderTarget = renderTarget as IImageRenderTarget;
            return rasterRenderTarget != null
                    ? rasterRenderTarget.RenderedContent
                    : renderTarget.AssertType<VectorRenderTargetBase>().RenderedContentContainer;
        }

        /// <summary>
        /// Called to remove the render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        protected sealed override void RemoveRenderTarget(IRenderTarget renderTarget)
        {
            // Clear the target first, while it is still tracked, then drop it from RenderTargets.
            // Afterwards nothing here keeps a reference to clear it again.
            (renderTarget as ImageRenderTargetBase)?.Clear();
            (renderTarget as VectorRenderTargetBase)?.Clear();
            RenderTargets.Remove(renderTarget);
        }

        /// <summary>
        /// Removes all render targets except the direct3D render target.
        /// </summary>
        protected sealed override void RemoveRenderTargets()
        {
            // Walk backward so removing an entry never shifts the ones not yet visited. The loop
            // skips image targets, so they stay in the list. Every other target is removed.
            for (int i = RenderTargets.Count - 1; i >= 0; i--)
            {
                if (RenderTargets[i] is IImageRenderTarget)
                {
                    // Skipping here, rather than stopping, still removes any non-image targets that
                    // sit before the image target.
                    continue;
                }

                RemoveRenderTarget(RenderTargets[i]);
            }
        }

        /// <summary>
        /// Clears the image render target.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <param name="onlyPhosphorState">Clear only phosphor effect.</param>
        protected override void ClearImageRenderTarget(IRenderTarget renderTarget, bool onlyPhosphorState)
        {
            // Only ImageRenderTargetBase targets are expected here, and the assertion flags any
            // other kind.
            var imageRenderTarget = renderTarget.AssertType<ImageRenderTargetBase>();
            if (onlyPhosphorState)
            {
                imageRenderTarget.ClearPhosphor();
            }
            else
            {
                // A clear is skipped when the target already reports HasCleared, so repeated
                // requests do not clear twice. A phosphor-only request always runs ClearPhosphor.
                if (!imageRenderTarget.HasCleared)
                {
                    imageRenderTarget.Clear();
                }
            }
        }

        /// <summary>
        /// Sets the render target visibility.
        /// </summary>
        /// <param name="renderTarget">The render target.</param>
        /// <param name="visibility">The visibility.</param>
        protected sealed override void SetRenderTargetImageVisibility(IRenderTarget renderTarget, Visibility visibility)
        {
            // Targets that are not image targets have no image to hide, so the visibility request
            // is ignored for them.
            var rasterRenderTarget = renderTarget as IImageRenderTarget;
            if (rasterRenderTarget != null)
            {
                rasterRenderTarget.ImageVisibility = visibility;
            }
        }

        #region IRenderTargetOwner implementation

        /// <summary>
        /// Gets the size in pixels of the grid canvas.
        /// </summary>
        /// <value>The size in pixels of the grid canvas.</value>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Size IRenderTargetOwner.RenderTargetSize => Root.GetValueOrDefault(root => new Size(root.ActualWidth, root.ActualHeight));

        /// <summary>
        /// Redraws the grid based on a request received from <paramref name="target"/>, raising a <see cref="DataPlotArea.RedrawNeeded"/> event, if necessary.
        /// </summary>
        /// <param name="target">Specifies the requestor.</param>
        /// <param name="e">PlotArea event data.</param>
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IRenderTargetOwner.RedrawTarget(IRenderTarget target, EventArgs e)
        {
            Log.Info(_logCategory, "Processing redraw requested from {0}.", target);
            bool wasRedrawNeeded;
            // The render args are disposed as soon as the redraw check finishes, before the event
            // is raised, so event handlers never see them.
            using (var plotRenderArgs = CreatePlotRenderArgsFromCache())
            {
                wasRedrawNeeded = RenderTargetHelper.IsRedrawNeeded(_logCategory, target, plotRenderArgs, PlotAreaPhosphorEffect);
            }

            // When no redraw is needed, the request counts as already satisfied and no event is
            // raised.
            if (wasRedrawNeeded)
            {
                Log.Verbose(_logCategory, "Raising RedrawNeeded event, due to redraw request from {0}.", target);
                // A null argument from the requesting target is replaced with EventArgs.Empty, so
                // handlers always receive a non-null value.
                OnRedrawNeeded(e ?? EventArgs.Empty);
            }
            else
            {
                Log.Verbose(_logCategory, "Satisfied redraw request from {0}.", target);
            }
        }

        #endregion

        /// <summary>
        /// Creates a direct 3D render target.
        /// </summary>
        /// <param name="useSoftwareRendering">If true, use software rendering.</param>
        /// <param name="isPolar">If true, is a polar chart.</param>
        /// <returns>a new render target.</returns>
        internal ImageRenderTargetBase CreateDirect3DRenderTarget(bool useSoftwareRendering, bool isPolar)
        {
            // The software-rendering and polar options are fixed in the configuration when the
            // target is created.
            var config = new Direct3D.Internal.RenderTargetConfiguration(useSoftwareRendering, isPolar);
            // This area is passed as the owner, so redraw requests from the new target come back
            // through RedrawTarget. Each target gets its own new Canvas.
            return new AsynchronousDirect3DRenderTarget(this, new Canvas(), PlotAreaPhosphorEffect, config);
        }
    }
}

/*
 * A plot area that creates raster and vector render targets and registers each one in its
 * RegionChildren, so the region tree owns every target it hands out. Removal and clearing go
 * through the same RegionChildren collection. RedrawTarget goes through the cached plot render
 * arguments to find the entries drawn to a given target. Matching vector targets are re-rendered
 * directly and report their size through OnDataDrawn. A matching raster target instead raises a
 * redraw request for the whole area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Regions;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// An input data plot area with Cartesian coordinates and vector graphics ability.
    /// </summary>
    public sealed class CartesianInputDataPlotArea : InputDataPlotArea, IRenderTargetOwner
    {
        private Control _owner;

        /// <summary>
        /// Initializes an instance of the <see cref="CartesianInputDataPlotArea"/> class.
        /// </summary>
        /// <param name="owner">The control that contains this data plot area.</param>
        public CartesianInputDataPlotArea(Control owner)
        {
            DalneLix.NotNull(owner, "owner");

            _owner = owner;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Render target is owned by the plot area.")]
        protected override IVectorRenderTarget CreateVectorRenderTarget()
        {
            // The new target is added to RegionChildren before it is returned, so any target from
            // this factory can later be found and removed through that collection.
            VectorRenderTarget result = new VectorRenderTarget(this);
            RegionChildren.Add(result);
            return result;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "Render target is owned by the plot area.")]
        protected override IRasterRenderTarget CreateRasterRenderTarget()
        {
            RasterRenderTarget result = new RasterRenderTarget(this);
            RegionChildren.Add(result);
            return result;
        }


        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void RemoveRenderTarget(IRenderTarget renderTarget)
        {
            // On a deferred target, an empty BeginDraw/EndDraw pair runs before it leaves
            // RegionChildren, with nothing drawn in between.
            IDeferredRenderTarget deferredGraphicsSurface = renderTarget as IDeferredRenderTarget;
            if (deferredGraphicsSurface != null)
            {
                deferredGraphicsSurface.BeginDraw();

                deferredGraphicsSurface.EndDraw();
            }

            // AssertType requires the target to also be a region child, which holds for both
            // target types created above.
            RegionChildren.Remove(renderTarget.AssertType<IRegionChild>());
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void ClearRenderTargets()
        {
            // Removing from the end shrinks Count by one on each pass, so the loop stops once all
            // children are gone. The cast assumes every region child is a render target.
            while (RegionChildren.Count > 0)
            {
                RemoveRenderTarget((IRenderTarget)RegionChildren[RegionChildren.Count - 1]);
            }
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void SetRasterRenderTargetVisibility(IRasterRenderTarget renderTarget, Visibility visibility)
        {
            renderTarget.AssertType<RasterRenderTarget>().ImageVisibility = visibility;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        protected override void ClearRasterRenderTarget(IRasterRenderTarget renderTarget)
        {
            var nativeTarget = renderTarget.AssertType<RasterRenderTarget>();
            // HasCleared skips a second Clear on a target that is already clear.
            if (!nativeTarget.HasCleared)
            {
                nativeTarget.Clear();
            }
        }

        /// <summary>
        /// Gets the plot area's owner.
        /// </summary>
        public Control Owner
        {
            get { return _owner; }
        }

        /// <summary>
        /// The target size follows the laid-out size of this area, not its requested size.
        /// </summary>
        Size IRenderTargetOwner.RenderTargetSize => new Size(ActualWidth, ActualHeight);

        /// <summary>
        /// The explicit interface member drops the event arguments and forwards to the public
        /// overload.
        /// </summary>
        void IRenderTargetOwner.RedrawTarget(IRenderTarget target, EventArgs e) => RedrawTarget(target);

        /// <inheritdoc/>
        public void RedrawTarget(IRenderTarget target)
        {
            // Keys 0 through Count-1 are probed with TryGetValue, and absent keys are skipped.
            for (int i = 0; i < PlotRenderArgsCache.Count; i++)
            {
                PlotRenderArgs args;

                if (PlotRenderArgsCache.TryGetValue(i, out args))
                {
                    // Only entries bound to this exact target instance whose plot is visible are
                    // redrawn.
                    if (ReferenceEquals(target, args.RenderTarget) && args.Plot.Visibility == Visibility.Visible)
                    {
                        if (args.RenderTarget is VectorRenderTarget)
                        {
                            RenderTargetHelper.RenderInDrawCycle(args.Plot.ActualRenderer, args);
                            OnDataDrawn(target.AssertType<VectorRenderTarget>().Size);
                        }
                        else
                        {
                            // For a raster target, one redraw request covers the whole area, so
                            // the scan returns at the first raster match instead of rendering it
                            // here.
                            OnRedrawNeeded(EventArgs.Empty);
                            return;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Render area for a Smith graph layer that creates Smith render targets and acts as their owner. A
 * target gets its size from the root element's actual width and height. It requests redraws by
 * reference, and this area turns each request into a Redraw by index.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Effects;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specialized RenderArea used in Graph.
    /// </summary>
    public sealed class SmithRenderArea : RenderArea, IRenderTargetOwner
    {
        static SmithRenderArea()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SmithRenderArea), new FrameworkPropertyMetadata(typeof(SmithRenderArea)));
        }

        /// <inheritdoc />
        public SmithRenderArea(Control owner, GraphLayerPosition position) : base(position)
        {
            // The owner is checked before being stored, and the get-only Owner property keeps it
            // for the area's lifetime.
            DalneLix.NotNull(DalneLix.GuardParam(owner, "owner"));

            Owner = owner;
        }

        /// <inheritdoc />
        public override IVectorRenderTarget CreateVectorRenderTargetArea() =>
            new SmithRenderTarget(this);

        /// <inheritdoc />
        protected override CollectionContainer GetRenderedContentContainer(IVectorRenderTarget renderTarget) =>
            renderTarget.AssertType<LayeredVectorRenderTarget>().RenderedContentContainer;

        #region IRenderTargetOwner

        /// <summary>
        /// Gets the owner control of this render area.
        /// </summary>
        public Control Owner { get; }

        Size IRenderTargetOwner.RenderTargetSize => Root.GetValueOrDefault(root => new Size(root.ActualWidth, root.ActualHeight));

        void IRenderTargetOwner.RedrawTarget(IRenderTarget target, EventArgs e)
        {
            // A target that is not among the children gives −1, and the redraw request is dropped.
            var targetIndex = RenderAreaChildren.IndexOf(target);
            if (targetIndex >= 0)
            {
                // Asserts that the renderable at the same index is an IRenderable before redrawing
                // it.
                RenderableCollection[targetIndex].AssertType<IRenderable>();
                Redraw(targetIndex);
            }
        }

        #endregion
    }
}

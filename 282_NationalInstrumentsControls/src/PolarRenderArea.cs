using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Renders a PolarPlot on a graph control.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class PolarRenderArea : RenderArea, IRenderTargetOwner
    {
        static PolarRenderArea()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PolarRenderArea), new FrameworkPropertyMetadata(typeof(PolarRenderArea)));
        }

        /// <summary>
        /// Initializes a new instance of the PolarRenderArea class and specifies the owner of the PolarRenderArea and the position of the PolarRenderArea relative to the plot.
        /// </summary>
        /// <param name="owner">The chart that owns the PolarRenderArea.</param>
        /// <param name="position">Indicates whether the PolarRenderArea is above or below the plot.</param>
        public PolarRenderArea(Control owner, GraphLayerPosition position)
            : base(position)
        {
            // The owner must not be null and cannot change after construction.
            owner.GuardParam(nameof(owner)).NotNull();
            Owner = owner;
        }

        /// <summary>
        /// Creates a <see cref="T:NationalInstruments.Controls.Rendering.IVectorRenderTarget" /> to draw this RenderArea.
        /// </summary>
        /// <returns>The created <see cref="T:NationalInstruments.Controls.Rendering.IVectorRenderTarget" />.</returns>
        public override IVectorRenderTarget CreateVectorRenderTargetArea()
        {
            // Each vector target created here is a polar render target owned by this area.
            return new PolarRenderTarget(this);
        }

        /// <summary>
        /// Gets the container that holds the rendered content for the given render target.
        /// </summary>
        /// <param name="renderTarget">The render target to get the rendered content container.</param>
        /// <returns>The collection container <see cref="T:CollectionContainer"/>.</returns>
        protected override CollectionContainer GetRenderedContentContainer(IVectorRenderTarget renderTarget)
        {
            // The rendered content container is only available on layered targets, so any other
            // target type fails the assertion.
            LayeredVectorRenderTarget layeredRenderTarget = renderTarget.AssertType<LayeredVectorRenderTarget>();
            return layeredRenderTarget.RenderedContentContainer;
        }

        /// <summary>
        /// Gets the owner of the renderArea.
        /// </summary>
        public Control Owner
        {
            get;
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        Size IRenderTargetOwner.RenderTargetSize
        {
            get
            {
                // The size comes from Root's actual size; if Root is absent, the default Size is
                // returned.
                return Root.GetValueOrDefault(root => new Size(root.ActualWidth, root.ActualHeight));
            }
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1611:ElementParametersMustBeDocumented", Justification = "Bug in rule")]
        void IRenderTargetOwner.RedrawTarget(IRenderTarget target, System.EventArgs e)
        {
            // Targets that are not children of this area are ignored; otherwise the child at the
            // matching index in RenderableCollection is redrawn.
            int index = RenderAreaChildren.IndexOf(target);
            if (index >= 0)
            {
                var renderable = this.RenderableCollection[index].AssertType<IRenderable>();
                this.Redraw(index);
            }
        }
    }
}

/*
 * A render area for cartesian graph layers that keeps a required owning control and creates vector
 * render targets bound to itself. It is also the owner its render targets report to. When a target
 * asks for its size, the answer comes from Root if there is one and from the area itself
 * otherwise. When a target asks to be redrawn, the area redraws the child at the matching index.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <exclude />
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CartesianRenderArea : RenderArea, IRenderTargetOwner
	{
		[SuppressMessage(
			"Microsoft.Performance",
			"CA1810:InitializeReferenceTypeStaticFieldsInline",
			Justification = "Needed to initialize default style key.")]
		static CartesianRenderArea()
		{
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
				typeof(CartesianRenderArea),
				new FrameworkPropertyMetadata(typeof(CartesianRenderArea)));
		}

		public CartesianRenderArea(Control owner, GraphLayerPosition position)
			: base(position)
		{
			// The owner is checked before it is stored, and Owner has no setter, so it is fixed at
			// construction.
			DalneLix.NotNull(DalneLix.GuardParam(owner, "owner"));
			Owner = owner;
		}

		public override IVectorRenderTarget CreateVectorRenderTargetArea()
		{
			return new VectorRenderTarget(this);
		}

		protected override CollectionContainer GetRenderedContentContainer(IVectorRenderTarget renderTarget)
		{
			// The target is expected to be a LayeredVectorRenderTarget, whose
			// RenderedContentContainer holds the drawn content.
			return renderTarget.AssertType<LayeredVectorRenderTarget>().RenderedContentContainer;
		}

		public Control Owner
		{
			get;
		}

		#region IRenderTargetOwner Members

		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1604:ElementDocumentationMustHaveSummary",
			Justification = "Bug in rule")]
		Size IRenderTargetOwner.RenderTargetSize
		{
			get
			{
				// Root is read once into a local, so the null check and the size read see the same
				// panel.
				Panel root = Root;
				if (root == null)
				{
					return new Size(ActualWidth, ActualHeight);
				}
				return new Size(root.ActualWidth, root.ActualHeight);
			}
		}

		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1604:ElementDocumentationMustHaveSummary",
			Justification = "Bug in rule")]
		[SuppressMessage(
			"StyleCop.CSharp.DocumentationRules",
			"SA1611:ElementParametersMustBeDocumented",
			Justification = "Bug in rule")]
		void IRenderTargetOwner.RedrawTarget(
			IRenderTarget target,
			EventArgs e)
		{
			// A target that is not in RenderAreaChildren gives -1 and is ignored. Otherwise the
			// same index is used in RenderableCollection, so the two collections must stay
			// aligned.
			int index = RenderAreaChildren.IndexOf(target);
			if (index >= 0)
			{
				RenderableCollection[index].AssertType<IRenderable>();
				Redraw(index);
			}
		}

		#endregion IRenderTargetOwner Members
	}
}

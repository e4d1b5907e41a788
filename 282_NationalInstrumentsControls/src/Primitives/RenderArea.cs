using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	public abstract class RenderArea : RenderAreaBase, ComponentCollectionSynchronizer<object, object>.IOwner
	{
		private Dispatchable.DeferredUpdates<IRenderable> _deferredRedraws;
		private string _logCategory;
		private NationalInstruments.Controls.Internal.IWeakEventListener<NationalInstruments.Controls.Rendering.IRenderable> _renderableInvalidatedListener;
		private readonly CollectionViewSynchronizer _generatedChildrenSynchronizer = new CollectionViewSynchronizer();
		private readonly CompositeCollection _generatedChildren = new CompositeCollection();

		/// <summary>
		/// Initializes a new instance of <see cref="RenderArea"/>.
		/// </summary>
		/// <param name="position">Whether the <see cref="RenderArea"/> renders above or below the plots.</param>
		protected RenderArea(GraphLayerPosition position)
		{
			// Only the two layered positions are accepted; any other GraphLayerPosition value
			// fails the guard.
			DalneLix.GuardParam(position, nameof(position))
				.Satisfies(position == GraphLayerPosition.AbovePlots || position == GraphLayerPosition.BelowPlots, "Position must either be AbovePlots or BelowPlots");
			Position = position;
			RenderAreaChildren = new ObjectCollection();
			RenderableCollection = new ObjectCollection();
			// Components in RenderableCollection are mirrored into a proxy list through the IOwner
			// members below: one render target per IRenderable, and the element itself for a
			// UIElement.
			RendererSynchronizer = new ComponentCollectionSynchronizer<object, object>(this, RenderableCollection, new NotifyingCollection<object>());
			// Runs after Position is set, because the log category is built from it.
			InitializeInstance();
		}

		/// <summary>
		/// When implemented in a derived class, creates a render area that draws above or below the plot area.
		/// </summary>
		/// <returns>The created render area.</returns>
		public abstract IVectorRenderTarget CreateVectorRenderTargetArea();

		/// <summary>
		/// Gets the container that stores the rendercontent for the specified target.
		/// </summary>
		/// <param name="renderTarget">The render target.</param>
		/// <returns>A collection container with the render content for the specified target.</returns>
		protected abstract CollectionContainer GetRenderedContentContainer(IVectorRenderTarget renderTarget);

		#region RenderArea
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call
		/// <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms,
		/// this means the method is called just before a UI element displays in an application.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			var newChildren = Root?.Children;
			// The template can be reapplied or can lack a root; the synchronizer is retargeted
			// only when the Root children actually change, which may be to null.
			if (!ReferenceEquals(_generatedChildrenSynchronizer.TargetCollection, newChildren))
			{
				_generatedChildrenSynchronizer.TargetCollection = newChildren;
			}
		}

		/// <summary>
		/// This method supports the Measurement Studio infrastructure and is not intended to be called directly from your code.
		/// </summary>
		public void Invalidate() => RedrawRange(0, RenderableCollection.Count);

		/// <summary>
		/// Returns a string representation of this <see cref="RenderArea"/>.
		/// </summary>
		/// <returns>A string representation of this <see cref="RenderArea"/>.</returns>
		public override string ToString() => "{0} ({1}): RenderableCollection={2}".FormatWithCurrentCulture(GetType().GetDisplayName(), Position, RenderableCollection.Count);

		/// <summary>
		/// Redraw a given renderable item.
		/// </summary>
		/// <param name="index">The index  of the renderable item.</param>
		protected void Redraw(int index)
		{
			var renderTarget = this.RenderAreaChildren[index].AssertType<LayeredVectorRenderTarget>();
			var renderable = RenderableCollection[index].AssertType<IRenderable>();

			// A renderable that is not a DependencyObject, or that has no position set, falls back
			// to this area's position.
			renderTarget.DefaultPosition = (renderable as DependencyObject).GetValueOrDefault<DependencyObject, GraphLayerPosition?>(LayeredGraph.GetPosition) ?? Position;
			var args = new RenderArgs(renderTarget);
			RenderTargetHelper.RenderInDrawCycle(_logCategory, renderable, args, null);
		}

		private void OnRenderableInvalidated(object sender, RenderInvalidatedEventArgs e)
		{
			// Layer-only changes do not need a redraw of content, so they are ignored here.
			if (e.Reasons == RenderInvalidatedReasons.LayerChange)
			{
				return;
			}
			if (_deferredRedraws == null)
			{
				// Created lazily and dispatched at Normal priority. Several invalidations before
				// dispatch collapse into one redraw per renderer, because the Contains check below
				// skips duplicates.
				_deferredRedraws = this.ToDispatchTarget().CreateDeferredUpdates<IRenderable>(RedrawRenderer, DispatcherPriority.Normal);
			}
			var renderer = sender.AssertType<IRenderable>();
			if (!_deferredRedraws.Contains(renderer))
			{
				_deferredRedraws.Add(renderer);
			}
		}

		private void RedrawRenderer(IRenderable renderer)
		{
			var index = RenderableCollection.IndexOf(renderer);
			// The renderer may have been removed before the deferred redraw ran; in that case
			// there is nothing to draw.
			if (index < 0)
			{
				return;
			}
			this.RenderAreaChildren[index].AssertType<IRenderTarget>();
			Redraw(index);
		}

		private void RedrawRange(int start, int count)
		{
			var end = start + count;
			for (var i = start; i < end; i++)
			{
				// UIElement entries are placed directly into Root and are never drawn, so only
				// renderables are redrawn.
				if (!(RenderableCollection[i] is IRenderable))
				{
					continue;
				}
				Redraw(i);
			}
		}
		#endregion

		#region RenderableCollection
		private NationalInstruments.Controls.Internal.IWeakEventListener<NationalInstruments.Controls.Rendering.IRenderable> RenderableInvalidatedListener
		{
			get => _renderableInvalidatedListener ?? (RenderableInvalidatedListener = WeakGraphEvent.CreateRenderableInvalidatedListener(OnRenderableInvalidated));
			set => _renderableInvalidatedListener = value;
		}

		/// <summary>
		/// Gets the collection of items rendered in the RenderArea.
		/// </summary>
		/// <remarks>
		/// Each item in this collection must implement one of the following:
		/// <list type="bullet">
		/// <item><description><see cref="Rendering.IRenderable"/>: Drawn by RenderArea.</description></item>
		/// <item><description><see cref="UIElement"/>: Directly added to RenderArea.Root.</description></item>
		/// </list>
		/// </remarks>
		public ObjectCollection RenderableCollection { get; }
		#endregion

		#region RenderAreaHost
		/// <summary>
		/// Gets the <see cref="RenderArea"/>'s actual collection of render targets.
		/// </summary>
		protected ObjectCollection RenderAreaChildren { get; }

		/// <summary>
		/// Gets the preferred position of this RenderArea above or below the plot.
		/// </summary>
		private GraphLayerPosition Position { get; }
		#endregion

		#region Synchronization
		private ComponentCollectionSynchronizer<object, object> RendererSynchronizer { get; }

		/// <summary>
		/// The proxy list may be empty; no placeholder item is ever needed.
		/// </summary>
		bool ComponentCollectionSynchronizer<object, object>.IOwner.DefaultItemRequired => false;

		int ComponentCollectionSynchronizer<object, object>.IOwner.RequiredCount => 0;

		object ComponentCollectionSynchronizer<object, object>.IOwner.CreateProxyItem(object component)
		{
			DalneLix.NotNull(DalneLix.GuardParam(component, nameof(component)));
			if (component is IRenderable)
			{
				// Each renderable gets its own layered target at this area's position.
				return new LayeredVectorRenderTarget(CreateVectorRenderTargetArea(), Position);
			}
			// Anything that is not a renderable must be a UIElement; other types fail the
			// assertion.
			return component.AssertType<UIElement>();
		}

		object ComponentCollectionSynchronizer<object, object>.IOwner.CreateProxyItem(int proxyIndex)
			=> throw ExceptionBuilderBase.InvalidOperation("Renderable child should not be created without renderer.");
		#endregion

		#region Proxy
		void ComponentCollectionSynchronizer<object, object>.IOwner.OnProxyCollectionUpdated(NotifyCollectionChangingEventArgs componentCollectionEventArgs)
		{
			var index = componentCollectionEventArgs.StartingIndex;
			var removedProxies = componentCollectionEventArgs.OldItems;
			var addedProxies = componentCollectionEventArgs.NewItems;
			var removedCount = removedProxies.Count;
			var newItemCount = addedProxies.Count;
			// Update RenderAreaChildren
			if (removedCount > 0)
			{
				// Removed items are handled first, at their old indexes, before any inserts shift
				// positions. Each target is cleared before it is dropped so its drawn content does
				// not remain.
				for (var removedItemIndex = 0; removedItemIndex < removedCount; removedItemIndex++)
				{
					var renderable = removedProxies[removedItemIndex] as IRenderable;
					RenderableInvalidatedListener.Remove(renderable);

					RenderTargetHelper.Clear(RenderAreaChildren[index + removedItemIndex] as IRenderTarget);
				}
				RenderAreaChildren.RemoveRange(index, removedCount);
				// The count is clamped because _generatedChildren may hold fewer entries past
				// index than were removed.
				_generatedChildren.RemoveRange(index, Math.Min(_generatedChildren.Count - index, removedCount));
			}
			for (var newItemIndex = 0; newItemIndex < newItemCount; newItemIndex++)
			{
				var renderable = addedProxies[newItemIndex] as IRenderable;
				RenderableInvalidatedListener.Add(renderable);

				var itemIndex = index + newItemIndex;
				// This reads the proxy collection, which already holds the new items at these
				// indexes.
				var addedRenderTarget = RendererSynchronizer.ProxyCollection[itemIndex];
				RenderAreaChildren.Insert(itemIndex, addedRenderTarget);
				var renderAreaElement = addedRenderTarget as IVectorRenderTarget;
				if (renderAreaElement != null)
				{
					// Vector targets contribute their rendered content through a container. Other
					// proxies, which are UIElements, are inserted as themselves.
					var collectionContainer = GetRenderedContentContainer(renderAreaElement);
					_generatedChildren.Insert(itemIndex, collectionContainer);
				}
				else
				{
					_generatedChildren.Insert(itemIndex, addedRenderTarget);
				}
			}
			// Redraw
			componentCollectionEventArgs.AddChangeCompleteCallback(() => RedrawRange(index, newItemCount));
		}
		#endregion

		private void InitializeInstance()
		{
			_generatedChildrenSynchronizer.SourceFactory = _generatedChildren;
			_logCategory = Position + LocalizationHelpers.NotLocalized(" Render Area");
		}
	}
}

/*
 * Wraps a plot for graph code and re-raises its renderer's invalidations as "ActualRenderer"
 * events through a weak listener that is moved whenever ActualRenderer changes. It works in one of
 * two modes. With a single plot, IsValid is recomputed from the plot's graph parent and index.
 * With the internal constructors taking a PlotObserverCollection, it follows whichever observer is
 * at index 0, keeps IsValid true, and mirrors that observer's scales into ScalesCore as they
 * change.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// This API supports the Measurement Studio infrastructure and is not intended to be used directly from
	/// your code.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderablePlotObserver<TPlot> : PlotObserverBase<TPlot>
		where TPlot : class, IRenderablePlot
	{
		private readonly PlotObserverCollection _allPlots;
		private NationalInstruments.Controls.Internal.IWeakEventListener<NationalInstruments.Controls.Rendering.IRenderable> _rendererInvalidatedListener;

		/// <summary>
		/// Initializes a new instance of <see cref="RenderablePlotObserver{TPlot}"/>.
		/// </summary>
		/// <param name="parent">The graphics parent of the <paramref name="component"/>.</param>
		/// <param name="component">The observed component.</param>
		public RenderablePlotObserver(IRenderableGraph parent, TPlot component) : this(parent, component, ObserverConstants.RenderablePlotProperties)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="RenderablePlotObserver{TPlot}"/>.
		/// </summary>
		/// <param name="parent">The graphics parent of the <paramref name="component"/>.</param>
		/// <param name="component">The observed component.</param>
		/// <param name="componentProperties">The component's observable properties.</param>
		protected internal RenderablePlotObserver(IRenderableGraph parent, TPlot component, params string[] componentProperties) : base(parent, component, componentProperties)
		{
			// The chaining constructor assigns _allPlots only after this body runs, so
			// UpdateIsValid below always computes from the plot here, even during default-plot
			// construction.
			_allPlots = null;
			UpdateActualRenderer(null, component.ActualRenderer);
			UpdateIsValid();
		}

		/// <summary>
		/// Called when a property changes on the observed component.
		/// </summary>
		/// <param name="propertyName">The name of the component property.</param>
		/// <param name="oldValue">The original value.</param>
		/// <param name="newValue">The new, changed value.</param>
		protected override void OnComponentPropertyChanged(string propertyName, object oldValue, object newValue)
		{
			// Validity is refreshed on every observed property change, before the base class
			// handles it.
			UpdateIsValid();
			if (string.Equals("ActualRenderer", propertyName))
			{
				// Either value may be null when a plot gains or loses a renderer.
				var oldRenderer = oldValue.AssertTypeOrNull<IRenderable>();
				var newRenderer = newValue.AssertTypeOrNull<IRenderable>();
				UpdateActualRenderer(oldRenderer, newRenderer);
			}
			base.OnComponentPropertyChanged(propertyName, oldValue, newValue);
		}

		[SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "For internal use only.")]
		internal RenderablePlotObserver(IRenderableGraph parent, PlotObserverCollection allPlots, params string[] defaultPlotProperties) : this(parent, allPlots[0].UnwrapTo<TPlot>(), defaultPlotProperties)
		{
			// The default-plot mode starts here, so UpdateIsValid returns early from now on.
			_allPlots = allPlots;
			_allPlots.CollectionChanging += OnAllPlotsCollectionChanging;
			IsValid = true;
			// A change at index 0 with no old items is built by hand so the same handler wires up
			// the initial first plot. afterCompleted()() then runs the completion step at once, so
			// ReplaceDefaultObserver(null, allPlots[0]) executes before the constructor returns.
			var args = NotifyCollectionChangingEventArgs.Create(_allPlots, null, 0, out var afterCompleted);
			OnAllPlotsCollectionChanging(allPlots, args);
			afterCompleted()();
		}

		[SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "For internal use only.")]
		internal RenderablePlotObserver(IRenderableGraph parent, PlotObserverCollection allPlots) : this(parent, allPlots, ObserverConstants.DefaultRenderablePlotProperties)
		{
		}

		private NationalInstruments.Controls.Internal.IWeakEventListener<NationalInstruments.Controls.Rendering.IRenderable> RendererInvalidatedListener
		{
			// The listener is created lazily on first access and cached through the setter.
			get => _rendererInvalidatedListener ?? (RendererInvalidatedListener = NationalInstruments.Controls.Internal.WeakGraphEvent.CreateRenderableInvalidatedListener(OnRendererInvalidated));
			set => _rendererInvalidatedListener = value;
		}

		internal void UpdatePlot(TPlot plot)
		{
			Component = plot;
			UpdateIsValid();
		}

		internal void UpdateScales(IEnumerable<IScaleObserver> scaleObservers) => ScalesCore.ReplaceAll(scaleObservers);

		private void UpdateIsValid()
		{
			if (_allPlots != null)
			{
				return;
			}
			// For example, a plot removed from its graph gets a negative index and becomes invalid
			// even though GraphParent still matches.
			IsValid = GraphParent.Equals(Plot.GraphParent) && Plot.Index >= 0;
		}

		private void UpdateActualRenderer(IRenderable oldRenderer, IRenderable newRenderer)
		{
			// Skips the listener work when the renderer is unchanged, including when both are
			// null.
			if (oldRenderer == newRenderer)
			{
				return;
			}
			RendererInvalidatedListener.Replace(oldRenderer, newRenderer);
		}

		private void OnRendererInvalidated(object sender, RenderInvalidatedEventArgs e) => OnEvent("ActualRenderer", e);

		private void OnAllPlotsCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
		{
			// Only changes that start at index 0 can replace the tracked first plot. An insert or
			// removal starting at index 1 or later is ignored.
			if (e.StartingIndex != 0)
			{
				return;
			}
			// The old first observer is captured before the change is applied. It is null for a
			// pure insertion.
			var oldObserver = 0 < e.OldItems.Count ? e.OldItems[0].AssertType<IPlotObserver>() : null;
			// The callback is deferred until after the change, so _allPlots[0] is read as the new
			// first plot.
			e.AddChangeCompleteCallback(() => ReplaceDefaultObserver(oldObserver, _allPlots[0]));
		}

		internal void ReplaceDefaultObserver(IPlotObserver oldObserver, IPlotObserver newObserver)
		{
			if (oldObserver != null)
			{
				// Unsubscribes from the old scales before copying the new ones, so edits to the
				// old collection stop reaching ScalesCore.
				oldObserver.Scales.CollectionChanging -= OnScalesCollectionChanging;
			}
			ScalesCore.ReplaceAll(newObserver.Scales);
			newObserver.Scales.CollectionChanging += OnScalesCollectionChanging;
			Component = newObserver.UnwrapTo<TPlot>();
		}

		/// <summary>
		/// Mirrors the same range edit. For example, StartingIndex 1 with 2 old items replaces
		/// entries 1 and 2 of ScalesCore with the new items.
		/// </summary>
		private void OnScalesCollectionChanging(object sender, NotifyCollectionChangingEventArgs e)
			=> ScalesCore.ReplaceRange(e.StartingIndex, e.OldItems.Count, e.NewItems.AssertType<IEnumerable<IScaleObserver>>());
	}
}

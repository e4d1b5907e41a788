using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Markup;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Manages a group of plot renderers.
	/// </summary>
	[ContentProperty("PlotRenderers")]
	public sealed partial class PlotRendererGroup : PlotRenderer
	{
		/// <summary>
		/// Marks the cached mode set as stale so the next read recomputes it from the children.
		/// </summary>
		private const SupportedRenderModes InvalidRenderMode = (SupportedRenderModes)(-1);

		private SupportedRenderModes _supportedRenderModes;
		private Thickness _displayMargin;
		/// <summary>
		/// Renderer slot used for dimensions that are not instance-dependent, so equal dimensions
		/// from different children can merge into one.
		/// </summary>
		private const int RendererIndependentIdentifier = -1;

		private readonly LazyLocalMap<int, PlotRenderArgs> _childRenderArgs;
		private readonly List<IList<int>> _dimensionMapping = new List<IList<int>>();
		private Pair<int, DataDimension>[][] _childDimensions;
		private DataRequirements _dataRequirements;
		private PlotRenderArgs _renderArgs;
		private IWeakEventListener<IRenderable> _rendererInvalidatedListener;

		private static readonly DependencyPropertyKey PlotRenderersPropertyKey =
			DependencyProperty.RegisterReadOnly("PlotRenderers", typeof(PlotRendererCollection), typeof(PlotRendererGroup), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="PlotRenderers"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PlotRenderersProperty = PlotRenderersPropertyKey.DependencyProperty;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="PlotRendererGroup"/>.
		/// </summary>
		public PlotRendererGroup()
		{
			// Child args are built lazily per child index from the current _renderArgs and
			// _dimensionMapping, and are cached until cleared.
			_childRenderArgs = new LazyLocalMap<int, PlotRenderArgs>(GetChildRenderArgs);
			PlotRenderers = new PlotRendererCollection();
			PlotRenderers.CollectionChanging += OnPlotRenderersChanging;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PlotRendererGroup"/> containing a set of child renderers.
		/// </summary>
		public PlotRendererGroup(params PlotRenderer[] renderers) : this()
		{
			PlotRenderers.AddRange(renderers);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the child renderers managed by this group.
		/// </summary>
		public PlotRendererCollection PlotRenderers
		{
			get { return (PlotRendererCollection)GetValue(PlotRenderersProperty); }
			private set { SetValue(PlotRenderersPropertyKey, value); }
		}

		private IWeakEventListener<IRenderable> RendererInvalidatedListener
		{
			get
			{
				if (_rendererInvalidatedListener == null)
				{
					RendererInvalidatedListener = WeakGraphEvent.CreateRenderableInvalidatedListener(OnRendererInvalidated);
				}
				return _rendererInvalidatedListener;
			}
			set
			{
				_rendererInvalidatedListener = value;
			}
		}

		#endregion

		#region PlotRenderer Overrides

		/// <summary>
		/// Gets the render modes that are supported by this renderer.
		/// </summary>
		public override SupportedRenderModes SupportedRenderModes
		{
			get
			{
				if (_supportedRenderModes == InvalidRenderMode)
				{
					// Bitwise OR of every child's modes; an empty group yields None.
					_supportedRenderModes = PlotRenderers.Aggregate(SupportedRenderModes.None, (m, r) => m | r.SupportedRenderModes);
				}
				return _supportedRenderModes;
			}
		}

		/// <summary>
		/// Gets a margin for visually distinct elements of rendering.
		/// </summary>
		public override Thickness DisplayMargin
		{
			get
			{
				// A NaN Left side marks the cached margin as stale.
				if (double.IsNaN(_displayMargin.Left))
				{
					// Takes the larger value per side across children; an empty group yields a
					// zero thickness.
					_displayMargin = PlotRenderers.Aggregate(new Thickness(), (m, r) => m.Max(r.DisplayMargin));
				}
				return _displayMargin;
			}
		}

		/// <summary>
		/// Gets a data requirements object that describes the data needed by the renderer.
		/// </summary>
		/// <returns>
		/// A data requirements object that describes the data needed by the renderer.
		/// </returns>
		public override DataRequirements GetDataRequirements()
		{
			if (_dataRequirements == null)
			{
				var childCount = PlotRenderers.Count;
				// An empty group still sets _childDimensions, to a zero-length array, so rendering
				// does not recompute and finds no children.
				if (childCount == 0)
				{
					_dataRequirements = DataRequirements.Empty;
					_childDimensions = new Pair<int, DataDimension>[0][];
				}
				else
				{
					var childCullings = new DataCulling[childCount];
					var childDecimations = new DataDecimation[childCount];
					_childDimensions = new Pair<int, DataDimension>[childCount][];
					for (int rendererIndex = 0; rendererIndex < childCount; rendererIndex++)
					{
						var childRequirements = PlotRenderers[rendererIndex].GetDataRequirements();
						childCullings[rendererIndex] = childRequirements.Culling;
						childDecimations[rendererIndex] = childRequirements.Decimation;
						_childDimensions[rendererIndex] = new Pair<int, DataDimension>[childRequirements.Dimensions.Count];
						for (int dimensionIndex = 0; dimensionIndex < _childDimensions[rendererIndex].Length; dimensionIndex++)
						{
							var dimension = childRequirements.Dimensions[dimensionIndex];
							// Instance-dependent dimensions are tagged with their child's index so
							// they merge only with dimensions of the same child.
							_childDimensions[rendererIndex][dimensionIndex] = dimension.IsInstanceDependent
								? Create.Pair(rendererIndex, dimension)
								: Create.Pair(RendererIndependentIdentifier, dimension);
						}
					}

					// Consolidate returns null when the reduced result is not of the requested
					// type; that case falls back to None.
					var culling = Consolidate(childCullings) ?? DataCulling.None;
					var decimation = Consolidate(childDecimations) ?? DataDecimation.None;
					// This also fills _dimensionMapping, which GetChildRenderArgs depends on.
					var dimensions = ConsolidateChildDimensions();
					_dataRequirements = new DataRequirements(culling, decimation, dimensions);
				}
			}

			return _dataRequirements;
		}

		/// <summary>
		/// Renders graph data to the graph using the provided parameters.
		/// </summary>
		/// <param name="renderArgs">A PlotRenderArgs instance describing the parameters to use for rendering.</param>
		protected override void RenderLegendCore(LegendRenderArgs renderArgs)
		{
			PlotRenderers.SafeForEach(child => child.Render(renderArgs));
		}

		/// <summary>
		/// Called by <see cref="PlotRenderer.Render(RenderArgs)"/> to support rendering using raw data.
		/// </summary>
		/// <param name="rawDataRenderArgs">The plot render args describing the data.</param>
		protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
		{
			return TryRenderGraphCore(rawDataRenderArgs);
		}

		/// <summary>
		/// Renders graph data to the graph using the provided parameters.
		/// </summary>
		/// <param name="renderArgs">A PlotRenderArgs instance describing the parameters to use for rendering.</param>
		protected override void RenderGraphCore(PlotRenderArgs renderArgs)
		{
			TryRenderGraphCore(renderArgs);
		}

		#endregion

		#region Freezable Overrides

		/// <summary>
		/// Creates a new instance of the PlotRendererGroup class.
		/// </summary>
		/// <returns>The new Freezable.</returns>
		protected override Freezable CreateInstanceCore()
		{
			return new PlotRendererGroup();
		}

		/// <summary>
		/// Method called by base <see cref="Freezable"/> class when creating a clone of this instance.
		/// </summary>
		/// <param name="sourceFreezable">The source freezable object.</param>
		protected override void CloneCore(Freezable sourceFreezable)
		{
			base.CloneCore(sourceFreezable);
			CloneCommon(sourceFreezable, FreezableExtensions.CloneType.Clone);
		}

		/// <summary>
		/// Method called by base <see cref="Freezable"/> class when creating
		/// a clone of this instance's non-animatable properties.
		/// </summary>
		/// <param name="sourceFreezable">The source freezable object.</param>
		protected override void CloneCurrentValueCore(Freezable sourceFreezable)
		{
			base.CloneCurrentValueCore(sourceFreezable);
			CloneCommon(sourceFreezable, FreezableExtensions.CloneType.CloneCurrentValue);
		}

		/// <summary>
		/// Method called by base <see cref="Freezable"/> class when creating a frozen
		/// clone of the source, with copies of all sub-objects.
		/// </summary>
		/// <param name="sourceFreezable">The source freezable object.</param>
		protected override void GetAsFrozenCore(Freezable sourceFreezable)
		{
			base.GetAsFrozenCore(sourceFreezable);
			CloneCommon(sourceFreezable, FreezableExtensions.CloneType.GetAsFrozen);
		}

		/// <summary>
		/// Method called by base <see cref="Freezable"/> class when creating a frozen
		/// clone of the source, with copies of all sub-objects.
		/// </summary>
		/// <param name="sourceFreezable">The source freezable object.</param>
		protected override void GetCurrentValueAsFrozenCore(Freezable sourceFreezable)
		{
			base.GetCurrentValueAsFrozenCore(sourceFreezable);
			CloneCommon(sourceFreezable, FreezableExtensions.CloneType.GetCurrentValueAsFrozen);
		}

		private void CloneCommon(Freezable sourceFreezable, FreezableExtensions.CloneType cloneType)
		{
			var source = sourceFreezable.AssertType<PlotRendererGroup>();

			if (source.PlotRenderers.Any())
			{
				var newPlotRenderers = source.PlotRenderers.GetClone(cloneType);
				PlotRenderers.ReplaceAll(newPlotRenderers);
			}
		}

		#endregion

		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(PlotRendererGroup));
		}

		private bool TryRenderGraphCore(PlotRenderArgs renderArgs)
		{
			// Requirements must be computed first because _dimensionMapping is built there, and
			// child args cannot be made without it.
			if (_childDimensions == null)
			{
				GetDataRequirements();
			}

			// Reference comparison: any new args object discards the cached child subsets taken
			// from the previous data.
			if (renderArgs != _renderArgs)
			{
				_renderArgs = renderArgs;
				_childRenderArgs.Clear();
			}

			SupportedRenderModes renderMode = (SupportedRenderModes)renderArgs.RenderMode;
			var childRenderers = PlotRenderers;
			var recordsDataProcessed = true;

			// Children that lack the current mode are skipped. The first child that returns false
			// stops the loop, so later children are not rendered and the group reports false.
			for (int childIndex = 0; recordsDataProcessed && childIndex < childRenderers.Count; childIndex++)
			{
				var childRenderer = childRenderers[childIndex];
				if (childRenderer.SupportedRenderModes.HasFlag(renderMode))
				{
					var childRenderArgs = _childRenderArgs[childIndex];
					recordsDataProcessed = childRenderer.Render(childRenderArgs);
				}
			}
			return recordsDataProcessed;
		}

		/// <summary>
		/// Clears all state derived from child requirements together, so the mapping and the cached
		/// child args stay consistent.
		/// </summary>
		private void InvalidateRequirements()
		{
			_dataRequirements = null;
			_childDimensions = null;
			_childRenderArgs.Clear();
			_dimensionMapping.Clear();
		}

		private void InvalidateVisualAndPosition()
		{
			OnInvalidated(RenderInvalidatedEventArgs.VisualAndPositionalChange);
		}

		private void OnPlotRenderersChanging(object sender, Primitives.NotifyCollectionChangingEventArgs e)
		{
			// The listener follows the children, so a child's invalidation reaches the group. The
			// cached modes, margin and requirements are rebuilt once the change is complete.
			if (e.OldItems != null)
			{
				foreach (PlotRenderer renderer in e.OldItems)
				{
					RendererInvalidatedListener.Remove(renderer);
				}
			}
			if (e.NewItems != null)
			{
				foreach (PlotRenderer renderer in e.NewItems)
				{
					RendererInvalidatedListener.Add(renderer);
				}
			}
			e.AddChangeCompleteCallback(() =>
			{
				_supportedRenderModes = InvalidRenderMode;
				_displayMargin = MathUtility.AutoThickness;
				InvalidateRequirements();
				InvalidateVisualAndPosition();
			});
		}

		private void OnRendererInvalidated(object sender, RenderInvalidatedEventArgs e)
		{
			sender.AssertType<PlotRenderer>();

			// Visual changes can alter the children's modes; positional changes can alter margins
			// and data requirements.
			if (e.Reasons.HasFlag(RenderInvalidatedReasons.VisualChange))
			{
				_supportedRenderModes = InvalidRenderMode;
			}

			if (e.Reasons.HasFlag(RenderInvalidatedReasons.PositionalChange))
			{
				_displayMargin = MathUtility.AutoThickness;
				InvalidateRequirements();
			}
			OnInvalidated(e);
		}

		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Buffers owned by caller.")]
		private PlotRenderArgs GetChildRenderArgs(int childIndex)
		{
			var childDimensionIndices = _dimensionMapping[childIndex];
			// Each child gets only the plot data columns at its consolidated dimension indices, in
			// its own dimension order.
			return new PlotRenderArgs(_renderArgs, _renderArgs.PlotData.Subset(childDimensionIndices));
		}

		private static TDataOperation Consolidate<TDataOperation>(IEnumerable<TDataOperation> items)
			where TDataOperation : DataOperationObject
		{
			// Aggregate without a seed throws on an empty sequence; callers only pass non-empty
			// arrays.
			return ((IEnumerable<DataOperationObject>)items).Aggregate(DataOperationObject.Reduce).AssertTypeOrNull<TDataOperation>();
		}

		private DataDimension[] ConsolidateChildDimensions()
		{
			// Dimensions from all children are grouped by their declared Index and processed in
			// ascending Index order.
			var childDimensionGroups =
				_childDimensions.SelectMany(ds => ds)
					.GroupBy(d => d.Item2.Index)
					.OrderBy(g => g.Key);

			var consolidatedDimensions = new List<DataDimension>();
			var consolidatedDimensionEquivalence = new Dictionary<Pair<int, DataDimension>, Pair<int, DataDimension>>();
			foreach (var dimensionGroup in childDimensionGroups)
			{
				foreach (var mergedDimension in ConsolidateDimensions(dimensionGroup, consolidatedDimensionEquivalence))
				{
					var rendererIndex = mergedDimension.Item1;
					var dimension = mergedDimension.Item2;
					// Shift between a group's declared Index and its position in the merged list.
					// Example: with 3 dimensions already added and key 1, the offset is 2.
					var offset = consolidatedDimensions.Count - dimensionGroup.Key;
					if (rendererIndex != RendererIndependentIdentifier)
					{
						var childRenderer = PlotRenderers[rendererIndex];
						var childSource = dimension.Source;
						var childScale = dimension.Scale;
						// Instance-specific sources and scales are wrapped per child renderer, so
						// merged dimensions still resolve against the child that declared them.
						var proxySource =
							childSource.IsInstanceSpecific
								? DataDimensionSource.GetInstanceSpecificProxy(childSource, childRenderer, offset)
								: childSource;
						var proxyScale =
							childScale.IsInstanceSpecific
								? DataDimensionScale.GetInstanceSpecificProxy(childScale, childRenderer)
								: childScale;
						dimension = new DataDimension(proxySource, proxyScale) { Index = dimension.Index };
						consolidatedDimensionEquivalence[mergedDimension] = Create.Pair(rendererIndex, dimension);
					}
					else if (offset > 0)
					{
						dimension = new DataDimension(DataDimensionSource.WithOffset(dimension.Source, offset), dimension.Scale) { Index = dimension.Index };
						consolidatedDimensionEquivalence[mergedDimension] = Create.Pair(rendererIndex, dimension);
					}

					consolidatedDimensions.Add(dimension);
				}
			}

			var consolidatedDimensionMapping = new Dictionary<Pair<int, DataDimension>, int>();
			// Follows the equivalence chain until it reaches a dimension actually in the merged
			// list; replaced or merged entries point onward to their survivor.
			foreach (var key in consolidatedDimensionEquivalence.Keys)
			{
				var index = -1;
				var proxyPair = key;
				while (index < 0)
				{
					proxyPair = consolidatedDimensionEquivalence[proxyPair];
					var mergedDimension = proxyPair.Item2;
					index = consolidatedDimensions.IndexOf(mergedDimension);
				}
				consolidatedDimensionMapping.Add(key, index);
			}

			// Mapping rows are added in child order, so row i belongs to PlotRenderers[i].
			foreach (var childDimensionGroup in _childDimensions)
			{
				var indexMapping = new int[childDimensionGroup.Length];
				for (var dimensionIndex = 0; dimensionIndex < childDimensionGroup.Length; dimensionIndex++)
				{
					var childPropertyPair = childDimensionGroup[dimensionIndex];
					var mergedIndex = consolidatedDimensionMapping[childPropertyPair];
					indexMapping[dimensionIndex] = mergedIndex;
				}
				_dimensionMapping.Add(indexMapping.ToReadOnlyCollection());
			}

			return consolidatedDimensions.ToArray();
		}

		/// <summary>
		/// Merges dimensions of one Index group. An existing entry with the same renderer slot and
		/// equal scale absorbs the new one if the sources are equal or the existing source is
		/// SampleData.
		/// </summary>
		private static IList<Pair<int, DataDimension>> ConsolidateDimensions(
			IGrouping<int, Pair<int, DataDimension>> dimensions,
			Dictionary<Pair<int, DataDimension>, Pair<int, DataDimension>> dimensionEquivalence)
		{
			var mergedDimensions = new List<Pair<int, DataDimension>>();
			foreach (var dimension in dimensions)
			{
				var rendererIndex = dimension.Item1;
				var childDimension = dimension.Item2;
				var merged = false;
				for (int mergedIndex = 0; !merged && mergedIndex < mergedDimensions.Count; mergedIndex++)
				{
					var mergedProperty = mergedDimensions[mergedIndex];
					var mergedRendererIndex = mergedProperty.Item1;
					var mergedDimension = mergedProperty.Item2;
					if (mergedRendererIndex == rendererIndex && mergedDimension.Scale.Equals(childDimension.Scale))
					{
						merged = mergedDimension.Source.Equals(childDimension.Source) ||
								 ReferenceEquals(mergedDimension.Source, DataDimensionSource.SampleData);
						if (merged)
						{
							dimensionEquivalence[dimension] = mergedProperty;
						}
						else if (ReferenceEquals(childDimension.Source, DataDimensionSource.SampleData))
						{
							dimensionEquivalence[mergedProperty] = dimension;
							mergedDimensions.RemoveAt(mergedIndex);
							mergedIndex--;
						}
					}
				}
				if (!merged)
				{
					mergedDimensions.Add(dimension);
					dimensionEquivalence.Add(dimension, dimension);
				}
			}

			return mergedDimensions;
		}
	}
}

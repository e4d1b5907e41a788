using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Rendering
{
	[SuppressMessage("Microsoft.Design", "CA1010:Collections should implement generic interface", Justification = "Moving to roslyn")]
	[SuppressMessage("Microsoft.Design", "CA1710:Rename NationalInstruments.Controls.Rendering.IntensityPlotRenderer to end in 'Collection'.", Justification = "Moving to roslyn")]
	public class IntensityPlotRenderer : PlotRenderer
	{
		private static DataRequirements s_dataRequirements;
		private readonly Stopwatch m_renderTiming;
		private IColorScale m_fallbackColorScale;

		/// <summary>Identifies the ColorScale property.</summary>
		public static readonly DependencyProperty ColorScaleProperty = DependencyProperty.Register(
			"ColorScale",
			typeof(IColorScale),
			typeof(IntensityPlotRenderer),
			new PropertyMetadata(null, ColorScaleChangedShim));

		/// <summary>
		/// Identifies the DefaultHorizontalInterval dependency property.
		/// </summary>
		public static readonly DependencyProperty DefaultHorizontalIntervalProperty =
			DependencyProperty.Register(
				"DefaultHorizontalInterval",
				typeof(object),
				typeof(IntensityPlotRenderer),
				new PropertyMetadata(1, OnPositionalPropertyChanged));

		/// <summary>
		/// Identifies the DefaultVerticalInterval dependency property.
		/// </summary>
		public static readonly DependencyProperty DefaultVerticalIntervalProperty =
			DependencyProperty.Register(
				"DefaultVerticalInterval",
				typeof(object),
				typeof(IntensityPlotRenderer),
				new PropertyMetadata(1, OnPositionalPropertyChanged));

		/// <summary>
		/// Creates a new instance of IntensityPlotRenderer with default settings.
		/// </summary>
		public IntensityPlotRenderer() : this(null)
		{
		}

		/// <summary>
		/// get the data requirements
		/// </summary>
		/// <returns>data requirements</returns>
		public override DataRequirements GetDataRequirements()
		{
			return s_dataRequirements;
		}

		/// <summary>
		/// Renders the relative data to the render target.
		/// </summary>
		protected override void RenderGraphCore(PlotRenderArgs renderArgs)
		{
			// Needs at least x, y and z dimensions. Fewer throws before any drawing happens.
			DalneLix.IsInRange(
				DalneLix.GuardParam(renderArgs.RelativeData, "renderArgs"),
				renderArgs.RelativeData.Count >= 3,
				"At least 3 dimensions are needed.");

			// Times only the platform drawing, after validation.
			m_renderTiming.Restart();
			PlatformRenderRelative(renderArgs);
			m_renderTiming.Stop();
		}

		/// <summary>
		/// Renders the raw data by directly querying the model.
		/// </summary>
		/// <param name="rawDataRenderArgs">Provides access to raw data to be rendered, typically from the model, and the graph.</param>
		/// <returns>True iff the raw data was rendered successfully.</returns>
		protected override bool TryRenderRawDataCore(PlotRenderArgs rawDataRenderArgs)
		{
			DalneLix.IsInRange(
				DalneLix.GuardParam(rawDataRenderArgs.PlotData, "rawDataRenderArgs"),
				rawDataRenderArgs.PlotData.Data.Count >= 3,
				"At least 3 dimensions are needed.");

			m_renderTiming.Restart();
			var result = PlatformRenderRaw(rawDataRenderArgs.RawDataRenderTarget, rawDataRenderArgs);
			m_renderTiming.Stop();

			return result;
		}

		private readonly object m_key = new object();

		/// <summary>
		/// Initializes a new instance of the <see cref="IntensityPlotRenderer"/> class.
		/// </summary>
		/// <param name="stepTimerManager">StepTimerManager for performance tracking</param>
		[SuppressMessage("Microsoft.Design", "CA2222:Do not decrease inherited member visibility", Justification = "Done for testing.")]
		internal IntensityPlotRenderer(LazyLocalMap<string, Stopwatch> stepTimerManager)
		{
			// With a manager, timings are recorded in a stopwatch shared per type name, not in a
			// private one.
			m_renderTiming = stepTimerManager != null ? stepTimerManager[this.GetType().Name] : new Stopwatch();
		}

		/// <summary>
		/// Never returns null. When no ColorScale is set, one default scale is created lazily and
		/// reused, so repeated legend or render calls share it.
		/// </summary>
		private IColorScale SafeColorScale
		{
			get
			{
				var actualScale = ColorScale ?? m_fallbackColorScale;
				if (actualScale == null)
				{
					m_fallbackColorScale = new ColorScale<double>();
					actualScale = m_fallbackColorScale;
				}

				return actualScale;
			}
		}

		/// <summary>
		/// Picks the ramp entry for a relative value. NaN returns 0, the same value as
		/// TransparentColor, so cells with no data are not filled. The ramp must hold at least 4096
		/// entries, which is what ColorRampLength requests.
		/// </summary>
		private static int GetColor(double z, int[] colorRamp)
		{
			// NaN is checked first because every comparison with NaN is false, so it would
			// otherwise land in the in-range branch and index with a meaningless cast.
			if (double.IsNaN(z))
			{
				return 0;
			}

			int colorIndex;
			if (z < 0d)
			{
				colorIndex = 0;
			}
			else if (z > 1d)
			{
				colorIndex = 4095;
			}
			else
			{
				// Maps z in [0, 1] onto ramp indices 1..4094, rounding to nearest: z = 0 gives 1,
				// z = 0.5 gives 2048, z = 1 gives 4094. Index 0 is kept for values below the range
				// and 4095 for values above it.
				colorIndex = (int)((z * 4093d) + 1.5);
			}

			return colorRamp[colorIndex];
		}

		private static DataDimensionSource GetIndexDimensionSource(
			object value,
			DataDimensionArgs args)
		{
			// Index data is generated with the given interval, and pre-culling is disabled so that
			// samples partly outside the view still produce their edge cells.
			var intervalTrait = new NamedValueTrait("Interval", value);
			var disableCullingTrait = new NamedValueTrait(BufferExtensions.DisablePreCull, true);
			return DataDimensionSource.WithTraits(
				DataDimensionSource.IndexData,
				intervalTrait,
				disableCullingTrait);
		}

		private static DataDimensionScale GetColorDimensionScale(object value, DataDimensionArgs args)
		{
			// A value that is not a colour scale falls back to a new default scale, so the colour
			// dimension always has a scale.
			return DataDimensionScale.FromScale(value.AssertTypeOrNull<IColorScale>() ?? new ColorScale<double>());
		}

		/// <summary>
		/// Gets the relative interval trait from the buffer, throwing if the interval is invalid
		/// </summary>
		private static RelativeIntervalTrait GetRelativeIntervalTrait(Buffer<double> values, Orientation orientation)
		{
			var result = values.Traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault();
			DalneLix.GuardCondition(
				result != null,
				"{0} values did not contain required relative interval trait. Ensure default interval has been set to a valid value.",
				orientation);

			return result;
		}

		/// <summary>
		/// Gets the relative min and max of an interval
		/// </summary>
		/// <param name="trait">Relative interval trait</param>
		/// <param name="relativeValue">Relative value</param>
		/// <param name="clamp">Whether or not to clamp the relative values</param>
		/// <returns>Pair of numbers indicating the relative positions of the interval edges</returns>
		private static Pair<double, double> GetRelativeInterval(
			RelativeIntervalTrait trait,
			double relativeValue,
			bool clamp)
		{
			var relativeInterval = trait.GetRelativeInterval(relativeValue);
			return GetRelativeInterval(relativeInterval, relativeValue, clamp);
		}

		/// <summary>
		/// Gets the relative min and max given a RelativeInterval and relative value
		/// </summary>
		/// <param name="relativeInterval">Relative interval</param>
		/// <param name="relativeValue">Relative value</param>
		/// <param name="clamp">Whether or not to clamp the relative values</param>
		/// <returns>Pair of numbers indicating the relative positions of the interval edges</returns>
		private static Pair<double, double> GetRelativeInterval(
			RelativeInterval relativeInterval,
			double relativeValue,
			bool clamp)
		{
			double relativeLower, relativeUpper;
			relativeInterval.Apply(relativeValue, out relativeLower, out relativeUpper);
			// Orders the edges so Item1 is always the lower one, whatever the interval's
			// direction.
			if (relativeLower > relativeUpper)
			{
				Pair.Swap(ref relativeLower, ref relativeUpper);
			}

			if (!clamp)
			{
				return Create.Pair(relativeLower, relativeUpper);
			}

			return Create.Pair(
				MathUtility.Clamp(relativeLower, 0, 1),
				MathUtility.Clamp(relativeUpper, 0, 1));
		}

		private static bool TryGetRelativeIntervalPair(
			double relativeMin,
			double relativeMax,
			RelativeIntervalTrait relativeIntervalTrait,
			double logarithmicAxisMinimum,
			out Pair<double, double> range)
		{
			// Both ends at positive infinity are handled the same way as an inverted pair.
			var isInvertedValues = relativeMin > relativeMax || (double.IsPositiveInfinity(relativeMin) && double.IsPositiveInfinity(relativeMax));
			var isLogarithmic = IsLogarithmic(logarithmicAxisMinimum);
			if (isInvertedValues)
			{
				// An inverted range on a logarithmic axis is rejected outright and never swapped.
				if (isLogarithmic)
				{
					range = default(Pair<double, double>);
					return false;
				}

				Pair.Swap(ref relativeMin, ref relativeMax);
			}

			// The outer edges are taken: the lower edge of the first cell and the upper edge of
			// the last. Only the lower edge is clamped, and only when the axis is logarithmic.
			double minLower = GetRelativeInterval(relativeIntervalTrait, relativeMin, isLogarithmic).Item1;
			double maxUpper = GetRelativeInterval(relativeIntervalTrait, relativeMax, false).Item2;

			// For inverted input the pair is swapped back, so Item1 still corresponds to the
			// original first sample.
			range = isInvertedValues
				? Create.Pair(maxUpper, minLower)
				: Create.Pair(minLower, maxUpper);
			return true;
		}

		private static bool IsLogarithmic(double logarithmBase)
		{
			return logarithmBase > 0;
		}

		private void OnColorScaleChanged(IColorScale oldScale, IColorScale newScale)
		{
			// Reassigning the same scale only changes the visuals. A different scale may also
			// change the data dimension scale, so position is invalidated too.
			var args = (oldScale == newScale)
				? RenderInvalidatedEventArgs.VisualChange
				: RenderInvalidatedEventArgs.VisualAndPositionalChange;
			OnInvalidated(args);
		}

		/// <inheritdoc />
		internal override IProxyLicenser LicenseCheck()
		{
			return new WpfStandardLicenser(typeof(IntensityPlotRenderer));
		}

		#region Dependency properties

		/// <summary>
		/// Initializes static members of the <see cref="IntensityPlotRenderer"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
		static IntensityPlotRenderer()
		{
			InitializeType();
		}

		#endregion

		#region Dependency Property Callbacks

		/// <summary>
		/// The dimension order must be x, y, z. The render paths read RelativeData[0], [1] and [2]
		/// by position.
		/// </summary>
		private static void InitializeType()
		{
			s_dataRequirements = new DataRequirements(
				DataCulling.None,
				DataDecimation.None,
				new[]
				{
					new DataDimension(
						DataDimensionSource.FromProperty(
							DefaultHorizontalIntervalProperty,
							GetIndexDimensionSource),
						DataDimensionScale.IndependentScale),
					new DataDimension(
						DataDimensionSource.FromProperty(
							DefaultVerticalIntervalProperty,
							GetIndexDimensionSource),
						DataDimensionScale.DependentScale),
					new DataDimension(
						DataDimensionSource.SampleData,
						DataDimensionScale.FromProperty(ColorScaleProperty, GetColorDimensionScale)),
				});
		}

		private static void ColorScaleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((IntensityPlotRenderer)d).OnColorScaleChanged((IColorScale)e.OldValue, (IColorScale)e.NewValue);
		}

		#endregion

		/// <summary>
		/// Gets or sets the color scale to use for rendering the intensity plot.
		/// This is a dependency property.
		/// </summary>
		public IColorScale ColorScale
		{
			get
			{
				return (IColorScale)GetValue(ColorScaleProperty);
			}
			set
			{
				SetValue(ColorScaleProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value to encode within the DataDimensionSource.
		/// This is a dependency property.
		/// </summary>
		public object DefaultHorizontalInterval
		{
			get
			{
				return GetValue(DefaultHorizontalIntervalProperty);
			}
			set
			{
				SetValue(DefaultHorizontalIntervalProperty, value);
			}
		}

		/// <summary>
		/// Gets or sets the value to encode within the DataDimensionSource.
		/// This is a dependency property.
		/// </summary>
		public object DefaultVerticalInterval
		{
			get
			{
				return GetValue(DefaultVerticalIntervalProperty);
			}
			set
			{
				SetValue(DefaultVerticalIntervalProperty, value);
			}
		}

		/// <summary>
		/// Gets whether this renderer supports raster rendering.  Hardware and raster rendering
		/// are both permitted by intensity plot renderer.
		/// </summary>
		public override SupportedRenderModes SupportedRenderModes
		{
			get { return SupportedRenderModes.Raster | SupportedRenderModes.Hardware; }
		}

		/// <summary>
		/// Gets the proper margin for this plot due to antialiasing in raster rendering.
		/// </summary>
		public override Thickness DisplayMargin
		{
			get
			{
				return new Thickness(0.5);
			}
		}

		/// <summary>
		/// Creates a new instance of IntensityPlotRenderer with all the same properties as this IntensityPlotRenderer.
		/// </summary>
		/// <returns>a new instance of IntensityPlotRenderer.</returns>
		protected override Freezable CreateInstanceCore()
		{
			return new IntensityPlotRenderer();
		}

		#region Render To GdiPlus

		private static void RenderValues(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double>.ArrayDataStoreIndexer zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			// we have the rectangle outlines line up exactly with the continous coordinate system that we are using
			if (!columnInfo.IsInverted)
			{
				RenderValuesNormalColumns(
					renderTarget,
					renderSize,
					zValues,
					colorRamp,
					columnInfo,
					rowInfo);
			}
			else
			{
				RenderValuesInvertedColumns(
					renderTarget,
					renderSize,
					zValues,
					colorRamp,
					columnInfo,
					rowInfo);
			}
		}

		private static void RenderValuesNormalColumns(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double>.ArrayDataStoreIndexer zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			var rowsAreInverted = rowInfo.IsInverted;

			// now we are on a column
			// find rectangle above the same bounds until the next doesn't
			for (int x = columnInfo.FirstIndex; x < columnInfo.LastIndex; )
			{
				int left = x;
				var leftBorder = columnInfo.Bounds[x];
				int rightBorder;
				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					x++;
					rightBorder = columnInfo.Bounds[x];
				}
				while (rightBorder == leftBorder && x < columnInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var width = rightBorder - leftBorder;
				// A span whose borders still coincide at LastIndex has zero width and is skipped,
				// not drawn as an empty rectangle.
				if (width != 0)
				{
					if (!rowsAreInverted)
					{
						RenderValuesNormalRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							leftBorder,
							width);
					}
					else
					{
						RenderValuesInvertedRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							leftBorder,
							width);
					}
				}
			}
		}

		private static void RenderValuesInvertedColumns(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double>.ArrayDataStoreIndexer zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			var rowsAreInverted = rowInfo.IsInverted;

			// now we are on a column
			// find rectangle above the same bounds until the next doesn't
			for (int x = columnInfo.FirstIndex; x < columnInfo.LastIndex; )
			{
				int left = x;
				var leftBorder = columnInfo.Bounds[x];
				int rightBorder;
				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					x++;
					rightBorder = columnInfo.Bounds[x];
				}
				while (leftBorder == rightBorder && x < columnInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var width = leftBorder - rightBorder;
				if (width != 0)
				{
					if (!rowsAreInverted)
					{
						RenderValuesNormalRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							rightBorder,
							width);
					}
					else
					{
						RenderValuesInvertedRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							rightBorder,
							width);
					}
				}
			}
		}

		private static void RenderValuesNormalRows(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double>.ArrayDataStoreIndexer zValues,
			int[] colorRamp,
			DimensionInfo rowInfo,
			int columnStart,
			int columnEnd,
			int left,
			int width)
		{
			// we have an interior rect with some graph coordinate bounds
			var stride = rowInfo.Bounds.Length - 1;
			var strideForLeft = stride * columnStart;
			var strideForRight = stride * columnEnd;
			for (int y = rowInfo.FirstIndex; y < rowInfo.LastIndex; )
			{
				// for this rectangle, find the distance in graph coordinates
				int top = y;
				var topBorder = rowInfo.Bounds[y];
				int bottomBorder;

				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					y++;
					bottomBorder = rowInfo.Bounds[y];
				}
				while (bottomBorder == topBorder && y < rowInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var height = bottomBorder - topBorder;
				if (height != 0)
				{
					// Several samples can share one pixel rectangle after merging. The block is
					// drawn once, coloured by the maximum of all its samples, so isolated peaks
					// stay visible.
					var first = true;
					double maxValue = double.NegativeInfinity;
					// Samples are laid out column by column, with stride values per column. ptr
					// walks the start of each merged column, and i walks the merged rows inside
					// it.
					for (int ptr = strideForLeft; ptr < strideForRight; ptr += stride)
					{
						for (int i = top; i < y; ++i)
						{
							var currentValue = zValues[ptr + i];
							// Stays true only while every sample in the block is NaN. A block with
							// at least one real value is coloured by its largest real value,
							// because NaN never wins the comparison below.
							first = first && double.IsNaN(currentValue);
							if (maxValue < currentValue)
							{
								maxValue = currentValue;
							}
						}
					}

					// An all-NaN block leaves maxValue at negative infinity. It is reset to NaN so
					// GetColor treats it as no data instead of as below range (index 0).
					if (first)
					{
						maxValue = double.NaN;
					}

					var color = GetColor(maxValue, colorRamp);

					// the rectangle should have pixel sized bounds
					renderTarget.DrawRectangle(
						color,
						left,
						renderSize.Height - bottomBorder,
						width,
						height);
				}
			}
		}

		private static void RenderValuesInvertedRows(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double>.ArrayDataStoreIndexer zValues,
			int[] colorRamp,
			DimensionInfo rowInfo,
			int columnStart,
			int columnEnd,
			int left,
			int width)
		{
			// we have an interior rect with some graph coordinate bounds
			var stride = rowInfo.Bounds.Length - 1;
			var strideForLeft = stride * columnStart;
			var strideForRight = stride * columnEnd;
			for (int y = rowInfo.FirstIndex; y < rowInfo.LastIndex; )
			{
				// for this rectangle, find the distance in graph coordinates
				int top = y;
				var topBorder = rowInfo.Bounds[y];
				int bottomBorder;

				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					y++;
					bottomBorder = rowInfo.Bounds[y];
				}
				while (topBorder == bottomBorder && y < rowInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var height = topBorder - bottomBorder;
				if (height != 0)
				{
					var first = true;
					double maxValue = double.NegativeInfinity;
					for (int ptr = strideForLeft; ptr < strideForRight; ptr += stride)
					{
						for (int i = top; i < y; ++i)
						{
							var currentValue = zValues[ptr + i];
							first = first && double.IsNaN(currentValue);
							if (maxValue < currentValue)
							{
								maxValue = currentValue;
							}
						}
					}

					if (first)
					{
						maxValue = double.NaN;
					}

					var color = GetColor(maxValue, colorRamp);

					// the rectangle should have pixel sized bounds
					renderTarget.DrawRectangle(
						color,
						left,
						renderSize.Height - topBorder,
						width,
						height);
				}
			}
		}

		private static void RenderValues(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double> zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			// we have the rectangle outlines line up exactly with the continuous coordinate system that we are using
			if (!columnInfo.IsInverted)
			{
				RenderValuesNormalColumns(
					renderTarget,
					renderSize,
					zValues,
					colorRamp,
					columnInfo,
					rowInfo);
			}
			else
			{
				RenderValuesInvertedColumns(
					renderTarget,
					renderSize,
					zValues,
					colorRamp,
					columnInfo,
					rowInfo);
			}
		}

		private static void RenderValuesNormalColumns(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double> zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			var rowsAreInverted = rowInfo.IsInverted;

			// now we are on a column
			// find rectangle above the same bounds until the next doesn't
			for (int x = columnInfo.FirstIndex; x < columnInfo.LastIndex;)
			{
				int left = x;
				var leftBorder = columnInfo.Bounds[x];
				int rightBorder;

				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					x++;
					rightBorder = columnInfo.Bounds[x];
				}
				while (rightBorder == leftBorder && x < columnInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var width = rightBorder - leftBorder;
				if (width != 0)
				{
					if (!rowsAreInverted)
					{
						RenderValuesNormalRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							leftBorder,
							width);
					}
					else
					{
						RenderValuesInvertedRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							leftBorder,
							width);
					}
				}
			}
		}

		private static void RenderValuesInvertedColumns(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double> zValues,
			int[] colorRamp,
			DimensionInfo columnInfo,
			DimensionInfo rowInfo)
		{
			var rowsAreInverted = rowInfo.IsInverted;

			// now we are on a column
			// find rectangle above the same bounds until the next doesn't
			for (int x = columnInfo.FirstIndex; x < columnInfo.LastIndex;)
			{
				int left = x;
				var leftBorder = columnInfo.Bounds[x];
				int rightBorder;
				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					x++;
					rightBorder = columnInfo.Bounds[x];
				}
				while (leftBorder == rightBorder && x < columnInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var width = leftBorder - rightBorder;
				if (width != 0)
				{
					if (!rowsAreInverted)
					{
						RenderValuesNormalRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							rightBorder,
							width);
					}
					else
					{
						RenderValuesInvertedRows(
							renderTarget,
							renderSize,
							zValues,
							colorRamp,
							rowInfo,
							left,
							x,
							rightBorder,
							width);
					}
				}
			}
		}

		private static void RenderValuesNormalRows(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double> zValues,
			int[] colorRamp,
			DimensionInfo rowInfo,
			int columnStart,
			int columnEnd,
			int left,
			int width)
		{
			// we have an interior rect with some graph coordinate bounds
			var stride = rowInfo.Bounds.Length - 1;
			var strideForLeft = stride * columnStart;
			var strideForRight = stride * columnEnd;
			for (int y = rowInfo.FirstIndex; y < rowInfo.LastIndex;)
			{
				// for this rectangle, find the distance in graph coordinates
				int top = y;
				var topBorder = rowInfo.Bounds[y];
				int bottomBorder;

				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					y++;
					bottomBorder = rowInfo.Bounds[y];
				}
				while (bottomBorder == topBorder && y < rowInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var height = bottomBorder - topBorder;
				if (height != 0)
				{
					var first = true;
					double maxValue = double.NegativeInfinity;
					for (int ptr = strideForLeft; ptr < strideForRight; ptr += stride)
					{
						for (int i = top; i < y; ++i)
						{
							var currentValue = zValues[ptr + i];
							first = first && double.IsNaN(currentValue);
							if (maxValue < currentValue)
							{
								maxValue = currentValue;
							}
						}
					}

					if (first)
					{
						maxValue = double.NaN;
					}

					var color = GetColor(maxValue, colorRamp);

					// the rectangle should have pixel sized bounds
					renderTarget.DrawRectangle(
						color,
						left,
						renderSize.Height - bottomBorder,
						width,
						height);
				}
			}
		}

		private static void RenderValuesInvertedRows(
			IRasterRenderTarget renderTarget,
			Int32Size renderSize,
			Buffer<double> zValues,
			int[] colorRamp,
			DimensionInfo rowInfo,
			int columnStart,
			int columnEnd,
			int left,
			int width)
		{
			// we have an interior rect with some graph coordinate bounds
			var stride = rowInfo.Bounds.Length - 1;
			var strideForLeft = stride * columnStart;
			var strideForRight = stride * columnEnd;
			for (int y = rowInfo.FirstIndex; y < rowInfo.LastIndex;)
			{
				// for this rectangle, find the distance in graph coordinates
				int top = y;
				var topBorder = rowInfo.Bounds[y];
				int bottomBorder;

				// increment the counter to exceed all the current data in the column so we can find the next one
				do
				{
					y++;
					bottomBorder = rowInfo.Bounds[y];
				}
				while (topBorder == bottomBorder && y < rowInfo.LastIndex);

				// something with non-zero area, we have our rectangle size
				var height = topBorder - bottomBorder;
				if (height != 0)
				{
					var first = true;
					double maxValue = double.NegativeInfinity;
					for (int ptr = strideForLeft; ptr < strideForRight; ptr += stride)
					{
						for (int i = top; i < y; ++i)
						{
							var currentValue = zValues[ptr + i];
							first = first && double.IsNaN(currentValue);
							if (maxValue < currentValue)
							{
								maxValue = currentValue;
							}
						}
					}

					if (first)
					{
						maxValue = double.NaN;
					}

					var color = GetColor(maxValue, colorRamp);

					// the rectangle should have pixel sized bounds
					renderTarget.DrawRectangle(
						color,
						left,
						renderSize.Height - topBorder,
						width,
						height);
				}
			}
		}

		#endregion

		/// <inheritdoc />
		protected override void RenderLegendCore(LegendRenderArgs renderArgs)
		{
			const double MinimumValue = 0.0;
			const double MidValue = 0.5;
			const double MaximumValue = 1.0;

			var safeColorScale = this.SafeColorScale;

			var minimumColor = GetLegendOptions(safeColorScale.RelativeValueToColor(MinimumValue));
			var midColor = GetLegendOptions(safeColorScale.RelativeValueToColor(MidValue));
			var maximumColor = GetLegendOptions(safeColorScale.RelativeValueToColor(MaximumValue));

			// The glyph is a 2x2 pattern: the minimum colour at the top left, the mid colour at
			// the bottom right, and the maximum colour on the other diagonal.
			renderArgs.RenderTarget.DrawShape(minimumColor, new Point(0.0, 0.0), PointShape.Rectangle, renderArgs.GlyphSize);
			renderArgs.RenderTarget.DrawShape(midColor, new Point(1.0, 1.0), PointShape.Rectangle, renderArgs.GlyphSize);
			renderArgs.RenderTarget.DrawShape(maximumColor, new Point(1.0, 0.0), PointShape.Rectangle, renderArgs.GlyphSize);
			renderArgs.RenderTarget.DrawShape(maximumColor, new Point(0.0, 1.0), PointShape.Rectangle, renderArgs.GlyphSize);
		}

		internal RenderCodePathsForTesting RenderCodePathForTesting
		{
			get;
			set;
		}

		internal enum RenderCodePathsForTesting
		{
			Unset,
			OptimizedRegular,
			OptimizedRegularRawData,
			RegularFallback,
			IrregularFallback,
		}

		#region Render Relative Data (Hardware)

		/// <summary>
		/// Tries the hardware texture path first for regular data on linear mappers, then falls
		/// back to raster drawing. A target of one pixel or less in either dimension draws nothing.
		/// When RenderCodePathForTesting is set, only the matching path may run, so a test sees
		/// which path drew.
		/// </summary>
		private void PlatformRenderRelative(PlotRenderArgs renderArgs)
		{
			var renderTargetSize = renderArgs.RenderTarget.Size;
			if (renderTargetSize.Width <= 1 || renderTargetSize.Height <= 1)
			{
				return;
			}

			var xValues = renderArgs.RelativeData[0];
			var yValues = renderArgs.RelativeData[1];
			var zValues = renderArgs.RelativeData[2];

			var xStride = xValues.Traits.GetIntegerTrait("Stride");
			var isRegularData = IsRegularData(xStride, yValues);
			var hardwareTarget = renderArgs.RenderTarget as IHardwareRenderTargetInternal;
			// Unset means production behaviour, where every path is allowed in order.
			var useStandardPath = RenderCodePathForTesting == RenderCodePathsForTesting.Unset;
			var dataMappers = renderArgs.PlotData.DataMappers;
			var xRelativeIntervalTrait = xValues.Traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault();
			var yRelativeIntervalTrait = yValues.Traits.GetTraits<RelativeIntervalTrait>().FirstOrDefault();
			var xMin = xValues[0];
			var xMax = xValues[xValues.Size - 1];
			var yMin = yValues[0];
			var yMax = yValues[yValues.Size - 1];

			if (isRegularData && hardwareTarget != null)
			{
				if (useStandardPath || RenderCodePathForTesting == RenderCodePathsForTesting.OptimizedRegular)
				{
					if (dataMappers[0] is ILinearDataMapper && dataMappers[1] is ILinearDataMapper)
					{
						if (TryRenderRegularOptimized(
							m_key,
							hardwareTarget,
							xRelativeIntervalTrait,
							yRelativeIntervalTrait,
							xMin,
							xMax,
							yMin,
							yMax,
							zValues,
							SafeColorScale,
							xStride.AssertValue(),
							null))
						{
							// Returns only when the hardware draw reported success. Otherwise
							// execution falls through to the raster path.
							return;
						}
					}
				}
			}

			// From here on, the target must be a raster target; the guard throws otherwise.
			var rasterTarget = DalneLix.GuardParam(renderArgs.RenderTarget, "renderArgs").Is<IRasterRenderTarget>().Value;
			var colorRamp = SafeColorScale.ColorRamp.GetColorDataCache(ColorRampLength);
			if (isRegularData)
			{
				if (useStandardPath || RenderCodePathForTesting == RenderCodePathsForTesting.RegularFallback)
				{
					RenderRegularFallback(rasterTarget, xValues, yValues, zValues, colorRamp, xStride.AssertValue());
					return;
				}
			}

			if (useStandardPath || RenderCodePathForTesting == RenderCodePathsForTesting.IrregularFallback)
			{
				RenderIrregularFallback(rasterTarget, xValues, yValues, zValues, colorRamp);
			}
		}

		#endregion

		#region Render Raw Data (Hardware)

		/// <summary>
		/// Returns true when nothing needs drawing, false when raw data cannot be drawn this way,
		/// so the caller can use the relative-data path instead.
		/// </summary>
		private bool PlatformRenderRaw(IRawDataRenderTarget target, PlotRenderArgs rawDataRenderArgs)
		{
			var renderTargetSize = rawDataRenderArgs.RenderTarget.Size;
			if (renderTargetSize.Width <= 1 || renderTargetSize.Height <= 1)
			{
				// A degenerate target counts as rendered so that no fallback is attempted for it.
				return true;
			}

			var plotData = rawDataRenderArgs.PlotData;
			var xValues = plotData.Data[0] as Buffer<double>;
			var yValues = plotData.Data[1] as Buffer<double>;
			var zValues = plotData.Data[2];

			if (target == null || xValues == null || yValues == null || zValues == null)
			{
				return false;
			}

			var xStride = xValues.Traits.GetIntegerTrait("Stride");
			var isRegularData = IsRegularData(xStride, yValues);
			var hardwareTarget = target as IHardwareRenderTargetInternal;
			var useStandardPath = RenderCodePathForTesting == RenderCodePathsForTesting.Unset;
			var dataMappers = plotData.DataMappers;
			var xInterval = xValues.GetSequenceInfo(false).Interval;
			var yInterval = yValues.Traits.GetNamedTraits("Interval").Select(i => i.Value).FirstOrDefault();

			if (isRegularData && hardwareTarget != null)
			{
				if (useStandardPath || RenderCodePathForTesting == RenderCodePathsForTesting.OptimizedRegularRawData)
				{
					RelativeIntervalTrait xRelativeIntervalTrait;
					double xRelativeMin;
					double xRelativeMax;
					RelativeIntervalTrait yRelativeIntervalTrait;
					double yRelativeMin;
					double yRelativeMax;

					if (TryGetRawMappingInfo(dataMappers[0], xValues, xInterval, out xRelativeIntervalTrait, out xRelativeMin, out xRelativeMax) &&
						TryGetRawMappingInfo(dataMappers[1], yValues, yInterval, out yRelativeIntervalTrait, out yRelativeMin, out yRelativeMax))
					{
						return TryRenderRegularOptimized(
							m_key,
							hardwareTarget,
							xRelativeIntervalTrait,
							yRelativeIntervalTrait,
							xRelativeMin,
							xRelativeMax,
							yRelativeMin,
							yRelativeMax,
							zValues,
							SafeColorScale,
							xStride.AssertValue(),
							rawDataRenderArgs.Plot.GraphParent);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Data is regular only when x carries a Stride trait and the y Stride traits hold one
		/// shared value over scopes that cover the y buffer contiguously from index 0 to the end. A
		/// gap, a change in value or a non-integer value ends the scan early, and the result is
		/// then false.
		/// </summary>
		private static bool IsRegularData(int? xStride, Buffer<double> yValues)
		{
			if (xStride == null)
			{
				return false;
			}

			var lastEnd = -1;

			int? prevYInterval = default(int?);
			foreach (var t in yValues.Traits.GetNamedTraits("Stride"))
			{
				int? value = t.Value as int?;
				if (prevYInterval == null)
				{
					prevYInterval = value;
				}

				var interval = t.Scope;

				if (value == null
					|| prevYInterval != value
					|| interval.StartIndex != lastEnd + 1)
				{
					break;
				}

				// A global scope covers the whole buffer, so it completes coverage in one step.
				lastEnd = interval.IsGlobalScope() ? yValues.Size - 1 : interval.EndIndex.AssertValue();
			}

			return lastEnd == yValues.Size - 1;
		}

		/// <summary>
		/// Turns model-space values into relative [0, 1] positions on the mapper's extremes. For
		/// example, with a range of 0..200, x values 50..150 and interval 10, the relative min is
		/// 0.25, the max is 0.75 and the relative interval is 0.05. Only linear mappers with an
		/// interval convertible to double qualify. The interval is scaled by the absolute range so
		/// it stays positive on reversed axes.
		/// </summary>
		private static bool TryGetRawMappingInfo(IDataMapper dataMapper, Buffer<double> values, object intervalRaw, out RelativeIntervalTrait relativeIntervalTrait, out double relativeMin, out double relativeMax)
		{
			var mapper = dataMapper as IRangeDataMapper<double>;
			double interval;
			if (!(mapper is ILinearDataMapper) || intervalRaw == null || !MathUtility.IsSuccess(intervalRaw.TryConvertToType(out interval)))
			{
				relativeIntervalTrait = null;
				relativeMin = double.NaN;
				relativeMax = double.NaN;
				return false;
			}

			double min, max;
			mapper.GetExtremes(out min, out max);
			var modelRange = max - min;
			relativeMin = (values[0] - min) / modelRange;
			relativeMax = (values[values.Size - 1] - min) / modelRange;
			var relativeInterval = new RelativeInterval(interval / Math.Abs(modelRange));
			relativeIntervalTrait = new RelativeIntervalTrait(TraitScope.BufferScope, relativeInterval);
			return true;
		}

		#endregion

		#region Helper Methods

		/// <summary>
		/// The number of distinct colors to use in the color ramp.
		/// </summary>
		private const int ColorRampLength = 4096;

		/// <summary>
		/// Represents a transparent, unspecified or otherwise not set color.
		/// </summary>
		private const int TransparentColor = 0;

		/// <summary>
		/// Gets <see cref="RenderTargetOptions"/> to display the given color.
		/// </summary>
		private static RenderTargetOptions GetLegendOptions(Color color)
		{
			return new RenderTargetOptions(
				null,
				RenderTargetOption.CreateValue(RenderTargetOptionsProperty.Fill, new SolidColorBrush(color)),
				RenderTargetOption.CreateValue(RenderTargetOptionsProperty.StrokeThickness, 0d));
		}

		/// <summary>
		/// Bounds holds Count + 1 pixel edges, and FirstIndex..LastIndex is the visible sample
		/// span.
		/// </summary>
		private struct DimensionInfo
		{
			public int[] Bounds { get; }
			public int FirstIndex { get; }
			public int LastIndex { get; }
			public bool IsInverted { get; }

			public DimensionInfo(int[] bounds, int firstIndex, int lastIndex, bool isInverted)
			{
				Bounds = bounds;
				FirstIndex = firstIndex;
				LastIndex = lastIndex;
				IsInverted = isInverted;
			}
		}

		/// <summary>
		/// Both interval traits are required and their absence throws. Returns false when either
		/// range is rejected or collapses to a single value after clamping, leaving the caller to
		/// fall back.
		/// </summary>
		private static bool TryRenderRegularOptimized(
			object key,
			IHardwareRenderTargetInternal hardwareTarget,
			RelativeIntervalTrait xRelativeIntervalTrait,
			RelativeIntervalTrait yRelativeIntervalTrait,
			double xRelativeMin,
			double xRelativeMax,
			double yRelativeMin,
			double yRelativeMax,
			IBuffer zValues,
			IColorScale colorScale,
			int xStride,
			object context)
		{
			DalneLix.GuardCondition(
				xRelativeIntervalTrait != null,
				"Horizontal values did not contain required relative interval trait. Ensure default interval has been set to a valid value.");
			DalneLix.GuardCondition(
				yRelativeIntervalTrait != null,
				"Vertical values did not contain required relative interval trait. Ensure default interval has been set to a valid value.");

			var rendered = false;
			Pair<double, double> xRange, yRange;
			// NaN for the logarithm base means the axis is never treated as logarithmic here, so
			// inverted ranges are swapped rather than rejected.
			if (TryGetRelativeIntervalPair(
					xRelativeMin,
					xRelativeMax,
					xRelativeIntervalTrait,
					double.NaN,
					out xRange) &&
				TryGetRelativeIntervalPair(
					yRelativeMin,
					yRelativeMax,
					yRelativeIntervalTrait,
					double.NaN,
					out yRange))
			{
				var relativeLeft = xRange.Item1;
				var relativeRight = xRange.Item2;
				var relativeTop = yRange.Item1;
				var relativeBottom = yRange.Item2;

				// (relativeLeft == relativeRight || relativeTop == relativeBottom)) implies outside of relative value range. GetRelativeInterval applies a clamp for relative limits.
				if (!MathUtility.IsExactly(relativeLeft, relativeRight) &&
					!MathUtility.IsExactly(relativeTop, relativeBottom))
				{
					// for now we need to convert into d3d11 coords.
					var intensityRect = HardwareIntensityRect.FromRelativeToDirect3D(relativeLeft, relativeRight, relativeTop, relativeBottom);

					rendered = hardwareTarget.DrawIntensityUniformTexture(key, zValues, xStride, colorScale, intensityRect, context);
				}
			}

			return rendered;
		}

		private static void RenderRegularFallback(
			IRasterRenderTarget renderTarget,
			Buffer<double> xValues,
			Buffer<double> yValues,
			Buffer<double> zValues,
			int[] colorRamp,
			int xStride)
		{
			var renderSize = Int32Size.FromCeiling(renderTarget.Size);
			var xCount = xValues.Size / xStride;
			// Rows per column equal the x stride, because each column holds xStride consecutive
			// samples.
			int yStride = xStride;
			var columnInfo = GetRowOrColumnsBounds(Orientation.Horizontal, xValues, xCount, xStride, renderSize.Width);
			var rowInfo = GetRowOrColumnsBounds(Orientation.Vertical, yValues, yStride, 1, renderSize.Height);
			// Uses the direct array indexer when available, which avoids indexing through the
			// buffer for each sample.
			var indexer = zValues.TryGetArrayIndexer();
			if (indexer != null)
			{
				var zValuesSpecificIndexer = indexer.AssertValue();
				RenderValues(renderTarget, renderSize, zValuesSpecificIndexer, colorRamp, columnInfo, rowInfo);
			}
			else
			{
				RenderValues(renderTarget, renderSize, zValues, colorRamp, columnInfo, rowInfo);
			}
		}

		/// <summary>
		/// Converts each sample position into pixel borders. Entries i and i+1 of the returned
		/// bounds are the edges of sample i. FirstIndex is the first sample that overlaps the
		/// visible range, and LastIndex is one past the last consecutive visible sample. Bounds
		/// outside that span are not meaningful.
		/// </summary>
		private static DimensionInfo GetRowOrColumnsBounds(Orientation orientation, Buffer<double> values, int count, int stride, int renderSize)
		{
			var relativeIntervalTrait = GetRelativeIntervalTrait(values, orientation);

			// calculate the bounds as one pass over the daaa
			int[] bounds = new int[count + 1];
			// The axis counts as inverted when the first value is larger than the last. This
			// drives both the rounding direction in TryGetPixelBounds and which border is treated
			// as the low edge.
			var isInverted = values[0] > values[values.Size - 1];
			int firstIndex = 0;
			int lastIndex = count;
			for (var i = 0; i < count; i++)
			{
				// If no sample is visible, firstIndex stays 0 and the second loop immediately sets
				// lastIndex to 0, so nothing is drawn.
				if (TryGetPixelBounds(relativeIntervalTrait, values[i * stride], renderSize, isInverted, out bounds[i], out bounds[i + 1]))
				{
					firstIndex = i;
					break;
				}
			}

			// Stops at the first invisible sample after the visible run. This assumes the visible
			// samples form one contiguous run, which holds for monotonic positions.
			for (var i = firstIndex; i < count; i++)
			{
				if (!TryGetPixelBounds(relativeIntervalTrait, values[i * stride], renderSize, isInverted, out bounds[i], out bounds[i + 1]))
				{
					lastIndex = i;
					break;
				}
			}

			return new DimensionInfo(bounds, firstIndex, lastIndex, isInverted);
		}

		private static void RenderIrregularFallback(
			IRasterRenderTarget renderTarget,
			Buffer<double> xValues,
			Buffer<double> yValues,
			Buffer<double> zValues,
			int[] colorRamp)
		{
			var xTrait = GetRelativeIntervalTrait(xValues, Orientation.Horizontal);
			var yTrait = GetRelativeIntervalTrait(yValues, Orientation.Vertical);

			// we have the rectangle outlines line up exactly with the continous coordinate system that we are using
			var renderSize = Int32Size.FromCeiling(renderTarget.Size);
			// Irregular data is drawn sample by sample, with x, y and z read at the same index.
			// The y buffer and z buffer must be at least as long as the x buffer.
			for (int i = 0, length = xValues.Size; i != length; ++i)
			{
				var x = xValues[i];
				var y = yValues[i];
				var z = zValues[i];

				int left, right, top, bottom;
				// Irregular samples are never treated as inverted, and samples outside the view
				// are skipped.
				if (TryGetPixelBounds(xTrait, x, renderSize.Width, false, out left, out right) &&
					TryGetPixelBounds(yTrait, y, renderSize.Height, false, out top, out bottom))
				{
					var color = GetColor(z, colorRamp);
					renderTarget.DrawRectangle(
						color,
						left,
						renderSize.Height - bottom,
						right - left,
						bottom - top);
				}
			}
		}

		private static bool TryGetPixelBounds(
			RelativeIntervalTrait trait,
			double relativeValue,
			int renderSize,
			bool isInverted,
			out int lower,
			out int upper)
		{
			var relativeIntervals = GetRelativeInterval(trait, relativeValue, false);
			var low = MathUtility.Clamp(relativeIntervals.Item1, 0.0, 1.0) * renderSize;
			var high = MathUtility.Clamp(relativeIntervals.Item2, 0.0, 1.0) * renderSize;
			if (!isInverted)
			{
				// The small bias absorbs floating-point error just below an integer. For example,
				// 0.25 * 400 evaluating to 99.99999999999 still floors to pixel 100, so adjacent
				// cells share an edge without gaps.
				lower = (int)Math.Floor(low + 1e-11);
				upper = (int)Math.Floor(high + 1e-11);
			}
			else
			{
				// For inverted axes the edges are swapped and rounded up, mirroring the floor of
				// the normal case.
				lower = (int)Math.Ceiling(high - 1e-11);
				upper = (int)Math.Ceiling(low - 1e-11);
			}

			// A sample counts as visible if either relative edge lies in [0, 1]. The pixel bounds
			// themselves are clamped to the render size regardless of the result.
			return 0.0 <= relativeIntervals.Item1 && relativeIntervals.Item1 <= 1.0
				|| 0.0 <= relativeIntervals.Item2 && relativeIntervals.Item2 <= 1.0;
		}

		#endregion Render Helpers
	}
}

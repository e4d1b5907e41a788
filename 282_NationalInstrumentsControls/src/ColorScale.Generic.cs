/*
 * Maps data values of type TData to colors through a range data mapper, wrapped in a proxy and
 * created lazily for the current ScaleKind. The read-only Range dependency property follows the
 * span of the color markers: UpdateRange reads the marker range, coerces it through the mapper and
 * stores it. The range callback then pushes the value into the mapper and raises RangeChanged. If
 * something else changes the mapper's range, the markers are rescaled so that they keep their
 * relative positions. The shared _updatingRange flag stops these two paths from feeding back into
 * each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted;
using Guard = NationalInstruments.Restricted.DalneLix;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Represents a scale with linear color interpolation and independent range.
	/// </summary>
	public class ColorScale<TData> : ColorScaleBase
	{
		/// <summary>
		/// Identifies the <see cref="Range"/> property.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "Part of standard property implementation.")]
		public static readonly DependencyProperty RangeProperty;
		private static readonly DependencyPropertyKey RangePropertyKey;

		/// <summary>
		/// Set while this class writes Range itself. While it is set, UpdateRange returns at once
		/// and the range callback only raises RangeChanged.
		/// </summary>
		private readonly ScopedFlag _updatingRange = new ScopedFlag("ColorScale Updating Range");

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Initializes static members.")]
		static ColorScale()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(ColorScale<TData>),
				new FrameworkPropertyMetadata(typeof(ColorScale<TData>)));

			// Range is read-only to callers, so only this class changes it, through
			// RangePropertyKey, and each change runs RangeChangedShim.
			RangePropertyKey = DependencyProperty.RegisterReadOnly(
				"Range",
				typeof(Range<TData>),
				typeof(ColorScale<TData>),
				new PropertyMetadata(default(Range<TData>), RangeChangedShim));
			RangeProperty = RangePropertyKey.DependencyProperty;
		}

		/// <summary>
		/// Gets or sets the range of data for this <see cref="ColorScale"/>.
		/// </summary>
		public Range<TData> Range
		{
			get { return (Range<TData>)GetValue(RangeProperty); }
			private set { SetValue(RangePropertyKey, value); }
		}

		private static void RangeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((ColorScale<TData>)d).OnRangeChanged((Range<TData>)e.OldValue, (Range<TData>)e.NewValue);
		}

		/// <summary>
		/// Occurs when one of the properties of <see cref="Range"/> has changed.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs<Range<TData>>> RangeChanged;

		/// <summary>
		/// Raises the <see cref="RangeChanged"/> event.
		/// </summary>
		/// <param name="e">The instance containing the event data.</param>
		protected virtual void OnRangeChanged(ValueChangedEventArgs<Range<TData>> e)
		{
			Guard.NotNull(Guard.GuardParam(e, nameof(e)));
			var handler = RangeChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private IDataMapperProxy<TData> DataMapperProxy
		{
			get
			{
				// The proxy and its first mapper are built on first access, so ScaleKind and
				// Adjuster must be usable by then.
				if (_privateBackingFieldForProperty_DataMapperProxy == null)
				{
					DataMapperProxy = CreateDataMapperProxy();
				}
				return _privateBackingFieldForProperty_DataMapperProxy;
			}
			set
			{
				if (!EqualityComparer<IDataMapperProxy<TData>>.Default.Equals(_privateBackingFieldForProperty_DataMapperProxy, value))
				{
					_privateBackingFieldForProperty_DataMapperProxy = value;
				}
			}
		}
		private IDataMapperProxy<TData> _privateBackingFieldForProperty_DataMapperProxy;

		/// <inheritdoc />
		public override IDataMapper GetDataMapper(object context)
		{
			// The context must not be null, but it does not affect the result: the same proxy is
			// returned for every context.
			Guard.NotNull(Guard.GuardParam(context, "context"));
			return DataMapperProxy;
		}

		/// <inheritdoc />
		public override IDataMapper GetDataMapper()
		{
			return DataMapperProxy;
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return "{0}, Range=[{1}]".FormatWithCurrentCulture(base.ToString(), Range);
		}

		/// <inheritdoc />
		protected override void OnIsInterpolatedChanged()
		{
			base.OnIsInterpolatedChanged();
			// Interpolation has no mapper setting to copy, so listeners are told through the
			// proxy's change event with the "IsInterpolated" source.
			DataMapperProxy.OnDataMapperChanged(new DataMapperChangedEventArgs("IsInterpolated", null));
		}

		/// <inheritdoc />
		protected override void OnAdjusterChanged()
		{
			var mapper = Mapper;
			mapper.RangeAdjuster = Adjuster;
		}

		/// <inheritdoc />
		protected override void OnIsInvertedChanged()
		{
			var mapper = Mapper;
			mapper.IsInverted = IsInverted;
		}

		/// <inheritdoc />
		protected override void OnScaleKindChanged()
		{
			// Each scale kind change builds a fresh mapper; the Mapper setter carries the current
			// inversion, range and adjuster over to it.
			var mapper = ScaleKind.CreateDataMapper<TData>();
			Mapper = mapper;
		}

		/// <inheritdoc />
		protected override void UpdateRange()
		{
			if (_updatingRange.IsSet)
			{
				return;
			}
			var tightRange = TryGetMarkerRange<TData>();
			// An empty marker range is stored as it is, because coercion is applied only to
			// non-empty ranges.
			var newRange = tightRange.IsEmpty
				? tightRange
				: Mapper.CoerceRange(tightRange);
			// When the range is unchanged, a RangeSource invalidation is still raised so that
			// dependents refresh after marker edits.
			if (Range != newRange)
			{
				using (_updatingRange.SetFlag())
				{
					Range = newRange;
				}
			}
			else
			{
				OnInvalidated(new PropertyChangedEventArgs(DataMapperChangedEventArgs.RangeSource));
			}
		}

		private IRangeDataMapper<TData> Mapper
		{
			get
			{
				// Fails the type assertion if the proxy wraps a mapper that is not an
				// IRangeDataMapper of TData.
				return DataMapperProxy.DataMapper.AssertType<IRangeDataMapper<TData>>();
			}
			set
			{
				// State is copied onto the new mapper before the proxy switches to it, so the swap
				// keeps inversion, the coerced range and the adjuster.
				value.IsInverted = IsInverted;
				value.Range = value.CoerceRange(Range);
				value.RangeAdjuster = Adjuster;
				DataMapperProxy.Update(value);
			}
		}

		[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRM009:ConsiderUsingWeakEventRegistration", Justification = "DataMapper is owned by scale.")]
		private IDataMapperProxy<TData> CreateDataMapperProxy()
		{
			var mapper = ScaleKind.CreateDataMapper<TData>();
			mapper.RangeAdjuster = Adjuster;
			var proxy = Proxy.Create(mapper);
			// Every mapper change, including range changes made by the adjuster, comes back
			// through OnDataMapperChanged.
			proxy.DataMapperChanged += OnDataMapperChanged;
			return proxy;
		}

		private void OnDataMapperChanged(object sender, DataMapperChangedEventArgs e)
		{
			var dataMapperRange = Mapper.Range;
			// Rescaling needs at least two markers to define a span, and runs only when the
			// mapper's range differs from Range.
			if (Markers.Count >= 2 && Range != dataMapperRange)
			{
				var markerRange = TryGetMarkerRange<TData>();

				// Something caused the data mapper range to change.
				// Rescale the color markers to maintain their relative position in the range.
				RescaleMarkers(markerRange, dataMapperRange);
			}

			// Inversion is copied back only when the change came from the IsInverted source.
			if (e.Source.OrdinalEqual(DataMapperChangedEventArgs.IsInvertedSource))
			{
				// Keep the legacy behavior of keeping the ColorScale.IsInverted property in sync with the wrapped mapper.
				this.SafeSetCurrentValue(IsInvertedProperty, Mapper.IsInverted);
			}

			OnInvalidated(e);
		}

		private void OnRangeChanged(Range<TData> oldRange, Range<TData> newRange)
		{
			// In a property-changed callback, Range already returns the new value, so this coerces
			// the incoming range.
			var oldValue = Range;
			var coercedNewRange = Mapper.CoerceRange(oldValue);
			Mapper.Range = coercedNewRange;
			// If the flag is set or coercion left the value unchanged, the event is raised.
			// Otherwise the coerced value is assigned, which runs this callback again with it.
			if (_updatingRange.Value || oldValue == coercedNewRange)
			{
				OnRangeChanged(new ValueChangedEventArgs<Range<TData>>(
					oldRange,
					newRange,
					PropertyChangeSource.Interactive));
				return;
			}
			Range = coercedNewRange;
		}

		[SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
		private void RescaleMarkers(Range<TData> markerRange, Range<TData> dataMapperRange)
		{
			// A linear mapper is used for both steps whatever the scale kind. For example, a
			// marker at 5 in range [0,10] sits at the midpoint and ends at 50 in range [0,100].
			var originalMapper = RangeScaleKind.Linear.CreateDataMapper<TData>();
			originalMapper.Range = markerRange;
			var markerValues = new double[Markers.Count];

			// Translate marker values into relative scale, according to Marker range.
			for (int index = 0; index < markerValues.Length; ++index)
			{
				var marker = Markers[index];
				var value = marker.Value.AssertType<TData>();
				markerValues[index] = originalMapper.Map(value);
			}

			originalMapper.Range = dataMapperRange;

			// Translate relative marker values into actual marker values according to new Data Mapper range.
			var updatedMarkers = new ColorScaleMarker[markerValues.Length];
			using (DataInfrastructure.Buffer<double> buffer = BufferPool.Default.GetBuffer(
				markerValues,
				RelativeValueUnit.Instance))
			using (var transformedBuffer = originalMapper.InverseMap(buffer, DataInfrastructure.Unit.None))
			{
				for (int i = 0; i < updatedMarkers.Length; i++)
				{
					TData markerValue = transformedBuffer[i];
					var marker = Markers[i];
					updatedMarkers[i] = new ColorScaleMarker(
						markerValue,
						marker.Color);
				}
			}
			// Replacing the markers and setting Range under the flag keeps UpdateRange from
			// recomputing the range from the new markers.
			using (_updatingRange.SetFlag())
			{
				Markers.ReplaceAll(updatedMarkers);
				Range = dataMapperRange;
			}
		}

		/// <inheritdoc />
		protected override int CompareMarkerValues(ColorScaleMarker left, ColorScaleMarker right)
		{
			var casted1 = left.Value.AssertType<TData>();
			var casted2 = right.Value.AssertType<TData>();
			// Uses the range's comparer when it has one, else the default comparer for TData.
			return (Range.Comparer ?? Default<TData>.Comparer).Compare(casted1, casted2);
		}

		/// <inheritdoc />
		protected override object CoerceMarkerValue(object value)
		{
			// A null value is replaced by default(TData), for example 0 when TData is double,
			// before it is converted.
			object newValue = value == null ? (object)default(TData) : value;
			return ConversionUtility.ConvertToType<TData>(newValue);
		}
	}
}

#define CODE_ANALYSIS
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Provides a discriminated union interface to modes of value interpolation.
	/// </summary>
	[TypeConverter(typeof(EnumObjectConverter<InterpolationMode>))]
	[SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
	public abstract class InterpolationMode : EnumObject
    {
		/// <summary>
		/// Gets a value indicating that no interpolation is performed on values to discover an <see cref="IPlotObserver"/>'s y-value.
		/// </summary>
		public static InterpolationMode None
		{
			get { return NoneImpl.NoneInstance; }
		}

		/// <summary>
		/// Gets a value indicating that an interpolator will be discovered based on related objects.
		/// If no interpolator is found then none is used.
		/// </summary>
		public static InterpolationMode Default
		{
			// Default shares the no-interpolator implementation and differs from None only by
			// setting UseGraphDefaultInterpolation, leaving the actual choice to whoever reads
			// that flag.
			get { return NoneImpl.DefaultInstance; }
		}

		/// <summary>
		/// Gets a value indicating that an interpolator should be discovered and used if available.
		/// </summary>
		public static InterpolationMode Report
		{
			get { return DiscoverImpl.ReportInstance; }
		}

		/// <summary>
		/// Gets a value indicating that an interpolator should be discovered and used if available.
		/// Interpolated values are preferred when returning both raw and interpolated values.
		/// </summary>
		public static InterpolationMode Continuous
		{
			get { return DiscoverImpl.ContinuousInstance; }
		}

		/// <summary>
		/// Creates an <see cref="InterpolationMode"/> by specifying a fixed value interpolator to use.
		/// </summary>
		/// <param name="interpolator">The value interpolator.</param>
		/// <returns>The interpolation mode.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="interpolator"/> is null.</exception>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static InterpolationMode CreateFixedMode(Interpolator interpolator)
		{
			return CreateFixedMode(interpolator, false);
		}

		/// <summary>
		/// Creates an <see cref="InterpolationMode"/> by specifying a fixed value interpolator to use.
		/// </summary>
		/// <param name="interpolator">The value interpolator.</param>
		/// <param name="preferInterpolatedValues">True to prefer interpolated values over raw values, false otherwise.</param>
		/// <returns>The interpolation mode.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="interpolator"/> is null.</exception>
		public static InterpolationMode CreateFixedMode(Interpolator interpolator, bool preferInterpolatedValues)
		{
			// Rejecting null here matters because FixedImpl stores the interpolator as is, and
			// CompareParameters calls CompareTo on it.
			DalneLix.NotNull(DalneLix.GuardParam(interpolator, "interpolator"));
			return new FixedImpl(interpolator, preferInterpolatedValues);
		}

		/// <summary>
		/// Returns a value indicating that graph-defined default interpolation should be used.
		/// </summary>
		/// <value>
		/// True if graph-defined default interpolation should be used, false otherwise.
		/// </value>
		public virtual bool UseGraphDefaultInterpolation
		{
			get { return false; }
		}

		/// <summary>
		/// Returns a value indicating that interpolated data values should be preferred over raw data values.
		/// </summary>
		public virtual bool PreferInterpolatedValues
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the data value interpolator to use for the specified plot and interpolation mode.
		/// </summary>
		/// <param name="plot">The plot.</param>
		/// <returns>The interpolator.</returns>
		public Interpolator GetValueInterpolator(IPlotObserver plot)
		{
			DalneLix.NotNull(DalneLix.GuardParam(plot, "plot"));
			// A null from the core method is replaced by Interpolator.None, so callers always get
			// an interpolator; None and Default rely on this by returning null.
			return GetValueInterpolatorCore(plot) ?? Interpolator.None;
		}

		/// <summary>
		/// Gets the interpolator to use for the specified plot and interpolation mode.
		/// </summary>
		/// <param name="plot">The plot.</param>
		/// <returns>The interpolator.</returns>
		protected virtual Interpolator GetValueInterpolatorCore(IPlotObserver plot) => Interpolator.Discover(plot);

		/// <summary>
		/// Gets the underlying type of this instance. Used for type conversion.
		/// This type must be constant and not based on the runtime type or state of this object.
		/// </summary>
		/// <value>The underlying type of this object.</value>
		public sealed override Type UnderlyingType
		{
			// Always the abstract base type, so every nested implementation converts through the
			// same EnumObject converter.
			get { return typeof(InterpolationMode); }
		}

		private sealed class NoneImpl : InterpolationMode
		{
			/// <summary>
			/// Each mode value is a single shared instance, so None and Default are distinguished
			/// by the flag passed here rather than by type.
			/// </summary>
			public static readonly NoneImpl NoneInstance = new NoneImpl(false);
			public static readonly NoneImpl DefaultInstance = new NoneImpl(true);

			private NoneImpl(bool useGraphDefaultInterpolation)
			{
				UseGraphDefaultInterpolation = useGraphDefaultInterpolation;
			}

			public override string Name => UseGraphDefaultInterpolation ? "Default" : "None";

			public override bool UseGraphDefaultInterpolation { get; }

			/// <summary>
			/// Returning null here makes GetValueInterpolator fall back to Interpolator.None for
			/// both None and Default.
			/// </summary>
			protected override Interpolator GetValueInterpolatorCore(IPlotObserver plot) => null;
		}

		/// <summary>
		/// Discovery modes keep the base GetValueInterpolatorCore, so the interpolator comes from
		/// Interpolator.Discover for the given plot.
		/// </summary>
		private sealed class DiscoverImpl : InterpolationMode
		{
			public static readonly DiscoverImpl ReportInstance = new DiscoverImpl(false);
			public static readonly DiscoverImpl ContinuousInstance = new DiscoverImpl(true);

			private DiscoverImpl(bool preferInterpolatedValues)
			{
				PreferInterpolatedValues = preferInterpolatedValues;
			}

			public override string Name => PreferInterpolatedValues ? "Continuous" : "Report";

			public override bool PreferInterpolatedValues { get; }
		}

		private sealed class FixedImpl : InterpolationMode
		{
			private readonly Interpolator _interpolator;

			public FixedImpl(Interpolator interpolator, bool preferInterpolatedValues)
			{
				_interpolator = interpolator;
				PreferInterpolatedValues = preferInterpolatedValues;
			}

			public override string Name => "Fixed".NotLocalized();

			public override bool PreferInterpolatedValues { get; }

			protected override Interpolator GetValueInterpolatorCore(IPlotObserver plot) => _interpolator;

			public override string ToString()
			{
				// The preference suffix is added only when set; a null argument formats as empty,
				// giving "Fixed: x" or "Fixed: x, PreferInterpolatedValues".
				return string.Format(CultureInfo.InvariantCulture, "{0}: {1}{2}", Name, _interpolator, PreferInterpolatedValues ? ", PreferInterpolatedValues" : null);
			}

			/// <summary>
			/// Fixed modes order first by interpolator and only then by the preference flag, so two
			/// modes with equal interpolators but different flags are still distinct.
			/// </summary>
			protected override int CompareParameters(EnumObject other)
			{
				FixedImpl otherImpl = other.AssertType<FixedImpl>();
				int result = _interpolator.CompareTo(otherImpl._interpolator);
				if (result == 0)
				{
					result = PreferInterpolatedValues.CompareTo(otherImpl.PreferInterpolatedValues);
				}
				return result;
			}
		}
	}
}

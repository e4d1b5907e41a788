using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
	/// <summary>
	/// Provides predefined instances of numeric coercion modes and methods for creating complex coercion
	/// modes.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
	[TypeConverter(typeof(EnumObjectConverter<NumericCoercionMode>))]
	public abstract class NumericCoercionMode : EnumObject
	{
		/// <summary>
		/// A shared category name for log output about interval coercion.
		/// </summary>
		internal static readonly string IntervalCoercionLogCategory = LocalizationHelpers.NotLocalized("NumericCoercionMode Interval Coercion");

		#region Fields

		/// <summary>
		/// Filled in lazily by NumericCoercionModeOperationsMaker; read it through that property,
		/// never directly.
		/// </summary>
		private static IGenericMaker<Func<object>> _numericCoercionModeOperationsMaker;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NumericCoercionMode"/> class.
		/// </summary>
		protected NumericCoercionMode()
		{ }
		#endregion

		#region Properties

		/// <summary>
		/// Gets the default coercion mode, which performs no coercion.
		/// </summary>
		/// <value>The default coercion mode, which performs no coercion.</value>
		public static NumericCoercionMode None
		{
			get { return NoneCoercionMode.Instance; }
		}

		/// <summary>
		/// Gets a coercion mode that coerces the specified value to the closest valid interval increment starting
		/// from <see cref="INumericControl{TValue, TOffset}.Minimum"/>.
		/// </summary>
		/// <value>A singleton instance of the <see cref="NumericCoercionMode"/> this property returns.</value>
		/// <remarks>
		/// <para>If the values are equidistant, then the value is coerced to the closest number using
		/// <see cref="MidpointRounding.AwayFromZero"/>.</para>
		/// <para>Coercion occurs after any specified converter has converted a value to or from a data type that is
		/// suitable for its coercion mode.</para>
		/// </remarks>
		/// <example>
		/// <para>Create a <see cref="NumericTextBoxDouble"/> that uses a
		/// <see cref="NumericCoercionMode.ToIntervalFromMinimum"/> to coerce manual numeric edits to
		/// increment values using the <see cref="INumericControl{TValue, TOffset}.Interval"/> property.</para>
		/// <code language="XAML">
		/// &lt;nion:NumericTextBoxDouble ValueCoercionMode="ToIntervalFromMinimum">...&lt;/nion:NumericTextBoxDouble>
		/// </code>
		/// </example>
		public static NumericCoercionMode ToIntervalFromMinimum
		{
			get { return ToIntervalFromMinimumCoercionMode.Instance; }
		}

		/// <summary>
		/// Creates a new coercion mode that coerces the specified value to the closest valid interval starting
		/// from the specified interval base value.
		/// </summary>
		/// <param name="intervalBase">Value of <see cref="INumericControl{TValue, TOffset}.Minimum"/> from
		/// which to base the coercion value.</param>
		/// <returns>The <see cref="NumericCoercionMode"/> this method creates.</returns>
		/// <example>
		/// <para>Create a <see cref="NumericTextBoxDouble"/> that uses a
		/// <see cref="NumericCoercionMode"/> to coerce manual numeric edits to
		/// increment values based on an interval base of 1.25.</para>
		/// <code language="XAML">
		/// &lt;nion:NumericTextBoxDouble
		/// xmlns:nid="clr-namespace:NationalInstruments.Controls;assembly=NationalInstruments.Controls.Numerics"
		/// ValueCoercionMode="{nid:NumericCoercionMode CreateToIntervalFromBaseMode=1.25}" />
		/// </code>
		/// <code language="C#">
		/// NumericCoercionMode mode = NumericCoercionMode.CreateToIntervalFromBaseMode(1.25);
		/// numericTextBox.ValueCoercionMode = mode;
		/// </code>
		/// </example>
		public static NumericCoercionMode CreateToIntervalFromBaseMode(object intervalBase)
		{
			// A null base is rejected at once; a base that cannot be converted only fails later,
			// when a value is first coerced.
			DalneLix.GuardParam(intervalBase, nameof(intervalBase)).NotNull();
			return new ToIntervalFromBaseCoercionMode(intervalBase);
		}
		#endregion

		#region Methods

		/// <summary>
		/// Gets the underlying type of the <see cref="NumericCoercionMode"/> class.
		/// </summary>
		/// <value>The underlying type.</value>
		public sealed override Type UnderlyingType
		{
			get { return typeof(NumericCoercionMode); }
		}

		/// <summary>
		/// Performs the defined coercion operation on the specified value.
		/// </summary>
		/// <typeparam name="TValue">The type of data to coerce.</typeparam>
		/// <typeparam name="TOffset">The type of data offset by which to coerce.</typeparam>
		/// <param name="context">The context from which to retrieve additional data necessary to perform the
		/// coercion.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		public TValue CoerceValue<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
		{
			DalneLix.GuardParam(context, nameof(context)).NotNull();
			// Each mode's coercion goes through this entry point, so the null check on context is
			// always done.
			return CoerceValueCore(context, value);
		}

		/// <summary>
		/// Increments the specified value by the specified number of multiples of its <see cref="INumericControl{TValue,TOffset}.Interval"/>.
		/// </summary>
		/// <typeparam name="TValue">The type of data to increment.</typeparam>
		/// <typeparam name="TOffset">The type of interval.</typeparam>
		/// <param name="context">The context from which to retrieve the control's interval as an operand.</param>
		/// <param name="value">The value to increment.</param>
		/// <param name="multiple">The number of multiples to increment the value by. May be negative or zero.</param>
		/// <returns>The value incremented by the specified multiples.</returns>
		public TValue GetMultipleIncrementValue<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value, int multiple)
		{
			// The null check is done before the virtual core method runs.
			DalneLix.GuardParam(context, nameof(context)).NotNull();
			return GetMultipleIncrementValueCore(context, value, multiple);
		}

		/// <summary>
		/// When overridden, performs the defined coercion operation on the specified value.
		/// </summary>
		/// <typeparam name="TValue">The type of data to coerce.</typeparam>
		/// <typeparam name="TOffset">The type of data offset by which to coerce.</typeparam>
		/// <param name="context">The context from which to retrieve additional data necessary to perform the
		/// coercion.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		protected abstract TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value);

		/// <summary>
		/// Performs the actual incrementing operation.
		/// </summary>
		/// <typeparam name="TValue">The type of data to increment.</typeparam>
		/// <typeparam name="TOffset">The type of interval.</typeparam>
		/// <param name="context">The context from which to retrieve the control's interval as an operand.</param>
		/// <param name="value">The value to increment.</param>
		/// <param name="multiple">The number of multiples to increment the value by. May be negative or zero.</param>
		/// <returns>The value incremented by the specified multiples.</returns>
		protected virtual TValue GetMultipleIncrementValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value, int multiple)
		{
			var controlOps = NumericControlInteractor.GetNumericControlOperations<TValue, TOffset>();

			var interval = context.Interval;
			// The increment is applied first and the result is coerced afterwards, so a step from
			// a value off the grid lands back on the grid. For example, with a base of 0, an
			// interval of 1 and a value of 2.3, one step gives 3.3, which coerces to 3.
			var incrementedValue = controlOps.MultipleIncrement(value, interval, multiple);
			// Uses the core method directly because context has already been checked.
			return CoerceValueCore(context, incrementedValue);
		}

		/// <summary>
		/// The category includes the mode name, so each mode's log entries can be filtered apart.
		/// </summary>
		private string LogCategory => "NumericCoercionMode " + Name; // NotLocalized

		private static IGenericMaker<Func<object>> NumericCoercionModeOperationsMaker
		{
			get
			{
				if (_numericCoercionModeOperationsMaker == null)
				{
					_numericCoercionModeOperationsMaker = GenericMemberUtility.CreateTypeMaker<object>(
						typeof(NumericCoercionModeOperations<,,>),
						typeof(NumericCoercionModeMultiDimensionalOperations<,,>));

					// Double is registered in advance, so the most common type does not need
					// reflection.
					var doubleOps = Tuple.Create(typeof(double), typeof(DoubleDescriptor));
					// Explicitly cache as though made singleton to make access thread-safe
					_numericCoercionModeOperationsMaker.Cache(() => new NumericCoercionModeOperations<double, double, DoubleDescriptor>(), doubleOps, doubleOps);
				}
				return _numericCoercionModeOperationsMaker;
			}
		}

		internal static INumericCoercionModeOperations<TValue, TOffset> GetNumericCoercionModeOperations<TValue, TOffset>()
		{
			var opsFunc = NumericCoercionModeOperationsMaker.Make(typeof(TValue), typeof(TOffset));
			// A null delegate means the value and offset types have no operations available for
			// interval coercion; this throws instead of coercing silently.
			DalneLix.GuardValue(opsFunc, nameof(TValue)).Satisfies(
				opsFunc != null,
				"Data type {0} does not support required numeric operations for interval coercion.", // NotLocalized
				typeof(TValue));

			return opsFunc.Invoke().AssertTypeOrNull<INumericCoercionModeOperations<TValue, TOffset>>();
		}
		#endregion

		#region Private Nested Types

		/// <summary>
		/// Performs no coercion.
		/// </summary>
		private sealed class NoneCoercionMode : NumericCoercionMode
		{
			#region Static Fields

			/// <summary>
			/// Represents the singleton instance of the <see cref="NumericCoercionMode"/> class.
			/// </summary>
			public static readonly NumericCoercionMode Instance = new NoneCoercionMode();
			#endregion

			#region Constructors

			/// <summary>
			/// Private so that Instance stays the only None mode.
			/// </summary>
			private NoneCoercionMode()
			{ }
			#endregion

			#region Properties

			/// <inheritdoc />
			public override string Name => "None";
			#endregion

			#region Methods

			/// <inheritdoc />
			protected override TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
			{
				// Returns the value unchanged, whatever the interval or range.
				return value;
			}
			#endregion
		}

		/// <summary>
		/// Coerces data to an interval based on an interval base value.
		/// </summary>
		private abstract class ToIntervalCoercionMode : NumericCoercionMode
		{
			#region Constructors

			protected ToIntervalCoercionMode()
			{ }
			#endregion

			#region Methods

			protected abstract TValue GetIntervalBase<TValue, TOffset>(INumericCoercionModeOperations<TValue, TOffset> ops, INumericControl<TValue, TOffset> context);

			protected sealed override TValue CoerceValueCore<TValue, TOffset>(INumericControl<TValue, TOffset> context, TValue value)
			{
				// The verbose logging here has no effect on the result.
				Log.Verbose(LogCategory, "Coercing {0} value '{1}' using {2} context '{3}'.", typeof(TValue), value, typeof(INumericControl<TValue, TOffset>), context);

				Log.Verbose(LogCategory, "Retrieving numeric operations for data type {0}.", typeof(TValue));
				var ops = GetNumericCoercionModeOperations<TValue, TOffset>();

				Log.Verbose(LogCategory, "Retrieving interval base using {0} context value '{1}'.", typeof(INumericControl<TValue, TOffset>), context);
				var intervalBase = GetIntervalBase(ops, context);
				// A base chosen by a subclass that turns out to be invalid, for example one that
				// could not be converted, throws here instead of giving a wrong grid.
				DalneLix.GuardValue(intervalBase, nameof(intervalBase)).Satisfies(
					ops.IsValidBasis(intervalBase),
					"{0} value '{1}' is not a valid interval base value.", // NotLocalized
					typeof(TOffset),
					intervalBase);

				// The grid is base plus whole multiples of the interval, limited to the actual
				// range. For example, with a base of 1.25 and an interval of 0.5, the value 2.0
				// lies between 1.75 and 2.25 at equal distance and rounds away from zero to 2.25.
				var coercedValue = ops.CoerceValueToInterval(value, intervalBase, context.Interval, context.ActualRange);
				Log.Info(LogCategory, "Coerced {0} value '{1}' to '{2}'.", typeof(TValue), value, coercedValue);
				return coercedValue;
			}
			#endregion
		}

		/// <summary>
		/// Coerces data to an interval based on the value of <see cref="INumericControl{TValue, TOffset}.Minimum"/>.
		/// </summary>
		private sealed class ToIntervalFromMinimumCoercionMode : ToIntervalCoercionMode
		{
			#region Static Fields

			/// <summary>
			/// Represents the singleton instance of the <see cref="NumericCoercionMode"/> class.
			/// </summary>
			public static readonly NumericCoercionMode Instance = new ToIntervalFromMinimumCoercionMode();
			#endregion

			#region Constructors

			/// <summary>
			/// Private so that Instance stays the only mode of this kind.
			/// </summary>
			private ToIntervalFromMinimumCoercionMode()
			{ }
			#endregion

			#region Properties

			/// <inheritdoc />
			public override string Name => "ToIntervalFromMinimum";
			#endregion

			#region Methods

			/// <inheritdoc />
			protected override TValue GetIntervalBase<TValue, TOffset>(INumericCoercionModeOperations<TValue, TOffset> ops, INumericControl<TValue, TOffset> context)
			{
				// The actual range minimum is used, which may differ from the Minimum the user set
				// after coercion.
				var intervalBase = context.ActualRange.Minimum;
				if (ops.IsValidBasis(intervalBase))
				{
					Log.Info(LogCategory, "Using context range minimum value '{0}' for interval base.", intervalBase);
				}
				else
				{
					Log.Info(LogCategory, "Cannot use range minimum value '{0}' as interval base; reverting to fallback value '{1}'.", intervalBase, ops.DefaultBasis);
					// A minimum that is not a valid base, for example an infinite one, falls back
					// to the type's default base instead of throwing.
					intervalBase = ops.DefaultBasis;
				}

				return intervalBase;
			}
			#endregion
		}

		/// <summary>
		/// Coerces data to an interval based on an arbitrary interval base value.
		/// </summary>
		private sealed class ToIntervalFromBaseCoercionMode : ToIntervalCoercionMode
		{
			#region Fields

			private readonly object _intervalBase;
			private readonly SingleItemCache<Type, object> _intervalBaseCache;
			#endregion

			#region Constructors

			public ToIntervalFromBaseCoercionMode(object intervalBase)
			{
				_intervalBase = intervalBase;
				// The cache holds one item, so converting to another value type replaces the
				// cached base and the next call for the first type converts again.
				_intervalBaseCache = new SingleItemCache<Type, object>(GetConvertedIntervalBase);
			}
			#endregion

			#region Properties

			/// <inheritdoc />
			public override string Name => LocalizationHelpers.NotLocalized("ToIntervalFromBase");
			#endregion

			#region Methods

			/// <inheritdoc />
			public override string ToString()
			{
				return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Name, _intervalBase); // NotLocalized
			}

			/// <inheritdoc />
			protected override int CompareParameters(EnumObject other)
			{
				// Two instances compare equal when their name and base text match, so modes with
				// equal bases behave as the same enum value.
				return string.CompareOrdinal(ToString(), other.ToString());
			}

			/// <inheritdoc />
			protected override TValue GetIntervalBase<TValue, TOffset>(INumericCoercionModeOperations<TValue, TOffset> ops, INumericControl<TValue, TOffset> context)
			{
				// The converted base must be of type TValue; AssertType fails if the conversion
				// returned another type.
				return _intervalBaseCache.GetItem(typeof(TValue)).AssertType<TValue>();
			}

			private object GetConvertedIntervalBase(Type type)
			{
				var sourceType = ConversionUtility.GetType(_intervalBase);

				Log.Verbose(LogCategory, "Converting {0} interval base value '{1}' to type {2}.", sourceType, _intervalBase, type);
				// A failed conversion throws here, when the first value is coerced, not when the
				// mode is created.
				var baseValue = ConversionUtility.ConvertToType(_intervalBase, type);
				Log.Info(LogCategory, LocalizationHelpers.NotLocalized("Successfully converted {0} interval base value '{1}' to {2} value '{3}'."), sourceType, _intervalBase, type, baseValue);

				return baseValue;
			}
			#endregion
		}
		#endregion
	}
}

using System;
using System.Windows;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Container of dependency property callbacks.
	/// </summary>
	internal static class DependencyPropertyCallbacks
	{
		#region Value Validators

		/// <summary>
		/// Revalidates a value for a Framework dependency property with one 
		/// <see cref="System.ValueType"/> type parameter.
		/// </summary>
		/// <typeparam name="T">The value type.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsValidEnum<T>(object value)
		 where T : struct
		{
			// The type parameter is not used; the boxed value itself must be an enum, and any
			// other type fails the assertion rather than returning false.
			return EnumUtility.IsDefined(value.AssertType<Enum>());
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property with one 
		/// <see cref="System.ValueType"/> type argument.
		/// </summary>
		/// <typeparam name="T">The value type.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsValidNullableEnum<T>(object value)
		 where T : struct
		{
			// Null is accepted so a nullable enum property can be cleared; any other value must be
			// a defined member.
			return value == null || IsValidEnum<T>(value);
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property with one
		/// <see cref="System.Object"/> type argument.
		/// </summary>
		/// <typeparam name="T">The value type.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotNull<T>(object value)
		 where T : class
		{
			return value != null;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property with a <see cref="System.Windows.Size"/> type argument.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotEmptySize(object value)
		{
			return !value.AssertType<Size>().IsEmpty;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property with a <see cref="Range{TData}"/> type argument.
		/// </summary>
		/// <typeparam name="TData">The type of the range data.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotEmptyRange<TData>(object value)
		{
			return !value.AssertType<Range<TData>>().IsEmpty;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property with a <see cref="Range{TData}"/> type argument.  The range can not be 
		/// empty or infinite.
		/// </summary>
		/// <typeparam name="TData">The type of the range data.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotEmptyOrInfiniteRange<TData>(object value)
		{
			var range = value.AssertType<Range<TData>>();
			return !range.IsEmpty && !range.IsInfinite;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is not NaN.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotSpecialValue<T>(object value)
		{
			// Only Undefined is rejected here, so infinities pass because they carry the Undefined
			// bit combined with a sign bit and never equal Undefined alone; HasFlag on Undefined
			// is true for them too, so they are also rejected.
			var result = OpsCache[typeof(T)].TestValue(value);
			return !result.HasFlag(NumericValueResults.Undefined);
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is not infinite.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotInfinite<T>(object value)
		{
			var result = OpsCache[typeof(T)].TestValue(value);
			// Plain Undefined (a value that is not defined) has no sign bit, so it passes this
			// check; only signed specials are rejected.
			return !result.HasFlag(NumericValueResults.NegativeSpecial) && !result.HasFlag(NumericValueResults.PositiveSpecial);
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is not negative.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotNegative<T>(object value)
		{
			var result = OpsCache[typeof(T)].TestValue(value);
			// Zero and PositiveNormal both contain the Zero bit, so the equality test covers zero,
			// and Positive covers positive normal and positive infinity; Undefined and anything
			// negative fail.
			return result == NumericValueResults.Zero || result.HasFlag(NumericValueResults.Positive);
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is not negative or infinite.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotNegativeOrInfinite<T>(object value)
		{
			var result = OpsCache[typeof(T)].TestValue(value);
			// Unlike its neighbours this accepts Undefined, so a value that is not defined passes
			// while infinities and negatives fail.
			return result == NumericValueResults.Undefined || result == NumericValueResults.Zero || result == NumericValueResults.PositiveNormal;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is not NaN, negative, or infinite.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsNotNegativeOrSpecialValue<T>(object value)
		{
			var result = OpsCache[typeof(T)].TestValue(value);
			// Exact comparisons keep out Undefined and both infinities, because those share the
			// Undefined bit instead of the Zero bit.
			return result == NumericValueResults.Zero || result == NumericValueResults.PositiveNormal;
		}

		/// <summary>
		/// Revalidates a value for a Framework dependency property which is positive, non zero and not NaN or infinity.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="value">The value to validate.</param>
		/// <returns>True if valid, false if invalid.</returns>
		public static bool IsGreaterThanZeroAndNotSpecialValue<T>(object value)
		{
			var result = OpsCache[typeof(T)].TestValue(value);
			// Zero fails because PositiveNormal is Zero | Positive, and a plain Zero result lacks
			// the Positive bit.
			return result == NumericValueResults.PositiveNormal;
		}

		#endregion

		#region Coersion Callbacks

		/// <summary>
		/// Coerces a value for a Framework dependency property to positive values.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="element">The element for which to perform the coersion.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		public static object CoerceNonNegative<T>(DependencyObject element, object value)
		{
			element.GuardParam("element").NotNull();
			var ops = OpsCache[typeof(T)];
			var result = ops.TestValue(value);
			// Negative infinity also carries the Negative bit, so it is coerced to zero as well; a
			// value that is not defined has no sign bit and is returned unchanged.
			return result.HasFlag(NumericValueResults.Negative)
				? ops.Zero
				: value;
		}

		/// <summary>
		/// Coerces a null value for a Framework dependency property to the None value.
		/// </summary>
		/// <typeparam name="T">The type of the value.</typeparam>
		/// <param name="element">The element for which to perform the coersion.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		public static object CoerceNullToNone<T>(DependencyObject element, object value)
		 where T : EnumObject
		{
			element.GuardParam("element").NotNull();
			value.AssertTypeOrNull<T>(LocalizationHelpers.NotLocalized("CoerceNullToNone called for a property of a different type: ") + value);
			// Null is replaced by the member named "None", so T must define that name or the
			// conversion fails.
			return value ?? ConversionUtility.ConvertToType<T>("None");
		}

		#endregion

		#region Numeric Data Operations

		/// <summary>
		/// Each thread builds its own map, so the lazy fill needs no locking; the cost is one map
		/// per thread that validates.
		/// </summary>
		[ThreadStatic]
		private static LazyLocalMap<Type, INumericValueOperations> _opsCache;

		/// <summary>
		/// Cache used for faster property validation.  Key is data type of the 
		/// framework property associated with operations
		/// </summary>
		private static LazyLocalMap<Type, INumericValueOperations> OpsCache =>
		    _opsCache ?? (_opsCache = new LazyLocalMap<Type, INumericValueOperations>(GetNumericValueOperations) {
		        [typeof(double)] = new NumericValueOperations<double, DoubleDescriptor>(),
		        [typeof(int)] = new NumericValueOperations<int, Int32Descriptor>()
		    });

		/// <summary>
		/// This field is not thread static, so concurrent first calls may each build a maker; the
		/// last assignment wins.
		/// </summary>
		private static IGenericMaker<Func<INumericValueOperations>> _numericValueOperationsMaker;
		private static INumericValueOperations GetNumericValueOperations(Type type)
		{
			if (_numericValueOperationsMaker == null)
			{
				_numericValueOperationsMaker = GenericMemberUtility
					.CreateTypeMaker<INumericValueOperations>(typeof(NumericValueOperations<,>))
					.SafeDisableCaching();
			}

			// The maker closes the open generic over the requested type and the returned factory
			// builds a fresh operations instance for the map to keep.
			return _numericValueOperationsMaker.Make(type)();
		}

		/// <summary>
		/// Result of testing the value of a dependency property.
		/// </summary>
		[Flags]
		private enum NumericValueResults
		{
			/// <summary>
			/// Value is zero.
			/// </summary>
			Zero = 0x01,

			/// <summary>
			/// Value is a positive normal number.
			/// </summary>
			PositiveNormal = Zero | Positive,

			/// <summary>
			/// Value is a negative normal number.
			/// </summary>
			NegativeNormal = Zero | Negative,

			/// <summary>
			/// Value is undefined.
			/// </summary>
			Undefined = 0x02,

			/// <summary>
			/// Value is a positive non-normal number.
			/// </summary>
			PositiveSpecial = Undefined | Positive,

			/// <summary>
			/// Value is a negative non-normal number.
			/// </summary>
			NegativeSpecial = Undefined | Negative,

			/// <summary>
			/// Value is normal.
			/// </summary>
			Normal = Zero,

			/// <summary>
			/// Value is special.
			/// </summary>
			Special = Undefined,

			/// <summary>
			/// Value is positive.
			/// </summary>
			Positive = 0x04,

			/// <summary>
			/// Value is negative.
			/// </summary>
			Negative = 0x08
		}

		/// <summary>
		/// Underlying type for the CLR property.  Restricted to supported
		/// numeric types.
		/// </summary>
		private interface INumericValueOperations
		{
			/// <summary>
			/// Gets the zero value for the underlying property type.
			/// </summary>
			object Zero
			{
				get;
			}

			/// <summary>
			/// Returns exactly one of Zero, Undefined, or a sign bit combined with Zero (normal) or
			/// Undefined (special).
			/// </summary>
			NumericValueResults TestValue(object sourceValue);
		}

		/// <summary>
		/// Implementation of <see cref="INumericValueOperations"/>.  One
		/// instance is constructed for each CLR type that we service.
		/// </summary>
		private class NumericValueOperations<TData, TOperations> : INumericValueOperations
			where TOperations : struct, IOpComparison<TData>, IOpNumeric<TData>
		{
			/// <summary>
			/// One operations struct per closed generic type, shared by all instances of that type.
			/// </summary>
			private static readonly TOperations _ops = new TOperations();
			public object Zero => _ops.Zero;

			public NumericValueResults TestValue(object sourceValue)
			{
				var value = sourceValue.AssertType<TData>();
				var result = default(NumericValueResults);

				// The compare runs before the defined test but its result is ignored for undefined
				// values, so an undefined value always maps to Undefined alone.
				int test = _ops.Compare(value, _ops.Zero);
				if (!_ops.IsDefined(value))
					result = NumericValueResults.Undefined;
				else if (test == 0)
					result = NumericValueResults.Zero;
				else
					result =
						(test > 0 ? NumericValueResults.Positive : NumericValueResults.Negative) |
						(_ops.IsInfinite(value) ? NumericValueResults.Special : NumericValueResults.Normal);

				return result;
			}
		}

		#endregion
	}
}

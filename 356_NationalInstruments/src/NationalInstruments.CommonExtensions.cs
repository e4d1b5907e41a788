using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides common extension methods.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class CommonExtensions
	{
		private const long SignBit = long.MinValue;

		#region> Type Utilities

		/// <summary>
		/// Determines whether the specified object is an instance of a given type.
		/// </summary>
		/// <typeparam name="T">
		/// The type to cast the specified object to.
		/// </typeparam>
		/// <param name="item">
		/// The object to compare the type of.
		/// </param>
		/// <returns>
		/// <value>True</value> if the specified object is an instance of a given type;
		/// otherwise <value>false</value>.
		/// </returns>
		public static bool Is<T>(this object item)
		{
			return item != null && IsAssignableTo<T>(item.GetType());
		}

		/// <summary>
		/// Determines whether the native type of this object is semantically
		/// equivalent to the given type parameter.
		/// </summary>
		/// <typeparam name="T">
		/// The type to cast the specified type to.
		/// </typeparam>
		/// <param name="type">
		/// The type to compare the type of.
		/// </param>
		/// <returns>
		/// <value>True</value> if the type of this object is semantically equivalent
		/// to a given type; otherwise <value>false</value>.
		/// </returns>
		public static bool IsAssignableTo<T>(this Type type)
		{
			return type.IsAssignableTo(typeof(T));
		}

		/// <summary>
		/// Determines whether this type is semantically equivalent to the given
		/// type parameter.
		/// </summary>
		/// <param name="type">
		/// The type to compare this type to.
		/// </param>
		/// <param name="desired">
		/// The type to cast the specified type to.
		/// </param>
		/// <returns>
		/// <value>True</value> if the type of this object is semantically equivalent
		/// to a given type; otherwise <value>false</value>.
		/// </returns>
		public static bool IsAssignableTo(this Type type, Type desired)
		{
			return type != null && desired.GetTypeInfo().IsAssignableFrom(type.GetTypeInfo());
		}

		#endregion > Type Utilities

		#region> Attribute Accessors - Reflection Helpers

		/// <summary>
		/// Retrieves an array of the custom attributes from the provided
		/// member.
		/// </summary>
		/// <typeparam name="TAttribute">
		/// The type of attribute to retrieve.
		/// </typeparam>
		/// <param name="member">
		/// The member to get the attributes from.
		/// </param>
		/// <param name="inherit">
		/// Indicates whether the attribute should be inherited.
		/// </param>
		/// <returns>
		/// A collection of <typeparamref name="TAttribute"/>.
		/// </returns>
		// Not an extension method: net48's CustomAttributeExtensions is the one that x.GetCustomAttributes<T>() binds to.
		public static TAttribute[] GetCustomAttributes<TAttribute>(System.Reflection.MemberInfo member, bool inherit)
			where TAttribute : Attribute
		{
			return (TAttribute[])member.GetCustomAttributes(typeof(TAttribute), inherit);
		}

		/// <summary>
		/// Retrieves an array of the custom attributes from the provided
		/// assembly.
		/// </summary>
		/// <typeparam name="TAttribute">
		/// The type of attribute to retrieve.
		/// </typeparam>
		/// <param name="assembly">
		/// The assembly to get the attributes from.
		/// </param>
		/// <returns>
		/// A collection of <typeparamref name="TAttribute"/>.
		/// </returns>
		// Not an extension method: net48's CustomAttributeExtensions is the one that x.GetCustomAttributes<T>() binds to.
		public static TAttribute[] GetCustomAttributes<TAttribute>(System.Reflection.Assembly assembly)
			where TAttribute : Attribute
		{
			return (TAttribute[])assembly.GetCustomAttributes(typeof(TAttribute), false);
		}

		#endregion > Attribute Accessors - Reflection Helpers

		#region> Service Accessors - Reflection Helpers

        /// <summary>
        /// Retrieves the specified service from the provider using a runtime 
        /// type check.
        /// </summary>
        /// <typeparam name="TService">
        /// The type of service to retrieve.
        /// </typeparam>
        /// <param name="serviceProvider">
        /// The service provider to provide the service.
        /// </param>
        /// <returns>
        /// The requested service or null if the service is not provided.
        /// </returns>
        public static TService GetService<TService>(this IServiceProvider serviceProvider)
            where TService : class
        {
            object service = serviceProvider.GetService(typeof(TService));
            return DalneLix.AssertTypeOrNull<TService>(service);
        }
		#endregion> Service Accessors - Reflection Helpers

        #region> TryProvideService

        /// <summary>
        /// Provides the specified service if the service type is an instance of
        /// the provided candidate.
        /// </summary>
        /// <param name="serviceType">
        /// The type of service to provide.
        /// </param>
        /// <param name="candidate">
        /// The object to type check.
        /// </param>
        /// <returns>
        /// An instance of the provided service or null if <paramref name="candidate"/> is 
        /// not of type <paramref name="serviceType"/>.
        /// </returns>
        public static object TryProvideService(this Type serviceType, object candidate)
        {
            if (!serviceType.IsInstanceOfType(candidate))
            {
                return null;
            }
            
            return candidate;
        }
        #endregion> TryProvideService

		#region> Value Accessors - State Check

		/// <summary>
		/// Determines whether a nullable value is initialized and emits it via an
		/// output parameter.
		/// </summary>
		/// <typeparam name="T">
		/// The type of the nullable value.
		/// </typeparam>
		/// <param name="item">
		/// The item to check.
		/// </param>
		/// <param name="value">
		/// The value of the item if it is initialized.
		/// </param>
		/// <returns>
		/// <value>True</value> if the value is initialized; otherwise <value>False</value>.
		/// </returns>
		public static bool TryGetValue<T>(this T? item, out T value) 
			where T : struct
		{
			value = item.GetValueOrDefault();
			return item.HasValue;
		}

		#endregion> Value Accessors - State Check

		#region> Action

		/// <summary>
		/// Invokes an action if an item is not null.
		/// </summary>
		/// <typeparam name="T">
		/// The type of the item.
		/// </typeparam>
		/// <param name="item">
		/// The item to check.
		/// </param>
		/// <param name="action">
		/// The action to invoke.
		/// </param>
		public static void IfNotNull<T>(this T item, Action<T> action)
			where T : class
		{
			if (item != null)
			{
				action(item);
			}
		}

		#endregion> Action

		#region> Default Value Operations

        /// <summary>
        /// Attempts to run the provided operation on the specified instance and 
        /// provides a default value if the item is null (or unassigned).
        /// </summary>
        /// <typeparam name="TItem">
        /// The type of the item to operate on.
        /// </typeparam>
        /// <typeparam name="TResult">
        /// The default return type of the operation.
        /// </typeparam>
        /// <param name="item">
        /// The item to use as the input to the operation.
        /// </param>
        /// <param name="operation">
        /// The operation to perform.
        /// </param>
        /// <returns>
        /// The operation if successful; otherwise the default value of 
        /// <typeparamref name="TResult"/> if the value is not able to be 
        /// calculated.
        /// </returns>
        public static TResult GetValueOrDefault<TItem, TResult>(this TItem item, Func<TItem, TResult> operation)
            where TItem : class
        {
            if (item == null)
            {
                return default(TResult);
            }

            return operation(item);
        }


		/// <summary>
		/// Attempts to run the provided operation on the specified instance and 
		/// provides a default value if the item is null (or unassigned).
		/// </summary>
		/// <typeparam name="TItem">
		/// The type of the item to operate on.
		/// </typeparam>
		/// <typeparam name="TResult">
		/// The default return type of the operation.
		/// </typeparam>
		/// <param name="item">
		/// The item to use as the input to the operation.
		/// </param>
		/// <param name="operation">
		/// The operation to perform.
		/// </param>
		/// <param name="defaultValue">
		/// The default value to provide.
		/// </param>
        /// <returns>
        /// The operation if successful; otherwise the default value provided if 
        /// <paramref name="item"/> is null.
        /// </returns>
		public static TResult GetValueOrDefault<TItem, TResult>(this TItem item, Func<TItem, TResult> operation, TResult defaultValue)
			where TItem : class
			where TResult : struct
		{
			if (item == null)
			{
				return defaultValue;
			}

			return operation(item);
		}
		#endregion> Default Value Operations

        #region> Value Validity Operations

        /// <summary>
        /// Determines whether the outcome of <paramref name="value"/> contains 
        /// Infinity or NaN.
        /// </summary>
        /// <param name="value">
        /// The value to test.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> contains 
        /// Infinity or NaN; otherwise <see langword="false"/>.
        /// </returns>
        public static bool IsSpecialValue(this double value)
        {
            const long PositiveInfinity = 0x7FF0000000000000L;
            long lvalue = BitConverter.DoubleToInt64Bits(value);
            // Clearing the sign bit leaves bits at or above the all-ones exponent only for
            // infinities and NaN. Example: 0x7FF0000000000000 is +Infinity, 0x7FF8000000000000 is
            // a NaN, both >= the limit.
            return (lvalue & ~SignBit) >= PositiveInfinity;
        }

        /// <summary>
        /// Determines whether the outcome of <paramref name="value"/> contains 
        /// Infinity or NaN.
        /// </summary>
        /// <param name="value">
        /// The value to test.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> contains 
        /// Infinity or NaN; otherwise <see langword="false"/>.
        /// </returns>
        public static bool IsSpecialValue(this float value)
        {
            return float.IsInfinity(value) || float.IsNaN(value);
        }

        /// <summary>
        /// Determines whether the outcome of <paramref name="value"/> contains 
        /// -0.0.
        /// </summary>
        /// <param name="value">
        /// The value to test.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> contains 
        /// -0.0; otherwise <see langword="false"/>.
        /// </returns>
        public static bool IsNegativeZero(this double value)
        {
            // Only -0.0 has the sign bit set and every other bit clear; +0.0 compares equal with
            // == but has different bits here.
            return BitConverter.DoubleToInt64Bits(value) == SignBit;
        }

        /// <summary>
        /// Determines whether the outcome of <paramref name="value"/> contains 
        /// -0.0.
        /// </summary>
        /// <param name="value">
        /// The value to test.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="value"/> contains 
        /// -0.0; otherwise <see langword="false"/>.
        /// </returns>
        public static bool IsNegativeZero(this float value)
        {
            // The float widens to a double first, and -0.0f stays -0.0, so the double bit test
            // also holds for floats.
            return BitConverter.DoubleToInt64Bits(value) == SignBit;
        }
        #endregion> Value Validity Operations

        #region> String Operations

		/// <summary>
		/// Determines whether the current string is equal to the
		/// specified string in a case insensitive ordinal comparison.
		/// </summary>
		/// <param name="value">
		/// String to check.
		/// </param>
		/// <param name="comparand">
		/// The string to compare.
		/// </param>
		/// <returns>
		/// <value>True</value> if the two strings are equal in the ordinal evaluation;
		/// <value>False</value> otherwise
		/// </returns>
		/// <remarks>
		/// An ordinal comparison compares the binary representations of each string.
		/// </remarks>
		public static bool OrdinalEqual(this string value, string comparand)
		{
			// This overload ignores case by default.
			return value.OrdinalEqual(comparand, true);
		}

		/// <summary>
		/// Determines whether the current string is equal to the
		/// specified string using an ordinal comparison.
		/// </summary>
		/// <param name="value">
		/// The string to check.
		/// </param>
		/// <param name="ignoreCase">
		/// Indicates whether or not to ignore case in the comparison.
		/// </param>
		/// <param name="comparand">
		/// The string to compare to.
		/// </param>
		/// <returns>
		/// <value>True</value> if the two strings are equal in the ordinal evaluation;
		/// <value>False</value> otherwise
		/// </returns>
		/// <remarks>
		/// An ordinal comparison compares the binary representations of each string.
		/// </remarks>
		public static bool OrdinalEqual(this string value, string comparand, bool ignoreCase)
		{
			StringComparison comparison = GetComparison(ignoreCase);

			// Two nulls compare equal; one null against a string gives false.
			return String.Compare(value, comparand, comparison) == 0;
		}

		/// <summary>
		/// Checks if a string begins with a given string.
		/// </summary>
		/// <param name="value">
		/// The string to check.
		/// </param>
		/// <param name="start">
		/// The substring to check.
		/// </param>
		/// <param name="ignoreCase">
		/// <value>True</value> to ignore case, <value>false</value> otherwise.
		/// </param>
		/// <returns>
		/// <value>True</value> if the beginning of the string matches the provided
		/// substring.
		/// </returns>
		public static bool OrdinalStartsWith(this string value, string start, bool ignoreCase = true)
		{
			StringComparison comparison = GetComparison(ignoreCase);
			return value.StartsWith(start, comparison);
		}

		/// <summary>
		/// Checks if a string ends with a given ending substring.
		/// </summary>
		/// <param name="value">
		/// The string to check.
		/// </param>
		/// <param name="end">
		/// The substring to check.
		/// </param>
		/// <param name="ignoreCase">
		/// <value>True</value> to ignore case, <value>false</value> otherwise.
		/// </param>
		/// <returns>
		/// <value>True</value> if the ending of the string matches the provided
		/// substring.
		/// </returns>
		public static bool OrdinalEndsWith(this string value, string end, bool ignoreCase = true)
		{
			StringComparison comparison = GetComparison(ignoreCase);
			return value.EndsWith(end, comparison);
		}

        /// <summary>
        /// Reports the index of the first occurrence of the given substring in the current string.  
        /// </summary>
        /// <param name="value">
        /// The string.
        /// </param>
        /// <param name="comparand">
        /// The substring.
        /// </param>
        /// <param name="ignoreCase">
        /// Flag to indicate if the case should be ignored that is <value>True</value> 
        /// to ignore case, <value>false</value> otherwise.
        /// </param>
        /// <returns>
        /// The index of the first occurrence of the given substring in the current string.  
        /// If the substring is empty then zero is returned.
        /// If the substring is not found in the string then null is returned.
        /// </returns>
		public static int? OrdinalIndexOf(this string value, string comparand, bool ignoreCase = true)
		{
			StringComparison comparison = GetComparison(ignoreCase);
			// An empty comparand gives 0, and the -1 for not found becomes null.
			int result = value.IndexOf(comparand, comparison);

			if (result < 0)
			{
				return null;
			}

			return result;
		}

        /// <summary>
        /// Reports the index of the last occurrence of the given substring in the current string.  
        /// </summary>
        /// <param name="value">
        /// The string.
        /// </param>
        /// <param name="comparand">
        /// The substring.
        /// </param>
        /// <param name="ignoreCase">
        /// Flag to indicate if the case should be ignored that is <value>True</value> 
        /// to ignore case, <value>false</value> otherwise.
        /// </param>
        /// <returns>
        /// The index of the last occurrence of the given substring in the current string.  
        /// If the substring is not found in the string then null is returned.
        /// </returns>
		public static int? OrdinalLastIndexOf(this string value, string comparand, bool ignoreCase = true)
		{
			StringComparison comparison = GetComparison(ignoreCase);
			int result = value.LastIndexOf(comparand, comparison);

			if (result < 0)
			{
				return null;
			}

			return result;
		}

		private static StringComparison GetComparison(bool ignoreCase)
		{
			if (ignoreCase)
			{
				return StringComparison.OrdinalIgnoreCase;
			}

			return StringComparison.Ordinal;
		}

		#region FormatWithCurrentCulture

        /// <summary>
        /// Creates a string out of the given parameter and given string format with the Current Culture.
        /// </summary>
        /// <param name="format">
        /// The string format to use to create the string.
        /// </param>
        /// <param name="args">
        /// The parameter which needs to be formatted.
        /// </param>
		public static string FormatWithCurrentCulture(this string format, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}
		#endregion FormatWithCurrentCulture

		/// <summary>
		/// Gets the display name for the type.
		/// </summary>
		/// <param name="type">
		/// Type whose display name is needed.
		/// </param>
		/// <returns>
		/// Returns the display name for the instance type.
		/// </returns>
		public static string GetDisplayName(this Type type)
		{
			// Names are built once per type and cached; a null type gives null, not an exception.
			return type != null ? TypeNameCache[type] : null;
		}

		private static readonly LazyMap<Type, string> TypeNameCache = new LazyMap<Type, string>(AssemblyQualifiedDisplayName);

		private static string AssemblyQualifiedDisplayName(Type type)
		{
			StringBuilder stringBuilder = new StringBuilder();
			AppendTypeName(stringBuilder, type, null);
			return stringBuilder.ToString();
		}

		#endregion> String Operations

		#region> Other

		internal static bool AtomicUpdate<T, S>(ref T target, S state, Func<T, S, T> update)
			where T : class
		{
			var original = target;
			// Lock-free retry: update is called again on the latest value whenever another thread
			// changed target in between, so update must have no side effects.
			for (; ; )
			{
				var source = original;
				var result = update(source, state);
				// A null from update ends the loop without writing, which lets callers cancel.
				if (result == null)
				{
					return false; // aborted
				}

				original = Interlocked.CompareExchange(ref target, result, source);
				if (ReferenceEquals(original, source)) // success
				{
					return true;
				}
			}
		}

		#endregion> Other

		internal static StringBuilder AppendTypeName(this StringBuilder sb, Type type, IList<Type> typeArguments)
		{
			if (type.IsArray)
			{
				var elementType = type.GetElementType();
				var rank = type.GetArrayRank();
				AppendTypeName(sb, elementType, null);
				sb.Append('[');
				// Adds rank - 1 commas. Example: int[,] gives "Int32[,]", int[] gives "Int32[]".
				sb.Append(',', rank - 1);
				sb.Append(']');
				return sb;
			}

			var name = type.Name;
			// Cuts off the generic arity suffix. Example: "Dictionary`2" becomes "Dictionary".
			var index = name.LastIndexOf('`');
			var length = index < 0 ? name.Length : index;
			sb.Append(type.Name, 0, length);

			AppendTypeArguments(sb, typeArguments ?? type.GetTypeInfo().GetGenericArguments());
			return sb;
		}

		private static void AppendTypeArguments(StringBuilder sb, IList<Type> typeArguments)
		{
			if (typeArguments.Count > 0)
			{
				sb.Append('<');
				foreach (var typeArgument in typeArguments)
				{
					AppendTypeName(sb, typeArgument, null).Append(',');
				}
				// Turns the trailing comma into the closing bracket. Example:
				// "Dictionary<String,Int32,", then "Dictionary<String,Int32>".
				sb[sb.Length - 1] = '>';
			}
		}
	}
}

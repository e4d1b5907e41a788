using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>Provides extension methods to help streamline the guarding process.</summary>
	internal static class GuardExtensions
	{
		#region Validation

		/// <summary>Specifies a guard condition pertaining to successful conversion of a value.</summary>
		/// <typeparam name="T">The type of value being guarded.</typeparam>
		/// <param name="guard">The guard associated with the value being checked.</param>
		/// <param name="sourceValue">The value associated with the guard being evaluated.</param>
		/// <param name="targetType">
		/// The type to which the <paramref name="sourceValue" /> should or should not be able to convert.
		/// </param>
		/// <returns>The guard.</returns>
		public static Guard<T> ConversionSuccessful<T>(this Guard<T> guard, object sourceValue, Type targetType)
		{
			// The check is on the guard's value, which holds the converted result; null means the
			// conversion failed.
			return guard.Satisfies(
				guard.Value != null,
				"Could not convert {0} value '{1}' to an instance of {2}.",
				ConversionUtility.GetType(sourceValue, false), sourceValue, targetType);
		}

		/// <summary>Specifies a guard condition pertaining to whether or not a value is greater than zero.</summary>
		/// <param name="guard">The guard associated with the value being checked.</param>
		/// <returns>The guard.</returns>
		public static Guard<int> GreaterThanZero(this Guard<int> guard)
		{
			return guard.IsInRange(guard.Value > 0, "Value must be greater than zero.");
		}

		/// <summary>Specifies a guard condition pertaining to whether or not a value is greater than zero.</summary>
		/// <param name="guard">The guard associated with the value being checked.</param>
		/// <returns>The guard.</returns>
		public static Guard<double> GreaterThanZero(this Guard<double> guard)
		{
			return guard.IsInRange(guard.Value > 0, "Value must be greater than zero.");
		}

		/// <summary>Specifies a guard condition pertaining to whether or not a size value is nonempty.</summary>
		/// <param name="guard">The guard associated with the value being checked.</param>
		/// <returns>The guard.</returns>
		public static Guard<Size> NotEmpty(this Guard<Size> guard)
		{
			var size = guard.Value;
			return guard.Satisfies(!size.IsEmpty, "Size cannot be empty.");
		}

		/// <summary>Verifies whether a component is licensed by a provided concrete proxy licenser.</summary>
		/// <param name="component">The component to check.</param>
		/// <param name="licenser">The proxy licenser to verify with.</param>
		/// <remarks>
		/// A <see langword="null"/> <paramref name="licenser"/> can be provided to simulate a license failure.
		/// </remarks>
		public static void VerifyLicense(this DependencyObject component, IProxyLicenser licenser)
		{
			var componentType = component.GetType();
			// A null licenser leaves licensedType null, which always fails the check.
			var licensedType = licenser == null ? null : licenser.LicenseType;

			// Assert that licensed type is a base type for the component type.
			bool match = licensedType != null && licensedType.IsAssignableFrom(componentType);
			DalneLix.GuardCondition(
				match,
				"Licensed type {0} is not compatible with component type {1}.",
				(object)licensedType ?? "<null>", componentType);
		}

		/// <summary>Specifies a guard condition pertaining to whether or not the insert index is in range.</summary>
		/// <param name="guard">The guard associated with the index being checked.</param>
		/// <param name="count">The item count.</param>
		/// <returns>The guard.</returns>
		public static Guard<int> InsertIndexInRange(this Guard<int> guard, int count)
		{
			int value = guard.Value;
			// An insert index may equal count (append), unlike an access index.
			bool inRange = value >= 0 && value <= count;
			return guard.IsInRange(inRange, "Value must be within the bounds of the collection.");
		}

		/// <summary>
		/// Specifies a guard condition pertaining to whether or not a target has not parented within an expected instance
		/// of T.
		/// </summary>
		/// <param name="guard">
		/// The guard associated with either a potential parent to an existing child or a potential child to an existing parent.
		/// </param>
		/// <param name="targetName">The name to refer to the target as within the error message.</param>
		/// <typeparam name="T">The type to check against.</typeparam>
		/// <returns>The guard.</returns>
		public static Guard<T> ParentNotRegistered<T>(this Guard<T> guard, string targetName = "Child") where T : class
		{
			bool isValid = null == guard.Value;
			return guard.Satisfies(isValid, "{0} is already registered with a {1} parent.", targetName, typeof(T).Name);
		}

		/// <summary>
		/// Specifies a guard condition pertaining to whether or not a target has registered with a parent instance
		/// of type T.
		/// </summary>
		/// <param name="guard">
		/// The guard associated with either a parent to an existing child or a child to an existing parent.
		/// </param>
		/// <param name="targetName">The name to refer to the target as within the error message.</param>
		/// <typeparam name="T">The type to check against.</typeparam>
		/// <returns>The guard.</returns>
		public static Guard<T> ParentIsRegistered<T>(this Guard<T> guard, string targetName = "Child") where T : class
		{
			bool isValid = null != guard.Value;
			return guard.Satisfies(isValid, "{0} is not registered with a {1} parent.", targetName, typeof(T).Name);
		}

		/// <summary>
		/// Specifies a guard condition pertaining to whether or not a target has registered with the given parent instance
		/// of type T.
		/// </summary>
		/// <param name="guard">
		/// The guard associated with either a parent to an existing child or a child to an existing parent.
		/// </param>
		/// <param name="givenParent">The parent for the given child.</param>
		/// <param name="targetName">The name to refer to the target as within the error message.</param>
		/// <typeparam name="T">The type to check against.</typeparam>
		/// <returns>The guard.</returns>
		public static Guard<T> SameParentRegistered<T>(this Guard<T> guard, T givenParent, string targetName = "Child") where T : class
		{
			bool isValid = guard.Value == givenParent;
			return guard.Satisfies(isValid, "{0} is not registered with the specified {1} parent.", targetName, typeof(T).Name);
		}

		/// <summary>Validates that an array or a single item from the array (position 0) are not null.</summary>
		/// <param name="newItems">The array that needs to be examined.</param>
		/// <typeparam name="T">The type which requires non-null.</typeparam>
		public static void NoNullNewItems<T>(this T[] newItems) where T : class
		{
			// A single item is checked under the name "item" so the message names it directly
			// rather than the array.
			if (newItems.Length == 1)
			{
				DalneLix.GuardParam(newItems[0], "item").NotNull();
			}
			else
			{
				DalneLix.GuardParam(newItems, "newItems").NoNullElements();
			}
		}

		/// <summary>
		/// Specifies a guard condition pertaining to whether buffer types and sizes in a buffer list match those of the provided
		/// lists of buffer types.
		/// </summary>
		/// <param name="guard">The guard associated with a list of buffers.</param>
		/// <param name="dataTypes">A list of lists of buffer types to check the lists of buffers against.</param>
		/// <returns>The guard.</returns>
		public static Guard<IList<IBuffer>> BufferTypesAndSizesMatch(this Guard<IList<IBuffer>> guard, params IList<Type>[] dataTypes)
		{
			var buffers = guard.Value;
			// Only the first type list sets the required buffer count; the other lists are
			// expected to have the same length.
			var buffersMatchTypes = buffers.Count == dataTypes[0].Count;
			guard.Satisfies(
				buffersMatchTypes,
				"Value did not contain the required number of buffers.");

			bool buffersMatch = false;
			// Every buffer must have the size of the first one; buffers is assumed non-empty.
			int bufferSize = buffers[0].Size;
			// The buffers match if any one of the type lists matches in full, tried in order until
			// a match is found.
			for (int i = 0; !buffersMatch && i < dataTypes.Length; i++)
			{
				var types = dataTypes[i];
				buffersMatch = true;
				for (int j = 0; buffersMatch && j < types.Count; j++)
				{
					buffersMatch = bufferSize == buffers[j].Size && types[j] == buffers[j].DataType;
				}
			}

			return guard.Satisfies(
				buffersMatch,
				"Buffers did not have matching sizes, or did not match the expected component data types.");
		}

		/// <summary>Extracts the value from the nullable type.</summary>
		/// <typeparam name="T">The type of nullable.</typeparam>
		/// <param name="value">The value to extract.</param>
		/// <param name="info">Additional info for debugging.</param>
		/// <returns>The value of the nullable.</returns>
		internal static T AssertValue<T>(this T? value, params string[] info) where T : struct
		{
			return value.Value;
		}

		/// <summary>Cast a reference to a given type.</summary>
		/// <typeparam name="T">The type of reference.</typeparam>
		/// <param name="value">The value to cast.</param>
		/// <param name="info">Additional info for debugging.</param>
		/// <returns>The value cast to the specified type.</returns>
		internal static T AssertType<T>(this object value, params string[] info)
		{
			// An explicit cast throws InvalidCastException on a wrong type; a null to a value type
			// also throws.
			return (T)value;
		}

		/// <summary>Cast a reference to a given type or null.</summary>
		/// <typeparam name="T">The type of reference.</typeparam>
		/// <param name="value">The value to cast.</param>
		/// <param name="info">Additional info for debugging.</param>
		/// <returns>The value cast to the specified type.</returns>
		internal static T AssertTypeOrNull<T>(this object value, params string[] info) where T : class
		{
			AssertTypeCore<T>(value, info, true);
			return (T)value;
		}

		/// <summary>Validates whether a value can be cast either to an instance of a given type or null.</summary>
		/// <typeparam name="T">The type cast against.</typeparam>
		/// <param name="value">The value to cast.</param>
		/// <param name="info">Additional details for debugging.</param>
		/// <param name="allowNull">Whether or not a null value is acceptable.</param>
		[Conditional("DEBUG")]
		private static void AssertTypeCore<T>(object value, string[] info, bool allowNull)
		{
		}

		#endregion Validation
	}
}

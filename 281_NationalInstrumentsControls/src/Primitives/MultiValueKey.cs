using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>Represents a key that has multiple values.</summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Multi", Justification = "Used by Microsoft (e.g., IMultiValueConverter).")]
	public struct MultiValueKey : IEquatable<MultiValueKey>
	{
		/// <summary>
		/// A key that is not equal to any other key, including itself.
		/// </summary>
		public static readonly MultiValueKey NotAKey = new MultiValueKey(new object());

		/// <summary>
		/// After Unwrap this is null for an empty key or holds the flattened, non-null values.
		/// </summary>
		private readonly object[] _values;
		private int? _hashCode;

		/// <summary>Initializes a new instance of the <see cref="MultiValueKey"/> structure.</summary>
		/// <param name="values">The values to make up this key.</param>
		public MultiValueKey(params object[] values)
		{
			// The hash is computed lazily and cached, which is safe because the values never
			// change after construction.
			_hashCode = null;
			_values = Unwrap(values);
		}

		/// <summary>Gets an empty key.</summary>
		public static readonly MultiValueKey Empty = default(MultiValueKey);
		
		/// <summary>
		/// Gets a value indicating whether this key is empty.
		/// </summary>
		/// <value><see langword="true"/> if this key is empty; otherwise, <see langword="false"/>.</value>
		public bool IsEmpty
		{
			get { return NonNullValues.Length == 0; }
		}

		/// <summary>
		/// Gets a value indicating whether this is the <see cref="NotAKey"/> object.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if this is the <see cref="NotAKey"/> object; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsNotAKey
		{
			get
			{
				// The check compares the sentinel object by reference, so a key built with the
				// same values would still not count as NotAKey.
				return _values != null && _values.Length == 1 && _values[0] == NotAKey._values[0];
			}
		}
		
		/// <summary>
		/// Creates a combined key from two keys.
		/// </summary>
		/// <param name="other">The other key to concatenate.</param>
		/// <returns>The concatenation of these two keys.</returns>
		public MultiValueKey Concat(MultiValueKey other)
		{
			// Both keys are flattened, so A.Concat(B) has the same values as a key built from A's
			// values followed by B's.
			return new MultiValueKey(this, other);
		}

		/// <inheritdoc />
		public override string ToString()
		{
			return this.IsEmpty ? "Empty" : this.IsNotAKey ? "Not a key" : String.Format(CultureInfo.InvariantCulture, "[{0} Values]", NonNullValues.Length);
		}

		object[] NonNullValues
		{
			get
			{
				return _values ?? Default<object>.EmptyArray;
			}
		}
	
		bool EqualsCore(MultiValueKey other)
		{
			// NotAKey never equals anything, itself included, but two empty keys compare equal.
			return !other.IsNotAKey && !IsNotAKey && NonNullValues.SequenceEqual(other.NonNullValues);
		}
	
		int GetHashCodeCore()
		{
			if (_hashCode == null)
			{
				object[] items = NonNullValues;
				// Nulls were replaced with NullObject during unwrapping, so GetHashCode is never
				// called on null.
				int hash = items.Length > 0 ? items[0].GetHashCode() : 0;

				for (int i = 1; i < items.Length; i++)
				{
					hash = MathUtility.CombineHashCodes(hash, items[i].GetHashCode());
				}

				_hashCode = hash;
			}

			// Because the struct is copied by value, a hash cached on a copy does not carry back
			// to the original.
			return _hashCode.GetValueOrDefault();
		}

		private sealed class NullObject
		{
			public static readonly NullObject Instance = new NullObject();

			NullObject()
			{
			}

			public override string ToString()
			{
				return "Null Object";
			}
		}

		private static object[] Unwrap(object value)
		{
			var unwrappedValues = new List<object>();
			bool notAKey;
			Unwrap(value, unwrappedValues, out notAKey);
			// A NotAKey anywhere in the input turns the whole key into NotAKey. With no values at
			// all the array is null, so the key is Empty.
			return notAKey ? NotAKey._values : (unwrappedValues.Count > 0 ? unwrappedValues.ToArray() : null);
		}

		private static void Unwrap(object originalValue, List<object> unwrappedValues, out bool notAKey)
		{
			// The checks run in order: keys, then dependency objects, then enumerables. A string
			// is an IEnumerable, so it is flattened into its characters.
			if (TryUnwrap(originalValue as MultiValueKey?, unwrappedValues, out notAKey))
			{
				return;
			}

			if (TryUnwrap(originalValue as DependencyObject, unwrappedValues, out notAKey))
			{
				return;
			}

			if (TryUnwrap(originalValue as IEnumerable, unwrappedValues, out notAKey))
			{
				return;
			}

			// Null is stored as a sentinel so that position is still counted and hashed. For
			// example, (null, 1) and (1) give different keys.
			unwrappedValues.Add(originalValue ?? NullObject.Instance);
		}

		private static bool TryUnwrap(MultiValueKey? possibleKey, List<object> unwrappedValues, out bool notAKey)
		{
			if (!possibleKey.HasValue)
			{
				notAKey = false;
				return false;
			}

			var key = possibleKey.GetValueOrDefault();
			if (!(notAKey = key.IsNotAKey))
			{
				unwrappedValues.AddRange(key.NonNullValues);
			}

			return true;
		}

		private static bool TryUnwrap(DependencyObject valueSource, List<object> unwrappedValues, out bool notAKey)
		{
			notAKey = false;
			if (valueSource == null)
			{
				return false;
			}

			var propertyEnumerator = valueSource.GetLocalValueEnumerator();
			while (propertyEnumerator.MoveNext())
			{
				var entry = propertyEnumerator.Current;
				var property = entry.Property;
				// Each local value contributes its property followed by its value, so two objects
				// with the same local values but different types still differ by the type added
				// last.
				unwrappedValues.Add(property);
				Unwrap(entry.Value, unwrappedValues, out notAKey);
				if (notAKey)
				{
					break;
				}
			}
			
			// The type is added even when there are no local values.
			unwrappedValues.Add(valueSource.GetType());
			return true;
		}

		private static bool TryUnwrap(IEnumerable enumerable, List<object> unwrappedValues, out bool notAKey)
		{
			notAKey = false;
			if (enumerable == null)
			{
				return false;
			}

			foreach (var entry in enumerable)
			{
				Unwrap(entry, unwrappedValues, out notAKey);
				if (notAKey)
				{
					break;
				}
			}
			
			return true;
		}
		
		#region IEquatable<MultiValueKey> Members
		
		/// <summary>Provides the strongly typed implementation of <see cref="M:System.IEquatable`1.Equals"/>.</summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>True if the current object is equal to the other parameter, false otherwise.</returns>
		public bool Equals(MultiValueKey other)
		{
			return EqualsCore(other);
		}
		
		/// <summary>Determines whether specified keys are equal.</summary>
		/// <param name="left">First key to compare.</param>
		/// <param name="right">Second key to compare.</param>
		/// <returns><c>true</c> if the keys are equal; otherwise, <c>false</c>.</returns>
		public static bool operator ==(MultiValueKey left, MultiValueKey right)
		{
			return left.Equals(right);
		}
		
		/// <summary>Determines whether specified keys are unequal.</summary>
		/// <param name="left">First key to compare.</param>
		/// <param name="right">Second key to compare.</param>
		/// <returns><c>true</c> if the keys are unequal; otherwise, <c>false</c>.</returns>
		public static bool operator !=(MultiValueKey left, MultiValueKey right)
		{
			return !(left == right);
		}

		#endregion
		#region IEquatable<T> overrides

		/// <summary>Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.</summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns><see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.</returns>
		public override bool Equals(object obj)
		{
			return obj is MultiValueKey && Equals((MultiValueKey)obj);
		}
		
		/// <summary>Serves as a hash function for a particular type.</summary>
		/// <returns>A hash code for the current <see cref="T:System.Object"/>.</returns>
		public override int GetHashCode()
		{
			return GetHashCodeCore();
		}

		#endregion
	}
}

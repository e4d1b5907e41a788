namespace NationalInstruments.DynamicProperties
{
	/// <summary>
	/// Property change arguments for PropertySymbol
	/// </summary>
	public struct PropertySymbolChangedEventArgs
	{
		private readonly object _newValue;
		private readonly object _oldValue;
		private readonly PropertySymbol _property;

		/// <summary>
		/// Gets the new value for this property change.
		/// </summary>
		public object NewValue => _newValue;

		/// <summary>
		/// Gets the original value before the change.
		/// </summary>
		public object OldValue => _oldValue;

		/// <summary>
		/// Gets the dynamic property whose value changed.
		/// </summary>
		public PropertySymbol Property => _property;

		/// <summary>
		/// Constructs a new instance of PropertySymbolChangedEventArgs.
		/// </summary>
		/// <param name="property">The dynamic property whose value has changed.</param>
		/// <param name="oldValue">The original value.</param>
		/// <param name="newValue">The new value.</param>
		public PropertySymbolChangedEventArgs(PropertySymbol property, object oldValue, object newValue)
		{
			_property = property;
			_oldValue = oldValue;
			_newValue = newValue;
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			var args = obj as PropertySymbolChangedEventArgs?;
			if (args != null)
			{
				return this == (PropertySymbolChangedEventArgs)args;
			}
			// A non-matching boxed type falls back to reference equality, which is false for this
			// struct.
			return base.Equals(obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// Equal instances share a property, so hashing only the property is consistent with
			// ==.
			return _property.GetHashCode();
		}

		/// <summary>
		/// Compares two <see cref="PropertySymbolChangedEventArgs"/> instances for equality
		/// </summary>
		/// <param name="lhs">The object on the left hand side of the comparison</param>
		/// <param name="rhs">The object on the right hand side of the comparison</param>
		/// <returns>
		///		Returns true if the textual representation of the two values match.
		///		Since this is only comparing identity rather than state, this means the Identity properties must match.
		/// </returns>
		public static bool operator ==(PropertySymbolChangedEventArgs lhs, PropertySymbolChangedEventArgs rhs)
		{
			// Old and new values are compared by reference, so equal boxed values count as
			// different.
			return lhs.Property == rhs.Property && lhs.OldValue == rhs.OldValue && lhs.NewValue == rhs.NewValue;
		}

		/// <summary>
		/// Compares two <see cref="PropertySymbolChangedEventArgs"/> instances for inequality
		/// </summary>
		/// <param name="lhs">The object on the left hand side of the comparison</param>
		/// <param name="rhs">The object on the right hand side of the comparison</param>
		/// <returns>
		///		Returns true if the textual representation of the two values do not match.
		///		Since this is only comparing identity rather than state, this means the Identity properties must not match.
		/// </returns>
		public static bool operator !=(PropertySymbolChangedEventArgs lhs, PropertySymbolChangedEventArgs rhs)
		{
			return !(lhs == rhs);
		}
	}
}

namespace NationalInstruments.SystemConfiguration
{
	using System;
	using System.ComponentModel;

	/// <summary>
	/// An object representing a specific property on a <see cref="Filter"/>. 
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class FilterProperty
	{
		/// <summary>
		/// The native property code; no check is made that it exists or fits the registered type.
		/// </summary>
		private readonly int _tag;
		private readonly Type _type;

		internal FilterProperty(Type type, int tag)
		{
			_type = type;
			_tag = tag;
		}

		/// <summary>
		/// Registers a new <see cref="FilterProperty"/> given its <see cref="Type"/> and underlying code.
		/// </summary>
		/// <param name="type">Type of filter property being registered.</param>
		/// <param name="property">Underlying code for the property.</param>
		/// <returns>A new <see cref="FilterProperty"/> with the specified <see cref="Type"/> and underlying code.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static FilterProperty Register(Type type, int property)
		{
			// Any type may be registered, but an unsupported one only fails later, when SetValue
			// is called.
			return new FilterProperty(type, property);
		}

		internal void SetValue(Filter filter, object value)
		{
			// Only bool, string, int and uint are handled; the value is converted to the
			// registered type, so a value that cannot convert throws from Convert.
			if (this._type == typeof(bool))
			{
				filter.SetProperty(this._tag, Convert.ToBoolean(value));
				return;
			}

			if (this._type == typeof(string))
			{
				filter.SetProperty(this._tag, Convert.ToString(value));
				return;
			}

			if (this._type == typeof(int))
			{
				filter.SetProperty(this._tag, Convert.ToInt32(value));
				return;
			}

			if (this._type == typeof(uint))
			{
				filter.SetProperty(this._tag, Convert.ToUInt32(value));
				return;
			}

			// The message names the value's type, not the registered type; a null value throws
			// NullReferenceException here.
			throw new ArgumentException(string.Format("Cannot set a filter property with type {0}.", value.GetType()));
		}
	}
}

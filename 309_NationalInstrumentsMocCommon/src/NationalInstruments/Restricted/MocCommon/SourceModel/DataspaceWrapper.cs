using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
	/// <summary>Wrapper for shifting away from using generated IDataspace implementations at edit-type.</summary>
	internal sealed class DataspaceWrapper : IEditDataspace
	{
		private readonly IDataspace _wrappedDataspace;
		private readonly Type _wrappedDataspaceType;

		internal DataspaceWrapper(IDataspace dataspace)
		{
			_wrappedDataspace = dataspace;
			_wrappedDataspaceType = dataspace.GetType();
		}

		/// <summary>
		/// Only public instance properties with both a getter and a setter are listed, so read-only
		/// dataspace members never appear as names.
		/// </summary>
		public IEnumerable<string> PropertyNames => _wrappedDataspaceType.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(property => property.CanRead && property.CanWrite).Select(property => property.Name);

		/// <summary>Gets the value of the property with the given name.</summary>
		/// <param name="propertyName">The name of the property to get the value for.</param>
		/// <returns>Value of the property.</returns>
		public object GetPropertyValue(string propertyName)
		{
			// An unknown name gives null, which callers cannot tell apart from a property whose
			// value is null.
			var property = _wrappedDataspaceType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

			if (property == null)
			{
				return null;
			}

			return property.GetValue(_wrappedDataspace);
		}

		public ValriTor GetPropertyType(string propertyName) 
		{
			var property = _wrappedDataspaceType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

			if (property == null)
			{
				// An unknown name gives ValriTor.Unset instead of throwing.
				return ValriTor.Unset;
			}

			return PFTypes.TypeToValriTor(property.PropertyType);
		}

		/// <summary>Sets the value of the property with the given name on the underlying dataspace.</summary>
		/// <param name="propertyName">The name of the property to set.</param>
		/// <param name="value">Value of the property to set.</param>
		public void SetPropertyValue(string propertyName, object value)
		{
			var property = _wrappedDataspaceType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);

			// Setting an unknown name is silently ignored; SetValue can still throw if the value
			// does not fit the property type.
			if (property != null)
			{
				property.SetValue(_wrappedDataspace, value);
			}
		}
		
		/// <summary>
		/// Implements the <see cref="IPeriodicUpdateListener"/> interface by forwarding it to the dataspace.
		/// </summary>
		/// <param name="condition">Current update condition.</param>
		public void Update(NationalInstruments.Core.PeriodicUpdateCondition condition)
		{
			((IPeriodicUpdateListener)_wrappedDataspace).Update(condition);
		}
	}
}

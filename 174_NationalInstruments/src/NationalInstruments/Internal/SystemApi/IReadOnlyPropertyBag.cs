using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// Provides read-only access to a set of System API properties keyed by attribute tag.
	/// </summary>
	public interface IReadOnlyPropertyBag
	{
		/// <summary>
		/// Gets the property with the specified attribute tag.
		/// </summary>
		/// <param name="tagID">Attribute tag of the property.</param>
		SysProperty this[AttributeTag tagID] { get; }

		/// <summary>
		/// Gets the attribute tags of all contained properties.
		/// </summary>
		IEnumerable<AttributeTag> AttributeTagIDs { get; }

		/// <summary>
		/// Determines whether a property with the specified attribute tag exists.
		/// </summary>
		bool ContainsProperty(AttributeTag tagID);

		/// <summary>
		/// Returns the index of the specified value in the property with the specified attribute tag.
		/// </summary>
		int IndexOfPropertyValue(AttributeTag tagID, SysProperty value);

		/// <summary>
		/// Returns the first value found at the specified index among the queried attribute tags,
		/// or the default value if none is found.
		/// </summary>
		SysProperty GetFirstPropertyValueAtIndex(int index, SysProperty defValue, params AttributeTag[] tagsToQuery);

		/// <summary>
		/// Returns the property with the specified attribute tag.
		/// </summary>
		SysProperty GetProperty(AttributeTag tagID);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, bool defValue);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, int defValue);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, uint defValue);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, double defValue);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, string defValue);

		/// <summary>
		/// Returns the property with the specified attribute tag, or the default value.
		/// </summary>
		SysProperty GetPropertyOrDefault(AttributeTag tagID, DateTime defValue);

		/// <summary>
		/// Exports the property with the specified attribute tag as XML.
		/// </summary>
		XElement ExportProperty(AttributeTag tagID);

		/// <summary>
		/// Exports all contained properties as XML.
		/// </summary>
		XElement ToXElement();
	}
}

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Context dependent property informationa are used
	/// in generator for writing the elements properties.
	/// </summary>
	public class PropertyContext
	{
		/// <summary>
		/// Get property info value.
		/// </summary>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		public List<PropertyFusion> PropertyFusions { get; private set; }

		/// <summary>
		/// Construct empty context.
		/// </summary>
		public PropertyContext()
		{
			// Each context gets its own empty list. EmptyContext is also built here and shared, so
			// anything added to its list is seen by every user.
			PropertyFusions = new List<PropertyFusion>();
		}

		/// <summary>
		/// Static instance of an empty property context.
		/// </summary>
		public static readonly PropertyContext EmptyContext = new PropertyContext();

		/// <summary>
		/// Merge 2 contexts and return a new one.
		/// </summary>
		/// <param name="propertyContext">PropertyContext to be merged into this one to create the new instance.</param>
		/// <returns>New property context with both contexts merged.</returns>
		public PropertyContext Merge(PropertyContext propertyContext)
		{
			// Returns a new context and changes neither input. This context's fusions come first,
			// then the other's. A null argument yields a copy of this one. Duplicates are kept:
			// [a, b] merged with [b] gives [a, b, b].
			PropertyContext returnValue = new PropertyContext();
			returnValue.PropertyFusions.AddRange(PropertyFusions);
			if (propertyContext != null)
			{
				returnValue.PropertyFusions.AddRange(propertyContext.PropertyFusions);
			}
			return returnValue;
		}
	}

	/// <summary>
	/// Property info stored for context sensitive properties.
	/// </summary>
	public sealed class PropertyFusion
	{
		/// <summary>
		/// Gets or sets Element holding this property.
		/// </summary>
		public Element Element { get; set; }

		/// <summary>
		/// Gets or sets property name.
		/// </summary>
		public String PropertyName { get; set; }

		/// <summary>
		/// Gets or sets property value.
		/// </summary>
		public String PropertyValue { get; set; }
	}
}

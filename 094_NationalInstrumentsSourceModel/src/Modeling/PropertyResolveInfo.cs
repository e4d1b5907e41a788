using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Holds information for resolving a placeholder value for a property.
	/// </summary>
	public class PropertyResolveInfo
	{
		/// <summary>
		/// Gets or sets the object resolving the property.
		/// </summary>
		public IPropertyResolver PropertyOwner { get; set; }

		/// <summary>
		/// Gets or sets the identifier of the property.
		/// </summary>
		public PropertyIdentifier Identifier { get; set; }

		/// <summary>
		/// Gets or sets the current placeholder value for the property.
		/// </summary>
		public string PlaceholderValue { get; set; }
	}
}

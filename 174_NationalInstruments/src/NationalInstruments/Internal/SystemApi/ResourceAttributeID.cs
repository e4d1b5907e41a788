namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// The tag SysFramework.GetPropertiesOfItem(PropertyBag) reads the item's name from: the item URI, which is
	/// what the native GetPropertiesOfItem takes.
	/// </summary>
	internal static class ResourceAttributeID
	{
		public static readonly AttributeTag Alias = AttributeTag.ItemURI;
	}
}

/*
 * Adds a property bag extension that reads a typed property, or returns default(T), such as null
 * or 0, when the bag lacks it.
 */
using NationalInstruments.SystemApi;


namespace NationalInstruments.Config.cDAQSync
{
	public static class SysApiHelper
	{
		public static T GetSysApiPropertyWithCheck<T>(this SysPropertyBag propBag, AttributeTagID propertyName)
		{
			if (propBag.HasProperty(propertyName))
			{
				return propBag.GetProperty<T>(propertyName);
			}
			else
			{
				return default(T);
			}
		}
	}
}

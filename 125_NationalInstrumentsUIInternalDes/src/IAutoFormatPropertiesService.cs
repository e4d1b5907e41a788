using System.Collections.Generic;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A designer that lists the properties an auto format sets on its component (each with the object it is
	/// read from); designers of sub-object collections answer for the items of their collection.
	/// </summary>
	internal interface IAutoFormatPropertiesService
	{
		IList<PropertyDescriptorTargetAggregate> GetAutoFormatProperties();
	}
}

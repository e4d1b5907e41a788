using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model
{
	/// <summary>
	/// Signature of a method that returns a custom SimplePropertyModel.
	/// </summary>
	/// <param name="definition">PropertyDefinition that describes the model.</param>
	/// <param name="manager">SysApiPropertyGroupManager that can be used to access sysapi properties.</param>
	/// <returns>New model.</returns>
	public delegate SimplePropertyModel CustomPropertyModelFactory(PropertyDefinition definition, SysApiPropertyGroupManager manager);
}

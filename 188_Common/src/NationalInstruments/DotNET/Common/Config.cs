namespace NationalInstruments.DotNET.Common
{
	/// <summary>
	/// Marks the items of the .NET add-ins and wizards as parts of a Measurement Studio component; their assemblies
	/// derive their own marker classes from it. Written new: no part held it.
	/// </summary>
	public class Config : NationalInstruments.VSDesigner.Config
	{
		protected Config()
		{
		}
	}
}

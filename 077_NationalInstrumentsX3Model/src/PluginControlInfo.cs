/*
 * Plain data pairing a plugin's unique identifier with its display name.
 */
namespace NationalInstruments.X3.Model
{
	public class PluginControlInfo
	{
		public string UniqueID { get; set; }
		public string UserVisibleName { get; set; }
	}
}

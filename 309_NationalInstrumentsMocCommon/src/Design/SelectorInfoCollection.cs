using System.Collections.ObjectModel;

namespace NationalInstruments.MocCommon.Design
{
	/// <summary>
	/// A Collection type for a list of SelectorInfos.
	/// </summary>
	public class SelectorInfoCollection : System.Collections.ObjectModel.Collection<NationalInstruments.Controls.SelectorInfo>
	{
	}
}

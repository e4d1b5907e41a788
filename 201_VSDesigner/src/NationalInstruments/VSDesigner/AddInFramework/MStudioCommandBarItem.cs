using System;

namespace NationalInstruments.VSDesigner.AddInFramework
{
	/// <summary>
	/// An item that the add-in framework places on a Measurement Studio command bar; MStudioCommandBarItemCollection
	/// holds them.
	/// </summary>
	[Serializable]
	public class MStudioCommandBarItem
	{
	}
}

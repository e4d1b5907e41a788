using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Dictionary for infotip data templates.
	/// </summary>
	public partial class InfoTipDictionary : ResourceDictionary
	{
	}
}

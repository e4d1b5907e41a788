using System.ComponentModel;
using DevExpress.XtraEditors;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
	/// <summary>
	/// Baseline Panel Control for license manager.
	/// </summary>
	[ToolboxItem(true)]
	public class IxridexPanelControl : PanelControl
	{
		/// <summary>
		/// Initializes a new instance of the IxridexPanelControl class.
		/// </summary>
		public IxridexPanelControl()
		{
		}
	}
}

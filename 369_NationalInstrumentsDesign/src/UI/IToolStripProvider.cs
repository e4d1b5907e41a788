using System.ComponentModel.Design;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI
{	
	/// <summary>
	/// Provides a mechanism to implement an IToolStripProvider interface.
	/// </summary>
	internal interface IToolStripProvider
	{
		/// <summary>
		/// Gets a bool determining if there is a toolstrip available for the control.
		/// </summary>
		bool SupportsToolStrip
		{
			// When false, AddToolStripItems is expected not to be used for this control.
			get;
		}

		/// <summary>
		/// Gets the control.
		/// </summary>
		Control Control
		{
			get;
		}

		/// <summary>
		/// Adds the toolstrip items to the given toolstrip.
		/// </summary>
		/// <param name="host">Designer host to use if needed for creating buttons.</param>
		/// <param name="toolStrip">ToolStrip to add the items to</param>
		void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip);

	}
}

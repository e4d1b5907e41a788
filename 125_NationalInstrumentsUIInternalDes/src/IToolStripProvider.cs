using System.ComponentModel.Design;
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A designer that can add a tool strip for its control (the copy 369 holds under NationalInstruments.Design.UI).
	/// </summary>
	internal interface IToolStripProvider
	{
		/// <summary>
		/// Gets whether there is a toolstrip available for the control; when false, AddToolStripItems is not used.
		/// </summary>
		bool SupportsToolStrip { get; }

		/// <summary>
		/// Gets the control.
		/// </summary>
		Control Control { get; }

		/// <summary>
		/// Adds the toolstrip items to the given toolstrip.
		/// </summary>
		/// <param name="host">Designer host to use if needed for creating buttons.</param>
		/// <param name="toolStrip">ToolStrip to add the items to</param>
		void AddToolStripItems(IDesignerHost host, ToolStrip toolStrip);
	}
}

using System.Collections.Generic;
using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Provides a way to supply content for the ribbon when a tool window
	/// is active.
	/// </summary>
	/// <remarks>
	/// This interface is intended to be implemented on the tool window
	/// itself.
	/// </remarks>
	public interface IProvideToolWindowRibbonContent
	{
		/// <summary>
		/// Creates the content for the ribbon.
		/// </summary>
		/// <returns>IEnumerable`Control containing the ribbon content.</returns>
		IEnumerable<Control> CreateRibbonContent();
	}
}

using NationalInstruments.Composition;
using System.Windows.Controls;
using System.ComponentModel.Composition;
using NationalInstruments.Composition.Localization.Restricted;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Extends IToolWindowType to provide strong typed with a constructor.  
	/// </summary>
	/// <typeparam name="T">The type of tool window to which this class links.</typeparam>
	public class ToolWindowType<T> : IToolWindowType where T : Control, new()
	{
		/// <summary>
		/// Gets or sets the host.
		/// </summary>
		[Import]
		public ICompositionHost Host { get; set; }
		
		/// <summary>
		/// Creates an instance of the tool window.
		/// </summary>
		/// <returns>The instance of the tool window.</returns>
		public Control CreateToolWindow()
		{
			// Creation goes through the composition host so imports on the tool window are
			// satisfied; the cast is needed because T is only known to derive from Control.
			return (Control)Host.CreateInstance<T>();
		}
	}
}

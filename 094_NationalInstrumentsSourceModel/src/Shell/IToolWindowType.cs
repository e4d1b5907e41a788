using System.Windows.Controls;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// IToolWindow interface is implemented by object capable of creating a tool window
	/// of their type. 
	/// </summary>
	/// <remarks>
	/// This class is meant to implemented by mappers in ModuleManifests or other class 
	/// capable of creating tool window objects. 
	/// </remarks>
	public interface IToolWindowType
	{
		/// <summary>
		/// Creates and returns an instance of a tool window.  There is no association to a model,
		/// nor is there an implicit data context.  The data context is assigned when the ToolWindow
		/// object is constructed.
		/// </summary>
		/// <returns>New tool window object.</returns>
		/// <remarks>
		/// Extensions should create a model if the tool window can be serialized.
		/// </remarks>
		Control CreateToolWindow();
	}
}

using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Shell
{
	/// <summary>
	/// Enumerated constant indicating when to create a tool window.
	/// </summary>
	/// <seealso cref="NationalInstruments.SourceModel.Shell.IToolWindowTypeInfo" />
	public enum ToolWindowCreationTime
	{
		/// <summary>
		/// Do not automatically create the tool window.
		/// </summary>
		None,

		/// <summary>
		/// Automatically create the tool window when application starts.
		/// </summary>
		Startup,
		
		/// <summary>
		/// Automatically create the tool window when a document with 
		/// a compatible type opens.
		/// </summary>
		AssociatedDocumentTypeCreation,

		/// <summary>
		/// Only create the toolWindow at the user's request.
		/// </summary>
		UserRequested
	}
	
	/// <summary>
	/// Enumeration describing the state in which to display a tool window.
	/// </summary>
	/// <seealso cref="NationalInstruments.SourceModel.Shell.IToolWindowTypeInfo" />
	public enum ToolWindowCreationMode
	{
		/// <summary>
		/// Tool window is visible and pinned open.
		/// </summary>
		Pinned,

		/// <summary>
		/// Tool window is visible, but unpinned and auto-hidden.
		/// </summary>
		Unpinned,
	}

	/// <summary>
	/// Enumeration describing the state in which to display a tool window.
	/// </summary>
	/// <seealso cref="NationalInstruments.SourceModel.Shell.IToolWindowTypeInfo" />
	public enum ToolWindowLocation
	{
		/// <summary>
		/// Top left part of the dock area.
		/// </summary>
		TopLeftDock,

		/// <summary>
		/// Bottom left part of the dock area.
		/// </summary>
		BottomLeftDock,
		
		/// <summary>
		/// Top right part of the dock area.
		/// </summary>
		TopRightDock,

		/// <summary>
		/// Bottom right part of the dock area.
		/// </summary>
		BottomRightDock,
		
		/// <summary>
		/// Bottom of the IDE, spanning the full width of the dock area.
		/// </summary>
		Bottom
	}
}

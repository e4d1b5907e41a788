using System;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
	/// <summary>
	/// Represents the state that prevents editing
	/// </summary>
	[Flags]
	public enum BlockingEditStates
	{
		/// <summary>
		/// Editing is allowed
		/// </summary>
		None = 0,

		/// <summary>
		/// Editing is blocked because control is focused
		/// </summary>
		ControlFocused = 0x1,

		/// <summary>
		/// Editing is blocked because of a pending edit tracked command
		/// </summary>
		EditPending = 0x2		
	}
}

using System.Collections.Generic;
using QuaneniaSoftware.Text;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
	/// <summary>
	/// Enumeration indicating if a document is complete and highlighted.
	/// </summary>
	[System.Flags]
	public enum HighlightStatuses
	{
		/// <summary> Code tags have been applied.</summary>
		Complete = 0x00000001,

		/// <summary> Show marker for all editors. </summary>
		Show = 0x00000002,

		/// <summary> Whether line containing statement should be highlighted. </summary>
		AttractAttention = 0x00000004,
	}
	
	/// <summary>
	/// Interface of an execution monitor
	/// </summary>
    public interface IExecutionMonitor
	{
		/// <summary>
		/// Gets the execution position for specified document
		/// </summary>
		IEnumerable<ExecutionPosition> ExecutionPositions { get; }

		/// <summary>
		/// Clears the execution position of specified document
		/// </summary>
		void ClearExecutionPosition(ITextDocument document);

		/// <summary>
		/// Event is raised whenever execution position is changed
		/// </summary>
		event System.EventHandler ExecutionPositionChanged;

		/// <summary>
		/// Changes the execution position.
		/// </summary>
		/// <param name="range">The new execution range.</param>
		/// <param name="debugger">The debugger associated with this execution range.</param>
		/// <param name="eventType">Type of the position event.</param>
		/// <remarks> Modification of string range because of insertion/deletion of text.</remarks>
		/// <returns> The highlight status of the new range.</returns>
		HighlightStatuses ChangePosition(TextSnapshotRange range, TextCodeDebugger debugger, PositionEventType eventType);

		/// <summary>
		/// Gets the execution position associated with the current <see cref="LabVIEWThread"/>
		/// or null if this does not exists or there is no active debugger. 
		/// </summary>
		ExecutionPosition ActiveNonTextCodeDebuggerExecutionPosition { get; }

		/// <summary>
		/// Changes the highlight position for non textcodeper which may or may not be active debugger.
		/// This must be invoked from UIThread.
		/// </summary>
		void ChangeNonTextCodeDebuggerExecutionPosition(TextSnapshotRange range);

	    /// <summary>
	    /// Invalidates the non textcode debugger execution position.
	    /// </summary>
	    void InvalidateNonTextCodeDebuggerExecutionPosition();
	}
}

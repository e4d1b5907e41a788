namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// One entry of a call stack as the editor shows it: the executable, and the call site in it of the next entry as the
	/// editor's identifier of the calling node (a runtime entry's call site converted by its target).
	/// </summary>
	public class CallStackEditorElement
	{
		/// <summary>Gets or sets the executable.</summary>
		public ITopLevelExecutable CallStackFunction { get; set; }

		/// <summary>Gets or sets the editor's identifier of the call site of the next entry, or null for the last.</summary>
		public string CallSiteEditorIdentifier { get; set; }
	}
}

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>This class lists the names of properties of interest in the SctRowViewModel class.</summary>
	public static class SctRowViewModelConstants
	{
		/// <summary>
		/// These strings must match the SctRowViewModel property names exactly, or change
		/// notifications are missed.
		/// </summary>
		internal const string ChildrenPropertyName = "Children";
		internal const string AreChildrenCollapsedPropertyName = "AreChildrenCollapsed";
		internal const string MessagesPropertyName = "Messages";
	}
}

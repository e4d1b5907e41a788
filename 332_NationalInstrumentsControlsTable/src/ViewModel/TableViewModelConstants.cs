namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Provides public constants for properties on TableViewModel.
	/// </summary>
	public static class TableViewModelConstants
	{
		/// <summary>
		/// The names of the VisibleGroups, ExpandedRowCount and FrozenColumnCount properties,
		/// internal to this assembly, for use in property change notifications.
		/// </summary>
		internal const string VisibleGroupsPropertyName = "VisibleGroups";
		internal const string ExpandedRowCountPropertyName = "ExpandedRowCount";
		internal const string FrozenColumnCountPropertyName = "FrozenColumnCount";

		/// <summary>
		/// The name of the SelectedRowCount property; for use when implementing property
		/// change notifications.
		/// </summary>
		public const string SelectedRowCountPropertyName = "SelectedRowCount";
	}
}

namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>
	/// Provides public constants for properties on TableGroupViewModel.
	/// </summary>
	public static class TableGroupViewModelConstants
	{
		/// <summary>
		/// The name of the IsExpandable property; for use when implementing property
		/// change notifications.
		/// </summary>
		public const string IsExpandablePropertyName = "IsExpandable";

		/// <summary>
		/// The name of the DataGridVisibility property; for use when implementing property
		/// change notifications.
		/// </summary>
		public const string DataGridVisibilityPropertyName = "DataGridVisibility";

		/// <summary>
		/// The name of the VisibleRowIndices property, kept internal to this assembly; raise change
		/// notices with this string, since a different spelling means listeners never see the
		/// change.
		/// </summary>
		internal const string VisibleRowIndicesPropertyName = "VisibleRowIndices";

		/// <summary>
		/// The name of the IsExpanded property; for use when implementing property
		/// change notifications.
		/// </summary>
		public const string IsExpandedPropertyName = "IsExpanded";

		/// <summary>
		/// The name of the IsHidden property; for use when implementing property
		/// change notifications.
		/// </summary>
		public const string IsHiddenPropertyName = "IsHidden";

		/// <summary>
		/// The names of the group header highlight and visibility properties. Unlike the other
		/// constants these lack the PropertyName suffix, but they serve the same purpose.
		/// </summary>
		internal const string IsGroupHeaderHighlighted = "IsGroupHeaderHighlighted";
		internal const string IsGroupHeaderVisible = "IsGroupHeaderVisible";

		/// <summary>
		/// The name of the ScrolledVerticalOffset property; for use when implementing property
		/// change notifications.
		/// </summary>
		internal const string ScrolledVerticalOffsetPropertyName = "ScrolledVerticalOffset";

		/// <summary>
		/// The name of the ScrolledHorizontalOffset property; for use when implementing property
		/// change notifications.
		/// </summary>
		internal const string ScrolledHorizontalOffsetPropertyName = "ScrolledHorizontalOffset";

		/// <summary>
		/// The names of the Rows, Label and VisibleRowCountLabel properties. Each value must match
		/// its property name exactly for bindings to refresh.
		/// </summary>
		internal const string RowsPropertyName = "Rows";
		internal const string LabelPropertyName = "Label";
		internal const string VisibleRowCountLabelPropertyName = "VisibleRowCountLabel";

	}
}

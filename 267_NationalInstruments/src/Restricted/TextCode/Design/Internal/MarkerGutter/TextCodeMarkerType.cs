namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// Enum containing all available types of markers.
	/// </summary>
	internal enum TextCodeMarkerType
	{
		/// <summary>
		/// Invalid marker.
		/// </summary>
		Nothing,

		/// <summary>
		/// Marker for markers, where the modifications are saved.
		/// </summary>
		ModificationSaved,

		/// <summary>
		/// Marker for unsaved modifications.
		/// </summary>
		Modification,

		/// <summary>
		/// Marker for breakpoints.
		/// </summary>
		Breakpoint,

		/// <summary>
		/// Marker for find result.
		/// </summary>
		Find,

		/// <summary>
		/// Marker for information.
		/// </summary>
		Information,

		/// <summary>
		/// Marker for warnings.
		/// </summary>
		Warning,

		/// <summary>
		/// Marker for errors.
		/// </summary>
		Error
	}
}

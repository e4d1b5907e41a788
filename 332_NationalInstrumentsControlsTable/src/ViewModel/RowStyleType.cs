namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>Enumerates the row styles.</summary>
	public enum RowStyleType
	{
		/// <summary>The default style for a row.</summary>
		Default,

		/// <summary>The style for a row that has not been selected and has no parent.</summary>
		Root,

		/// <summary>The style for a row that has been selected and has no parent.</summary>
		RootSelected,

		/// <summary>The style for a row that has not been selected and has a parent and alternate colors are disabled.</summary>
		ChildWhite,

		/// <summary>The style for a row that has not been selected and has a parent and alternate colors are enabled.</summary>
		ChildBlue,

		/// <summary>The style for a row that has been selected and has a parent.</summary>
		ChildSelected,

		/// <summary>The style for a row drawn with no row style background.</summary>
		None,
	}
}

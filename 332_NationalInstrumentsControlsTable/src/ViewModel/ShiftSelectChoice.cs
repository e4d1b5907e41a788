namespace NationalInstruments.Controls.Tables.ViewModel
{
	/// <summary>Enumerates which limits of the selection should be considered for shift-selection.</summary>
	public enum ShiftSelectChoice
	{
		/// <summary>Do not consider any selection.</summary>
		None,

		/// <summary>Use the first row of the first selection.</summary>
		First,

		/// <summary>Use the last row of the last selection.</summary>
		Last
	}
}

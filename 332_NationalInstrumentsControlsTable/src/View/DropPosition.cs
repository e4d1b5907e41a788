using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>Indicates where a drop will occur for a proposed dragdrop operation.</summary>
	public enum DropPosition
	{
		/// <summary>Drop the data on a row.</summary>
		DropOnRow,

		/// <summary>Drop the data above a row.</summary>
		DropAboveRow,

		/// <summary>Drop the data below a row.</summary>
		DropBelowRow,
	}
}

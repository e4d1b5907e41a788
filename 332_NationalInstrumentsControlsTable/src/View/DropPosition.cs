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

		// The names the newer tables' drop handlers give the same places (309's class member table, 260's and 341's
		// tables): on the row, above it, below it; and after the last row (no row is marked).

		/// <summary>Drop the data on a row, which it replaces or is added to.</summary>
		ReplaceTarget = DropOnRow,

		/// <summary>Drop the data on a row, whose part it becomes.</summary>
		SetPart = DropOnRow,

		/// <summary>Drop the data above a row.</summary>
		Above = DropAboveRow,

		/// <summary>Drop the data below a row.</summary>
		Below = DropBelowRow,

		/// <summary>Drop the data after a row.</summary>
		AddAfterTarget = DropBelowRow,

		/// <summary>Drop the data after the last row.</summary>
		AddAtEnd,
	}
}

using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Restricted.Core;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.Restricted.Controls.Tables.View
{
	/// <summary>Enumerates the virtualization levels of a cell, row, column, or table.</summary>
	public enum VirtualizationStatus
	{
		/// <summary>The cell/row/column is not virtualized.</summary>
		None,

		/// <summary>The cell/row is virtualized.</summary>
		Virtualized,

		/// <summary>The cell/row/column is realized.</summary>
		Realized
	}
}

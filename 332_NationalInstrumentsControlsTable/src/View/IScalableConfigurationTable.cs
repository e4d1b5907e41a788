using NationalInstruments.Controls.Tables.Model;
using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
	public interface IScalableConfigurationTable
	{
		/// <summary>
		/// Opens an editing popup for the given cell and returns it; popups close through
		/// CloseCellPopup.
		/// </summary>
		ICellPopup EditCell(ICell cell);

		bool CellPopupIsOpen { get; }

		/// <summary>
		/// Closes the cell popup.  This is intended for use by popups.
		/// </summary>
		void CloseCellPopup();

		string ReadPopupKeystrokes();

		UIElement PlacementTarget { get; }

		void CalculateScale(out double scaleX, out double scaleY);
	}
}

using System;
using System.Windows.Controls;


namespace NationalInstruments.Controls.Tables.View
{
    public class CellColumnAndFrozenColumnCountToIsFrozenConverter
        : SimpleTwoInputConverter<DataGridColumn, int>
    {
        protected override object Convert(DataGridColumn column, int frozenColumnCount)
        {
            // Columns whose display index is below the frozen count are frozen; with a count of 2,
            // display indices 0 and 1 give true and 2 gives false.
            return column.DisplayIndex < frozenColumnCount;
        }
    }
}

using System.Windows;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Provides data templates for columns.
    /// </summary>
    public interface ITableCellTemplateProvider
    {
        /// <summary> Gets the header template for the specified column. </summary>
        /// <param name="column"> Column to get header template for. </param>
        /// <returns> Data template for specified column's header. </returns>
        DataTemplate GetHeaderTemplate(IDataColumn column);

        /// <summary> Gets the cell template for the specified column. </summary>
        /// <param name="column"> Column to get template for. </param>
        /// <returns> Data template for specified column. </returns>
        DataTemplate GetCellTemplate(IDataColumn column);
    }
}

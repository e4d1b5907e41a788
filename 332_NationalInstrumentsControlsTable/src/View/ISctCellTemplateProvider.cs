using NationalInstruments.Controls.Tables.Model;
using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>Provides data templates for ICell items.</summary>
	public interface ISctCellTemplateProvider
	{
		/// <summary>Gets the header DataTemplate for the specified column.</summary>
		/// <param name="column">The column.</param>
		DataTemplate GetHeaderTemplate(IDataColumn column);

		/// <summary>Gets the cell value DataTemplate for the specified column.</summary>
		/// <param name="column">The column.</param>
		DataTemplate GetCellTemplate(IDataColumn column);
	}
}

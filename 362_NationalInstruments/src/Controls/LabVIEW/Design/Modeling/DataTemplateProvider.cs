using System.Windows;
using System.Windows.Markup;

namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
	/// <summary>
	/// Handles templating for a control that is inside a ListAndTable.
	/// </summary>
	[ContentProperty("DataTemplate")]
	public abstract class DataTemplateProvider
	{
		/// <summary>
		/// Gets or sets the <see cref="System.Windows.DataTemplate"/> for the control.
		/// </summary>
		public DataTemplate DataTemplate { get; set; }
	}
}

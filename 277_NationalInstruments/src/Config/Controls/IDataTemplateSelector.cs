/*
 * Contract for choosing a WPF DataTemplate for an item in its container.
 */
namespace NationalInstruments.Config.Controls
{
	using System.Windows;

	public interface IDataTemplateSelector
	{
		DataTemplate SelectTemplate(object item, DependencyObject container);
	}
}

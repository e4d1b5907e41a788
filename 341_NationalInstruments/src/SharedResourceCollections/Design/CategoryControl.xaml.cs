/*
 * A WPF stack panel that shows or hides itself from the data context's ShowCategory value, and
 * whose create-new button asks a popup-owner data context to open its context popup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SharedResourceCollections.Design
{
  /// <summary>
  /// Interaction logic for CategoryControl.xaml
  /// </summary>
  internal partial class CategoryControl : StackPanel
  {
    public CategoryControl()
    {
      this.InitializeComponent();
      // The binding path is resolved against the DataContext, so true shows the panel and false
      // collapses it.
      Binding binding = new Binding("ShowCategory");
      binding.Converter = (IValueConverter) new BooleanToVisibilityConverter();
      this.SetBinding(UIElement.VisibilityProperty, (BindingBase) binding);
    }

    private void CreateNewButton_Click(object sender, RoutedEventArgs e)
    {
      (this.DataContext as IContextPopupOwner)?.OpenContextPopup();
    }
  }
}

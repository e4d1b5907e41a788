/*
 * Decides whether a column is frozen by comparing its DisplayIndex with the frozen count; index 1
 * with count 2 gives true.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.Controls.Tables.View
{
    internal class CheckBoxTemplateSelector : DataTemplateSelector
    {
        public CheckBoxTemplateSelector(IDataColumn dataColumn)
        {
            _dataColumn = dataColumn;
            // The PropertyChanged trigger writes each toggle to the row at once rather than
            // waiting for focus to leave.
            var binding = new Binding(dataColumn.GetBindableName()) { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged };

            var mainContent = new FrameworkElementFactory(typeof(CheckBox));
            mainContent.SetBinding(ToggleButton.IsCheckedProperty, binding);
            mainContent.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);

            mainContent.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            // Not focusable, so keyboard focus stays on the grid cell rather than the check box.
            mainContent.SetValue(UIElement.FocusableProperty, false);

            _notNullTemplate = new DataTemplate(typeof(TableRowViewModel)) { VisualTree = mainContent };
            _nullTemplate = new DataTemplate(typeof(TableRowViewModel));

        }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var rowItem = item as TableRowViewModel;
            return rowItem != null && rowItem.IsEditable(_dataColumn) ? _notNullTemplate : _nullTemplate;
        }

        private readonly DataTemplate _notNullTemplate;
        private readonly DataTemplate _nullTemplate;

        private readonly IDataColumn _dataColumn;
    }
}

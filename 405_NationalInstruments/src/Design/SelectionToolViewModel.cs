using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The selection tool of a designer: it holds the designer's selection (the view models of the selected visuals).
    /// The visuals of a designer find their tool through the inherited <see cref="SelectionToolProperty"/>.
    /// </summary>
    public class SelectionToolViewModel
    {
        /// <summary>The attached, inherited property that holds the selection tool of a designer's visuals.</summary>
        public static readonly DependencyProperty SelectionToolProperty = DependencyProperty.RegisterAttached(
            "SelectionTool", typeof(SelectionToolViewModel), typeof(SelectionToolViewModel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        private readonly List<IViewModel> _selectedItems = new List<IViewModel>();

        /// <summary>Gets the selected view models, in the order they were selected.</summary>
        public IEnumerable<IViewModel> SelectedItems => _selectedItems;

        /// <summary>Gets the selection tool of a visual, or null when it is in no designer.</summary>
        public static SelectionToolViewModel GetSelectionTool(DependencyObject visual)
        {
            return visual?.GetValue(SelectionToolProperty) as SelectionToolViewModel;
        }

        /// <summary>Sets the selection tool of a visual and its descendants.</summary>
        public static void SetSelectionTool(DependencyObject visual, SelectionToolViewModel tool)
        {
            visual.SetValue(SelectionToolProperty, tool);
        }

        /// <summary>Clears the selection.</summary>
        public void DeselectAll()
        {
            _selectedItems.Clear();
        }

        /// <summary>Adds the view models of visuals to the selection (visuals that show no view model are skipped).</summary>
        public void SelectItems(params PlatformVisual[] visuals)
        {
            foreach (var viewModel in visuals.Select(v => v.AsFrameworkElement?.DataContext).OfType<IViewModel>())
            {
                if (!_selectedItems.Contains(viewModel))
                {
                    _selectedItems.Add(viewModel);
                }
            }
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Design;

// Written new (declared in no part): the palette control of the context palette windows, the plainest working one, from
// its users (DesignerContextPaletteWindow finds three of them in its template by name and hooks the mouse on their
// content; the older ContextPaletteWindow reads their view model).
namespace NationalInstruments.Restricted.Design.ContextPalette
{
    /// <summary>
    /// Shows a <see cref="ContextPaletteControlViewModel"/> (its data context): a button back to the parent
    /// (<see cref="ContextPaletteControlViewModel.GoToParent"/>) and the current item's name above the buttons of the
    /// current item's children in a scroll viewer (<see cref="ContextPaletteContent"/>); a click on a category's button
    /// opens the category (<see cref="ContextPaletteControlViewModel.Navigate"/>). What a leaf's button does is up to the
    /// window the control is in.
    /// </summary>
    public class ContextPaletteControl : ContentControl
    {
        /// <summary>Initializes a new instance of the <see cref="ContextPaletteControl"/> class.</summary>
        public ContextPaletteControl()
        {
            var items = new PaletteGridView();
            items.SetBinding(ItemsControl.ItemsSourceProperty, new Binding(nameof(ContextPaletteControlViewModel.Current) + "." + nameof(IPaletteItemViewModel.Children)));
            ContextPaletteContent = new ScrollViewer
            {
                Content = items,
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled,
            };

            var back = new Button { Content = "<", Margin = new Thickness(1) };
            back.SetBinding(ButtonBase.CommandProperty, new Binding(nameof(ContextPaletteControlViewModel.GoToParent)));
            var title = new TextBlock { Margin = new Thickness(4, 2, 4, 2), VerticalAlignment = VerticalAlignment.Center };
            title.SetBinding(TextBlock.TextProperty, new Binding(nameof(ContextPaletteControlViewModel.Current) + "." + nameof(IPaletteItemViewModel.Name)));
            var header = new DockPanel();
            DockPanel.SetDock(back, Dock.Left);
            header.Children.Add(back);
            header.Children.Add(title);

            var panel = new DockPanel();
            DockPanel.SetDock(header, Dock.Top);
            panel.Children.Add(header);
            panel.Children.Add(ContextPaletteContent);
            Content = panel;

            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnItemClick));
        }

        /// <summary>Gets the view model shown.</summary>
        public ContextPaletteControlViewModel ViewModel => DataContext as ContextPaletteControlViewModel;

        /// <summary>Gets the scroll viewer of the items' buttons.</summary>
        public ScrollViewer ContextPaletteContent { get; }

        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            var item = (e.OriginalSource as FrameworkElement)?.DataContext as IPaletteItemViewModel;
            if (item != null && item.IsBranch && ViewModel != null)
            {
                ViewModel.Navigate.Execute(item);
                e.Handled = true;
            }
        }
    }
}

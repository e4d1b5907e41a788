// Stand-in for Divelements SandRibbon (commercial, not served): a colour picker shows the colours it holds as its
// items, one swatch each, and raises ColorPicked with the colour of the swatch clicked.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public class ColorPicker : ItemsControl
    {
        public ColorPicker()
        {
            var panel = new FrameworkElementFactory(typeof(WrapPanel));
            ItemsPanel = new ItemsPanelTemplate(panel);
        }

        public event EventHandler<ColorEventArgs> ColorPicked;

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return false;
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            var swatch = new Border { Width = 14, Height = 14, Margin = new Thickness(1), BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1) };
            swatch.MouseLeftButtonUp += OnSwatchClicked;
            return swatch;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (item is Color)
            {
                ((Border)element).Background = new SolidColorBrush((Color)item);
            }
        }

        private void OnSwatchClicked(object sender, MouseButtonEventArgs e)
        {
            object item = ItemContainerGenerator.ItemFromContainer((DependencyObject)sender);
            if (item is Color)
            {
                e.Handled = true;
                EventHandler<ColorEventArgs> handler = ColorPicked;
                if (handler != null)
                {
                    handler(this, new ColorEventArgs((Color)item));
                }
            }
        }
    }
}

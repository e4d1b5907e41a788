// Stand-in for the MenuControl library (not served), written from its one caller, the lobby's "open recent" menu
// (105 MenuBarContol): a header with its text and end icon that drops down a column of menu items below it.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace MenuControl
{
    public class MenuBarItem : UserControl
    {
        private readonly TextBlock _text = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
        private readonly Image _endIcon = new Image { Stretch = Stretch.None, Margin = new Thickness(4, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center };
        private readonly StackPanel _items = new StackPanel();
        private readonly Popup _dropDown;

        public MenuBarItem()
        {
            StackPanel header = new StackPanel { Orientation = Orientation.Horizontal, Background = Brushes.Transparent };
            header.Children.Add(_text);
            header.Children.Add(_endIcon);
            _dropDown = new Popup { PlacementTarget = header, Placement = PlacementMode.Bottom, Child = new Border { Background = Brushes.Black, Child = _items } };
            StackPanel root = new StackPanel();
            root.Children.Add(header);
            root.Children.Add(_dropDown);
            Content = root;
        }

        /// <summary>
        /// Raised when the header has taken its text and size.
        /// </summary>
        public event RoutedEventHandler MiddleImageOpened;

        /// <summary>
        /// The arrow at the end of the header.
        /// </summary>
        public ImageSource EndIcon
        {
            get { return _endIcon.Source; }
            set { _endIcon.Source = value; }
        }

        /// <summary>
        /// The width the header needs for its text and icon.
        /// </summary>
        public double TextBlockSize
        {
            get
            {
                _text.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                _endIcon.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                return _text.DesiredSize.Width + _endIcon.DesiredSize.Width;
            }
        }

        public void LoadMenuText(string text)
        {
            _text.Text = text;
            if (MiddleImageOpened != null)
            {
                MiddleImageOpened(this, new RoutedEventArgs());
            }
        }

        public void LoadFontSettings(Style textStyle)
        {
            _text.Style = textStyle;
        }

        public void LoadScaleTransform(ScaleTransform scale)
        {
            _text.RenderTransform = scale;
        }

        /// <summary>
        /// Shows the items in the drop-down, each in the text style and scale given.
        /// </summary>
        public void LoadItems(ObservableCollection<MenuItem> items, Style textStyle, ScaleTransform scale)
        {
            _items.Children.Clear();
            foreach (MenuItem item in items)
            {
                item.Text.Style = textStyle;
                item.Text.RenderTransform = scale;
                _items.Children.Add(item);
            }
            _dropDown.IsOpen = true;
        }

        public void CollapseDropDownWithParent()
        {
            _dropDown.IsOpen = false;
        }
    }
}

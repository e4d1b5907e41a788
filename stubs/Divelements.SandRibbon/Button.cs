// Stand-in for Divelements SandRibbon (commercial, not served): a ribbon button shows its image and text as its size
// asks (small: the small image; medium: the small image beside the text; large: the large image above the text) on a
// plain WPF button, opens its popup when it has one, and raises Activate when clicked.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Divelements.SandRibbon
{
    public enum ButtonSize
    {
        Small,
        Medium,
        Large
    }

    public enum CollapseThreshold
    {
        Never,
        WhenGroupIsMedium,
        WhenGroupIsSmall
    }

    public class Button : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(Button), new PropertyMetadata(string.Empty, OnAppearanceChanged));

        /// <summary>
        /// The size, held as any size enumeration whose members run small, medium, large (the caller's own
        /// size enumeration or <see cref="ButtonSize"/>).
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register(
            "Size", typeof(Enum), typeof(Button), new PropertyMetadata(ButtonSize.Large, OnAppearanceChanged));

        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(
            "IsChecked", typeof(bool), typeof(Button), new PropertyMetadata(false, OnAppearanceChanged));

        public static readonly DependencyProperty LargeImageProperty = DependencyProperty.Register(
            "LargeImage", typeof(ImageSource), typeof(Button), new PropertyMetadata(null, OnAppearanceChanged));

        public static readonly DependencyProperty SmallImageProperty = DependencyProperty.Register(
            "SmallImage", typeof(ImageSource), typeof(Button), new PropertyMetadata(null, OnAppearanceChanged));

        private readonly Image _image = new Image { Stretch = Stretch.None };
        private readonly TextBlock _text = new TextBlock { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        private readonly StackPanel _panel = new StackPanel();

        public Button()
        {
            _panel.Children.Add(_image);
            _panel.Children.Add(_text);
            Content = _panel;
            UpdateAppearance();
        }

        public event EventHandler<ActivateEventArgs> Activate;

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public ImageSource LargeImage
        {
            get { return (ImageSource)GetValue(LargeImageProperty); }
            set { SetValue(LargeImageProperty, value); }
        }

        public ImageSource SmallImage
        {
            get { return (ImageSource)GetValue(SmallImageProperty); }
            set { SetValue(SmallImageProperty, value); }
        }

        public bool IsSplit { get; set; }

        public RibbonPopup Popup { get; set; }

        /// <summary>
        /// CollapseToMedium and CollapseToSmall are only stored in this stub and never change the
        /// button's size, unlike SandRibbon, which draws the button smaller once its group is
        /// reduced to the size its threshold names.
        /// </summary>
        public CollapseThreshold CollapseToMedium { get; set; }

        public CollapseThreshold CollapseToSmall { get; set; }

        protected override void OnClick()
        {
            base.OnClick();
            if (Popup != null)
            {
                Popup.Open(this);
            }
            OnActivate(new ActivateEventArgs());
        }

        protected virtual void OnActivate(ActivateEventArgs e)
        {
            EventHandler<ActivateEventArgs> handler = Activate;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static void OnAppearanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((Button)d).UpdateAppearance();
        }

        private void UpdateAppearance()
        {
            object size = GetValue(SizeProperty);
            int level = size == null ? (int)ButtonSize.Large : Convert.ToInt32(size);
            bool large = level >= (int)ButtonSize.Large;
            _panel.Orientation = large ? Orientation.Vertical : Orientation.Horizontal;
            _image.Source = large ? LargeImage : SmallImage;
            _text.Text = Text;
            _text.Visibility = level <= (int)ButtonSize.Small ? Visibility.Collapsed : Visibility.Visible;
            _text.Margin = large ? new Thickness(0) : new Thickness(3, 0, 0, 0);
            Background = IsChecked ? SystemColors.HighlightBrush : Brushes.Transparent;
        }
    }
}

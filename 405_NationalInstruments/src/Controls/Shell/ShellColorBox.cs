using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A button showing a color; pressing it opens a palette of the named colors, and picking one sets
    /// <see cref="Brush"/> and raises <see cref="BrushChanged"/>.
    /// </summary>
    public class ShellColorBox : ToggleButton
    {
        /// <summary>
        /// Identifies the Brush property.
        /// </summary>
        public static readonly DependencyProperty BrushProperty = DependencyProperty.Register(
            "Brush",
            typeof(Brush),
            typeof(ShellColorBox),
            new FrameworkPropertyMetadata(Brushes.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (sender, e) => ((ShellColorBox)sender).OnBrushChanged()));

        private readonly Border _swatch;
        private readonly Popup _palette;

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellColorBox"/> class.
        /// </summary>
        public ShellColorBox()
        {
            _swatch = new Border { Width = 16, Height = 16, BorderThickness = new Thickness(1), BorderBrush = Brushes.Gray, Background = Brush };
            Content = _swatch;

            var colors = new WrapPanel { Width = 8 * 20, Background = SystemColors.WindowBrush };
            foreach (var color in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(property => (Color)property.GetValue(null)))
            {
                var colorButton = new Button
                {
                    Width = 20,
                    Height = 20,
                    Padding = new Thickness(0),
                    Content = new Border { Width = 14, Height = 14, Background = new SolidColorBrush(color) }
                };
                colorButton.Click += (sender, e) =>
                {
                    Brush = new SolidColorBrush(color);
                    IsChecked = false;
                };
                colors.Children.Add(colorButton);
            }

            _palette = new Popup { Child = colors, PlacementTarget = this, Placement = PlacementMode.Bottom, StaysOpen = false };
            _palette.Closed += (sender, e) => IsChecked = false;
        }

        /// <summary>
        /// Raised when the brush has changed.
        /// </summary>
        public event EventHandler BrushChanged;

        /// <summary>
        /// Gets or sets the brush shown and picked.
        /// </summary>
        public Brush Brush
        {
            get { return (Brush)GetValue(BrushProperty); }
            set { SetValue(BrushProperty, value); }
        }

        /// <summary>
        /// Gets the color of the brush (transparent when the brush is not a solid color).
        /// </summary>
        public Color Color
        {
            get { return (Brush as SolidColorBrush)?.Color ?? Colors.Transparent; }
        }

        /// <inheritdoc />
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            _palette.IsOpen = true;
        }

        /// <inheritdoc />
        protected override void OnUnchecked(RoutedEventArgs e)
        {
            base.OnUnchecked(e);
            _palette.IsOpen = false;
        }

        private void OnBrushChanged()
        {
            _swatch.Background = Brush;
            BrushChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}

// Written new: the tile controls that 341's soft front panel launcher page names (their classes are not in the tree),
// with only the members the page sets.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls.Common
{
    /// <summary>A button that carries an adornment (<see cref="ButtonAdornment"/>).</summary>
    public class AdornedButton : Button
    {
    }

    /// <summary>The adornment of an <see cref="AdornedButton"/>: its icon's name, alignment and margin.</summary>
    public static class ButtonAdornment
    {
        /// <summary>The adornment's icon name.</summary>
        public static readonly DependencyProperty IconProperty = DependencyProperty.RegisterAttached(
            "Icon", typeof(string), typeof(ButtonAdornment));

        /// <summary>The adornment's horizontal alignment.</summary>
        public static readonly DependencyProperty HorizontalAlignmentProperty = DependencyProperty.RegisterAttached(
            "HorizontalAlignment", typeof(HorizontalAlignment), typeof(ButtonAdornment), new PropertyMetadata(HorizontalAlignment.Left));

        /// <summary>The adornment's margin.</summary>
        public static readonly DependencyProperty MarginProperty = DependencyProperty.RegisterAttached(
            "Margin", typeof(Thickness), typeof(ButtonAdornment));

        /// <summary>
        /// The accessors read and write the attached value on any dependency object; GetIcon
        /// returns null when no icon was set, since the property is registered with no metadata.
        /// </summary>
        public static string GetIcon(DependencyObject element) => (string)element.GetValue(IconProperty);

        public static void SetIcon(DependencyObject element, string value) => element.SetValue(IconProperty, value);

        /// <summary>
        /// With no value set, the getter yields Left, the default given in the registration above.
        /// </summary>
        public static HorizontalAlignment GetHorizontalAlignment(DependencyObject element) => (HorizontalAlignment)element.GetValue(HorizontalAlignmentProperty);

        public static void SetHorizontalAlignment(DependencyObject element, HorizontalAlignment value) => element.SetValue(HorizontalAlignmentProperty, value);

        /// <summary>
        /// With no margin set, GetMargin returns a zero Thickness, the default of the value type
        /// when no metadata is given.
        /// </summary>
        public static Thickness GetMargin(DependencyObject element) => (Thickness)element.GetValue(MarginProperty);

        public static void SetMargin(DependencyObject element, Thickness value) => element.SetValue(MarginProperty, value);
    }

    /// <summary>A text drawn over an image: the image fills the control, the text is centered on it when visible.</summary>
    public class TextOnImage : Control
    {
        /// <summary>
        /// Every property here is registered through Register below, so a change to any of them
        /// re-runs OnRender. Provider, Placement and StretchMode are stored only; OnRender reads
        /// none of them.
        /// </summary>
        public static readonly DependencyProperty DisplayTextProperty = Register(nameof(DisplayText), typeof(string), null);
        public static readonly DependencyProperty ImageProperty = Register(nameof(Image), typeof(ImageSource), null);
        public static readonly DependencyProperty ProviderProperty = Register(nameof(Provider), typeof(object), null);
        public static readonly DependencyProperty PlacementProperty = Register(nameof(Placement), typeof(object), null);
        /// <summary>
        /// Text is drawn by default; stretching is off by default, so an image is drawn at its own
        /// size, cut down to the control's size.
        /// </summary>
        public static readonly DependencyProperty IsTextVisibleProperty = Register(nameof(IsTextVisible), typeof(bool), true);
        public static readonly DependencyProperty IsImageStretchEnabledProperty = Register(nameof(IsImageStretchEnabled), typeof(bool), false);
        /// <summary>
        /// Interpolation is set as the control's bitmap scaling mode just before the image is
        /// drawn.
        /// </summary>
        public static readonly DependencyProperty InterpolationProperty = Register(nameof(Interpolation), typeof(BitmapScalingMode), BitmapScalingMode.Unspecified);
        public static readonly DependencyProperty CenterProperty = Register(nameof(Center), typeof(bool), false);
        public static readonly DependencyProperty StretchModeProperty = Register(nameof(StretchMode), typeof(string), null);

        /// <summary>
        /// The wrappers go through GetValue and SetValue, so styles, bindings and the defaults
        /// above apply to them.
        /// </summary>
        public string DisplayText { get => (string)GetValue(DisplayTextProperty); set => SetValue(DisplayTextProperty, value); }

        public ImageSource Image { get => (ImageSource)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }

        public object Provider { get => GetValue(ProviderProperty); set => SetValue(ProviderProperty, value); }

        public object Placement { get => GetValue(PlacementProperty); set => SetValue(PlacementProperty, value); }

        public bool IsTextVisible { get => (bool)GetValue(IsTextVisibleProperty); set => SetValue(IsTextVisibleProperty, value); }

        public bool IsImageStretchEnabled { get => (bool)GetValue(IsImageStretchEnabledProperty); set => SetValue(IsImageStretchEnabledProperty, value); }

        public BitmapScalingMode Interpolation { get => (BitmapScalingMode)GetValue(InterpolationProperty); set => SetValue(InterpolationProperty, value); }

        public bool Center { get => (bool)GetValue(CenterProperty); set => SetValue(CenterProperty, value); }

        public string StretchMode { get => (string)GetValue(StretchModeProperty); set => SetValue(StretchModeProperty, value); }

        /// <summary>Gets whether the text is drawn.</summary>
        protected virtual bool ShowsText => IsTextVisible;

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Drawing uses the rendered size; with zero width or height the image is drawn into an
            // empty rectangle.
            var bounds = new Rect(0, 0, ActualWidth, ActualHeight);
            if (Image != null)
            {
                RenderOptions.SetBitmapScalingMode(this, Interpolation);
                // Without stretching, each side is the smaller of the image's and the control's;
                // for example, a 64×48 image in a 100×40 control is drawn at 64×40.
                var size = IsImageStretchEnabled ? bounds.Size : new Size(System.Math.Min(Image.Width, bounds.Width), System.Math.Min(Image.Height, bounds.Height));
                // The image is centered both ways: for the 64×40 example, its origin is ((100 −
                // 64) / 2, (40 − 40) / 2) = (18, 0).
                drawingContext.DrawImage(Image, new Rect(new Point((bounds.Width - size.Width) / 2, (bounds.Height - size.Height) / 2), size));
            }
            // ShowsText lets a derived control decide what hides the text; null or empty text
            // draws nothing.
            if (ShowsText && !string.IsNullOrEmpty(DisplayText))
            {
                // The text takes the control's font settings and uses black when Foreground is
                // null. It wraps at the width left after the horizontal padding, kept at 1 or
                // more; for example, width 100 with padding 10 on each side gives 80.
                var text = new FormattedText(DisplayText, CultureInfo.CurrentUICulture, FlowDirection, new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), FontSize, Foreground ?? Brushes.Black, 1.0)
                {
                    MaxTextWidth = System.Math.Max(1, bounds.Width - Padding.Left - Padding.Right),
                    TextAlignment = Center ? TextAlignment.Center : TextAlignment.Left,
                };
                // The text starts at the left padding and is centered vertically by its measured
                // height; with Center set, it is centered within the wrap width.
                drawingContext.DrawText(text, new Point(Padding.Left, (bounds.Height - text.Height) / 2));
            }
        }

        /// <summary>
        /// AffectsRender makes each change to a property registered here invalidate the control's
        /// rendering.
        /// </summary>
        private static DependencyProperty Register(string name, System.Type type, object defaultValue)
        {
            return DependencyProperty.Register(name, type, typeof(TextOnImage), new FrameworkPropertyMetadata(defaultValue, FrameworkPropertyMetadataOptions.AffectsRender));
        }
    }

    /// <summary>A tile's text on its image, whose text shows by a visibility.</summary>
    public class TileTextOnImage : TextOnImage
    {
        /// <summary>
        /// This hides the inherited bool property with a Visibility one of the same name,
        /// registered on this type. Only Visible shows the text; Hidden and Collapsed both hide it.
        /// </summary>
        public static new readonly DependencyProperty IsTextVisibleProperty = DependencyProperty.Register(
            nameof(IsTextVisible), typeof(Visibility), typeof(TileTextOnImage), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Code that holds the control as TextOnImage still sets the inherited bool property, which
        /// this type's ShowsText ignores.
        /// </summary>
        public new Visibility IsTextVisible { get => (Visibility)GetValue(IsTextVisibleProperty); set => SetValue(IsTextVisibleProperty, value); }

        /// <inheritdoc />
        protected override bool ShowsText => IsTextVisible == Visibility.Visible;
    }

    /// <summary>A command shown as a tile's button.</summary>
    public class CommandButtonViewModel
    {
        /// <summary>
        /// The values are stored as given, with no checks, so a null command or text is kept.
        /// </summary>
        public CommandButtonViewModel(ICommand command, string displayText, object parameter)
        {
            Command = command;
            DisplayText = displayText;
            Parameter = parameter;
        }

        /// <summary>
        /// The properties are get-only, so a view model stays as it was built.
        /// </summary>
        public ICommand Command { get; }

        public string DisplayText { get; }

        public object Parameter { get; }
    }

    /// <summary>A label that shows its text.</summary>
    public class Label : ContentControl
    {
        /// <summary>
        /// Each change of ContentText is copied into Content. The callback runs only when the value
        /// changes, so a direct change of Content stays until ContentText changes again.
        /// </summary>
        public static readonly DependencyProperty ContentTextProperty = DependencyProperty.Register(
            nameof(ContentText), typeof(string), typeof(Label), new PropertyMetadata(null, (d, e) => ((Label)d).Content = e.NewValue));

        public string ContentText { get => (string)GetValue(ContentTextProperty); set => SetValue(ContentTextProperty, value); }
    }
}

namespace NationalInstruments.Restricted.Controls.ItemsControl
{
    /// <summary>A tile's title: the text and image provider and how the title is laid out.</summary>
    public class TileTextOnImage
    {
        /// <summary>
        /// These are plain properties with no change notification, so a binding sees only the value
        /// present when it reads them.
        /// </summary>
        public object Placement { get; set; }

        public object Provider { get; set; }

        public bool IsTextVisible { get; set; } = true;

        /// <summary>
        /// MaxWidth and MaxHeight default to positive infinity, which leaves the title unbounded.
        /// </summary>
        public double MaxWidth { get; set; } = double.PositiveInfinity;

        public double MaxHeight { get; set; } = double.PositiveInfinity;
    }

    /// <summary>The items control of a tile's commands, with the margin of the tile's title text.</summary>
    public class TileCommandsControl : System.Windows.Controls.ItemsControl
    {
        /// <summary>
        /// The margin is registered without metadata, so it defaults to a zero Thickness.
        /// </summary>
        public static readonly DependencyProperty TileTitleTextMarginProperty = DependencyProperty.Register(
            nameof(TileTitleTextMargin), typeof(Thickness), typeof(TileCommandsControl));

        /// <summary>
        /// The wrapper goes through GetValue and SetValue, so styles and bindings can set the
        /// margin.
        /// </summary>
        public Thickness TileTitleTextMargin { get => (Thickness)GetValue(TileTitleTextMarginProperty); set => SetValue(TileTitleTextMarginProperty, value); }
    }
}

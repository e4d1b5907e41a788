/*
 * Renders each item (a Color or a Brush) into a container built from one of two DataTemplates,
 * chosen by ShowGraduations, and raises ColorPicked with the Fill of whichever shape is clicked.
 * GetContainerForItemOverride loads the template and walks it with AddEventHandlers, which hooks
 * click and hover handlers onto every Shape inside. PrepareContainerForItemOverride then fills the
 * named shapes. In graduated mode it picks a multiplier table from the base color's brightness and
 * fills up to five shade cells through AdjustColor and Limit. Because the click handler reads Fill
 * only when the click happens, it reports whatever brush the preparation step assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// The Event args for the Color Picked event.
    /// </summary>
    public class ColorListEventArgs : EventArgs
    {
        private Brush _color;
        /// <summary>
        /// The color that was picked.
        /// </summary>
        public Brush Color
        {
            get
            {
                return _color;
            }
        }
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="color">Color that is picked</param>
        public ColorListEventArgs(Brush color)
        {
            _color = color;
        }
    }

    /// <summary>
    /// Lists the colors, graduaed colors, or templates.
    /// </summary>
    public class ColorList : ItemsControl
    {
        /// <summary>
        /// Caps the shade loop at five, which matches the five entries in each factor array; index
        /// i of a factor array drives the i-th child of _themeColumn.
        /// </summary>
        private const int MaxColors = 5;

        /// <summary>
        /// Occurs when a brush is picked.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler<ColorListEventArgs> ColorPicked;

        /// <summary>
        /// Called when the user clicks a color.
        /// </summary>
        /// <param name="e">The event args.</param>
        protected virtual void OnColorPicked(ColorListEventArgs e)
        {
            // Raised only from ColorMouseLeftButtonDown; with no subscribers the click is simply
            // dropped.
            if (ColorPicked != null)
            {
                ColorPicked(this, e);
            }
        }

        /// <summary>
        /// Identifies the <see cref="ShowGraduations"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowGraduationsProperty = DependencyProperty.Register(
            "ShowGraduations",
            typeof(bool),
            typeof(ColorList),
            new PropertyMetadata(false));

        /// <summary>
        /// The Display Brushes/Colors in a Grid that has 5 shades above and below each color.
        /// </summary>
        public bool ShowGraduations
        {
            get
            {
                return (bool)GetValue(ShowGraduationsProperty);
            }
            set
            {
                SetValue(ShowGraduationsProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="NoGraduationsTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NoGraduationsTemplateProperty = DependencyProperty.Register(
            "NoGraduationsTemplate",
            typeof(DataTemplate),
            typeof(ColorList),
            null);

        /// <summary>
        /// The template to be display when just plain vanilla colors are picked.
        /// </summary>
        public DataTemplate NoGraduationsTemplate
        {
            get
            {
                return (DataTemplate)GetValue(NoGraduationsTemplateProperty); ;
            }
            set
            {
                SetValue(NoGraduationsTemplateProperty, value);
            }
        }

        /// <summary>
        /// Identifies the <see cref="GraduationsTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GraduationsTemplateProperty = DependencyProperty.Register(
            "GraduationsTemplate",
            typeof(DataTemplate),
            typeof(ColorList),
            null);

        /// <summary>
        /// The Template to be used to display the brush or color, when we want to show graduations or shading.
        /// </summary>
        public DataTemplate GraduationsTemplate
        {
            get
            {
                return (DataTemplate)GetValue(GraduationsTemplateProperty); ;
            }
            set
            {
                SetValue(GraduationsTemplateProperty, value);
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ColorList()
        {
            // Makes the control pick up its default style for the ColorList type rather than
            // inherit one from ItemsControl.
            DefaultStyleKey = typeof(ColorList);
        }

        /// <summary>
        /// To add an event handler for each of the rectangles that make up the color palette.
        /// </summary>
        /// <param name="obj">The element whose shapes receive the handlers.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void AddEventHandlers(DependencyObject obj)
        {
            // the top graduations are stackpanels
            if (obj is Panel)
            {
                // Recursion descends through nested panels and border children until it reaches
                // shapes, so a template may contain only Panel, Border and Shape elements;
                // anything else, such as a TextBlock, throws NotSupportedException.
                foreach (DependencyObject dependObj in(obj as Panel).Children)
                {
                    AddEventHandlers(dependObj);
                }
            }
            else if (obj is Border)
            {
                // A Border with no Child passes null here, which matches no branch and ends in the
                // NotSupportedException below.
                AddEventHandlers((obj as Border).Child);
            }
            else if (obj is Shape)
            { 
                (obj as Shape).MouseLeftButtonDown += ColorMouseLeftButtonDown;
                (obj as Shape).MouseEnter += ColorMouseEnter;
                (obj as Shape).MouseLeave += ColorMouseLeave;
            }
            else
            {
                throw new NotSupportedException("Can only support panels, shapes or borders as children");
            }
        }

        /// <summary>
        /// When the itemscontrol adds a color, create an instance of the control template, and add event handlers
        /// to the shapes inside of it.
        /// </summary>
        /// <returns>A dependency object.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            DependencyObject obj = null;

            // ShowGraduations is read each time a container is created, and both templates default
            // to null, so the template matching the current mode must be set before items are
            // generated.
            if (!ShowGraduations)
            {
                obj = NoGraduationsTemplate.LoadContent();
                AddEventHandlers(obj);
            }
            else
            {
                obj = GraduationsTemplate.LoadContent();
                AddEventHandlers(obj);
            }

            // Handlers are wired before PrepareContainerForItemOverride assigns fills; the click
            // handler reads Fill only at click time, so it still reports the prepared brush.
            return obj;
        }

        private void ColorMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The cast holds because AddEventHandlers attaches these handlers only to Shapes. For
            // a shade cell, the reported brush is the new SolidColorBrush of the adjusted color,
            // not the original item.
            Shape rect = (Shape)sender;
            Brush brush = rect.Fill;
            OnColorPicked(new ColorListEventArgs(brush));
        }

        private void ColorMouseEnter(object sender, MouseEventArgs args)
        {
            Shape rect = (Shape)sender;
            // Hover highlight: a 1-pixel white outline, which ColorMouseLeave undoes.
            rect.StrokeThickness = 1;
            rect.Stroke = new SolidColorBrush(Colors.White);
        }

        private void ColorMouseLeave(object sender, MouseEventArgs args)
        {
            Shape rect = (Shape)sender;
            // The two named rows go back to a light grey (204,204,204) outline and keep the
            // thickness of 1 set on enter; every other shape, such as a shade cell, returns to no
            // visible stroke with zero thickness.
            if (rect.Name == "_themeRow" || rect.Name == "_standardRow")
            {
                rect.Stroke = new SolidColorBrush(Color.FromArgb(255, 204, 204, 204));
            }
            else
            {
                rect.Stroke = new SolidColorBrush(Colors.Transparent);
                rect.StrokeThickness = 0;
            }
        }

        /// <summary>
        /// Prepares the provided container for being observed as part of the ColorList.
        /// </summary>
        /// <param name="element">The container to prepare.</param>
        /// <param name="item">The data item that populates the container.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ColorList", Justification = "TODO")]
        protected override void PrepareContainerForItemOverride(DependencyObject element, Object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // Plain mode fills only the shape named _standardRow. If the template has no such
            // shape, the item is skipped without any type check, so even an unsupported item type
            // raises no exception.
            if (!ShowGraduations)
            {
                Shape rect = (element as FrameworkElement).FindName("_standardRow") as Shape;
                if (rect != null)
                {
                    if (item is Color)
                    {
                        rect.Fill = new SolidColorBrush((Color)item);
                    }
                    else if (item is Brush)
                    {
                        rect.Fill = (Brush)item;
                    }
                    else
                    {
                        throw new NotSupportedException("Can only support colors and brushes in ColorList");
                    }
                }
            }
            else
            {
                Brush brush;
                Color color;

                // Graduated mode needs RGB channels to compute shades, so only a Color or an exact
                // SolidColorBrush is accepted; any other item throws from GetBrushAndColor.
                GetBrushAndColor(item, out brush, out color);

                // A missing _themeRow is tolerated. _themeColumn, however, is used without a null
                // check, so the graduations template must supply a Panel with that name whose
                // first children are Shapes.
                Shape bottom = (element as FrameworkElement).FindName("_themeRow") as Shape;
                if (bottom != null)
                {
                    bottom.Fill = brush;
                }

                // Example: base (128,128,128) has brightness of about 0.503 and takes the
                // mid-range table; factor 1.80 then gives 128 + 127 × 0.8 = 229.6, stored as 229,
                // and factor 0.5 gives 64.
                double[] multipliers = GetMultipliers(Brightness(color));

                Panel panel = (element as FrameworkElement).FindName("_themeColumn") as Panel;
                for (int i = 0; i < MaxColors; i++)
                {
                    if (i < panel.Children.Count)
                    {
                        Shape rect = (Shape)panel.Children[i];
                        Color adjustedColor = new Color();
                        // Each channel is scaled on its own and clamped before the byte cast,
                        // which truncates the fraction; alpha is copied unchanged so shades keep
                        // the base transparency.
                        adjustedColor.R = (byte)Limit(AdjustColor(color.R, multipliers[i]));
                        adjustedColor.G = (byte)Limit(AdjustColor(color.G, multipliers[i]));
                        adjustedColor.B = (byte)Limit(AdjustColor(color.B, multipliers[i]));
                        adjustedColor.A = color.A;
                        rect.Fill = new SolidColorBrush(adjustedColor);
                    }
                }
            }
        }

        private double[] GetMultipliers(double brightness)
        {
            double[] multipliers;

            // Dark bases below 0.25 get only lighter shades, light bases above 0.75 get only
            // darker shades, and mid-range bases get three lighter and two darker. Example: black
            // has brightness 0, so the first factor of 1.50 gives 0 + 255 × 0.5 = 127.5, stored as
            // 127.
            if (brightness < 0.25)
            {
                multipliers = _darkerFactors;
            }
            else if (brightness > 0.75)
            {
                multipliers = _lighterFactors;
            }
            else
            {
                multipliers = _midRangeFactors;
            }
            return multipliers;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ColorList", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "ShowGraduations", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private void GetBrushAndColor(object item, out Brush brush, out Color color)
        {
            if (item is Color)
            {
                brush = new SolidColorBrush((Color)item);
                color = (Color)item;
            }
            else if (item is Brush)
            {
                brush = item as Brush;
                if (brush.GetType() == typeof(SolidColorBrush))
                {
                    color = (brush as SolidColorBrush).Color;
                }
                else
                {
                    throw new NotSupportedException("Can only support colors and solid color brushes in ColorList when ShowGraduations is true");
                }
            }
            else
            {
                throw new NotSupportedException("Can only support colors and brushes in ColorList");
            }
        }

        /// <summary>
        /// _darkerFactors is chosen for dark bases; all its values are above 1, so AdjustColor
        /// moves those channels toward white. _lighterFactors values are all at or below 1 and move
        /// channels toward black.
        /// </summary>
        private double[] _lighterFactors = { .95, .85, .75, .65, .5 };
        private double[] _darkerFactors = { 1.50, 1.35, 1.25, 1.15, 1.05 };
        private double[] _midRangeFactors = { 1.80, 1.60, 1.40, .75, .5 };

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double AdjustColor(double color, double factor)
        {
            // A factor above 1 adds (factor − 1) of the remaining headroom to 255; otherwise the
            // result is color × factor. Example: 200 with 0.75 gives 200 − 50 = 150, and 100 with
            // 1.5 gives 100 + 155 × 0.5 = 177.5. A factor of exactly 1 leaves the value unchanged.
            double result = color;
            if (factor > 1)
            {
                color = 255 - color;
                color = color * (factor - 1);
                result = color + result;
            }
            else
            {
                color = color * (1 - factor);
                result = result - color;
            }
            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double Limit(double value)
        {
            // With the current tables AdjustColor stays within 0..255; the clamp only takes effect
            // for factors above 2 or below 0.
            if (value < 0) return 0;
            if (value > 255) return 255;
            return value;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private double Brightness(Color color)
        {
            // The Euclidean length of the RGB vector is divided by 441, just under sqrt(3) × 255 ≈
            // 441.67. Black therefore gives 0 and white about 1.0015; the byte products are
            // computed as int and cannot overflow.
            return Math.Sqrt((color.R * color.R) + (color.G * color.G) + (color.B * color.B)) / 441;
        }
    }
}

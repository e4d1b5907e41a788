/*
 * ColorList shows its items as color swatches and raises ColorPicked with the background brush of
 * whichever collected button is clicked. For each item, WPF first calls
 * IsItemItsOwnContainerOverride, which switches to graduations mode when the item is a
 * GradientStopCollection. GetContainerForItemOverride then loads a fresh copy of
 * NoGraduationsTemplate or GraduationsTemplate, walks it to collect its ColorButtons and hooks
 * their Click. PrepareContainerForItemOverride then paints named buttons in that copy: one swatch
 * per Color or Brush item, or in graduations mode a base swatch plus shades derived from the
 * item's brightness, or colors taken directly from gradient stops. ColorButtons is shared state
 * that keeps growing across every container built.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.Controls
{
    /// <summary>
    /// A control that lets users pick colors.  You can set ItemsSource to a collection of Colors
    /// to display a list of colors to the user or you can set ShowGraduations to True to have the
    /// control come up with shades of the colors itself from a collection of base colors.
    /// </summary>
    public class ColorList : ItemsControl
    {
        /// <summary>
        /// Number of shade buttons filled in graduations mode; each factor array below holds
        /// exactly this many entries, one per child of _themeColumn.
        /// </summary>
        private const int MaxColors = 5;
        /// <summary>
        /// Used for bright colors: every factor is below 1, so AdjustColor moves each shade toward
        /// black by 5% to 50%.
        /// </summary>
        private readonly double[] _lighterFactors = { .95, .85, .75, .65, .5 };
        /// <summary>
        /// Used for dark colors: every factor is above 1, so AdjustColor moves each shade toward
        /// white by 50% down to 5%.
        /// </summary>
        private readonly double[] _darkerFactors = { 1.5, 1.35, 1.25, 1.15, 1.05 };
        /// <summary>
        /// Used for mid-range colors: the first three factors lighten by 80%, 60% and 40%, and the
        /// last two darken by 25% and 50%.
        /// </summary>
        private readonly double[] _midRangeFactors = { 1.8, 1.6, 1.4, .75, .5 };

        /// <summary>
        /// Identifies the <see cref="ShowGraduations"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowGraduationsProperty = DependencyProperty.Register(
            "ShowGraduations",
            typeof(bool),
            typeof(ColorList),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="NoGraduationsTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NoGraduationsTemplateProperty = DependencyProperty.Register(
                "NoGraduationsTemplate",
                typeof(DataTemplate),
                typeof(ColorList),
                new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="GraduationsTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GraduationsTemplateProperty = DependencyProperty.Register(
                "GraduationsTemplate",
                typeof(DataTemplate),
                typeof(ColorList),
                new PropertyMetadata(null));

        /// <summary>
        /// Populates the collection of color buttons
        /// </summary>
        public void PopulateColorButtons(DependencyObject root)
        {
            // With no root, a new copy of the template for the current mode is loaded and walked,
            // which is what the public overload does when called with null.
            if (root == null)
            {
                if (!ShowGraduations)
                {
                    root = NoGraduationsTemplate.LoadContent();
                }
                else
                {
                    root = GraduationsTemplate.LoadContent();
                }
            }

            // Recursion only descends through Panel children and a Border's single child; any
            // other element type in the template, apart from ColorButton, ends the walk with an
            // exception.
            if (root is Panel panel)
            {
                foreach (DependencyObject child in panel.Children)
                {
                    PopulateColorButtons(child);
                }
            }
            else if (root is Border border)
            {
                if (border.Child != null)
                {
                    PopulateColorButtons(border.Child);
                }
            }
            else if (root is ColorButton colorButton)
            {
                // The Contains check keeps a button from being added twice if the same tree is
                // walked again.
                if (!ColorButtons.Contains(colorButton))
                {
                    ColorButtons.Add(colorButton);
                }
            }
            else
            {
                throw new NotSupportedException("Can only support panels, shapes or borders as children");
            }
        }

        /// <summary>
        /// Gets the collection of color buttons
        /// </summary>
        /// <value>The color list.</value>
        public Collection<ColorButton> ColorButtons { get; } = new Collection<ColorButton>();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorList"/> class.
        /// </summary>
        public ColorList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorList"/> class.
        /// </summary>
        /// <param name="colors">The colors.</param>
        public ColorList(IEnumerable<Color> colors)
            : this()
        {
            // Each Color in the sequence becomes one item, and so one container swatch.
            ItemsSource = colors;
        }

        #endregion Constructor

        #region Override to be a ColorList

        static ColorList()
        {
            // Points the default style key at ColorList so a theme style keyed on this type
            // supplies its template.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(ColorList),
                new FrameworkPropertyMetadata(typeof(ColorList)));
        }

        /// <summary>
        /// Get the property that marks whether we show base colors
        /// or shades of base colors.
        /// </summary>
        public bool ShowGraduations
        {
            get => (bool)GetValue(ShowGraduationsProperty);
            set => SetValue(ShowGraduationsProperty, value);
        }

        /// <summary>
        /// The data template to use when not showing graduations.
        /// </summary>
        public DataTemplate NoGraduationsTemplate
        {
            get => (DataTemplate)GetValue(NoGraduationsTemplateProperty);
            set => SetValue(NoGraduationsTemplateProperty, value);
        }

        /// <summary>
        /// The data template to use when showing graduations.
        /// </summary>
        public DataTemplate GraduationsTemplate
        {
            get => (DataTemplate)GetValue(GraduationsTemplateProperty);
            set => SetValue(GraduationsTemplateProperty, value);
        }

        void AddEventHandlers(DependencyObject root)
        {
            // Detaching first from every button already collected means that after the new buttons
            // are added and all are reattached, each button holds exactly one ColorClick
            // subscription, even though ColorButtons spans every earlier container.
            RemoveEventHandlers();

            PopulateColorButtons(root);

            foreach (ColorButton button in ColorButtons)
            {
                button.Click += ColorClick;
            }
        }

        void RemoveEventHandlers()
        {
            foreach (ColorButton button in ColorButtons)
            {
                button.Click -= ColorClick;
            }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            DependencyObject rv;
            // The mode is read on each call, so items prepared before and after a
            // GradientStopCollection switches the mode can get different templates.
            if (!ShowGraduations)
            {
                rv = NoGraduationsTemplate.LoadContent();
                AddEventHandlers(rv);
            }
            else
            {
                rv = GraduationsTemplate.LoadContent();
                AddEventHandlers(rv);
            }

            return rv;
        }

        /// <summary>
        /// A GradientStopCollection item switches to graduations before its container is created.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Setting the mode here matters because WPF asks this question before calling
            // GetContainerForItemOverride, so that method then loads GraduationsTemplate for this
            // item.
            if (item is GradientStopCollection)
            {
                ShowGraduations = true;
            }

            return base.IsItemItsOwnContainerOverride(item);
        }

        void ColorClick(object sender, EventArgs e)
        {
            // The event carries the clicked button's Background brush, as painted by
            // PrepareContainerForItemOverride, rather than the original item.
            Brush color = ((ColorButton)sender).Background;
            OnColorPicked(new ColorListEventArgs(color));
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            if (item is GradientStopCollection)
            {
                ShowGraduations = true;
                var stop = (GradientStopCollection)item;
                // The first gradient stop colors the base swatch, and each later stop i colors
                // column child i - 1.
                var themeRow = ((FrameworkElement)element).FindName("_themeRow") as Button;
                themeRow.Background = new SolidColorBrush(stop[0].Color);
                var themeColumn = ((FrameworkElement)element).FindName("_themeColumn") as Panel;

                for (int i = 1; i < stop.Count; i++)
                {
                    // Stops beyond the number of column children are dropped. For example, with 3
                    // children and 5 stops, stops 1 to 3 are applied and the loop breaks at i = 4.
                    if (i > themeColumn.Children.Count)
                    {
                        break;
                    }

                    ((Button)themeColumn.Children[i - 1]).Background = new SolidColorBrush(stop[i].Color);
                }

                return;
            }

            base.PrepareContainerForItemOverride(element, item);

            // In plain mode only a button named _standardRow is painted. A Color is wrapped in a
            // new SolidColorBrush, while a Brush is used as given.
            if (!ShowGraduations)
            {
                var button = ((FrameworkElement)element).FindName("_standardRow") as Button;
                if (button != null)
                {
                    if (item is Color color)
                    {
                        button.Background = new SolidColorBrush(color);
                    }
                    else if (item is Brush brush)
                    {
                        button.Background = brush;
                    }
                    else
                    {
                        throw new NotSupportedException("Can only support colors and brushes in ColorList");
                    }
                }
            }
            else
            {
                // Graduations need an actual color value to scale, so this path accepts a Color or
                // a SolidColorBrush but not other brush types.
                GetBrushAndColor(item, out Brush brush, out Color color);

                double brightness = Brightness(color);
                var button = ((FrameworkElement)element).FindName("_themeRow") as Button;
                if (button != null)
                {
                    button.Background = brush;
                }

                double[] multipliers = GetMultipliers(brightness);
                var panel = ((FrameworkElement)element).FindName("_themeColumn") as Panel;
                // Children beyond MaxColors are left untouched, and if there are fewer children,
                // the extra shades are skipped.
                for (int i = 0; i < MaxColors; i++)
                {
                    if (i < panel.Children.Count)
                    {
                        var childButton = (Button)panel.Children[i];
                        // Alpha is kept, and each channel is clamped before the byte cast so an
                        // adjusted value such as 300 becomes 255 instead of wrapping around.
                        var newColor = Color.FromArgb(
                            color.A,
                            (byte)Limit(AdjustColor(color.R, multipliers[i])),
                            (byte)Limit(AdjustColor(color.G, multipliers[i])),
                            (byte)Limit(AdjustColor(color.B, multipliers[i])));
                        childButton.Background = new SolidColorBrush(newColor);
                    }
                }
            }
        }

        double[] GetMultipliers(double brightness)
        {
            double[] rv;
            // A brightness of exactly .25 or .75 falls through to the mid-range factors.
            if (brightness < .25)
            {
                rv = _darkerFactors;
            }
            else if (brightness > .75)
            {
                rv = _lighterFactors;
            }
            else
            {
                rv = _midRangeFactors;
            }

            return rv;
        }

        private static void GetBrushAndColor(object item, out Brush brush, out Color color)
        {
            if (item is Color)
            {
                brush = new SolidColorBrush((Color)item);
                color = (Color)item;
            }
            else if (item is Brush)
            {
                brush = item as SolidColorBrush;
                if (brush != null)
                {
                    color = ((SolidColorBrush)brush).Color;
                }
                else
                {
                    throw new NotSupportedException(
                        "Can only support colors and solid color brushes in ColorList when ShowGraduations is true");
                }
            }
            else
            {
                throw new NotSupportedException("Can only support colors and brushes in ColorList");
            }
        }

        /// <summary>
        /// A factor above 1 moves the channel toward 255 by (factor - 1) of the remaining gap. For
        /// example, 100 with 1.5 gives 100 + 155 * 0.5 = 177.5. A factor of 1 or below removes (1 -
        /// factor) of the value, so 200 with 0.75 gives 200 - 50 = 150, and a factor of exactly 1
        /// leaves it unchanged.
        /// </summary>
        private static double AdjustColor(double color, double factor)
        {
            double rv = color;
            if (factor > 1)
            {
                color = 255 - color;
                color *= factor - 1;
                rv = color + rv;
            }
            else
            {
                color *= 1 - factor;
                rv -= color;
            }

            return rv;
        }

        private static double Limit(double value)
        {
            // Keeps the result within 0 to 255 using MathUtility.Clamp, so the byte casts at the
            // call site stay in range.
            return MathUtility.Clamp(value, 0d, 255d);
        }

        private static double Brightness(Color color)
        {
            // This is the length of the RGB vector scaled toward 0 to 1. Black gives 0, and white
            // gives sqrt(195075) / 441, about 1.0015, so the result can slightly exceed 1.
            return Math.Sqrt((color.R * color.R) + (color.G * color.G) + (color.B * color.B)) / 441;
        }

        #endregion Override to be a ColorList

        #region ColorPicked Event

        /// <summary>
        /// Occurs when [color picked].
        /// </summary>
        public event EventHandler<ColorListEventArgs> ColorPicked;

        /// <summary>
        /// Called when [color picked].
        /// </summary>
        /// <param name="e">The <see cref="ColorListEventArgs"/> instance containing the event data.</param>
        protected virtual void OnColorPicked(ColorListEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, nameof(e)));
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave the call with a null delegate.
            EventHandler<ColorListEventArgs> handler = ColorPicked;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion ColorPicked Event
    }
}

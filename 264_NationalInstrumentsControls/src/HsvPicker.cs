using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a control that can be used to select a color.
    /// </summary>
    [TemplatePart(Name = "PART_ValueTracker", Type = typeof(Border))]
    [TemplatePart(Name = "PART_TextColorInput", Type = typeof(TextColorInput))]
    [TemplatePart(Name = "PART_HueIndicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_SelectionIndicatorShadow", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_SelectionIndicator", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "PART_ColorPreview", Type = typeof(Border))]
    [TemplatePart(Name = "PART_BackgroundBorder", Type = typeof(Border))]
    [TemplatePart(Name = "PART_HueTracker", Type = typeof(Border))]
    public class HsvPicker : ContentControl
    {
        /// <summary>
        /// Identifies the BaseHue dependency property.
        /// </summary>
        /// <value>The identifier for the BaseHue dependency property.</value>
        public static readonly DependencyProperty BaseHueProperty =
            DependencyProperty.Register(nameof(BaseHue), typeof(Color), typeof(HsvPicker),
                new PropertyMetadata(default(Color)));

        /// <summary>
        /// Identifies the Hue dependency property.
        /// </summary>
        /// <value> The identifier for the Hue dependency property.</value>
        public static readonly DependencyProperty HueProperty =
            DependencyProperty.Register(nameof(Hue), typeof(int), typeof(HsvPicker), new PropertyMetadata(0));

        /// <summary>
        /// Identifies the Saturation dependency property.
        /// </summary>
        /// <value>The identifier for the Saturation dependency property.</value>
        public static readonly DependencyProperty SaturationProperty =
            DependencyProperty.Register(nameof(Saturation), typeof(double), typeof(HsvPicker),
                new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the SelectedColor dependency property.
        /// </summary>
        /// <value>The identifier for the SelectedColor dependency property.</value>
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register(nameof(SelectedColor), typeof(Color), typeof(HsvPicker),
                new PropertyMetadata(default(Color), SelectedColorChangedShim));

        /// <summary>
        /// Identifies the Value dependency property.
        /// </summary>
        /// <value> The identifier for the Value dependency property.</value>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(nameof(Value), typeof(double), typeof(HsvPicker), new PropertyMetadata(0.0));

        /// <summary>
        /// One flag is shared by both trackers, so only one drag update runs at a time.
        /// </summary>
        private readonly ScopedFlag _isDragging = new ScopedFlag("Mouse dragging on the trackers.");

        /// <summary>
        /// Initializes static members of the <see cref="HsvPicker"/> class.
        /// </summary>
        static HsvPicker()
        {
            // Directs WPF to the default style, which supplies the PART_ elements.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HsvPicker),
                new FrameworkPropertyMetadata(typeof(HsvPicker)));
        }

        /// <summary>
        /// Occurs when the value of <see cref="SelectedColor"/> changes.
        /// </summary>
        public event EventHandler<EventArgs> SelectedColorChanged;

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes
        /// (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
        /// In simplest terms, this means the method is called just before a UI element displays in an application.
        /// For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The previous part is kept so its handlers can be removed; a reapplied template would
            // otherwise leave handlers on the old element.
            var oldValueTracker = ValueTracker;
            ValueTracker = GetTemplateChild("PART_ValueTracker") as Border;
            InitializeValueTracker(oldValueTracker, ValueTracker);

            TextColorInput = GetTemplateChild("PART_TextColorInput") as TextColorInput;

            HueIndicator = GetTemplateChild("PART_HueIndicator") as FrameworkElement;

            SelectionIndicatorShadow = GetTemplateChild("PART_SelectionIndicatorShadow") as FrameworkElement;

            SelectionIndicator = GetTemplateChild("PART_SelectionIndicator") as FrameworkElement;

            ColorPreview = GetTemplateChild("PART_ColorPreview") as Border;

            BackgroundBorder = GetTemplateChild("PART_BackgroundBorder") as Border;

            // The previous part is kept so its handlers can be removed; a reapplied template would
            // otherwise leave handlers on the old element.
            var oldHueTracker = HueTracker;
            HueTracker = GetTemplateChild("PART_HueTracker") as Border;
            InitializeHueTracker(oldHueTracker, HueTracker);

            InitializeTemplateParts();
        }

        /// <summary>
        /// Raises the SizeChanged event and repositions the indicators for the current selected color.
        /// </summary>
        /// <param name="sizeInfo">Details of the old and new size involved in the change.</param>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            // Indicator positions are fractions of the trackers' render sizes, so they are
            // recomputed after a resize. This also raises SelectedColorChanged.
            OnSelectedColorChanged();
        }

        private void InitializeTemplateParts()
        {
            // If any required part is absent, no bindings are made and the control still keeps its
            // properties.
            if (TextColorInput == null ||
                ColorPreview == null ||
                BackgroundBorder == null ||
                SelectionIndicator == null ||
                SelectionIndicatorShadow == null ||
                ValueTracker == null ||
                HueTracker == null)
            {
                return;
            }

            var selectedBinding = Create.Binding(this, SelectedColorProperty);
            // Two-way, so a color typed into the text input sets SelectedColor and moves the
            // indicators.
            selectedBinding.Mode = BindingMode.TwoWay;
            TextColorInput.SetBinding(TextColorInput.SelectedColorProperty, selectedBinding);

            var hueBinding = Create.Binding(this, SelectedColorProperty);
            var colorPreviewBrush = new SolidColorBrush();
            BindingOperations.SetBinding(colorPreviewBrush, SolidColorBrush.ColorProperty, hueBinding);
            ColorPreview.Background = colorPreviewBrush;

            var baseHueBinding = Create.Binding(this, BaseHueProperty);
            var baseHueBrush = new SolidColorBrush();
            BindingOperations.SetBinding(baseHueBrush, SolidColorBrush.ColorProperty, baseHueBinding);
            BackgroundBorder.Background = baseHueBrush;

            // The shadow follows the indicator's margin, so code only ever positions
            // SelectionIndicator.
            var selectedIndicatorBinding = Create.Binding(SelectionIndicator, MarginProperty);
            SelectionIndicatorShadow.SetBinding(MarginProperty, selectedIndicatorBinding);
        }

        private void InitializeValueTracker(Border oldValueTracker, Border newValueTracker)
        {
            if (oldValueTracker != null)
            {
                oldValueTracker.MouseDown -= ValueTrackerOnMouseDown;
                oldValueTracker.MouseUp -= ValueTrackerOnMouseUp;
                oldValueTracker.MouseMove -= SaturationAndValueTrackerOnMouseMove;
            }
            if (newValueTracker != null)
            {
                newValueTracker.MouseDown += ValueTrackerOnMouseDown;
                newValueTracker.MouseUp += ValueTrackerOnMouseUp;
                newValueTracker.MouseMove += SaturationAndValueTrackerOnMouseMove;
            }
        }

        private void InitializeHueTracker(Border oldHueTracker, Border newHueTracker)
        {
            if (oldHueTracker != null)
            {
                oldHueTracker.MouseDown -= HueTrackerOnMouseDown;
                oldHueTracker.MouseUp -= HueTrackerOnMouseUp;
                oldHueTracker.MouseMove -= HueTrackerOnMouseMove;
            }
            if (newHueTracker != null)
            {
                newHueTracker.MouseDown += HueTrackerOnMouseDown;
                newHueTracker.MouseUp += HueTrackerOnMouseUp;
                newHueTracker.MouseMove += HueTrackerOnMouseMove;
            }
        }

        private void OnSelectedColorChanged()
        {
            OnSelectedColorChanged(EventArgs.Empty);
            // The event is raised first, so listeners hear of every change, drags included. While
            // a drag is in progress the indicators and Saturation/Value were already set from the
            // pointer, so recomputing them from the byte-rounded color is skipped. Otherwise the
            // indicator would jump back to a rounded position.
            if (HueTracker == null || ValueTracker == null || _isDragging.IsSet)
            {
                return;
            }

            var r = SelectedColor.R;
            var g = SelectedColor.G;
            var b = SelectedColor.B;

            var min = Math.Min(r, Math.Min(g, b));
            var max = Math.Max(r, Math.Max(g, b));
            double distance = max - min;

            double saturation;
            if (max == 0)
            {
                saturation = 0;
            }
            else
            {
                // Example: R 200, G 100, B 50 gives distance 150 and saturation 150 / 200 = 0.75.
                saturation = distance / max;
            }

            double hue;
            // Grays, including black, have no defined hue; 0 is used, so the base hue resets to
            // red.
            if (MathUtility.IsExactly(saturation, 0))
            {
                hue = 0;
            }
            else
            {
                if (max == r)
                {
                    // r, g and b are bytes, so g - b is an int and only the division by the double
                    // distance yields a fraction. This branch gives -60..60. Example: R 255, G 0,
                    // B 255 gives 60 * -255 / 255 = -60, which becomes 300 below.
                    hue = 60 * (g - b) / distance;
                }
                else if (max == g)
                {
                    hue = 120 + 60 * ((b - r) / distance);
                }
                else
                {
                    hue = 240 + 60 * ((r - g) / distance);
                }
            }

            if (hue < 0)
            {
                hue += 360;
            }

            // Brightness is the largest channel scaled to 0..1; for example, max 200 gives about
            // 0.784.
            var value = max / (double)255.0;

            // The -4 and -5 offsets shift the indicators so their centers, not their edges, sit on
            // the computed point.
            HueIndicator.Margin = new Thickness(0, hue / 360 * HueTracker.RenderSize.Height - 4, 0, -5);
            SelectionIndicator.Margin = new Thickness(ValueTracker.RenderSize.Width * saturation - 5,
                ValueTracker.RenderSize.Height - ValueTracker.RenderSize.Height * value - 5, 0, 0);
            Saturation = saturation;
            Value = value;
            // Hue is passed as a 0..1 fraction, the range UpdateBaseHue expects. Hue itself is not
            // updated here; only a hue drag assigns it.
            UpdateBaseHue(hue / 360);
        }

        private void UpdateSelectedColor()
        {
            // Blends white toward BaseHue by Saturation, then scales by Value. Alpha is kept from
            // the current color. Example: BaseHue (255,0,0), Saturation 0.5, Value 1 gives R 255,
            // G and B 255 - 127.5 = 127.5, truncated to 127.
            SelectedColor = Color.FromArgb(SelectedColor.A,
                (byte)((255 - (255 - BaseHue.R) * Saturation) * Value),
                (byte)((255 - (255 - BaseHue.G) * Saturation) * Value),
                (byte)((255 - (255 - BaseHue.B) * Saturation) * Value));
        }

        private void UpdateBaseHue(double hue)
        {
            byte r = 0;
            byte g = 0;
            byte b = 0;

            // Splits the 0..1 hue range into six equal sextants and ramps one channel within the
            // sextant that contains the hue. Example: hue 0.25 falls in i = 2, delta = (0.25 -
            // 1/6) / (1/6) = 0.5, giving r = 127, g = 255, b = 0.
            for (int i = 1; i < 7; i++)
            {
                var threshold = i * (1.0 / 6);
                var begin = (i - 1) * (1.0 / 6);

                // Hue 0 lands in the first sextant with delta 0, giving pure red. Hue 1 lands in
                // the sixth with delta 1, which is also pure red. A hue above 1 matches no sextant
                // and leaves r, g and b at 0.
                if (hue <= threshold)
                {
                    var delta = (hue - begin) / (threshold - begin);

                    switch (i)
                    {
                        case 1:
                            r = 255;
                            g = (byte)(255 * delta);
                            break;
                        case 2:
                            r = (byte)(255 * (1 - delta));
                            g = 255;
                            break;
                        case 3:
                            g = 255;
                            b = (byte)(255 * delta);
                            break;
                        case 4:
                            g = (byte)(255 * (1 - delta));
                            b = 255;
                            break;
                        case 5:
                            r = (byte)(255 * (delta));
                            b = 255;
                            break;
                        case 6:
                            r = 255;
                            b = (byte)(255 * (1 - delta));
                            break;
                    }

                    break;
                }
            }

            // BaseHue is always fully opaque; the selected color's alpha is handled separately in
            // UpdateSelectedColor.
            BaseHue = Color.FromArgb(255, r, g, b);
        }

        private void ValueTrackerOnMouseDown(object sender, MouseEventArgs e)
        {
            ((Border)sender).CaptureMouse();
            // Handling the press as a move selects the clicked point even if the mouse never
            // moves.
            SaturationAndValueTrackerOnMouseMove(sender, e);
        }

        private static void ValueTrackerOnMouseUp(object sender, MouseEventArgs e)
        {
            ((Border)sender).ReleaseMouseCapture();
        }

        private void SaturationAndValueTrackerOnMouseMove(object sender, MouseEventArgs e)
        {
            // UpdateSelectedColor sets SelectedColor, which calls back into
            // OnSelectedColorChanged. The flag makes that callback skip repositioning, and it also
            // stops any nested move handling.
            if (_isDragging.IsSet)
            {
                return;
            }

            // Only a tracker that captured the mouse on mouse down reacts, so hovering without
            // pressing changes nothing.
            if (Mouse.Captured != sender)
            {
                return;
            }

            using (_isDragging.SetFlag())
            {
                var border = (Border)sender;
                var point = e.GetPosition(border);
                // Clamping keeps Saturation and Value within 0..1 while the captured pointer is
                // dragged outside the square. Example: X = -12 on a 100-wide square becomes 0, so
                // Saturation is 0.
                point = new Point(Math.Max(0, Math.Min(border.RenderSize.Width, point.X)),
                    Math.Max(0, Math.Min(border.RenderSize.Height, point.Y)));
                SelectionIndicator.Margin = new Thickness(point.X - 5, point.Y - 5, 0, 0);
                Saturation = point.X / border.RenderSize.Width;
                // Y grows downward, so the top edge is full brightness (1) and the bottom edge is
                // 0.
                Value = 1 - point.Y / border.RenderSize.Height;
                UpdateSelectedColor();
            }
        }

        private void HueTrackerOnMouseDown(object sender, MouseEventArgs e)
        {
            ((Border)sender).CaptureMouse();
            // Handling the press as a move selects the clicked hue even if the mouse never moves.
            HueTrackerOnMouseMove(sender, e);
        }

        private static void HueTrackerOnMouseUp(object sender, MouseEventArgs e)
        {
            ((Border)sender).ReleaseMouseCapture();
        }

        private void HueTrackerOnMouseMove(object sender, MouseEventArgs e)
        {
            if (_isDragging.IsSet)
            {
                return;
            }

            if (Mouse.Captured != sender)
            {
                return;
            }

            using (_isDragging.SetFlag())
            {
                var border = (Border)sender;
                var point = e.GetPosition(border);
                // Only Y is clamped, because the hue strip maps vertical position alone.
                point = new Point(point.X, Math.Max(0, Math.Min(border.RenderSize.Height, point.Y)));
                HueIndicator.Margin = new Thickness(0, point.Y - 4, 0, -5);
                var hue = point.Y / border.RenderSize.Height;
                // The int property truncates, so a full-height drag gives 360 and the top gives 0.
                Hue = (int)(hue * 360);
                UpdateBaseHue(hue);
                UpdateSelectedColor();
            }
        }

        //Gets or sets the base hue for the color picker.
        /// <summary>
        /// Gets or sets the base hue used to derive the hue value of the selected color.
        /// </summary>
        /// <value> The  hue used to derive the hue value of the selected color.</value>
        public Color BaseHue
        {
            get { return (Color)GetValue(BaseHueProperty); }
            set { SetValue(BaseHueProperty, value); }
        }

        //Gets or sets the Hue for the color picker.
        /// <summary>
        /// Gets or sets the hue of the selected color.
        /// </summary>
        /// <value>The hue of the selected color.</value>
        public int Hue
        {
            get { return (int)GetValue(HueProperty); }
            set { SetValue(HueProperty, value); }
        }

        //Gets or sets the saturation for the color picker.
        /// <summary>
        /// Gets or sets the saturation of the selected color.
        /// </summary>
        /// <value>The saturation of the selected color.</value>
        public double Saturation
        {
            get { return (double)GetValue(SaturationProperty); }
            set { SetValue(SaturationProperty, value); }
        }

        //Gets or sets the selected color for the color picker.
        /// <summary>
        /// Gets or sets the currently selected color in the HSV picker.
        /// </summary>
        /// <value>The currently selected color in the HSV picker.</value>
        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        //Called whenever the selected color is changed.
        private static void SelectedColorChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((HsvPicker)d).OnSelectedColorChanged();
        }

        //Gets or sets the value for the color picker.
        /// <summary>
        /// Gets or sets the value of the selected color.
        /// </summary>
        /// <value>The value of the selected color.</value>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Raises the <see cref="SelectedColorChanged"/> event.
        /// </summary>
        /// <param name="e">Event data for the event.</param>
        protected virtual void OnSelectedColorChanged(EventArgs e)
        {
            DalneLix.NotNull(e, nameof(e));
            // A local copy ensures the handler list cannot change between the null check and the
            // call.
            var selectedColorChanged = SelectedColorChanged;
            selectedColorChanged?.Invoke(this, e);
        }

        //Gets or sets the Value tracker for the color picker.
        /// <summary>
        /// Gets the value tracker.
        /// </summary>
        /// <value>The value tracker.</value>
        private Border ValueTracker { get; set; }

        //Gets or sets the color text input for the color picker.
        /// <summary>
        /// Gets the color text input.
        /// </summary>
        /// <value>The color text input.</value>
        private TextColorInput TextColorInput { get; set; }

        //Gets or sets the hue indicator for the color picker.
        /// <summary>
        /// Gets the hue indicator.
        /// </summary>
        /// <value>The hue indicator.</value>
        private FrameworkElement HueIndicator { get; set; }

        //Gets or sets the selection indicator shadow for the color picker.
        /// <summary>
        /// Gets the selection indicator shadow.
        /// </summary>
        /// <value>The selection indicator shadow.</value>
        private FrameworkElement SelectionIndicatorShadow { get; set; }

        //Gets or sets the selection indicator for the color picker.
        /// <summary>
        /// Gets the selection indicator.
        /// </summary>
        /// <value>The selection indicator.</value>
        private FrameworkElement SelectionIndicator { get; set; }

        //Gets or sets the color preview for the color picker.
        /// <summary>
        /// Gets the color preview.
        /// </summary>
        /// <value>The color preview.</value>
        private Border ColorPreview { get; set; }

        //Gets or sets the background border for the color tracker.
        /// <summary>
        /// Gets the background border.
        /// </summary>
        /// <value>The background border.</value>
        private Border BackgroundBorder { get; set; }

        //Gets or sets the hue tracker for the color picker.
        /// <summary>
        /// Gets the hue tracker.
        /// </summary>
        /// <value>The hue tracker.</value>
        private Border HueTracker { get; set; }
    }
}

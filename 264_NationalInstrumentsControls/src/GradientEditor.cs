/*
 * Implements a WPF control that edits a gradient brush, keeping the brush, its BrushType (linear
 * or radial), its stops and a linear brush's Angle consistent with each other and with the
 * control's template parts. Angle is kept in screen degrees, where y grows downward and positive
 * angles turn clockwise. Changing Angle moves the linear brush's start and end points. A new brush
 * recomputes Angle from its points, aligns BrushType with the brush and hands the stops editor a
 * copy of its stops, whose edits are copied back. Switching BrushType replaces the brush with one
 * of the other kind that keeps the same stops, and a shared scoped flag keeps these handlers from
 * re-entering one another.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a gradient editor where you can modify the gradient orientation and
    /// the color stops that specify the gradient colors.
    /// </summary>
    [TemplatePart(Name = "PART_GradientStopsEditor", Type = typeof(GradientStopsControl))]
    [TemplatePart(Name = "PART_GradientAngle", Type = typeof(Canvas))]
    [TemplatePart(Name = "PART_Direction", Type = typeof(ComboBoxSelector))]
    [TemplatePart(Name = "PART_GradientPreview", Type = typeof(Border))]
    [TemplatePart(Name = "PART_ReverseGradientButton", Type = typeof(Button))]
    public class GradientEditor : ContentControl
    {
        /// <summary>
        /// Change handlers return early while this is set, and most of them hold it during their
        /// own writes; for example, the Angle written in OnGradientBrushChanged does not make
        /// OnAngleChanged rewrite the points it was just derived from.
        /// </summary>
        private readonly ScopedFlag _updating = new ScopedFlag("Properties are updating.");

        /// <summary>
        /// Points the default style key at this type so the control picks up the GradientEditor
        /// style, which supplies the PART_ template elements.
        /// </summary>
        static GradientEditor()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientEditor),
                new FrameworkPropertyMetadata(typeof(GradientEditor)));
        }

        /// <summary>Identifies the <see cref="Angle"/> dependency property.</summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register("Angle",
            typeof(double), typeof(GradientEditor), new PropertyMetadata(0.0, AngleChangedShim));

        /// <summary>Identifies the <see cref="GradientBrush"/> dependency property.</summary>
        public static readonly DependencyProperty GradientBrushProperty = DependencyProperty.Register(
            "GradientBrush", typeof(GradientBrush), typeof(GradientEditor), new PropertyMetadata(null,
                GradientBrushChangedShim));

        /// <summary>Identifies the <see cref="GradientPreviewHeight"/> dependency property.</summary>
        public static readonly DependencyProperty GradientPreviewHeightProperty = DependencyProperty.Register(
            "GradientPreviewHeight", typeof(double), typeof(GradientEditor), new PropertyMetadata(120.0));

        /// <summary>Identifies the <see cref="GradientPreviewWidth"/> dependency property.</summary>
        public static readonly DependencyProperty GradientPreviewWidthProperty = DependencyProperty.Register(
            "GradientPreviewWidth", typeof(double), typeof(GradientEditor), new PropertyMetadata(264.0));

        /// <summary>Identifies the <see cref="BrushType"/> dependency property.</summary>
        public static readonly DependencyProperty BrushTypeProperty = DependencyProperty.Register("BrushType",
            typeof(BrushType), typeof(GradientEditor),
            new PropertyMetadata(BrushType.LinearGradient, BrushTypeChangedShim),
            DependencyPropertyCallbacks.IsValidEnum<BrushType>);

        /// <summary>
        /// Start and end points of the last linear brush, saved when switching to radial and reused
        /// when switching back; until then they describe a left-to-right horizontal gradient
        /// through the vertical middle.
        /// </summary>
        private Point _lastStartPoint = new Point(0, 0.5);
        private Point _lastEndPoint = new Point(1, 0.5);

        #region Template Parts

        /// <summary>
        /// Gets the gradient stops editor control.
        /// </summary>
        private GradientStopsControl GradientStopsEditor { get; set; }

        /// <summary>
        /// Gets the gradient angle editor control.
        /// </summary>
        private Canvas GradientAngle { get; set; }

        /// <summary>
        /// Gets the direction control.
        /// </summary>
        private ComboBoxSelector Direction { get; set; }

        /// <summary>
        /// Gets the gradient preview control.
        /// </summary>
        private Border GradientPreview { get; set; }

        /// <summary>
        /// Gets the reverse gradient button.
        /// </summary>
        private Button ReverseGradientButton { get; set; }

        #endregion

        /// <summary>
        /// Creates a converter that converts between standard angles and graphical angles.
        /// </summary>
        private class AngleCorrectionConverter : IValueConverter
        {
            /// <summary>
            /// Binding entry point for both directions; culture, parameter and target type are
            /// ignored and the static overloads do the work.
            /// </summary>
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return Convert(value);
            }

            /// <summary>
            /// Converts a graphical angle to a rounded standard angle.
            /// </summary>
            /// <param name="value">The a value.</param>
            /// <returns>A converted angle</returns>
            public static object Convert(object value)
            {
                double angle = (double) value;
                // Negates the screen angle and wraps positive results into 0..360, then rounds to
                // a whole degree: -45 becomes 45, 0 stays 0, and 30 becomes 180 + 180 - 30 = 330,
                // so the selector reads angles counterclockwise.
                return angle <= 0 ? Math.Round(-1*angle) : Math.Round(180 - (180 - angle)*-1);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return ConvertBack(value);
            }

            /// <summary>
            /// Converts a standard angle back to a graphical angle.
            /// </summary>
            /// <param name="value">The a value.</param>
            /// <returns>A converted back angle</returns>
            public static object ConvertBack(object value)
            {
                // A null value maps to 0, the same result as a string that does not parse; a
                // string is parsed with the current culture's number format.
                if (value == null)
                {
                    return 0.0;
                }

                double temp;

                if (value is double)
                {
                    temp = (double) value;
                }
                else if (!double.TryParse((string) value, out temp))
                {
                    return 0.0;
                }
                double val = AngleUtility.ModAngleToBetween0And360(temp);
               // Negates the wrapped standard angle back into screen degrees: 330 gives 360 - 330
               // = 30, undoing Convert(30), 90 gives -90, and 180 itself gives -180.
               return (val > 180 ? 360 : 0) - val;
            }

        }

        /// <summary>
        /// Gets or sets the angle for the gradient brush.
        /// </summary>
        public double Angle
        {
            get { return (double) GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        /// <summary>
        /// Forwards the property change to the instance handler, as the other two Shim callbacks
        /// do.
        /// </summary>
        private static void AngleChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GradientEditor) d).OnAngleChanged();
        }

        /// <summary>
        /// Gets or sets the gradient brush.
        /// </summary>
        public GradientBrush GradientBrush
        {
            get { return (GradientBrush) GetValue(GradientBrushProperty); }
            set { SetValue(GradientBrushProperty, value); }
        }

        private static void GradientBrushChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GradientEditor) d).OnGradientBrushChanged();
        }

        /// <summary>
        /// Gets or sets the height of the gradient preview.
        /// </summary>
        public double GradientPreviewHeight
        {
            get { return (double) GetValue(GradientPreviewHeightProperty); }
            set { SetValue(GradientPreviewHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets the width of the gradient preview.
        /// </summary>
        public double GradientPreviewWidth
        {
            get { return (double) GetValue(GradientPreviewWidthProperty); }
            set { SetValue(GradientPreviewWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the brush type
        /// </summary>
        public BrushType BrushType
        {
            get { return (BrushType) GetValue(BrushTypeProperty); }
            set { SetValue(BrushTypeProperty, value); }
        }

        private static void BrushTypeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((GradientEditor) d).OnBrushTypeChanged();
        }

        /// <summary>
        /// Only a linear brush is updated, and only once the template has supplied the preview and
        /// while the guard is clear.
        /// </summary>
        private void OnAngleChanged()
        {
            //Linear Gradient
            var linearGradient = GradientBrush as LinearGradientBrush;
            if (_updating.IsSet || GradientPreview == null || linearGradient == null)
                return;

            using (_updating.SetFlag())
            {
                // The brush's points are relative to the preview's box, so a screen angle has to
                // be corrected for the box's shape before it becomes relative coordinates.
                double aspectRatio = GradientPreview.ActualHeight / GradientPreview.ActualWidth;
                double angleInDegreesInTransform = Angle;
                // In relative units the slope is tan(angle) multiplied by width over height; on a
                // 264 by 120 preview, 30 degrees gives atan(0.577 / 0.4545), about 51.8 degrees
                // relative.
                double angleInRadians = Math.Atan(Math.Tan(angleInDegreesInTransform * Math.PI / 180) / aspectRatio);
                // Atan only returns -90..90, so angles outside that range are moved a half-turn:
                // on a square preview, 135 gives Atan = -45, which adding pi restores to 135.
                if ((angleInDegreesInTransform < -90) || (angleInDegreesInTransform > 90))
                {
                    angleInRadians += Math.PI;
                }
                // Start and end lie at opposite ends of a diameter of a radius-0.5 circle around
                // (0.5, 0.5): angle 0 gives (0, 0.5) to (1, 0.5), and 90 gives (0.5, 0) to (0.5,
                // 1), top to bottom.
                double startX = 0.5 + (Math.Cos(angleInRadians + Math.PI) * 0.5);
                double startY = 0.5 + (Math.Sin(angleInRadians + Math.PI) * 0.5);
                double endX = 0.5 + (Math.Cos(angleInRadians) * 0.5);
                double endY = 0.5 + (Math.Sin(angleInRadians) * 0.5);

                Point start = new Point(startX, startY);
                Point end = new Point(endX, endY);

                linearGradient.StartPoint = start;
                linearGradient.EndPoint = end;
            }
        }

        /// <summary>
        /// Does nothing until the template has supplied the stops editor.
        /// </summary>
        private void OnGradientBrushChanged()
        {
            if (GradientStopsEditor == null)
            {
                return;
            }

            if (_updating.IsSet)
            {
                return;
            }
            // The guard is held so the BrushType written next does not make OnBrushTypeChanged
            // replace the brush; anything that is not a LinearGradientBrush is treated as radial.
            using (_updating.SetFlag())
            {
                //Setting BrushType won't affect GradientBrush
                SetCurrentValue(BrushTypeProperty,
                    GradientBrush as LinearGradientBrush != null ? BrushType.LinearGradient : BrushType.RadialGradient);

                var linearGradient = GradientBrush as LinearGradientBrush;

                if (linearGradient != null)
                {
                    // The division by 100 applies to both axes and cancels in Atan2; what counts
                    // is that the relative direction is stretched by the preview's width and
                    // height, the inverse of OnAngleChanged's correction when the actual size
                    // matches these properties.
                    double gradientPreviewWidthWithConversion = GradientPreviewWidth / 100;
                    double gradientPreviewHeightWithConversion = GradientPreviewHeight / 100;
                    Point dir =
                        new Point((linearGradient.EndPoint.X - linearGradient.StartPoint.X) *
                                  gradientPreviewWidthWithConversion,
                            (linearGradient.EndPoint.Y - linearGradient.StartPoint.Y) *
                            gradientPreviewHeightWithConversion);
                    // Example: points (0, 0) to (1, 1) on the default 264 by 120 preview give a
                    // direction of (2.64, 1.2) and an Angle of about 24.4 degrees.
                    SetCurrentValue(AngleProperty, Math.Atan2(dir.Y, dir.X)*180/Math.PI);
                }

                // Stops are replaced only when they differ, and the Changed handler moves from the
                // old collection to the new one, so only the collection the editor shows reports
                // edits.
                if (GradientStopsEditor.GradientStops == null ||
                    !GradientStopsEditor.GradientStops.Equals(GradientBrush.GradientStops))
                {
                    if (GradientStopsEditor.GradientStops != null)
                    {
                        GradientStopsEditor.GradientStops.Changed -= OnGradientStopsEditorUpdated;
                    }
                    // The editor works on a clone, so its edits reach the brush only through
                    // OnGradientStopsEditorUpdated.
                    GradientStopsEditor.GradientStops = GradientBrush.GradientStops.CloneCurrentValue();
                    GradientStopsEditor.GradientStops.Changed += OnGradientStopsEditorUpdated;
                }
            }
        }

        private void OnBrushTypeChanged()
        {
            // This is the case when OnGradientBrushChanged aligns BrushType with a new brush, so
            // that alignment never swaps the brush.
            if (_updating.IsSet)
            {
                return;
            }

            // Replacing the brush runs OnGradientBrushChanged, which recomputes Angle when the new
            // brush is linear; when BrushType already matches the brush, neither branch runs.
            var linearGradient = GradientBrush as LinearGradientBrush;
            if (BrushType == BrushType.RadialGradient && linearGradient != null)
            {
                // Saved because a radial brush keeps no start and end points, so switching back to
                // linear can restore this direction.
                _lastStartPoint = linearGradient.StartPoint;
                _lastEndPoint = linearGradient.EndPoint;
                //Transfer linear gradient to radial gradient and keep the same GradientStops
                SetCurrentValue(GradientBrushProperty,
                    new RadialGradientBrush(GradientBrush.GradientStops.CloneCurrentValue()));
            }

            var radialGradient = GradientBrush as RadialGradientBrush;
            if (BrushType == BrushType.LinearGradient && radialGradient != null)
            {
                //Transfer radial gradient to linear gradient and keep the same GradientStops, StartPoint and EndPoint as before
                SetCurrentValue(GradientBrushProperty,
                    new LinearGradientBrush(GradientBrush.GradientStops.CloneCurrentValue(), _lastStartPoint,
                        _lastEndPoint));
            }
        }

        /// <summary>
        /// Runs on any change to the editor's collection and copies it into the brush as a clone,
        /// under the guard so handlers that check it ignore the update.
        /// </summary>
        private void OnGradientStopsEditorUpdated(object sender, EventArgs e)
        {
            if (_updating.IsSet)
            {
                return;
            }
            using (_updating.SetFlag())
            {
                GradientBrush.GradientStops = GradientStopsEditor.GradientStops.CloneCurrentValue();
            }
        }

        /// <summary>
        /// Dragging on the preview sets Angle to the direction from its centre to the cursor, in
        /// screen degrees between -180 and 180; this happens only for linear brushes while the
        /// preview holds mouse capture.
        /// </summary>
        private void GradientPreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (BrushType != BrushType.LinearGradient || Mouse.Captured != sender)
            {
                return;
            }

            var gd = (Border) sender;
            var relativePoint = e.GetPosition(gd);

            Point anchorPoint = new Point(gd.RenderSize.Width/2, gd.RenderSize.Height/2);

            double deltaY = relativePoint.Y - anchorPoint.Y;
            double deltaX = relativePoint.X - anchorPoint.X;

            // Screen y grows downward, so a cursor straight below the centre gives 90, and one up
            // and to the right at equal offsets gives -45.
            double angle = Math.Atan2(deltaY, deltaX)*180/Math.PI;
            SetCurrentValue(AngleProperty, angle);
        }

        private static void GradientPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            ((Border) sender).ReleaseMouseCapture();
        }

        /// <summary>
        /// Capture taken here keeps drag updates coming when the cursor leaves the preview, until
        /// mouse-up releases it.
        /// </summary>
        private static void GradientPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ((Border) sender).CaptureMouse();
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A part that is missing or of another type leaves its property null.
            GradientStopsEditor = GetTemplateChild("PART_GradientStopsEditor") as GradientStopsControl;
            GradientAngle = GetTemplateChild("PART_GradientAngle") as Canvas;
            Direction = GetTemplateChild("PART_Direction") as ComboBoxSelector;
            GradientPreview = GetTemplateChild("PART_GradientPreview") as Border;
            ReverseGradientButton = GetTemplateChild("PART_ReverseGradientButton") as Button;

            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            // Nothing is wired unless all five parts exist, so in a template without any one of
            // them, the selector, preview drag and reverse button do not drive Angle.
            if (GradientStopsEditor == null || Direction == null || GradientPreview == null || GradientAngle == null ||
                ReverseGradientButton == null)
            {
                return;
            }

            // Two-way, so the selector shows Angle as counterclockwise standard degrees through
            // Convert and writes choices back through ConvertBack; picking 90 sets Angle to -90, a
            // gradient running upward.
            var bindingAngle = Create.Binding(this, AngleProperty, new AngleCorrectionConverter(), null, BindingMode.Default);
            bindingAngle.Mode = BindingMode.TwoWay;

            // Preset directions in standard degrees, each labelled with its invariant-culture text
            // such as "45".
            var angles = new[] { 0.0, 30, 45, 60, 90, 120, 135, 150, 180, 210, 225, 240, 270, 315, 300, 330 };
            var selectorInfoItemsSource = angles.Select(item => new SelectorInfo(item.ToString(CultureInfo.InvariantCulture), item));
            Direction.SelectorInfoItemsSource = selectorInfoItemsSource;
            Direction.SetBinding(LVSelector.ValueProperty, bindingAngle);
            var bindingGradientBrush = Create.Binding(this, GradientBrushProperty, null, null, BindingMode.Default);
            // The preview paints with the brush being edited, so point and stop changes appear on
            // it.
            GradientPreview.SetBinding(Border.BackgroundProperty, bindingGradientBrush);
            GradientPreview.MouseDown += GradientPreviewMouseDown;
            GradientPreview.MouseUp += GradientPreviewMouseUp;
            GradientPreview.MouseMove += GradientPreviewMouseMove;

            // The angle indicator rotates by the raw screen Angle, and RotateTransform turns
            // clockwise for positive angles, the same sense as the gradient direction.
            var transform = new RotateTransform();
            var angleBinding = Create.Binding(this, AngleProperty, null, null, BindingMode.Default);
            BindingOperations.SetBinding(transform, RotateTransform.AngleProperty, angleBinding);
            GradientAngle.RenderTransform = transform;

            // Reverses the direction by half a turn, keeping the result within -180..180, so
            // -90 becomes 90 and 120 becomes -60.
            ReverseGradientButton.Click += (sender, e) => Angle = Angle > 0 ? Angle - 180 : Angle + 180;
        }
    }
}

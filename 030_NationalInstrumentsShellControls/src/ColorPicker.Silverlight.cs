/*
 * A color picker that keeps its Color dependency property and an HSVRGBModel, which serves as
 * LayoutRoot's data context, in step in both directions, detaching the model handler while pushing
 * into the model to avoid feedback. Pressing on OperationArea captures the mouse, and each
 * position maps to saturation (x) and value (inverted y) at the model's current hue. With
 * ContinuousUpdate off, only a temporary indicator follows the drag, and the model changes on
 * release. Clicking the color ramp sets ColorRamp.Value from the click height.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A fully featured control for picking colors which shows the current 
    /// color in HSVA and RGBA.
    /// </summary>
    public partial class ColorPicker : UserControl
    {
        /// <summary>
        /// True only between a successful mouse capture and its release; move and release events
        /// are ignored otherwise.
        /// </summary>
        bool _tracking;
        HSVRGBModel _colorModel;
        bool _continuousUpdate;

        /// <summary>
        /// Identifies the <see cref="Color"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty
            = DependencyProperty.Register("Color",
                typeof(Color),
                typeof(ColorPicker),
                new PropertyMetadata(Colors.Black, OnColorChanged));

        /// <summary>
        /// Initializes a new instance of the ColorPicker class.
        /// </summary>
        public ColorPicker()
        {
            InitializeComponent();
            // The model ends up Black, matching the Color property's default, so no sync is needed
            // until Color is set. The handler is attached afterwards, so this assignment does not
            // write back into Color.
            _colorModel = new HSVRGBModel(Color.FromArgb(0xff, 0x00, 0x52, 0xdc));
            _colorModel.Color = Colors.Black;
            _colorModel.PropertyChanged += OnColorModelChanged;
            LayoutRoot.DataContext = _colorModel;
        }

        /// <summary>
        /// Gets or sets <see cref="Color"/> for this control.
        /// </summary>
        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        private static void OnColorChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            ColorPicker cp = (ColorPicker)sender;
            cp.HandleUpdateFromColor();
        }

        /// <summary>
        /// Gets or sets whether the color changes while the user drags an indicator, or if the 
        /// changes only happen on release.
        /// </summary>
        public bool ContinuousUpdate
        {
            get { return _continuousUpdate; }
            set { _continuousUpdate = value; }
        }

        private void HandleUpdateFromColor()
        {
            if (Color != _colorModel.Color)
            {
                // Detaching the handler keeps the model change from calling OnColorModelChanged
                // and reassigning Color; the inequality checks in both directions also stop loops.
                _colorModel.PropertyChanged -= OnColorModelChanged;
                _colorModel.Color = Color;
                _colorModel.PropertyChanged += OnColorModelChanged;
            }
        }

        private void OnColorModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Color" && Color != _colorModel.Color)
            {
                Color = _colorModel.Color;
            }
        }

        private void UpdateDuringDrag(Point pt, bool isDrop)
        {
            double s = OperationArea.GetXPercentFromPoint(pt);
            double v = OperationArea.GetYPercentFromPoint(pt);

            s = s.Pin(0, 1);
            v = v.Pin(0, 1);

            if (ContinuousUpdate || isDrop)
            {
                // The y percentage grows downward, so 1.0 − v puts full brightness at the top.
                // Example: a point at 25% across and 10% down gives S = 0.25 and V = 0.9, with the
                // model's alpha kept.
                HSV hsv = new HSV(_colorModel.Hue, s, 1.0 - v);
                _colorModel.Color = hsv.FromHSV(_colorModel.Alpha);
            }
            else
            {
                // When ContinuousUpdate is off, only the indicator moves and the model is
                // untouched until release.
                PercentCanvas.SetXPercent(TempPositionIndicator, s);
                PercentCanvas.SetYPercent(TempPositionIndicator, v);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private Point GetPositionWorkAround(MouseEventArgs e, FrameworkElement forWho)
        {
            // The position relative to the element (WPF gives it directly).
            return e.GetPosition(forWho);
        }

        private void OnOperateClick(object sender, MouseButtonEventArgs e)
        {
            // If capture fails, no drag starts and _tracking stays false.
            if (OperationArea.CaptureMouse())
            {
                _tracking = true;
                Point pt = GetPositionWorkAround(e, OperationArea);
                UpdateDuringDrag(pt, false);
                if (!ContinuousUpdate)
                {
                    TempPositionIndicator.Visibility = Visibility.Visible;
                }
            }
        }

        private void OnOperateMove(object sender, MouseEventArgs e)
        {
            if (_tracking)
            {
                Point pt = GetPositionWorkAround(e, OperationArea);
                UpdateDuringDrag(pt, false);
            }
        }

        private void OnOperateEnd(object sender, MouseButtonEventArgs e)
        {
            if (_tracking)
            {
                Point pt = GetPositionWorkAround(e, OperationArea);
                // The release position is always committed with isDrop true, whatever
                // ContinuousUpdate is; after that the indicator is hidden and capture released.
                UpdateDuringDrag(pt, true);
                TempPositionIndicator.Visibility = Visibility.Collapsed;
                OperationArea.ReleaseMouseCapture();
                _tracking = false;
            }
        }

        private void OnColorRampClick(object sender, MouseButtonEventArgs e)
        {
            var shape = sender as Rectangle;
            Point pt = GetPositionWorkAround(e, shape);
            Size asz = shape.RenderSize;
            // Y is measured from the top, so height − Y is the distance from the bottom. Example:
            // height 200, click at Y = 50, range 0..360 gives 150 × 360 / 200 = 270.
            var v = ((asz.Height - pt.Y) * (ColorRamp.Maximum - ColorRamp.Minimum)) / asz.Height;
            ColorRamp.Value = v;
        }
    }
}

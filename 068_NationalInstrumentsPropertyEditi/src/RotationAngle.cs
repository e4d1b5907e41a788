using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Input;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Rotation angle displays an interactive control for user to specify angle 
    /// </summary>
    public class RotationAngle : Control
    {
        private bool _mouseDown;
        private Line _lineObj;
        private RotateTransform _rotTrans;
        private ScaleTransform _rotScale;

        #region Dependency Properties

        /// <summary>
        /// Identifies the RotAngle Dependency Property.
        /// </summary>
        public static readonly DependencyProperty RotAngleProperty
            = DependencyProperty.Register(
                "RotAngle", typeof(double), typeof(RotationAngle), new PropertyMetadata(RotAngleChanged));

        /// <summary>
        /// Gets or sets the rotation angle value associated with this control.
        /// </summary>
        /// <value>The RotAngle property is of type double and is a dependency property.</value>
        public double RotAngle
        {
            get => (double)GetValue(RotAngleProperty);
            set => SetValue(RotAngleProperty, value);
        }

        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private static void RotAngleChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // The template may not be applied yet. The angle is still stored and the change event
            // still fires, and OnApplyTemplate copies RotAngle into the transform
            // afterwards.
            if (((RotationAngle)sender)._rotTrans != null)
            {
                ((RotationAngle)sender)._rotTrans.Angle = (double)args.NewValue;
            }

            ((RotationAngle)sender).OnValueChangedEvent(new EventArgs());
        }
        #endregion

        /// <summary>
        /// Occurs when the rotation angle changes.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRE003:EventsHaveProtectedEventRaiserMethods", Justification = "TODO")]
        public event EventHandler ValueChangedEvent;

        /// <summary>
        /// RotationAngle constructor.
        /// </summary>
        public RotationAngle()
            : base()
        {
            DefaultStyleKey = typeof(RotationAngle);

            SizeChanged += OnSizeChanged;
        }

        #region Mouse Event handlers

        /// <summary>
        /// Overrides the <see cref="UIElement.OnMouseLeftButtonDown"/>
        /// method in order to allow you to respond to this event.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (!e.Handled)
            {
                // Drag tracking only starts here, and mouse capture keeps the move events arriving
                // even when the pointer leaves the control.
                _mouseDown = true;

                e.Handled = true;
                Focus();
                CaptureMouse();
            }
        }

        /// <summary>
        /// Overrides the <see cref="UIElement.OnMouseLeftButtonUp"/> 
        /// method in order to allow you to respond to this event.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (!e.Handled)
            {
                e.Handled = true;
                _mouseDown = false;
                ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// Overrides the <see cref="UIElement.OnMouseMove"/>
        /// method in order to allow you to respond to this event.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_mouseDown)
            {
                Point mouseLoc = e.GetPosition(this);
                Size sz = RenderSize;
                // The swapped names are deliberate: y holds the horizontal offset from the center
                // and x the vertical one, so atan(x / y) measures the angle clockwise from the
                // right-hand side.
                double y = mouseLoc.X - sz.Width / 2;
                double x = mouseLoc.Y - sz.Height / 2;

                double calcedAngle;
                // On the vertical center line x / y would divide by zero, so straight up, straight
                // down and the exact center get fixed angles.
                if (y == 0 && x < 0)
                {
                    calcedAngle = 270;
                }
                else if (y == 0 && x > 0)
                {
                    calcedAngle = 90.0;
                }
                else if (y == 0 && x == 0)
                {
                    calcedAngle = 0.0;
                }
                else
                {
                    // Atan only covers -90 to 90 degrees. For example, a drag up and right (y =
                    // 10, x = -10) gives -45, which the step below turns into 315.
                    calcedAngle = 180 / Math.PI * Math.Atan(x / y);

                    // Left-half points fold back into the 90 to 270 range, and right-half points
                    // above the center wrap from negative into the 270 to 360 range.
                    if (y < 0)
                    {
                        calcedAngle += 180;
                    }
                    else if (y > 0 && x < 0)
                    {
                        calcedAngle += 360;
                    }
                }

                // Keeps the reported range at 0 and above, below 360, so 360 and 0 never show up
                // as two different values.
                if (calcedAngle == 360)
                {
                    calcedAngle = 0;
                }

                RotAngle = calcedAngle;
            }
        }
        #endregion

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only explicit sizes are used. With Width or Height left unset (NaN), the line keeps
            // its template coordinates.
            if (_lineObj != null && !Double.IsNaN(Width) && !Double.IsNaN(Height))
            {
                // The line starts at 60% of the width and runs to the right edge at half height,
                // so a 0 angle points right.
                _lineObj.X1 = Width * 0.6;
                _lineObj.X2 = Width;
                _lineObj.Y1 = _lineObj.Y2 = Height / 2.0;

                if(_rotScale != null)
                {
                    // Stretches the rotation vertically so the line follows an ellipse when the
                    // control is not square.
                    _rotScale.ScaleY = Height / Width;
                }
            }
        }

        /// <summary>
        /// Applies the new style to this control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A template without these parts leaves the fields null, and every use checks for
            // that.
            _rotTrans = (RotateTransform)GetTemplateChild("_rotTransform");
            if (_rotTrans != null)
            {
                _rotTrans.Angle = RotAngle;
            }

            _lineObj = (Line)GetTemplateChild("RotLine");
            _rotScale = (ScaleTransform)GetTemplateChild("_rotScale");

            if (_lineObj != null && !Double.IsNaN(Width) && !Double.IsNaN(Height))
            {
                _lineObj.X1 = Width * 0.6;
                _lineObj.X2 = Width;
                _lineObj.Y1 = _lineObj.Y2 = Height / 2.0;

                // Note:  we don't need to set _rotScale.ScaleY here, because OnSizeChanged will get called right after we apply the new style
            }
        }

        /// <summary>
        /// Raises the ValueChangedEvent event.
        /// </summary>
        protected void OnValueChangedEvent(EventArgs e)
        {
            if (ValueChangedEvent != null)
            {
                ValueChangedEvent(this, e);
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// An image that turns around its center, once a second, while <see cref="IsSpinning"/> is set (a busy indicator).
    /// </summary>
    public class SpinningImageControl : Image
    {
        /// <summary>
        /// Identifies the IsSpinning dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSpinningProperty =
            DependencyProperty.Register("IsSpinning", typeof(bool), typeof(SpinningImageControl),
                new PropertyMetadata(false, OnIsSpinningChanged));

        private static readonly Duration TurnDuration = new Duration(TimeSpan.FromSeconds(1));

        /// <summary>
        /// Gets or sets whether the image spins.
        /// </summary>
        public bool IsSpinning
        {
            get => (bool)GetValue(IsSpinningProperty);
            set => SetValue(IsSpinningProperty, value);
        }

        private static void OnIsSpinningChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (SpinningImageControl)d;
            var rotation = control.RenderTransform as RotateTransform;
            if (rotation == null)
            {
                rotation = new RotateTransform();
                control.RenderTransformOrigin = new Point(0.5, 0.5);
                control.RenderTransform = rotation;
            }
            if ((bool)e.NewValue)
            {
                rotation.BeginAnimation(RotateTransform.AngleProperty,
                    new DoubleAnimation(0, 360, TurnDuration) { RepeatBehavior = RepeatBehavior.Forever });
            }
            else
            {
                rotation.BeginAnimation(RotateTransform.AngleProperty, null);
            }
        }
    }
}

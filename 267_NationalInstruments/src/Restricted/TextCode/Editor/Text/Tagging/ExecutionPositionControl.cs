/*
 * A WPF control that exposes a Points dependency property for its template. It is excluded from
 * hit testing, so mouse input passes through to whatever lies beneath it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Editor.Text.Tagging
{
    internal class ExecutionPositionControl : Control
    {
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(nameof(Points), typeof(PointCollection), typeof(ExecutionPositionControl), new PropertyMetadata(new PointCollection()));

        public ExecutionPositionControl()
        {
            // Makes the theme style keyed by this type apply to the control.
            DefaultStyleKey = typeof(ExecutionPositionControl);
            IsHitTestVisible = false;
        }

        public PointCollection Points
        {
            get { return (PointCollection)GetValue(PointsProperty); }

            set { SetValue(PointsProperty, value); }
        }
    }
}

using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// The editor surface for point objects.
    /// </summary>
    public class PointEditor : Control
    {
        /// <summary>
        /// Identifies DependencyProperty <see cref="Point"/>.
        /// </summary>
        public static readonly DependencyProperty PointProperty =
            DependencyProperty.Register("Point", typeof(Point?), typeof(PointEditor),
            new PropertyMetadata(null, (sender, e) =>
            {
                var pointEditor = sender as PointEditor;
                if (pointEditor != null)
                    pointEditor.OnPointValueChanged();
            }));

        /// <summary>
        /// Identifies DependencyProperty <see cref="PointX"/>.
        /// </summary>
        public static readonly DependencyProperty PointXProperty =
            DependencyProperty.Register("PointX", typeof(double?), typeof(PointEditor),
            new PropertyMetadata(null, (sender, e) =>
            {
                var pointEditor = sender as PointEditor;
                if (pointEditor != null)
                    pointEditor.OnPointComponentChanged(e);
            }));

        /// <summary>
        /// Identifies DependencyProperty <see cref="PointY"/>.
        /// </summary>
        public static readonly DependencyProperty PointYProperty =
            DependencyProperty.Register("PointY", typeof(double?), typeof(PointEditor),
            new PropertyMetadata(null, (sender, e) =>
            {
                var pointEditor = sender as PointEditor;
                if (pointEditor != null)
                    pointEditor.OnPointComponentChanged(e);
            }));
        
        /// <summary>
        /// Last X and Y written from Point; a component change that still equals these came from
        /// OnPointValueChanged and must not rebuild Point, or the two callbacks would feed each
        /// other.
        /// </summary>
        double? _xValFromPoint;
        double? _yValFromPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="PointEditor"/> class.
        /// </summary>
        [ContractVerification(false)]
        public PointEditor()
        {
            // Picks up the default style keyed to this type from the theme.
            DefaultStyleKey = typeof(PointEditor);
        }

        /// <summary>
        /// Gets or sets the 2D measurement value.
        /// </summary>
        public Point? Point
        {
            get
            {
                return (Point?)GetValue(PointProperty);
            }
            set
            {
                SetValue(PointProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the X component of the value.
        /// </summary>
        public double? PointX
        {
            get { return (double?)GetValue(PointXProperty); }
            set { SetValue(PointXProperty, value); }
        }

        /// <summary>
        /// Gets or sets the Y component of the value.
        /// </summary>
        public double? PointY
        {
            get { return (double?)GetValue(PointYProperty); }
            set { SetValue(PointYProperty, value); }
        }

        /// <summary>
        /// Called when <see cref="PointX"/> or <see cref="PointY"/> changes.
        /// </summary>
        /// <param name="e">The event data of the changed component.</param>
        [ContractVerification(false)]
        private void OnPointComponentChanged(DependencyPropertyChangedEventArgs e)
        {
            bool xOrYIsChanged = false;

            if (e.Property == PointXProperty)
            {
                // Nullable comparison: null equals null, and null never equals a number, so
                // clearing a field while Point is null is ignored.
                if (_xValFromPoint != (double?)e.NewValue)
                {
                    xOrYIsChanged = true;
                }
            }
            if (e.Property == PointYProperty)
            {
                if (_yValFromPoint != (double?)e.NewValue)
                {
                    xOrYIsChanged = true;
                }
            }

            if (xOrYIsChanged)
            {
                // A null component becomes 0, so clearing only X on (3, 4) gives Point (0, 4),
                // which then writes 0 back into PointX.
                Point = new Point((PointX ?? 0), (PointY ?? 0));
            }
        }

        /// <summary>
        /// Called when <see cref="Point"/> changes.
        /// </summary>
        private void OnPointValueChanged()
        {
            if (Point == null)
            {
                _xValFromPoint = null;
                _yValFromPoint = null;
            }
            else
            {
                _xValFromPoint = Point.Value.X;
                _yValFromPoint = Point.Value.Y;
            }

            // PointX is set before PointY, so while X changes the other field may still differ
            // from its cached value; the cache for both is filled first so neither change is taken
            // as a user edit.
            PointX = _xValFromPoint;
            PointY = _yValFromPoint;
        }
    }
}

/*
 * Keeps a nullable Point and two nullable coordinate properties, PointX and PointY, in step with
 * each other, so the editor can show and edit each coordinate on its own. A change to Point is
 * split into the two coordinates. A change to either coordinate rebuilds Point. Two cached values
 * record the coordinates last taken from Point. They let the coordinate callbacks tell an echo of
 * a Point update from a real edit, which stops the two sides from updating each other in a loop.
 */
using System.Windows;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// PointEditor is used for PointProperty.
    /// Use two textboxes to show the X and Y orientation
    /// </summary>
    public class PointEditor : Control
    {
        /// <summary>
        /// Holds the X last copied from Point, or null when Point is null; it is compared against
        /// new PointX values to detect real edits.
        /// </summary>
        private double? _xValFromPoint;
        private double? _yValFromPoint;

        #region Public Methods
        /// <summary>
        /// PointEditor constructor
        /// </summary>
        public PointEditor()
        {
            DefaultStyleKey = typeof(PointEditor);
        }

        #endregion


        #region  Public Properties
        /// <summary>
        /// Dependency property. Gets or sets the Point.
        /// </summary>
        public Point? Point
        {
            get { return (Point?)GetValue(PointProperty); }
            set { SetValue(PointProperty, value); }
        }

        /// <summary>
        /// Dependency property. Gets or sets the X orientation of the point.
        /// </summary>
        public double? PointX
        {
            get { return (double?)GetValue(PointXProperty); }
            set { SetValue(PointXProperty, value); }
        }

        /// <summary>
        /// Dependency property. Gets or sets the Y orientation of the point.
        /// </summary>
        public double? PointY
        {
            get { return (double?)GetValue(PointYProperty); }
            set { SetValue(PointYProperty, value); }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Rebuilds Point only when the new coordinate differs from the one last taken from Point.
        /// A coordinate assigned by OnPointValueChanged matches the cache and is ignored.
        /// </summary>
        private void OnPointComponentChanged(DependencyPropertyChangedEventArgs e)
        {
            bool isOriChanged = false;

            if (e.Property == PointXProperty)
            {
                // Comparing nullable doubles this way treats null and null as equal, and null and
                // any number as different.
                if (_xValFromPoint != (double?)e.NewValue)
                {
                    isOriChanged = true;
                }
            }
            if (e.Property == PointYProperty)
            {
                if (_yValFromPoint != (double?)e.NewValue)
                {
                    isOriChanged = true;
                }
            }

            if (isOriChanged)
            {
                // A null coordinate becomes 0. For example, if PointX is null and PointY is set to
                // 5, Point becomes (0,5), and that update then sets PointX to 0.
                Point = new Point(PointX ?? 0, PointY ?? 0);
            }
        }

        /// <summary>
        /// Runs on every Point change. It copies the coordinates into the cache and then into
        /// PointX and PointY.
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

            // Both cache fields are set before either property is written, so each coordinate
            // callback compares against fresh values and does not rebuild Point.
            PointX = _xValFromPoint;
            PointY = _yValFromPoint;
        }
        #endregion

        #region Dependency properties
        /// <summary>
        /// Register DependencyProperty for Point
        /// </summary>
        public static readonly DependencyProperty PointProperty = DependencyProperty.Register("Point",
            typeof(Point?),
            typeof(PointEditor),
            new PropertyMetadata(null, new PropertyChangedCallback((sender, e) =>
            {
                if (sender as PointEditor != null)
                {
                    ((PointEditor)sender).OnPointValueChanged();
                }
            })));


        /// <summary>
        /// Register DependencyProperty for PointX
        /// </summary>
        public static readonly DependencyProperty PointXProperty = DependencyProperty.Register("PointX",
            typeof(double?),
            typeof(PointEditor),
            new PropertyMetadata(null, new PropertyChangedCallback((sender, e) =>
            {
                if (sender as PointEditor != null)
                {
                    ((PointEditor)sender).OnPointComponentChanged(e);
                }
            })));


        /// <summary>
        /// Register DependencyProperty for PointY
        /// </summary>
        public static readonly DependencyProperty PointYProperty = DependencyProperty.Register("PointY",
            typeof(double?),
            typeof(PointEditor),
            new PropertyMetadata(null, new PropertyChangedCallback((sender, e) =>
            {
                if (sender as PointEditor != null)
                {
                    ((PointEditor)sender).OnPointComponentChanged(e);
                }
            })));
        #endregion
    }
}

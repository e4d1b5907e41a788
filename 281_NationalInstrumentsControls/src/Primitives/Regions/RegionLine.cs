/*
 * Describes a straight segment between two relative points for the region-shape machinery.
 * GetPoints supplies From as the start and To as the only further point, so the outline stays
 * open. Changing either endpoint tells the base class that the shape's relative size and position
 * may both have moved.
 */
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
namespace NationalInstruments.Controls.Primitives.Regions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class RegionLine : RegionShape
    {
        /// <summary>
        /// The defaults give a horizontal segment from (0, 0) to (1, 0), one relative unit long.
        /// </summary>
        public static readonly DependencyProperty FromProperty = DependencyProperty.Register("From", typeof(Point), typeof(RegionLine), new PropertyMetadata(new Point(0, 0), FromToChanged));
        public static readonly DependencyProperty ToProperty = DependencyProperty.Register("To", typeof(Point), typeof(RegionLine), new PropertyMetadata(new Point(1, 0), FromToChanged));

        static RegionLine()
        {
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RegionLine), new FrameworkPropertyMetadata(typeof(RegionLine)));
        }

        public Point From
        {
            get { return (Point)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        public Point To
        {
            get { return (Point)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Example: From (0.2, 0.3) and To (0.8, 0.3) give a start of (0.2, 0.3) and a one-element
        /// array holding (0.8, 0.3).
        /// </summary>
        protected override void GetPoints(out Point start, out Point[] points)
        {
            start = From;
            points = new[]
            {
                To
            };
        }

        public override string ToString()
        {
            return "RegionLine: From={0}, To={1}".FormatWithCurrentCulture(From, To);
        }

        /// <summary>
        /// Moving one endpoint can change the segment's extent and offset on both axes, so all four
        /// relative settings are flagged together.
        /// </summary>
        private static void FromToChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => LayoutSettingsChanged(d, RegionLayoutSettings.RelativeWidth | RegionLayoutSettings.RelativeHeight | RegionLayoutSettings.RelativeHorizontalPosition | RegionLayoutSettings.RelativeVerticalPosition);
    }
}

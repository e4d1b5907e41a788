/*
 * Describes a rectangle in relative coordinates and hands it to the shared region-shape machinery
 * as an outline. Its position, size and alignment properties reuse RegionPanel's own property
 * identities through AddOwner, so values set in either place are the same properties. GetPoints
 * turns position plus size into four corners that end back at the top-left start. The alignment
 * overrides let the base class read the figure's alignment without knowing its properties.
 */
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
namespace NationalInstruments.Controls.Primitives.Regions
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class RegionFigure : RegionShape
    {
        static RegionFigure()
        {
            // Without this override the element would keep looking up the base type's default
            // style instead of a style keyed to RegionFigure.
            FrameworkContentElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RegionFigure), new FrameworkPropertyMetadata(typeof(RegionFigure)));
        }

        /// <summary>
        /// AddOwner keeps RegionPanel's property identity but gives this owner a default of 1.0 for
        /// width and height, so an unsized figure still covers one relative unit each way.
        /// </summary>
        public static readonly DependencyProperty RelativeWidthProperty = RegionPanel.RelativeWidthProperty.AddOwner(typeof(RegionFigure), new PropertyMetadata(1.0));
        public static readonly DependencyProperty RelativeHeightProperty = RegionPanel.RelativeHeightProperty.AddOwner(typeof(RegionFigure), new PropertyMetadata(1.0));
        /// <summary>
        /// Position and alignment keep RegionPanel's existing metadata, since no new defaults are
        /// passed here.
        /// </summary>
        public static readonly DependencyProperty RelativeHorizontalPositionProperty = RegionPanel.RelativeHorizontalPositionProperty.AddOwner(typeof(RegionFigure));
        public static readonly DependencyProperty RelativeVerticalPositionProperty = RegionPanel.RelativeVerticalPositionProperty.AddOwner(typeof(RegionFigure));
        public static readonly DependencyProperty RelativeHorizontalAlignmentProperty = RegionPanel.RelativeHorizontalAlignmentProperty.AddOwner(typeof(RegionFigure));
        public static readonly DependencyProperty RelativeVerticalAlignmentProperty = RegionPanel.RelativeVerticalAlignmentProperty.AddOwner(typeof(RegionFigure));

        public double RelativeWidth
        {
            get { return (double)GetValue(RelativeWidthProperty); }
            set { SetValue(RelativeWidthProperty, value); }
        }

        public double RelativeHeight
        {
            get { return (double)GetValue(RelativeHeightProperty); }
            set { SetValue(RelativeHeightProperty, value); }
        }

        public double RelativeHorizontalPosition
        {
            get { return (double)GetValue(RelativeHorizontalPositionProperty); }
            set { SetValue(RelativeHorizontalPositionProperty, value); }
        }

        public double RelativeVerticalPosition
        {
            get { return (double)GetValue(RelativeVerticalPositionProperty); }
            set { SetValue(RelativeVerticalPositionProperty, value); }
        }

        public RelativeAlignment RelativeHorizontalAlignment
        {
            get { return (RelativeAlignment)GetValue(RelativeHorizontalAlignmentProperty); }
            set { SetValue(RelativeHorizontalAlignmentProperty, value); }
        }

        public RelativeAlignment RelativeVerticalAlignment
        {
            get { return (RelativeAlignment)GetValue(RelativeVerticalAlignmentProperty); }
            set { SetValue(RelativeVerticalAlignmentProperty, value); }
        }

        /// <summary>
        /// The base class reads alignment only through these two overrides, so they must forward
        /// the figure's own properties.
        /// </summary>
        protected override RelativeAlignment RelativeHorizontalAlignmentValue
        {
            get { return RelativeHorizontalAlignment; }
        }

        protected override RelativeAlignment RelativeVerticalAlignmentValue
        {
            get { return RelativeVerticalAlignment; }
        }

        /// <summary>
        /// Example: a position of (0.25, 0.5) with a size of (0.5, 0.25) gives a start of (0.25,
        /// 0.5), then (0.75, 0.5), (0.75, 0.75), (0.25, 0.75) and finally (0.25, 0.5). Width and
        /// height are added as given, so a negative size puts the far corner left of or above the
        /// start.
        /// </summary>
        protected override void GetPoints(out Point start, out Point[] points)
        {
            double x = RelativeHorizontalPosition;
            double y = RelativeVerticalPosition;
            double x2 = x + RelativeWidth;
            double y2 = y + RelativeHeight;
            start = new Point(x, y);
            // The corners run right, down, then left in screen coordinates, and repeating the
            // start as the last point closes the outline.
            points = new[]
            {
                new Point(x2, y),
                new Point(x2, y2),
                new Point(x, y2),
                start
            };
        }

        public override string ToString()
        {
            // Format index 0 is the list separator, which goes between x and y and between width
            // and height. With a comma separator this prints "RegionFigure: 0.25,0.5, 0.5,0.25".
            return "RegionFigure: {1}{0}{2}{0} {3}{0}{4}".FormatWithCurrentCulture(Internal.ConversionUtility.GetListSeparator(null), RelativeHorizontalPosition, RelativeVerticalPosition, RelativeWidth, RelativeHeight);
        }
    }
}

/*
 * Draws an arc between two angles by reshaping a Path taken from the control template. When the
 * template is applied, the Path is looked up, given the brush and a first update, and size changes
 * are hooked. Size changes set the shared center and radius, and both size and angle changes
 * rebuild the arc geometry. Until the first non-zero size arrives the center stays at the origin,
 * so no arc is drawn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NationalInstruments.Controls
{
    public class WarningArc : Control
    {
        #region Constructors
        public WarningArc()
        {
            // Makes the default style lookup use this type as its key.
            DefaultStyleKey = typeof(WarningArc);
        }
        #endregion

        #region Overridden Methods

        /// <summary>
        /// Called when the control's template is applied. This 
        /// method is called by the parent framework to create the default template's
        /// visual tree. (Typically you do not call this method in code).
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The Path is optional; with no such template part, the brush and angle updates have
            // nothing to act on.
            WarningArcPath = GetTemplateChild("WarningArcPath") as Path;

            if (WarningArcPath != null)
            {
                WarningArcPath.Stroke = ArcBrush;
                UpdateWarningArc();
            }

            // The handler is attached each time a template is applied.
            SizeChanged += WarningArcSizeChanged;
        }

        #endregion

        #region Current Values

        /// <summary>
        /// Angles are in degrees, default 80, measured clockwise on screen from the positive X axis
        /// because WPF's Y axis points down.
        /// </summary>
        public static readonly DependencyProperty MinimumAngleProperty = DependencyProperty.Register(
           "MinimumAngle",
           typeof(double),
           typeof(WarningArc),
           new PropertyMetadata(80.0, OnMinimumAngleChanged));

        public double MinimumAngle
        {
            get { return (double)GetValue(MinimumAngleProperty); }
            set { SetValue(MinimumAngleProperty, value); }

        }
        #endregion

        #region Minimum-Maximum Values

        private static void OnMinimumAngleChanged(object sender,
            DependencyPropertyChangedEventArgs args)
        {
            WarningArc c = (WarningArc)sender;
            c.MinimumAngleChanged();
        }

        internal void MinimumAngleChanged()
        {
            UpdateWarningArc();
        }
        #endregion

        #region Maximum Angle Value

        public static readonly DependencyProperty MaximumAngleProperty = DependencyProperty.Register(
           "MaximumAngle",
           typeof(double),
           typeof(WarningArc),
           new PropertyMetadata(120.0, OnMaximumAngleChanged));

        public double MaximumAngle
        {
            get { return (double)GetValue(MaximumAngleProperty); }
            set { SetValue(MaximumAngleProperty, value); }

        }

        private static void OnMaximumAngleChanged(object sender,
            DependencyPropertyChangedEventArgs args)
        {
            WarningArc c = (WarningArc)sender;
            c.MaximumAngleChanged();
        }

        internal void MaximumAngleChanged()
        {
            UpdateWarningArc();
        }
        #endregion

        #region ArcBrush Value

        /// <summary>
        /// No default brush is registered, so the Path stroke stays null until one is set.
        /// </summary>
        public static readonly DependencyProperty ArcBrushProperty = DependencyProperty.Register(
                        "ArcBrush",
                        typeof(Brush),
                        typeof(WarningArc),
                        new PropertyMetadata(OnArcBrushChanged));

        public Brush ArcBrush
        {
            get
            {
                return (Brush)GetValue(ArcBrushProperty);
            }
            set
            {
                SetValue(ArcBrushProperty, value);
            }

        }

        private static void OnArcBrushChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            WarningArc c = (WarningArc)sender;
            c.ArcBrushChanged();
        }

        /// <summary>
        /// Only copies the brush onto the Path; the geometry is left unchanged.
        /// </summary>
        internal void ArcBrushChanged()
        {
            if (WarningArcPath != null)
            {
                WarningArcPath.Stroke = ArcBrush;
            }
        }
        #endregion

        protected Path WarningArcPath { get; set; }

        private Point _center = new Point();
        private double _radius;

        void WarningArcSizeChanged(object sender, SizeChangedEventArgs args)
        {
            // Zero-size passes are skipped, so the last center and radius remain in effect.
            if (args.NewSize.Width == 0 ||
                args.NewSize.Height == 0)
                return;

            // The radius runs to the middle of the ring's width: for a 200 by 200 control it is
            // 100 - 10 = 90, with the center at (100, 100).
            _radius = args.NewSize.Width/2;
            _radius -= ArcWidth / 2;
            _center.X = args.NewSize.Width/2;
            _center.Y = args.NewSize.Height/2;

            UpdateWarningArc();
        }

        private const double ArcWidth = 20;
        private void UpdateWarningArc()
        {
            if (WarningArcPath == null)
                return;

            // This also blocks drawing before the first size change, when the center is still (0,
            // 0), and for controls of 40 pixels or less in either direction.
            if (_center.X <= ArcWidth
                || _center.Y <= ArcWidth)
                return;

            // Folds angles into [0, 360): -30 % 360 is -30, which becomes 330. Writing back a
            // changed value fires the change callback and re-enters this method once; on that pass
            // the value is already in range, so it does not recurse.
            MinimumAngle = MinimumAngle % 360;

            if (MinimumAngle < 0)
                MinimumAngle += 360;

            MaximumAngle = MaximumAngle % 360;

            if (MaximumAngle < 0)
                MaximumAngle += 360;

            Point p1 = new Point();
            // Degrees become radians through angle / 180 * PI; at 80 degrees with radius 90 and
            // center (100, 100), p1 is about (115.6, 188.6).
            double r0 = MinimumAngle / 180;
            p1.X = _radius * Math.Cos(Math.PI * r0) + _center.X;
            p1.Y = _radius * Math.Sin(Math.PI * r0) + _center.Y;

            Point p2 = new Point();
            double r1 = MaximumAngle / 180;
            p2.X = _radius * Math.Cos(Math.PI * r1) + _center.X;
            p2.Y = _radius * Math.Sin(Math.PI * r1) + _center.Y;

            if (WarningArcPath.Data != null)
            {
                // Data must be a PathGeometry for this cast to succeed.
                PathGeometry path = (PathGeometry)WarningArcPath.Data;

                if (path.Figures != null && path.Figures.Count > 0)
                {
                    PathFigure figure = path.Figures[0];

                    // A new figure is built from the template's first figure; any further figures
                    // or segments are dropped.
                    PathFigure newFigure = new PathFigure();
                    newFigure.StartPoint = p1;
                    newFigure.IsClosed = figure.IsClosed;
                    newFigure.IsFilled = figure.IsFilled;

                    if (figure.Segments != null
                        && figure.Segments.Count > 0
                        && figure.Segments[0] is ArcSegment)
                    {
                        ArcSegment segment = (ArcSegment)figure.Segments[0];

                        ArcSegment newSegment = new ArcSegment();
                        newSegment.Point = p2;

                        // The clockwise span decides the large-arc flag: from 300 to 60 gives -240
                        // + 360 = 120, so a small arc is drawn.
                        double diff = MaximumAngle - MinimumAngle;

                        if (diff < 0)
                            diff += 360;

                        newSegment.IsLargeArc = diff > 180;
                        newSegment.RotationAngle = segment.RotationAngle;

                        double size = ArcWidth / 2;
                        // The ellipse radii use both center coordinates, so in a non-square
                        // control the arc is elliptical even though the end points lie on a circle
                        // of radius _radius.
                        newSegment.Size = new Size((_center.X - size),
                                                    (_center.Y - size));

                        newSegment.SweepDirection = segment.SweepDirection;

                        newFigure.Segments.Add(newSegment);
                    }

                    PathGeometry newPath = new PathGeometry();
                    newPath.Figures = new PathFigureCollection();
                    newPath.Figures.Add(newFigure);
                    // The Path's Data is replaced by the new geometry instead of being edited in
                    // place.
                    WarningArcPath.Data = newPath;
                }
            }

        }
    }
}

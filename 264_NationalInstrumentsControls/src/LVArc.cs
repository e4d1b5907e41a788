/*
 * Wraps a Path as the content of a ContentControl and forwards the control's drawing properties to
 * it. Data, Stroke, Fill and StrokeThickness go through change callbacks, and the dash, cap, join
 * and miter properties go through one-way bindings. The first figure of the PathGeometry in Data
 * is handled as an elliptical arc whose first segment is an ArcSegment. StartPoint and EndPoint
 * mirror the arc's two ends, and in pie mode two line segments, to the centre and back, close it.
 * Setting Data copies the ends out of the geometry and reapplies pie mode. A resize recomputes the
 * radii and moves both ends so they keep their angles on the ellipse.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using Math = System.Math;
using NationalInstruments.Controls.Internal;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The LVArc uses dynamic properties to draw with a Path.
    /// This is the wrapped version of that Path so it can be
    /// dropped into Designer.
    /// </summary>
    public class LVArc : ContentControl
    {
        /// <summary>
        /// Runs on SizeChanged and rescales the arc so the ellipse fills the new bounds minus the
        /// stroke, keeping both ends at the same angle on the ellipse. It edits the geometry in
        /// place and sets StartPoint and EndPoint, whose callbacks move the figure start and the
        /// arc end. In pie mode it also moves the centre line and the closing line.
        /// </summary>
        private void ArcSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // With no geometry there is nothing to rescale, so the size change is ignored. It is
            // not replayed when Data is set later.
            if (Data != null)
            {
                PathGeometry p = (PathGeometry)Data;
                PathFigure f = p.Figures[0];

                if (f.Segments.Count > 0)
                {
                    // The arc's Size holds the ellipse radii. The ellipse is inset by
                    // StrokeThickness / 2 so the stroke stays inside the control, which puts its
                    // centre at (Size.Width + StrokeThickness / 2, Size.Height + StrokeThickness /
                    // 2).
                    ArcSegment a = f.Segments[0] as ArcSegment;

                    // If we set the size, don't resize.
                    if (a.Size.Width == (e.NewSize.Width - StrokeThickness) / 2 &&
                        a.Size.Height == (e.NewSize.Height - StrokeThickness) / 2)
                        return;

                    // Process our incoming desires...
                    double newWidth = e.NewSize.Width;
                    double newHeight = e.NewSize.Height;

                    // Can't be smaller than line...
                    if (newWidth < StrokeThickness + 1)
                        newWidth = StrokeThickness + 1;
                    // After clamping, each radius is at least (StrokeThickness + 1 -
                    // StrokeThickness) / 2 = 0.5, so the angle step of a later resize does not
                    // divide by a zero radius. For example, with StrokeThickness 2 a requested
                    // width of 1 becomes 3, giving a radius of 0.5.
                    if (newHeight < StrokeThickness + 1)
                        newHeight = StrokeThickness + 1;

                    // Determine our angular changes...
                    double oldStart = Math.Atan2(
                                       (StartPoint.Y - a.Size.Height - StrokeThickness / 2)
                                        / a.Size.Height,
                                       (StartPoint.X - a.Size.Width - StrokeThickness / 2)
                                        / a.Size.Width);
                    // Both angles are computed from the old radii, before Size is replaced. Each
                    // point is shifted by the centre and divided by the radii, so Atan2 gives its
                    // parametric angle on the ellipse rather than its plain polar angle. With
                    // StrokeThickness 2 and radii 49, the centre is (50, 50), and a start point at
                    // (99, 50) gives Atan2(0, 1) = 0.
                    double oldEnd = Math.Atan2(
                                       (EndPoint.Y - a.Size.Height - StrokeThickness / 2)
                                        / a.Size.Height,
                                       (EndPoint.X - a.Size.Width - StrokeThickness / 2)
                                        / a.Size.Width);

                    // Calculate new sizes...

                    a.Size = new System.Windows.Size((newWidth - StrokeThickness) / 2, (newHeight - StrokeThickness) / 2);
                    // Each end is placed at the same parametric angle on the resized ellipse.
                    // Continuing the example, resizing to 200 by 200 gives radii 99 and centre
                    // (100, 100), so the start at angle 0 moves to (199, 100). Setting StartPoint
                    // runs OnStartPointChanged, which writes the figure's start point.
                    StartPoint = new Point(a.Size.Width + StrokeThickness / 2 + a.Size.Width * Math.Cos(oldStart), a.Size.Height + StrokeThickness / 2 + a.Size.Height * Math.Sin(oldStart));
                    // Setting EndPoint runs OnEndPointChanged, which writes the arc segment's end
                    // point.
                    EndPoint = new Point(a.Size.Width + StrokeThickness / 2 + a.Size.Width * Math.Cos(oldEnd), a.Size.Height + StrokeThickness / 2 + a.Size.Height * Math.Sin(oldEnd));

                    // More than one segment means the pie layout built by OnCompletePieChanged.
                    // Segment 1 goes to the centre, taken from the clamped size, and segment 2
                    // returns to the new start point.
                    if (f.Segments.Count > 1)
                    {
                        ((LineSegment)f.Segments[1]).Point =
                            new Point(newWidth / 2, newHeight / 2);
                        ((LineSegment)f.Segments[2]).Point = StartPoint;
                    }
                }
            }
        }



        /// <summary>
        /// Copies the ends out of the geometry into StartPoint and EndPoint, so the properties
        /// follow the geometry; any StartPoint or EndPoint set earlier is replaced. Their change
        /// callbacks then write the same values back into the figure.
        /// </summary>
        private void SetArcPoint()
        {
            if (Data != null && ((PathGeometry)Data).Figures.Count > 0)
            {
                PathGeometry p = (PathGeometry)Data;
                PathFigure f = p.Figures[0];

                // The figure's start point is where the arc begins. In pie mode it is also where
                // segment 2 must end, which OnStartPointChanged keeps true.
                StartPoint = f.StartPoint;

                if (f.Segments.Count > 0)
                {
                    ArcSegment a = f.Segments[0] as ArcSegment;
                    EndPoint = a.Point;
                }
            }
        }

        #region StrokeThickness
        /// <summary>
        /// Gets or sets the thickness of the shape border.
        /// </summary>
        /// <value>The width of the stroke.</value>
        [Category("Appearance")]
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(LVArc), new PropertyMetadata(1.0, (sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnStrokeThicknessChanged(e);
                }
            }));

        /// <summary>
        /// Copies the new thickness to the wrapped Path only. The arc radii and ends, which depend
        /// on StrokeThickness through the inset, are not recomputed here; ArcSizeChanged recomputes
        /// them on a later size change.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "e", Justification = "Will be used later")]
        private void OnStrokeThicknessChanged(DependencyPropertyChangedEventArgs e)
        {
            (Content as Path).StrokeThickness = StrokeThickness;
        }

        #endregion

        #region StartPoint
        /// <summary>
        /// Gets or sets the start point of the arc.
        /// </summary>
        [Category("Layout")]
        public Point StartPoint
        {
            get { return (Point)GetValue(StartPointProperty); }
            set { SetValue(StartPointProperty, value); }
        }
        /// <summary>
        /// In pie mode segment 2 keeps its own copy of the start point, which is refreshed here as
        /// well.
        /// </summary>
        private void OnStartPointChanged()
        {
            // Without geometry the new value stays only in the property. Once Data is set,
            // SetArcPoint replaces it with the geometry's own start point.
            if (Data != null)
            {
                PathGeometry p = (PathGeometry)Data;
                PathFigure f = p.Figures[0];

                // Moving the figure start moves where the arc begins. The ArcSegment's Size and
                // flags are left as they are, so the arc is redrawn between the new start and the
                // current end with the same radii.
                f.StartPoint = StartPoint;
                if (CompletePie && f.Segments.Count > 2)
                {
                    ((LineSegment)f.Segments[2]).Point = StartPoint;
                }
            }
        }

        /// <summary>
        /// Identifies the <see cref="StartPoint"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartPointProperty =
            DependencyProperty.Register("StartPoint", typeof(Point), typeof(LVArc), new PropertyMetadata((sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnStartPointChanged();
                }
            }));
        #endregion

        #region EndPoint
        /// <summary>
        /// Gets or sets the end point of the arc.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "EndPoint", Justification = "EndPoint is correct naming for intention")]
        [Category("Layout")]
        public Point EndPoint
        {
            get { return (Point)GetValue(EndPointProperty); }
            set { SetValue(EndPointProperty, value); }
        }
        /// <summary>
        /// Writes EndPoint into the first segment's Point, which is the end of the arc. The
        /// pie-mode line segments start from wherever the arc ends and do not store the end point,
        /// so nothing else needs updating.
        /// </summary>
        private void OnEndPointChanged()
        {
            if (Data != null)
            {
                PathGeometry p = (PathGeometry)Data;

                if (p.Figures.Count > 0)
                {
                    PathFigure f = p.Figures[0];

                    if (f.Segments.Count > 0)
                    {
                        ArcSegment a = f.Segments[0] as ArcSegment;
                        a.Point = EndPoint;
                    }
                }
            }
        }

        /// <summary>
        /// Identifies the <see cref="EndPoint"/> dependency property.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "EndPoint", Justification = "EndPoint is correct naming for intention")]
        public static readonly DependencyProperty EndPointProperty =
            DependencyProperty.Register("EndPoint", typeof(Point), typeof(LVArc), new PropertyMetadata((sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnEndPointChanged();
                }
            }));
        #endregion

        #region Data
        /// <summary>
        /// Gets or sets an object used to draw a shape.
        /// </summary>
        [Category("Layout")]
        public Geometry Data
        {
            get { return (Geometry)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        /// <summary>
        /// Hands the new geometry to the Path, pulls StartPoint and EndPoint out of it, then
        /// applies the current CompletePie setting to it. The Path is given the same Geometry
        /// object, so segment edits made in place here change what it draws.
        /// </summary>
        private void OnDataChanged()
        {
            (Content as Path).Data = Data;
            SetArcPoint();
            // Runs even when CompletePie has not changed. A new geometry gets pie segments added
            // when CompletePie is true, and its segments past the arc removed when CompletePie is
            // false and it has more than two segments.
            OnCompletePieChanged();
        }

        /// <summary>
        /// Identifies the <see cref="Data"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(Geometry), typeof(LVArc), new PropertyMetadata((sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnDataChanged();
                }
            }));
        #endregion

        #region Stroke
        /// <summary>
        /// Gets or sets a brush that describes the border color of a shape.
        /// </summary>
        [Category("Appearance")]
        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }
        private void OnStrokeChanged()
        {
            (Content as Path).Stroke = Stroke;
        }

        /// <summary>
        /// Identifies the <see cref="Stroke"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(LVArc), new PropertyMetadata((sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnStrokeChanged();
                }
            }));
        #endregion

        #region Fill
        /// <summary>
        /// Gets or sets a brush that specifies how the shape's interior is painted.
        /// </summary>
        [Category("Appearance")]
        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }
        private void OnFillChanged()
        {
            (Content as Path).Fill = Fill;
        }

        /// <summary>
        /// Identifies the <see cref="Fill"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(LVArc), new PropertyMetadata((sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnFillChanged();
                }
            }));
        #endregion

        #region CompletePie
        /// <summary>
        /// Gets or sets whether the drawn figure is closed like a pie.
        /// </summary>
        [Category("Appearance")]
        public bool CompletePie
        {
            get { return (bool)GetValue(CompletePieProperty); }
            set { SetValue(CompletePieProperty, value); }
        }
        /// <summary>
        /// Rebuilds the segments after the arc in the first figure. In pie mode the figure becomes
        /// the arc, a line to the centre and a line back to the start; otherwise those two lines
        /// are removed and the arc remains. ArcSizeChanged and OnStartPointChanged rely on the
        /// centre line at index 1 and the closing line at index 2.
        /// </summary>
        private void OnCompletePieChanged()
        {
            PathGeometry g = (PathGeometry)Data;
            // A null Data leaves nothing to rebuild. The setting is applied later, because
            // OnDataChanged calls this method when Data is set.
            if (g == null)
            {
                return;
            }
            PathFigureCollection collection = g.Figures;
            // FirstOrDefault returns null for a geometry with no figures, which ends the method.
            PathFigure pathFigure = collection.FirstOrDefault();
            if (pathFigure == null)
            {
                return;
            }

            if (CompletePie)
            {
                // Close the pie
                if (pathFigure.Segments.Count > 2)
                {
                    // Index 2 is removed before index 1 so that index 1 still names the centre
                    // line when it is removed. Clearing the old pie segments first means that
                    // turning pie mode on again, or setting new Data while it is on, does not add
                    // a second pair.
                    pathFigure.Segments.RemoveAt(2);
                }
                if (pathFigure.Segments.Count > 1)
                {
                    pathFigure.Segments.RemoveAt(1);
                }

                // For example, with Width unset (NaN), ActualWidth 120 and Height 80, the centre
                // is (60, 40). Before the first layout ActualWidth and ActualHeight are 0, which
                // gives (0, 0) until ArcSizeChanged moves this point when it rescales the arc.
                LineSegment segment1 = new LineSegment();
                // The centre comes from the set Width and Height, or from the rendered size when
                // they are not set.
                segment1.Point = new Point((double.IsNaN(Width) ? ActualWidth : Width) / 2, (double.IsNaN(Height) ? ActualHeight : Height) / 2);

                LineSegment segment2 = new LineSegment();
                // The closing line ends at the figure start, which is where the arc begins.
                segment2.Point = pathFigure.StartPoint;

                pathFigure.Segments.Add(segment1);
                pathFigure.Segments.Add(segment2);
            }
            else if (pathFigure.Segments.Count > 2)
            {
                // Revert to an arc
                pathFigure.Segments.RemoveAt(2);
                // This branch is reached only with more than two segments, so both line segments
                // exist. Afterwards the Path is given the geometry again.
                pathFigure.Segments.RemoveAt(1);
                (Content as Path).Data = Data;
            }
        }

        /// <summary>
        /// Identifies the <see cref="CompletePie"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CompletePieProperty =
            DependencyProperty.Register("CompletePie", typeof(bool), typeof(LVArc), new PropertyMetadata(false, (sender, e) =>
            {
                var ownerClass = sender as LVArc;
                if (ownerClass != null)
                {
                    ownerClass.OnCompletePieChanged();
                }
            }));
        #endregion

        #region Path-wrapping Dependency Properties
        /// <summary>
        /// Gets or sets the StrokeDashArray
        /// </summary>
        [Category("Appearance")]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Wraps property built in to Path")]
        public DoubleCollection StrokeDashArray
        {
            // These wrapped stroke properties have no change callbacks. The constructor's one-way
            // bindings carry their values to the Path, so a new wrapped property needs its own
            // binding there or its value never reaches the Path.
            get { return (DoubleCollection)GetValue(StrokeDashArrayProperty); }
            set { SetValue(StrokeDashArrayProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeDashArray"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashArrayProperty =
            DependencyProperty.Register("StrokeDashArray", typeof(DoubleCollection), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeEndLineCape
        /// </summary>
        [Category("Appearance")]
        public PenLineCap StrokeEndLineCap
        {
            get { return (PenLineCap)GetValue(StrokeEndLineCapProperty); }
            set { SetValue(StrokeEndLineCapProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeEndLineCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeEndLineCapProperty =
            DependencyProperty.Register("StrokeEndLineCap", typeof(PenLineCap), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeDashCape
        /// </summary>
        [Category("Appearance")]
        public PenLineCap StrokeDashCap
        {
            get { return (PenLineCap)GetValue(StrokeDashCapProperty); }
            set { SetValue(StrokeDashCapProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeDashCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashCapProperty =
            DependencyProperty.Register("StrokeDashCap", typeof(PenLineCap), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeStartLineCap
        /// </summary>
        [Category("Appearance")]
        public PenLineCap StrokeStartLineCap
        {
            get { return (PenLineCap)GetValue(StrokeStartLineCapProperty); }
            set { SetValue(StrokeStartLineCapProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeStartLineCap"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeStartLineCapProperty =
            DependencyProperty.Register("StrokeStartLineCap", typeof(PenLineCap), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeDashOffset
        /// </summary>
        [Category("Appearance")]
        public double StrokeDashOffset
        {
            get { return (double)GetValue(StrokeDashOffsetProperty); }
            set { SetValue(StrokeDashOffsetProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeDashOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeDashOffsetProperty =
            DependencyProperty.Register("StrokeDashOffset", typeof(double), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeLineJoin
        /// </summary>
        [Category("Appearance")]
        public PenLineJoin StrokeLineJoin
        {
            get { return (PenLineJoin)GetValue(StrokeLineJoinProperty); }
            set { SetValue(StrokeLineJoinProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeLineJoin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeLineJoinProperty =
            DependencyProperty.Register("StrokeLineJoin", typeof(PenLineJoin), typeof(LVArc), null);
        /// <summary>
        /// Gets or sets the StrokeMiterLimit
        /// </summary>
        [Category("Appearance")]
        public double StrokeMiterLimit
        {
            get { return (double)GetValue(StrokeMiterLimitProperty); }
            set { SetValue(StrokeMiterLimitProperty, value); }
        }
        /// <summary>
        /// Identifies the <see cref="StrokeMiterLimit"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeMiterLimitProperty =
            DependencyProperty.Register("StrokeMiterLimit", typeof(double), typeof(LVArc), null);
        #endregion
        /// <summary>
        /// Constructs a new LVArc.
        /// </summary>
        public LVArc()
        {
            // Content must stay this Path, because every change handler reaches it through Content
            // as Path.
            Path p = new Path();
            Content = p;

            // Size changes rescale the arc geometry, and loading pushes the drawn values to the
            // Path again.
            SizeChanged += new SizeChangedEventHandler(ArcSizeChanged);
            Loaded += new RoutedEventHandler(Arc_Loaded);

            //// Wire up dependency properties of node
            //// to the dependency properties on the path.

            System.Windows.Data.Binding b2 = new System.Windows.Data.Binding("StrokeDashArray");
            // OneWay carries each change from this control to the Path and never back. The same
            // pattern repeats for every wrapped stroke property below.
            b2.Mode = System.Windows.Data.BindingMode.OneWay;
            // With Source set to this control, the property name is resolved against LVArc itself,
            // not against an inherited DataContext.
            b2.Source = this;
            ((Path)Content).SetBinding(Path.StrokeDashArrayProperty, b2);

            System.Windows.Data.Binding b3 = new System.Windows.Data.Binding("StrokeDashCap");
            b3.Mode = System.Windows.Data.BindingMode.OneWay;
            b3.Source = this;
            ((Path)Content).SetBinding(Path.StrokeDashCapProperty, b3);

            System.Windows.Data.Binding b4 = new System.Windows.Data.Binding("StrokeDashOffset");
            b4.Mode = System.Windows.Data.BindingMode.OneWay;
            b4.Source = this;
            ((Path)Content).SetBinding(Path.StrokeDashOffsetProperty, b4);

            System.Windows.Data.Binding b5 = new System.Windows.Data.Binding("StrokeEndLineCap");
            b5.Mode = System.Windows.Data.BindingMode.OneWay;
            b5.Source = this;
            ((Path)Content).SetBinding(Path.StrokeEndLineCapProperty, b5);

            System.Windows.Data.Binding b6 = new System.Windows.Data.Binding("StrokeMiterLimit");
            b6.Mode = System.Windows.Data.BindingMode.OneWay;
            b6.Source = this;
            ((Path)Content).SetBinding(Path.StrokeMiterLimitProperty, b6);

            System.Windows.Data.Binding b7 = new System.Windows.Data.Binding("StrokeLineJoin");
            b7.Mode = System.Windows.Data.BindingMode.OneWay;
            b7.Source = this;
            ((Path)Content).SetBinding(Path.StrokeLineJoinProperty, b7);

            System.Windows.Data.Binding b8 = new System.Windows.Data.Binding("StrokeStartLineCap");
            b8.Mode = System.Windows.Data.BindingMode.OneWay;
            b8.Source = this;
            ((Path)Content).SetBinding(Path.StrokeStartLineCapProperty, b8);
        }

        /// <summary>
        /// Once the control is loaded, copies Data, Stroke and Fill to the Path again and resyncs
        /// StartPoint and EndPoint from the geometry. Pie mode is not reapplied here; OnDataChanged
        /// has already edited any pie segments into the geometry.
        /// </summary>
        private void Arc_Loaded(object sender, RoutedEventArgs e)
        {
            (Content as Path).Data = Data;
            (Content as Path).Stroke = Stroke;
            (Content as Path).Fill = Fill;
            SetArcPoint();
        }
    }
}

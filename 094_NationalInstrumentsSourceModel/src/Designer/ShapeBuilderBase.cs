using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// Represents a class that makes it easier for anyone to create a
    /// shape. Shape creating classes inherit this class and then override
    /// different methods. These methods define what happens in the event of
    /// a mouse down, mouse move, mouse up.
    /// </summary>
    public class ShapeBuilderBase
    {
        /// <summary>
        /// DependencyProperty that determines the type of shape being created.
        /// </summary>
        public static readonly DependencyProperty ShapeTypeProperty = DependencyProperty.RegisterAttached("ShapeType", typeof(string), typeof(ShapeBuilderBase), null);

        /// <summary>
        /// The Data property of an element.
        /// </summary>
        protected static readonly PropertyIdentifier DataIdentifier = new PropertyIdentifier("Data");

        /// <summary>
        /// PropertyIdentifier for the ShapeType property.
        /// This is used by the ShapeDesignerHost to bind to the shape type.
        /// </summary>
        public static readonly PropertyIdentifier ShapeTypeIdentifier = new PropertyIdentifier("ShapeType", typeof(ShapeBuilderBase));

        /// <summary>
        /// PropertyIdentifier for the Color property.
        /// </summary>
        protected static readonly PropertyIdentifier ColorIdentifier = new PropertyIdentifier("Color");

        /// <summary>
        /// PropertyIdentifier for the Fill property.
        /// </summary>
        protected static readonly PropertyIdentifier FillIdentifier = new PropertyIdentifier("Fill");

        /// <summary>
        /// The element with the Color values.
        /// </summary>
        protected XamlElement ShapeColor
        {
            get;
            set;
        }

        /// <summary>
        /// The element with the fill values.
        /// </summary>
        protected XamlElement ShapeFill
        {
            get;
            set;
        }

        /// <summary>
        /// The shape being created.
        /// </summary>
        public UIElementModel CurrentShapeElement
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a shape is being drawn.
        /// </summary>
        public bool Drawing
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the initial point in the shape drawn.
        /// </summary>
        public Point InitialPoint
        {
            get;
            set;
        }

        /// <summary>
        /// The transaction that is used while setting properties. 
        /// </summary>
        protected IActiveTransaction ActiveTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the shape name.
        /// </summary>
        public string ShapeName
        {
            get;
            set;
        }

        /// <summary>
        /// The type to be drawn.
        /// </summary>
        protected Type ShapeType
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the ShapeType DependencyProperty
        /// </summary>
        /// <param name="obj">Object to get the property from.</param>
        /// <returns>The value of the property.</returns>
        public static string GetShapeType(DependencyObject obj)
        {
            return (string)obj.GetValue(ShapeTypeProperty);
        }

        /// <summary>
        /// Sets the ShapeTypeProperty
        /// </summary>
        /// <param name="obj">Object to set the property of.</param>
        /// <param name="value">The value of the property.</param>
        public static void SetShapeType(DependencyObject obj, string value)
        {
            obj.SetValue(ShapeTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the panel used to draw the element.
        /// </summary>
        public Panel Panel { get; set; }

        /// <summary>
        /// Gets or sets the default StrokeThickness for newly drawn objects.
        /// </summary>
        public double DefaultStrokeThickness { get; set; }

        /// <summary>
        /// Gets the Export Provider for querying the container for needed items
        /// </summary>
        public ICompositionHost Host
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeBuilderBase"/> class.
        /// </summary>
        public ShapeBuilderBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShapeBuilderBase"/> class.
        /// </summary>
        /// <param name="el">The XamlElement to modify.</param>
        public ShapeBuilderBase(XamlElement el)
        {
            Host = el.Host;
            Verifier.VerifyArgumentIsNotNull(el, "el");
            if (el.IsPureModel)
            {
                el.AddProxiedObject();
            }

            ShapeName = (string)el.GetValueProperty(ShapeTypeIdentifier);
            ShapeColor = el.GetReferenceProperty(ColorIdentifier);
            ShapeFill = el.GetReferenceProperty(FillIdentifier);
            CurrentShapeElement = el as UIElementModel;
            
            CurrentShapeElement.SetValueProperty(new PropertyIdentifier("UseAdornerThumbs", typeof(DesignerNodeProperties)), true, false);

            // We need to clear the ShapeType property on all shape element
            // instances being recreated so the shape serialization doesn't
            // write out the ShapeType property.
            CurrentShapeElement.ClearValueProperty(ShapeTypeIdentifier);
        }

        /// <summary>
        /// Begins drawing a shape. Creates an instance of the element to draw
        /// then sets its initial properties.
        /// </summary>
        /// <param name="position">Absolute starting position.</param>
        public virtual void BeginShape(Point position)
        {
        }

        /// <summary>
        /// Should be overridden if providing helper text. Typically
        /// an adorner is used to display the helper text. Reminds the user how to finish the shape.
        /// </summary>
        /// <returns>Returns a empty string by default.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        public virtual string GetHelperText()
        {
            return string.Empty;
        }

        /// <summary>
        /// Retrieves the text from a resource in the plug-in.
        /// </summary>
        /// <param name="resourceName">Name of the resource.</param>
        /// <returns>Localized message.</returns>
        protected string GetHelperTextFromResource(string resourceName)
        {
            System.Resources.ResourceManager rm = null;
            rm = new System.Resources.ResourceManager("ShapeBuilderText", GetType().Assembly);
            return rm.GetString(resourceName);
        }

        /// <summary>
        /// Virtual method that children will override. Called on a mouse up event.
        /// </summary>
        /// <param name="position">Position to end the shape.</param>
        /// <returns>Returns true if the shape is completed, false if not.</returns>
        public virtual bool OnMouseUp(Point position)
        {
            Drawing = false;
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Commit();
                ActiveTransaction = null;
            }

            return true;
        }

        /// <summary>
        /// Virtual method that children will override. Called on mouse drags.
        /// </summary>
        /// <param name="position">Current position.</param>
        public virtual void OnMouseMove(Point position)
        {
        }

        /// <summary>
        /// Ends drawing the shape.
        /// </summary>
        /// <returns>Always returns true since the shape is completed.</returns>
        public virtual bool EndShape()
        {
            Drawing = false;
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Commit();
                ActiveTransaction = null;
            }

            return true;
        }

        /// <summary>
        /// Called when the shape builder has finished drawing the shape. If overriding this class, implmenting classes can
        /// perform any clean up here.
        /// </summary>
        public virtual void ShapeFinished()
        {
        }

        /// <summary>
        /// Called in the event of a double click in the designer. Overriding classes which support continuing shapes by double-clicking should 
        /// override this method to do so. A copy/paste action will be initiated to allow for shape continuation - so overriding classes will not
        /// need to deal with cloning directly.
        /// </summary>
        public virtual void ContinueShape()
        {
        }

        /// <summary>
        /// Cancels drawing the shape, deleting the partially drawn shape.
        /// </summary>
        /// <returns>Always returns true since the shape is completed.</returns>
        public virtual bool CancelShape()
        {
            Drawing = false;
            if (ActiveTransaction != null)
            {
                ActiveTransaction.Cancel();
                ActiveTransaction = null;
            }

            return true;
        }

        /// <summary>
        /// Initializes the common properties of the new shape.
        /// </summary>
        protected void InitializeCommonProperties()
        {
            CurrentShapeElement.SetValueProperty(new PropertyIdentifier("StrokeThickness"), DefaultStrokeThickness, false);
            CurrentShapeElement.Left = InitialPoint.X;
            CurrentShapeElement.Top = InitialPoint.Y;
        }

        /// <summary>
        /// Do any work here that is  done when beginning a new shape. This
        /// ensures the specified element is added to the model, part of a transaction
        /// to allow painting, and a few other things.
        /// </summary>
        /// <param name="shapeType">The type of element being created.</param>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "shapeType", Justification = "TODO")]
        protected void BeginNewShape(Type shapeType)
        {
            Drawing = true;
            Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            var proxy = DesignerNodeHelpers.GetModelForVisual(Panel);

            // Make every painting operation part of a transaction; useful for undo/redo and collaboration, and any other cross-cutting transaction based concerns
            ActiveTransaction = proxy.TransactionManager.BeginTransaction("Add shape", TransactionPurpose.NonUser);

            // Only add the element to the model if the element model isn't already a child
            if (!proxy.Children.Contains(CurrentShapeElement))
            {
                // By having a separate transaction for adding the element to the model, we can guarantee the element and its properties are in the Model when someone listens for the Added event
                using (var addElementTransaction = proxy.TransactionManager.BeginTransaction("Setup shape", TransactionPurpose.NonUser))
                {
                    proxy.Children.Add(CurrentShapeElement);
                    addElementTransaction.Commit();
                }
            }
        }

        /// <summary>
        /// Takes a mouse coordinate and calculates the next coordinate
        /// that should occur based on shape movement. If the point being
        /// looked at is the same as the previous point then no change occurs.
        /// </summary>
        /// <param name="end">Current mouse position.</param>
        /// <returns>New point base on pressed keys.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        protected Point GetNextPoint(Point end)
        {
            var r = Math.Sqrt(Math.Pow(end.X, 2) + Math.Pow(end.Y, 2));
            if (end.Y == 0 || end.X == 0)
            {
                return end;
            }

            var angle = Math.Atan2(end.Y, end.X);
            angle = GetNextAngle(angle);
            return new Point(r * Math.Cos(angle), r * Math.Sin(angle));
        }

        /// <summary>
        /// Calculates the next angle based on a mouse delta
        /// and moving shapes at 45 degree angles.
        /// </summary>
        /// <param name="angle">Current angle to use as a base.</param>
        /// <returns>New angle to use.</returns>
        public static double GetNextAngle(double angle)
        {
            // Convert current angle to degrees.
            angle *= 57.29577951308232;

            var near45 = angle % 45d;
            if (near45 > 22d)
            {
                angle = angle - near45 + 45d;
            }
            else if (near45 < -22d)
            {
                angle = angle - near45 - 45d;
            }
            else
            {
                angle -= near45;
            }

            return angle * 0.017453292519943295;
        }

        /// <summary>
        /// Determines the top left coordinate of the provided PathGeometry's bounding box.
        /// This preserves the starting point's offset if the bounding box is offset.
        /// </summary>
        /// <param name="pg">PathGeometry to be passed in.</param>
        /// <returns>Top-left point of the provioded PathGeometry's Bounds.</returns>
        public static Point TopLeft(PathGeometry pg)
        {
            if (pg == null)
            {
                return new Point(0, 0);
            }

            pg = CopyPathGeometry(pg);
            var topLeft = new Point(double.MaxValue, double.MaxValue);
            topLeft.X = Math.Min(topLeft.X, pg.Bounds.X);
            topLeft.Y = Math.Min(topLeft.Y, pg.Bounds.Y);

            return topLeft;
        }

        /// <summary>
        /// Creates a copy of the provided PathGeometry.
        /// </summary>
        /// <param name="pg">The PathGeometry to be copied.</param>
        /// <returns>Copied PathGeometry.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public static PathGeometry CopyPathGeometry(PathGeometry pg)
        {
            if (pg == null)
            {
                return null;
            }

            var wizzPg = new PathGeometry();
            wizzPg.Figures = new PathFigureCollection();
            foreach (var wizzPf in pg.Figures)
            {
                var boyPf = new PathFigure();
                var startPoint = new Point();
                startPoint.X = wizzPf.StartPoint.X;
                startPoint.Y = wizzPf.StartPoint.Y;
                boyPf.IsClosed = wizzPf.IsClosed;
                boyPf.StartPoint = startPoint;
                foreach (var wizzPs in wizzPf.Segments)
                {
                    PathSegment boyPs = null;
                    if (wizzPs is LineSegment)
                    {
                        var point = ((LineSegment)wizzPs).Point;
                        boyPs = new LineSegment { Point = point };
                    }
                    else if (wizzPs is BezierSegment)
                    {
                        var point3 = ((BezierSegment)wizzPs).Point3;
                        boyPs = new BezierSegment();
                        ((BezierSegment)boyPs).Point3 = point3;
                        point3 = ((BezierSegment)wizzPs).Point2;
                        ((BezierSegment)boyPs).Point2 = point3;
                        point3 = ((BezierSegment)wizzPs).Point1;
                        ((BezierSegment)boyPs).Point1 = point3;
                    }
                    else if (wizzPs is QuadraticBezierSegment)
                    {
                        var point2 = ((QuadraticBezierSegment)wizzPs).Point2;
                        boyPs = new QuadraticBezierSegment();
                        ((QuadraticBezierSegment)boyPs).Point2 = point2;
                        point2 = ((QuadraticBezierSegment)wizzPs).Point1;
                        ((QuadraticBezierSegment)boyPs).Point1 = point2;
                    }
                    else if (wizzPs is ArcSegment)
                    {
                        var point1 = ((ArcSegment)wizzPs).Point;
                        boyPs = new ArcSegment
                        {
                            Point = point1, 
                            SweepDirection = ((ArcSegment)wizzPs).SweepDirection,
                            Size = ((ArcSegment)wizzPs).Size, 
                            IsLargeArc = ((ArcSegment)wizzPs).IsLargeArc, 
                            RotationAngle = ((ArcSegment)wizzPs).RotationAngle
                        };
                    }
                    else if (wizzPs is PolyLineSegment)
                    {
                        boyPs = new PolyLineSegment();
                        foreach (var boyP in ((PolyLineSegment)wizzPs).Points)
                        {
                            var p = boyP;
                            ((PolyLineSegment)boyPs).Points.Add(p);
                        }
                    }
                    else if (wizzPs is PolyBezierSegment)
                    {
                        boyPs = new PolyBezierSegment(((PolyBezierSegment)wizzPs).Points, true);
                    }
                    else if (wizzPs is PolyQuadraticBezierSegment)
                    {
                        boyPs = new PolyQuadraticBezierSegment(((PolyQuadraticBezierSegment)wizzPs).Points, true);
                    }

                    if (boyPs != null)
                    {
                        boyPf.Segments.Add(boyPs);
                    }
                }

                wizzPg.Figures.Add(boyPf);
            }

            return wizzPg;
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// Builds a freehand path by adding one line segment per mouse move. Points are stored relative
    /// to where the drawing started.
    /// </summary>
    public class PenShapeBuilder : ShapeBuilderBase
    {
        private Point _lastPoint;
        private Point _lastGeometryOrigin;

        /// <summary>
        /// Creates a shape builder to for the Pen shape
        /// from the XamlElement which is being CREATED.
        ///
        /// Not to be called when recreating a type.
        /// </summary>
        /// <param name="el">The XamlElement which is being created</param>
        public PenShapeBuilder(XamlElement el) : base(el)
        {
            ShapeType = typeof(Path);
            ShapeName = "Pen";
        }

        /// <summary>
        /// Begins the construction of a polyline or pen object.
        /// 1) Call BeginNewShape with the correct shape type.
        /// 2) Initialize any shape-specific data.
        /// 3) Call InitializeCommonProperties (initializes SceneOrigin, etc.)
        /// 
        /// </summary>
        /// <param name="position">The location at which to start the shape.</param>
        public override void BeginShape(Point position)
        {
            // The factory retrieved here is not used later in this method.
            XamlElementFactory factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();

            BeginNewShape(typeof(System.Windows.Shapes.Path));
            InitialPoint = position;
            _lastGeometryOrigin = position;
            // The figure starts at the local origin, (0,0), because later points are stored
            // relative to _lastGeometryOrigin.
            PathGeometry thePath = new PathGeometry();
            PathFigureCollection theFigures = new PathFigureCollection();
            PathFigure firstFigure = new PathFigure();
            firstFigure.StartPoint = new Point(0, 0);
            // A zero-length first segment means the figure has a segment from the very first
            // press.
            LineSegment firstSegment = new LineSegment();
            firstSegment.Point = new Point(0, 0);
            firstFigure.Segments.Add(firstSegment);
            theFigures.Add(firstFigure);
            thePath.Figures = theFigures;

            using (IActiveTransaction trans = CurrentShapeElement.TransactionManager
                .BeginTransaction("Setup shape", TransactionPurpose.Command))
            {
                (CurrentShapeElement as XamlElement).SetValueProperty(ShapeBuilderBase.DataIdentifier, thePath);

                InitializeCommonProperties();
                // We never ever want these to be next to the nodes.
                (CurrentShapeElement as XamlElement).SetValueProperty(new PropertyIdentifier("UseAdornerThumbs", typeof(DesignerNodeProperties)), false);

                trans.Commit();
            }

            _lastPoint = position;
        }

        /// <summary>
        /// What specific behavior is done on end shape?
        /// 1) Perform cleanup in the shape geometry (stuff that's difficult to reverse in add point)
        /// 2) Call common cleanup code EndShapeCommon, which finishes
        ///    definition on n-point shapes and deselects the shape from
        ///    mouse mode drawing (so it can be selected afterward by the user).
        ///    
        /// </summary>
        /// <returns>Returns true if the shape should be selected, false otherwise</returns>
        public override bool EndShape()
        {
            // End-of-drawing cleanup of the geometry is done here before the common EndShape logic
            // deselects the shape.
            PathEditingUtilities.CommonEndPathBuilding((PathModelElement)(object)CurrentShapeElement, Panel, _lastGeometryOrigin);

            return base.EndShape();
        }

        /// <summary>
        /// When the shape isn't drawing, the mouse move should be ignored. 
        /// When the shape is drawing, the last point placed should be replaced with the new
        /// position passed in.
        /// </summary>
        /// <param name="position">The position of the mouse, in scene coordinates.</param>
        public override void OnMouseMove(Point position)
        {
            if (!Drawing)
            {
                return;
            }

            // The position is converted to geometry-local space. For example, a start at (100,50)
            // and a move to (130,70) stores the point (30,20).
            position.X -= _lastGeometryOrigin.X;
            position.Y -= _lastGeometryOrigin.Y;
            // Get the path we've been building, and add the new point.
            PathGeometry thePathGeometry = (PathGeometry)(CurrentShapeElement as XamlElement).GetValueProperty(ShapeBuilderBase.DataIdentifier);
            // The stored geometry is copied and not changed in place, so the property set below
            // records an actual value change inside the transaction.
            PathGeometry copy = ShapeBuilderBase.CopyPathGeometry(thePathGeometry);

            PathFigureCollection theFigures = copy.Figures;
            // The pen shape always has exactly one figure, the one created in BeginShape.
            PathFigure theFigure = theFigures[0];

            LineSegment newSegment = new LineSegment();
            newSegment.Point = position;
            theFigure.Segments.Add(newSegment);

            using (IActiveTransaction outerTrans = CurrentShapeElement.TransactionManager
                .BeginTransaction("Update pen shape", TransactionPurpose.Command))
            {
                using (IActiveTransaction trans = CurrentShapeElement.TransactionManager
                    .BeginTransaction("Update pen shape", TransactionPurpose.Command))
                {
                    (CurrentShapeElement as XamlElement).SetValueProperty(ShapeBuilderBase.DataIdentifier, copy);
                    trans.Commit();
                }
                outerTrans.Commit();
            }
        }
    }
}

#region

using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders;
using NationalInstruments.Core.Platform.Restricted;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows.Media;
using System.Windows.Shapes;

#endregion

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// This class handles adjusting the path in terms of potential origin shifts (notably
    /// when effectively extending the path visually), updating bounds as stroke thickness changes,
    /// and basic down conversion to non-stretching paths (i.e. small and/or vector paths).
    /// </summary>    
    public static class PathEditingUtilities
    {
        private static readonly PropertyIdentifier _strokeThicknessIdentifer = new PropertyIdentifier("StrokeThickness");
        private static readonly PropertyIdentifier _stretchIdentifier = new PropertyIdentifier("Stretch");
        private static readonly PropertyIdentifier _geometryTransformIdentifier = new PropertyIdentifier("GeometryTransform");
        private static readonly PropertyIdentifier _dataIdentifier = new PropertyIdentifier("Data");

        /// <summary>
        /// Updates path's bounds by expanding by 1/2 stroke thickness around all sides.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="geometryBounds"></param>
        public static void UpdatePathBounds(PathModelElement element, Rect geometryBounds)
        {
            // The property value is unboxed as double. Half the stroke spills outside the geometry
            // on each side. Geometry bounds (10,10,100,50) with stroke 4 become (8,8,104,54).
            double strokeThickness = (double)element.GetValueProperty(_strokeThicknessIdentifer);
            geometryBounds.X -= strokeThickness / 2.0;
            geometryBounds.Y -= strokeThickness / 2.0;
            geometryBounds.Width += strokeThickness;
            geometryBounds.Height += strokeThickness;
            // Rect is a struct, so the caller's rectangle is left unchanged.
            element.Bounds = geometryBounds;
        }

        /// <summary>
        /// Computes the path's bounding box relative to the path's parent container.
        /// </summary>        
        public static Rect ComputePathBoundingBox(Shape path, PathGeometry geometry, UIElement forWho)
        {
            // The geometry transform is applied first, then the path-to-ancestor transform, so the
            // result is in forWho's coordinates.
            PathGeometry pg = CopyPathGeometry(geometry);
            Rect bounds = pg.Bounds;
            bounds = path.GeometryTransform.TransformBounds(bounds);
            GeneralTransform transformToTarget = PlatformSupport.TransformToAncestor(path, forWho);
            return transformToTarget.TransformBounds(bounds);
        }

        /// <summary>
        /// Clones a PathGeometry.
        /// </summary>
        public static PathGeometry CopyPathGeometry(PathGeometry geometry)
        {
            var cloner = new PathGeometryCloner();
            return cloner.Clone(geometry);
        }

        /// <summary>
        /// Changes the origin of the shape by translating all points.
        /// </summary>
        /// <param name="newOrigin">The new origin.</param>
        public static void ChangeShapeOrigin(PathGeometry geometry, Point newOrigin, Point oldOrigin)
        {
            var transform = new TranslateTransform();
            // Points move opposite to the origin. Moving the origin from (0,0) to (10,5) shifts
            // every point by (-10,-5).
            transform.X = oldOrigin.X - newOrigin.X;
            transform.Y = oldOrigin.Y - newOrigin.Y;
            // The geometry passed in is modified in place.
            TransformGeometry(geometry, transform);
        }

        /// <summary>
        /// Transforms the geometry.
        /// </summary>
        public static void TransformGeometry(PathGeometry geometry, GeneralTransform transform)
        {
            var pgt = new PathGeometryTransformer();
            pgt.Transform(geometry, transform);
        }
    
        /// <summary>
        /// Converts a path to use a stretch value.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="stretch"></param>
        public static void ConvertPathToStretch(Path path, Stretch stretch)
        {
            // The cast throws if the model is not a PathModelElement. Non-PathGeometry data
            // returns before any transaction is opened.
            PathModelElement modelElement = (PathModelElement)DesignerNodeHelpers.GetModelForVisual(path);
            var pg = path.Data as PathGeometry;
            if (pg == null)
            {
                return;
            }
            using (IActiveTransaction transaction = modelElement.TransactionManager.BeginTransaction("stretch", TransactionPurpose.ModelChange))
            {
                // The copy is only measured. Data is not replaced, so only Stretch and Bounds
                // change in the model.
                pg = CopyPathGeometry(pg);
                Rect bounds = pg.Bounds;
                bounds = path.GeometryTransform.TransformBounds(bounds);

                Panel parent = DesignerNodeHelpers.GetParentPanel(path);
                if (parent != null)
                {
                    // Without a parent panel, the bounds stay in the path's own coordinates.
                    bounds = path.TransformToVisual(parent).TransformBounds(bounds);
                }
                
                modelElement.SetValueProperty(_stretchIdentifier, stretch);                
                // Stretch and bounds are committed together as one model change.
                UpdatePathBounds(modelElement, bounds);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Converts stretch path to non-stretch path.
        /// </summary>
        public static void ConvertPathToNoStretch(Path path)
        {
            PathModelElement modelElement = (PathModelElement)DesignerNodeHelpers.GetModelForVisual(path);
            var pg = path.Data as PathGeometry;
            if (pg == null)
            {
                return;
            }

            using (IActiveTransaction transaction = modelElement.TransactionManager.BeginTransaction("unstretch", TransactionPurpose.ModelChange))
            {
                // Bounds are measured from the displayed geometry through its current
                // GeometryTransform. This happens before that transform is baked into the copy
                // below.
                Rect bounds = pg.Bounds;
                bounds = path.GeometryTransform.TransformBounds(bounds);

                Panel parent = DesignerNodeHelpers.GetParentPanel(path);
                if (parent != null)
                {
                    bounds = path.TransformToVisual(parent).TransformBounds(bounds);
                }

                pg = CopyPathGeometry(pg);
                // With Stretch.None nothing will scale the shape, so the transform is baked into
                // the points. The new Data then matches the bounds measured above.
                TransformGeometry(pg, path.GeometryTransform);

                modelElement.SetValueProperty(_stretchIdentifier, Stretch.None);
                modelElement.SetValueProperty(_dataIdentifier, pg);                                

                // NOTE: This is done this way, so that we ensure that the non-stretch geometry and its bounds are related. Unless a respecification
                // of setting these things is made, this should produce the correct results        
                UpdatePathBounds(modelElement, bounds);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Unlike UpdatePathBounds, X and Y are not shifted; only the size grows by the full
        /// stroke. (0,0,100,50) with stroke 2 becomes (0,0,102,52).
        /// </summary>
        private static void PathBuilderSetPathBounds(PathModelElement element, Rect geometryBounds)
        {
            double strokeThickness = (double)element.GetValueProperty(_strokeThicknessIdentifer);            
            geometryBounds.Width += strokeThickness;
            geometryBounds.Height += strokeThickness;
            element.Bounds = geometryBounds;
        }

        /// <summary>
        /// Updates path shape's origin point.        
        /// </summary>
        /// <param name="element"></param>
        /// <param name="panel"></param>
        /// <param name="geometry"></param>
        ///<param name="lastOrigin"></param>
        public static Point UpdatePathOriginAndPosition(PathModelElement element, DependencyObject panel, PathGeometry geometry, Point lastOrigin)
        {            
            // The caller's geometry itself is translated; the copy pg2 is only measured. The
            // geometry is moved so its bounds start at (0,0), and the returned origin absorbs that
            // shift. With bounds at (5,3) and lastOrigin (100,100), points move by (-5,-3) and the
            // origin becomes (105,103).
            using (IActiveTransaction t = element.TransactionManager.BeginTransaction("update shape", TransactionPurpose.ModelChange))
            {
                // ReSharper disable UnusedVariable
                Path shape = (Path)DesignerEditControl.GetDesigner(panel).TryGetVisualForModel(element);
                // ReSharper restore UnusedVariable
                PathGeometry pg2 = CopyPathGeometry(geometry);
                Rect bounds = pg2.Bounds;
                var trans = new TranslateTransform();
                trans.X = -bounds.Left;
                trans.Y = -bounds.Top;
                TransformGeometry(geometry, trans);
                Point origin = trans.Inverse.Transform(lastOrigin);

                // The size comes from the geometry before the stroke is added.
                var newBounds = new Rect(origin.X, origin.Y, bounds.Width, bounds.Height);
                PathBuilderSetPathBounds(element, newBounds);
                t.Commit();
                return origin;
            }
        }

        /// <summary>
        /// The common end-building code for both fixed and stretch shapes.
        /// </summary>
        public static void CommonEndPathBuilding(
            PathModelElement element,
            UIElement panel,
            Point initialPoint)
        {
            using (IActiveTransaction transaction = element.TransactionManager.BeginTransaction("update shape", TransactionPurpose.ModelChange))
            {
                Path path = (Path)DesignerEditControl.GetDesigner(panel).TryGetVisualForModel(element);
                // Copied so the displayed geometry is not translated in place. The shifted copy
                // becomes the new Data.
                PathGeometry pg = PathHelpers.GetPathGeometry(path);
                pg = CopyPathGeometry(pg);
                Rect bounds = ComputePathBoundingBox(path, pg, panel);
                Point topLeft = bounds.TopLeft();

                // The points only need shifting when the built shape's top-left has moved away
                // from where building began.
                if (topLeft != initialPoint)
                {
                    ChangeShapeOrigin(pg, topLeft, initialPoint);
                }

                // Finished shapes always become Stretch.Fill, whatever stretch they were built
                // with.
                element.SetValueProperty(new PropertyIdentifier("Stretch"), Stretch.Fill);

                // We do this to ensure stroke thickness gets properly updated with the bounds.
                UpdatePathBounds(element, bounds);
                // Data is set after the bounds, inside the same transaction.
                element.SetValueProperty(_dataIdentifier, pg);            
                
                transaction.Commit();
            }
        }

        /// <summary>
        /// Common code for handling drags and send backwards/forwards cut and paste.
        /// </summary>        
        /// <param name="pg"></param>
        /// <param name="parent"></param>
        /// <param name="modelElement"></param>
        /// <param name="originalOrigin"></param>
        public static Point CommonPathDragBoundsUpdate(PathModelElement modelElement, PathGeometry pg, UIElement parent, Point originalOrigin)
        {
            Path path = (Path)DesignerEditControl.GetDesigner(parent).TryGetVisualForModel(modelElement);
            using (IActiveTransaction transaction = modelElement.TransactionManager.BeginTransaction("Update path", TransactionPurpose.ModelChange))
            {
                // pg is the caller's geometry, and ChangeShapeOrigin shifts it in place without
                // setting Data here. The returned origin is what a caller would pass as
                // originalOrigin next time.
                Rect bounds = ComputePathBoundingBox(path, pg, parent);
                var newOrigin = bounds.TopLeft();

                // Change the shape origin in the model
                // But don't do it if we're just mid drag
                if (newOrigin != originalOrigin)
                {                    
                    ChangeShapeOrigin(pg, newOrigin, originalOrigin);                    
                }

                UpdatePathBounds(modelElement, bounds);                
                transaction.Commit();
                return newOrigin;
            }
        }
    }
}

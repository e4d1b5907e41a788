using System;
using System.Linq;
using System.Windows.Documents;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Path=System.Windows.Shapes.Path;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls.Primitives;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{   
    /// <summary>
    /// Rotate grows from the lift for selection.  It can rotate the selection to any degree.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class RotationAdorner : Adorner
    {
        /// <summary>
        /// Handle that sets the first selected item's angle from the pointer position while it is
        /// dragged.
        /// </summary>
        private readonly Thumb _rotateThumb;
        private readonly SelectionTool _tool;
        private readonly VisualCollection _visualChildren;
        /// <summary>
        /// Non-null only between drag start and drag end, so every delta of one drag lands in a
        /// single undoable transaction.
        /// </summary>
        private IActiveTransaction _activeTransaction;

        public RotationAdorner(SelectionTool owner, UIElement adornedElement) : base(adornedElement)
        {
            _visualChildren = new VisualCollection(this);
            _tool = owner;

            _rotateThumb = new Thumb();
            _rotateThumb.Cursor = Cursors.SizeWE;
            _rotateThumb.Height = _rotateThumb.Width = 10;
            _rotateThumb.Opacity = 0.40;
            _rotateThumb.Background = new SolidColorBrush(Colors.Blue);

            // Add handlers for resizing.
            _rotateThumb.DragDelta += new DragDeltaEventHandler(RotateDelta);
            _rotateThumb.DragStarted += new DragStartedEventHandler(RotateStarted);
            _rotateThumb.DragCompleted += new DragCompletedEventHandler(RotateCompleted);

            _visualChildren.Add(_rotateThumb);

            // Apply the zooming animation
            DesignerNodeHelpers.ApplyAdornerCreateAnimation(this);
        }

        // Handler to rotate the adorned object when the rotate
        // Thumb is dragged.
        private void RotateDelta(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            Thumb rotateThumb = sender as Thumb;

            if (adornedElement == null || rotateThumb == null)
                return;

            // The pointer is taken relative to the adorned element's parent, the same space the
            // element rect is measured in.
            Point mousePos = Mouse.GetPosition(adornedElement.Parent as FrameworkElement);
            DoRotateDelta(mousePos);
        }

        /// <summary>
        /// Only the first selected item is read and rotated, even when more than one item is
        /// selected.
        /// </summary>
        public void DoRotateDelta(Point mousePos)
        {
            double adornedLeft = 0;
            double adornedTop = 0;
            // Get the bounds for the adorned element and compute a new angle based on the new cursor position
            Rect adornedElementRect = DesignerNodeHelpers.GetUIElementRect(AdornedElement);
            double rotationAngle = 0;
            // The angle lives on the view model when one exists; otherwise it is the attached
            // rotation property on the view, and the write below must use the same store.
            IViewElement vm = _tool.SelectedItems.First().QueryService<IViewElement>();
            if (vm != null)
            {
                rotationAngle = vm.Angle;
            }
            else
            {
                rotationAngle = (double)_tool.SelectedItems.First().View.GetValue(DesignerNodeProperties.RotationAngleProperty);
            }

            // For Path's, i.e. Wires. modify our code to deal with hte difference between a path and a frameworkelement.
            if (AdornedElement is Path)
            {
                adornedElementRect = NationalInstruments.Core.UIHelpers.GetUIElementBounds(AdornedElement);
                adornedLeft = Canvas.GetLeft(AdornedElement);
                adornedTop = Canvas.GetTop(AdornedElement);
                // For a Path the pointer is shifted into the path's own coordinates by its canvas
                // offset, which is put back after the rotation.
                mousePos.X = mousePos.X - adornedLeft;
                mousePos.Y = mousePos.Y - adornedTop;
            }
            
            // Adjust our rect to be the bounds of the transformed object.
            Rect newAdornedElementRect = new RotateTransform { Angle = rotationAngle, CenterX = adornedElementRect.Left + adornedElementRect.Width / 2, CenterY = adornedElementRect.Top + adornedElementRect.Height / 2 }.TransformBounds(adornedElementRect);
            // Shifts the rect by how far the current rotation moved its bounds, so the centre is
            // worked out from the unrotated position.
            adornedElementRect.X += adornedElementRect.Left - newAdornedElementRect.Left;
            adornedElementRect.Y += adornedElementRect.Top - newAdornedElementRect.Top;
            
            // Now we have an accurate rect, calculate a proper anchor point (the element center), and determine the new angle
            // based upon our current mouse point. 
            Point center = new Point((adornedElementRect.Left + (adornedElementRect.Right)) / 2, (adornedElementRect.Top + (adornedElementRect.Bottom)) / 2);
            // Screen Y grows downward, so it is flipped here; with x as the first Atan2 argument,
            // 0 degrees points straight up and angles grow clockwise.
            var yAxis = center.Y - mousePos.Y;
            var xAxis = mousePos.X - center.X;

            // Now compute our new angle.
            double newRotationAngle = Math.Atan2(xAxis, yAxis);
            // Atan2 gives radians in (-pi, pi], so the angle lies in (-180, 180]. Example: pointer
            // due right of centre gives atan2(1, 0) = pi/2, which is 90 degrees.
            newRotationAngle = newRotationAngle * (180 / Math.PI);

            // Get our new transformed adorned element rect.
            Rect pointAdornedElementRect = new RotateTransform { Angle = newRotationAngle, CenterX = adornedElementRect.Left + adornedElementRect.Width / 2, CenterY = adornedElementRect.Top + adornedElementRect.Height / 2 }.TransformBounds(adornedElementRect);

            if (vm != null)
            {
                vm.Angle = newRotationAngle;
            }
            else
            {
                _tool.SelectedItems.First().View.SetValue(DesignerNodeProperties.RotationAngleProperty, newRotationAngle);
            }
            DesignerNodeHelpers.SetElementPosition(_tool.SelectedItems.First().View, new Point(pointAdornedElementRect.X, pointAdornedElementRect.Y));

            // After all of these changes, reset our position for the Path object.
            if (AdornedElement is Path)
            {
                Canvas.SetLeft(AdornedElement, adornedLeft);
                Canvas.SetTop(AdornedElement, adornedTop);
            }
        }
        
        private void RotateStarted(object sender, DragStartedEventArgs e)
        {
            AdornerManager.GetAdornerManager(_tool).HideAllAdorners(this, this);
            // The transaction stays open across every delta and is committed only in
            // RotateCompleted.
            _activeTransaction = DesignerEditControl.GetDesigner(this).SourceFile.TransactionManager.BeginTransaction("Resize", TransactionPurpose.User);
        }

        public void FinishDrag()
        {
            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            // Force the ZBP to invalidate, so that the adorner is updated. Otherwise our rotation will not convert well.
            FrameworkElement zbp = adornedElement.Parent as FrameworkElement;
            // The parent must remeasure and lay out again so the adorner follows the new rotated
            // bounds.
            zbp.InvalidateMeasure();
            zbp.UpdateLayout();

            DesignerUIHelpers.InvalidateVisual(this);
        }

        private void RotateCompleted(object sender, DragCompletedEventArgs e)
        {
            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            Thumb rotateThumb = sender as Thumb;

            if (adornedElement == null || rotateThumb == null)
                return;

            FinishDrag();
            // Adorners hidden when the drag started are brought back once the layout has been
            // refreshed.
            AdornerManager.GetAdornerManager(_tool).RestoreHiddenAdorners(this);
            if (_activeTransaction != null)
            {
                _activeTransaction.Commit();
                _activeTransaction = null;
            }
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // An identity scale keeps the designer's zoom from being applied to the handle a
            // second time.
            return new ScaleTransform();
        }

        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }
    }
}

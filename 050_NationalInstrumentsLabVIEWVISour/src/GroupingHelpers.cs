/*
 * Adds a front panel element to a grouper element while keeping the existing members where they
 * appear. Each member stores its place as fractions of the group's box under the four Grouper
 * identifiers. AddElementToGroup reads the group and element boxes from the grouper's parent
 * container and grows the group box to enclose the element. It then moves and resizes the group in
 * that container, rescales the existing members' fractions so their absolute positions hold, and
 * stores the new element's fractions. GetPathBounds supplies the box for Path shapes.
 */
using System;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Windows;
using System.Windows.Shapes;
using NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Collection of static methods that can be used to help with the grouping of grouping.
    /// </summary>
    public static class GroupingHelpers
    {
        /// <summary>
        /// Identifiers under which each member keeps its left, top, width and height as fractions
        /// of the group's width and height; they are null until assigned, so they must be set
        /// before AddElementToGroup runs.
        /// </summary>
        public static PropertyIdentifier GrouperLeft { get; set; }
        public static PropertyIdentifier GrouperTop { get; set; }
        public static PropertyIdentifier GrouperRelativeWidth { get; set; }
        public static PropertyIdentifier GrouperRelativeHeight { get; set; }

        /// <summary>
        /// Updates the grouper proxy to include the model element proxy, 
        /// and transposes any existing children positions so that the entire group's
        /// appearance doesn't change.
        /// </summary>
        /// <param name="modelGrouper">The grouper proxy to add the model element to.</param>
        /// <param name="modelElement">An element to add to the group.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily",
            Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "TODO")]
        public static void AddElementToGroup(XamlElement modelGrouper, XamlElement modelElement)
        {
            // An element that is not Visible is handled by one of the two branches below,
            // depending on whether it has an owner element; one with no owner is not added at all.
            Visibility visibility = (Visibility) modelElement.GetValueProperty(new PropertyIdentifier("Visibility"));
            if (((FrontPanelModelElement)modelElement).GetOwnerElement() == null && visibility != Visibility.Visible)
            {
                return;
            }

            if (((FrontPanelModelElement)modelElement).GetOwnerElement() != null && visibility != Visibility.Visible)
            {
                // A hidden element with an owner joins as a tiny box at the group's top-left
                // corner, and the group's size and other members are left as they are.
                modelElement.SetValueProperty(GroupingHelpers.GrouperLeft, 0.0d);
                modelElement.SetValueProperty(GroupingHelpers.GrouperTop, 0.0d);
                modelElement.SetValueProperty(GroupingHelpers.GrouperRelativeWidth, 0.01d);
                modelElement.SetValueProperty(GroupingHelpers.GrouperRelativeHeight, 0.01d);

                modelGrouper.Children.Add(modelElement);
                return;
            }

            // How far the group box grows past each of its current edges; the existing members are
            // rescaled only when one of these is nonzero.
            double topDelta = 0.0;
            double leftDelta = 0.0;
            double rightDelta = 0.0;
            double bottomDelta = 0.0;

            // The grouper's parent must act as IChildPositioner, because every position and size
            // below is read from it and written to it.
            IChildPositioner sourceGroupParentContainer = modelGrouper.Parent as IChildPositioner;
            Point groupPos = sourceGroupParentContainer.GetChildPosition(modelGrouper);

            double groupLeft = groupPos.X;
            double groupTop = groupPos.Y;
            double groupRight = (double)modelGrouper.GetValueProperty(PropertyIdentifier.Width) + groupLeft;
            double groupBottom = (double)modelGrouper.GetValueProperty(PropertyIdentifier.Height) + groupTop;

            // A NaN right edge means the group has no width yet; these inverted extremes make the
            // comparisons below take the element's box as the whole group, and the sentinel checks
            // there keep the deltas at zero.
            if(double.IsNaN(groupRight))
            {
                groupLeft = double.MaxValue;
                groupTop = double.MaxValue;
                groupRight = double.MinValue;
                groupBottom = double.MinValue;
            }

            // The element's place is read before it is moved to the container origin, after which
            // its place within the group is carried by its Grouper fractions.
            groupPos = sourceGroupParentContainer.GetChildPosition(modelElement);
            sourceGroupParentContainer.SetChildLeftPosition(modelElement, 0.0d);
            sourceGroupParentContainer.SetChildTopPosition(modelElement, 0.0d);

            double modelElementLeft = groupPos.X;
            double modelElementTop = groupPos.Y;

            double modelElementWidth;
            double modelElementHeight;

            //need to take into account shape path
            Shape shape = modelElement.ProxiedObject as Shape;
            if(shape != null)
            {
                // Setting Fill here also satisfies the Stretch test at the start of GetPathBounds.
                shape.Stretch = Stretch.Fill;
                Rect shapePathBounds = Rect.Empty;
                
                //try to get the path bounds
                if (shape as Path != null)
                {
                    shapePathBounds = GetPathBounds(shape as Path);
                }

                // Bounds stay empty for a non-Path shape, and GetPathBounds returns an empty rect
                // when a Path's bounds are unknown, so both reach this measure fallback.
                if (shapePathBounds.IsEmpty)
                {
                    //there's no path, let's see if the shape is just an empty shape
                    shape.Measure(new Size(double.MaxValue, double.MaxValue));
                    shapePathBounds = new Rect(0, 0, shape.DesiredSize.Width, shape.DesiredSize.Height);
                }

                // The bounds' offset shifts the element's origin, so geometry that starts at (5,
                // 8) places the element 5 right and 8 down from its container position.
                modelElementLeft += shapePathBounds.X;
                modelElementTop += shapePathBounds.Y;

                // A zero extent, as for a straight horizontal or vertical line, falls back to the
                // stroke thickness, so the stored fraction is not zero.
                modelElementWidth = shapePathBounds.Width == 0 ? shape.StrokeThickness : shapePathBounds.Width;
                modelElementHeight = shapePathBounds.Height == 0 ? shape.StrokeThickness : shapePathBounds.Height;
            }
            else
            {
                // Other elements use their Width and Height, falling back to ActualWidth and
                // ActualHeight when those are NaN.
                modelElementWidth = (double)modelElement.GetValueProperty(PropertyIdentifier.Width);
                modelElementHeight = (double)modelElement.GetValueProperty(PropertyIdentifier.Height);

                //if there's no width/height usually means the element hasn't been measured yet,
                //so set it to the actual width
                if(double.IsNaN(modelElementWidth))
                {
                    modelElementWidth = (double)modelElement.GetValueProperty(PropertyIdentifier.ActualWidth);
                }
                if(double.IsNaN(modelElementHeight))
                {
                    modelElementHeight = (double)modelElement.GetValueProperty(PropertyIdentifier.ActualHeight);
                }
            }

            // An edge moves outward only when the element sticks out past it; for example, group
            // left 100 and element left 50 give leftDelta 50 and a new group left of 50.
            if(modelElementLeft < groupLeft)
            {
                if(!groupLeft.Equals(double.MaxValue))
                {
                    leftDelta = groupLeft - modelElementLeft;
                }
                groupLeft = modelElementLeft;
            }
            if(modelElementTop < groupTop)
            {
                if(!groupTop.Equals(double.MaxValue))
                {
                    topDelta = groupTop - modelElementTop;
                }
                groupTop = modelElementTop;
            }
            if(groupRight < modelElementLeft + modelElementWidth)
            {
                if(!groupRight.Equals(double.MinValue))
                {
                    rightDelta = modelElementLeft + modelElementWidth - groupRight;
                }
                groupRight = modelElementLeft + modelElementWidth;
            }
            if(groupBottom < modelElementTop + modelElementHeight)
            {
                if(!groupBottom.Equals(double.MinValue))
                {
                    bottomDelta = modelElementTop + modelElementHeight - groupBottom;
                }
                groupBottom = modelElementTop + modelElementHeight;
            }

            // The fractions are copied before the group is resized, because the rescaling below
            // needs them relative to the old box.
            Rect[] rects = new Rect[modelGrouper.Children.Count];
            
            int i = 0;
            foreach(XamlElement child in modelGrouper.Children)
            {
                rects[i].X = (double)child.GetValueProperty(GroupingHelpers.GrouperLeft);
                rects[i].Y = (double)child.GetValueProperty(GroupingHelpers.GrouperTop);
                rects[i].Width = (double)child.GetValueProperty(GroupingHelpers.GrouperRelativeWidth);
                rects[i].Height = (double)child.GetValueProperty(GroupingHelpers.GrouperRelativeHeight);

                ++i;
            }

            sourceGroupParentContainer.SetChildWidth(modelGrouper, groupRight - groupLeft);
            sourceGroupParentContainer.SetChildHeight(modelGrouper, groupBottom - groupTop);
            sourceGroupParentContainer.SetChildLeftPosition(modelGrouper, groupLeft);
            sourceGroupParentContainer.SetChildTopPosition(modelGrouper, groupTop);
            modelGrouper.SetValueProperty(PropertyIdentifier.Width, groupRight - groupLeft);
            modelGrouper.SetValueProperty(PropertyIdentifier.Height, groupBottom - groupTop);


            i = 0;
            foreach(XamlElement child in modelGrouper.Children)
            {
                // originHeight and originWidth hold the new, larger extent, and newHeight and
                // newWidth the old one. Each fraction is turned back into a length in the old box,
                // shifted by how far the top or left edge grew, and divided by the new extent.
                if(topDelta != 0.0 || bottomDelta != 0.0)
                {
                    double originHeight = groupBottom - groupTop;
                    double newHeight = originHeight - topDelta - bottomDelta;
                    double currentY = rects[i].Top * newHeight;
                    double newTop = (currentY + topDelta) / originHeight;
                    child.SetValueProperty(GroupingHelpers.GrouperTop, newTop);
                    double currentHeight = rects[i].Height * newHeight;
                    double newRelativeHeight = currentHeight / originHeight;
                    child.SetValueProperty(GroupingHelpers.GrouperRelativeHeight, newRelativeHeight);
                }
                if(leftDelta != 0.0 || rightDelta != 0.0)
                {
                    double originWidth = groupRight - groupLeft;
                    double newWidth = originWidth - leftDelta - rightDelta;
                    // Example: a width of 200 that grows by leftDelta 50 to 250 moves a member at
                    // left 0.5 (100) to 150 / 250 = 0.6, and a width fraction of 0.25 (50) becomes
                    // 0.2.
                    double currentX = rects[i].Left * newWidth;
                    double newLeft = (currentX + leftDelta) / originWidth;
                    child.SetValueProperty(GroupingHelpers.GrouperLeft, newLeft);
                    double currentWidth = rects[i].Width * newWidth;
                    double newRelativeWidth = currentWidth / originWidth;
                    child.SetValueProperty(GroupingHelpers.GrouperRelativeWidth, newRelativeWidth);
                }
                ++i;
            }

            {
                // The new element's fractions are measured against the final box; when its box
                // becomes the whole group, as for a group with no prior width, they come out as 0,
                // 0, 1 and 1.
                double width = groupRight - groupLeft;
                double height = groupBottom - groupTop;
                modelElement.SetValueProperty(GroupingHelpers.GrouperLeft, (modelElementLeft - groupLeft) / width);
                modelElement.SetValueProperty(GroupingHelpers.GrouperTop, (modelElementTop - groupTop) / height);
                modelElement.SetValueProperty(GroupingHelpers.GrouperRelativeWidth, modelElementWidth / width);
                modelElement.SetValueProperty(GroupingHelpers.GrouperRelativeHeight, modelElementHeight / height);

                modelGrouper.Children.Add(modelElement);

            }
        }

        /// <summary>
        /// Returns the rendered size plus one stroke thickness when the path stretches and has a
        /// nonzero rendered size; otherwise it returns the bounds of a PathGeometry in Data, which
        /// keep their own X and Y offset. Other geometry types give an empty rect.
        /// </summary>
        private static System.Windows.Rect GetPathBounds(System.Windows.Shapes.Path path)
        {
            if(path.Stretch != Stretch.None && !(double.IsNaN(path.ActualHeight)) && !(double.IsNaN(path.ActualHeight)) && (path.ActualWidth != 0) && (path.ActualHeight != 0))
            {  
                Rect realSize = new Rect(0, 0, path.ActualWidth, path.ActualHeight);
                realSize.Width += path.StrokeThickness;
                realSize.Height += path.StrokeThickness;
                return realSize;
            }
            
            PathGeometry pathGeometry = path.Data as PathGeometry;
            if(pathGeometry != null)
            {
                return pathGeometry.Bounds;
            }

            // An empty rect tells the caller to measure the shape instead.
            return Rect.Empty;
        }
    }
}

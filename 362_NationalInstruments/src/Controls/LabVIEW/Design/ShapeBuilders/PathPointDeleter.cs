using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

using NationalInstruments.SourceModel.Designer;
using NationalInstruments.Core;
using NationalInstruments.Controls.LabVIEW.Design.Adorners;

namespace NationalInstruments.Controls.LabVIEW.Design.ShapeBuilders
{
    /// <summary>
    /// Class that watches for "delete points" events and removes the point
    /// </summary>
    public class PathPointDeleter
    {
        private Path _adornedPath;
        private Adorner _fromAdorner;
        private VisualCollection _thumbs;

        /// <summary>
        /// Constructor to watch for deletion events
        /// </summary>
        /// <param name="path">the Path that will be changed on delete</param>
        /// <param name="adorner">the Adorner that's making the changes</param>
        public PathPointDeleter(Path path, Adorner adorner, VisualCollection thumbs)
        {
            _adornedPath = path;
            _fromAdorner = adorner;
            _thumbs = thumbs;
            // Walks the visuals in the VisualCollection. Only MoveThumb children
            // are subscribed; the other elements are ignored.
            foreach (Visual el in thumbs)
            {
                if (el is MoveThumb)
                {
                    (el as MoveThumb).DeleteRequested += PathPointDeleter_DeleteRequested;
                }
            }
        }

        /// <summary>
        /// This gets called when anything on our watch list fires an event.
        /// We check to see if it's the type we want and then force the right thing to happen.
        /// </summary>
        /// <param name="sender">who sent the event</param>
        /// <param name="e">unused - needed for the delegate to work properly</param>
        void PathPointDeleter_DeleteRequested(object sender, EventArgs e)
        {
            MoveThumb thumb = sender as MoveThumb;
            // Only the polybezier and polyline adorners support deleting a point. Any other
            // adorner throws, and the message names the sender's type.
            if (_fromAdorner is PolyBezierAdorner)
            {
                (_fromAdorner as PolyBezierAdorner).DeletePoint(thumb);
            }
            else if (_fromAdorner is PolyLineAdorner)
            {
                (_fromAdorner as PolyLineAdorner).DeletePoint(thumb);
            }
            else
            {
                throw new ArgumentException("Point deleting has not been implemented for: " + sender.GetType().ToString());
            }
            // The adorner is refreshed only after a point has actually been deleted.
            RefreshAdorner();
        }

        /// <summary>
        /// This method will refresh the adorner if it can since some of the changes we've 
        /// made to the path changes some of the constraints that we're putting on the points.
        /// </summary>
        private void RefreshAdorner()
        {
            NationalInstruments.SourceModel.Designer.SelectionTool tool =
                SelectionTool.GetSelectionTool((_fromAdorner.AdornedElement as FrameworkElement));
            // Deselecting and then reselecting the element rebuilds its adorner and thumbs to
            // match the edited point set.
            tool.DeselectAll();
            tool.SelectItem((_fromAdorner.AdornedElement as FrameworkElement), false);
        }
    }
}

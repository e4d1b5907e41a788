using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Core;
using NationalInstruments.Design;
using SMPoint = NationalInstruments.Core.SMPoint;
using SMRect = NationalInstruments.Core.SMRect;
using SMSize = NationalInstruments.Core.SMSize;
using NationalInstruments.SourceModel;
using System.Linq;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Adorner for drag operations into and out of clusters. Displays a line to the left or right side of the cluster when an item is dragged out of a cluster,
    /// or at the index where the item will be dropped.
    /// </summary>
    public class ClusterDragLineAdorner : Adorner, IDesignerParentAdorner
    {
        private readonly System.Windows.Media.VisualCollection _visualChildren;
        private readonly List<SMRect> _elementBounds = new List<SMRect>();
        private UIPosition _position;
        private Rectangle _visual;
        private Orientation _orientation;

        /// <summary>
        /// Creates a cluster drag line adorner.
        /// </summary>
        /// <param name="cluster">Cluster that should have an adorner displayed.</param>
        /// <param name="orientation">Orientation of cluster.</param>
        /// <param name="infos">Reparenting informations.</param>
        public ClusterDragLineAdorner(Cluster cluster, System.Windows.Controls.Orientation orientation, IEnumerable<ReparentingInformation> infos)
            : base(cluster)
        {
            _position = UIPosition.GetCurrentMousePosition(cluster);
            _orientation = orientation;
            _visualChildren = new System.Windows.Media.VisualCollection(this);
            _visual = new Rectangle();
            _visual.Stroke = new SolidColorBrush(HighlightAdorner.DefaultHighlightColor);
            _visual.StrokeThickness = 1.0;
            _visual.Margin = new Thickness(1.0d);
            _visualChildren.Add(_visual);
            CurrentIndex = -1;
            ComputeBounds(infos);
        }

        /// <summary>
        /// Gets and sets the position of the adorner.
        /// </summary>
        public UIPosition Position
        {
            get { return _position; }
            set
            {
                _position = value;
                InvalidateArrange();
            }
        }

        /// <summary>
        /// Number of visual children in adorner.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return _visualChildren.Count; }
        }

        /// <summary>
        /// Gets the visual for the specified index.
        /// </summary>
        protected override Visual GetVisualChild(int index)
        {
            return _visualChildren[index];
        }

        /// <summary>
        /// Arranges the visuals.
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns></returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Rect adornedElementBounds = UIHelpers.GetVisualBoundingRect(AdornedElement, this);
            Point boundsTopLeft = Position.GetPosition(AdornedElement);
            Rect bounds;
            if (_orientation == System.Windows.Controls.Orientation.Horizontal)
            {
                bounds = new Rect(boundsTopLeft, new Size(adornedElementBounds.Width, 4));
            }
            else
            {
                bounds = new Rect(boundsTopLeft, new Size(4, adornedElementBounds.Height));
            }
            // Inflated returns a new rect, so its result is assigned back to bounds before arranging.
            bounds = bounds.Inflated(-1, 0);
            _visual.Arrange(bounds);
            return finalSize;
        }

        /// <summary>
        /// Gets cluster adorner is attached to.
        /// </summary>
        public Cluster Cluster
        {
            get { return AdornedElement as Cluster; }
        }

        /// <summary>
        /// Gets the model for the cluster.
        /// </summary>
        public ClusterModel Model
        {
            get { return DesignerNodeHelpers.GetModelForVisual(Cluster) as ClusterModel; }
        }

        /// <summary>
        /// Gets the index where the item will be inserted in the cluster.
        /// </summary>
        public int CurrentIndex { get; private set; }

        /// <summary>
        /// Updates position of adorner with drag mouse position.
        /// </summary>
        /// <param name="infos">Information about drag operation.</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            Cluster clusterControl = Cluster;
            Rect clusterBounds = UIHelpers.GetVisualBoundingRect((FrameworkElement)clusterControl, clusterControl);
            // Only the first reparenting entry drives the line; any further dragged items are not
            // consulted.
            Point boundsTopLeft = infos.First().NewPoint.GetPosition(clusterControl);
            SMRect bounds = FindElementBoundsFromPosition(infos.First().NewPoint);

            // The line is pinned to the cluster's leading edge on the cross axis: Y becomes 0 for
            // horizontal arrangement, X becomes 0 otherwise.
            var autoArrange = Model.AutoArrange;
            if (autoArrange == ClusterAutoArrange.Horizontal)
            {
                boundsTopLeft.Y = 0;
            }
            else
            {
                boundsTopLeft.X = 0;
            }
            // A zero-size rect means the pointer is over no element, because
            // FindElementBoundsFromPosition returns an empty rect on a miss.
            if (bounds.Height > 0 && bounds.Width > 0)
            {
                // Past the element's middle the line goes 2 units after it, otherwise 2 units
                // before it; for an element spanning X 10 to 50, a point at X 40 puts the line at
                // 52, and a point at X 20 puts it at 8.
                if (autoArrange == ClusterAutoArrange.Horizontal && boundsTopLeft.X > (bounds.Left + bounds.Right) / 2)
                {
                    boundsTopLeft.X = bounds.Right + 2;
                }
                else if (autoArrange == ClusterAutoArrange.Horizontal)
                {
                    boundsTopLeft.X = bounds.Left - 2;
                }
                else if (autoArrange == ClusterAutoArrange.Vertical && boundsTopLeft.Y > (bounds.Top + bounds.Bottom) / 2)
                {
                    boundsTopLeft.Y = bounds.Bottom + 2;
                }
                else
                {
                    boundsTopLeft.Y = bounds.Top - 2;
                }
            }
            else if (!_elementBounds.Any())
            {
                if (autoArrange == ClusterAutoArrange.Horizontal)
                {
                    boundsTopLeft.X = 2;
                }
                else
                {
                    boundsTopLeft.Y = 2;
                }
            }
            else
            {
                // A miss with elements present puts the line after the last element, so dropping
                // in empty space appends.
                var lastBounds = _elementBounds.Last();
                if (autoArrange == ClusterAutoArrange.Horizontal)
                {
                    boundsTopLeft.X = lastBounds.Right + 2;
                }
                else
                {
                    boundsTopLeft.Y = lastBounds.Bottom + 2;
                }
            }
            Position = new UIPosition(clusterControl, boundsTopLeft);
        }

        /// <summary>
        /// CurrentIndex is one-based here (the first element gives 1) and is reset to -1 on a miss,
        /// so callers must treat -1 as "no element".
        /// </summary>
        private SMRect FindElementBoundsFromPosition(UIPosition position)
        {
            SMPoint point = position.GetPosition(Cluster);
            int index = 1;
            foreach (SMRect bounds in _elementBounds)
            {
                if (bounds.Contains(point))
                {
                    CurrentIndex = index;
                    return bounds;
                }
                index++;
            }
            CurrentIndex = -1;
            return new SMRect(0, 0, 0, 0);
        }

        /// <summary>
        /// Computes the bounds for the left side of elements in the cluster and inserts them into the bounds list. If an item
        /// is grouped, the group bounds are computed (otherwise the group will be split if the line is placed in the middle).
        /// Control bounds are used to determine if the line is between controls in the cluster.
        /// </summary>
        private void ComputeBounds(IEnumerable<ReparentingInformation> infos)
        {
            var clusterModel = Model;
            // The service is used without a null check, so a cluster model must provide an
            // IGroupedControlInfoService.
            var groupedControlInfoService = clusterModel.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            foreach (IViewElement viewElement in clusterModel.Children)
            {
                IHasGroupedControls hasGroupedControls = groupedControlInfoService.GetHasGroupedControlsInfo(viewElement as UIModel);
                // Skip any controls that are a part of a group. They will be covered by the group owner.
                if (groupedControlInfoService.GetGroupedControlInfo(viewElement as UIModel) != null)
                {
                    continue;
                }
                SMRect bounds;
                if (hasGroupedControls != null)
                {
                    bounds = ComputeGroupedControlBounds(hasGroupedControls, groupedControlInfoService, viewElement);
                }
                else
                {
                    bounds = ComputeControlBounds(viewElement);
                }

                // Each element's bounds are stretched across the full cluster on the cross axis,
                // so a hit test only depends on position along the arrangement axis.
                if (_orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    bounds.Height = clusterModel.Height;
                }
                else
                {
                    bounds.Width = clusterModel.Width;
                }
                _elementBounds.Add(bounds);
            }
        }

        private static SMRect ComputeGroupedControlBounds(
            IHasGroupedControls hasGroupedControls,
            IGroupedControlInfoService groupedControlInfoService,
            IViewElement groupOwner)
        {
            // Minimums start at 0, so the top-left never moves right or down of the owner; only
            // negative offsets extend it.
            float minOffsetX = 0f, minOffsetY = 0f;
            IEnumerable<IGroupedControl> groupedControls = hasGroupedControls.Controls.Select(
                viewElement => groupedControlInfoService.GetGroupedControlInfo(viewElement as UIModel));
            foreach (IGroupedControl info in groupedControls)
            {
                if (info.OffsetX < minOffsetX)
                {
                    minOffsetX = info.OffsetX;
                }
                if (info.OffsetY < minOffsetY)
                {
                    minOffsetY = info.OffsetY;
                }
            }
            // Offsets are relative to the group owner; an owner at Left 100 with a member at
            // OffsetX -20 gives a left edge of 80.
            SMPoint topLeft = new SMPoint(groupOwner.Left + minOffsetX, groupOwner.Top + minOffsetY);

            float maxRight = groupOwner.Left + groupOwner.Width;
            float maxBottom = groupOwner.Top + groupOwner.Height;
            // Zip pairs each info with its control by position, so both sequences must list the
            // controls in the same order.
            foreach (var item in groupedControls.Zip(hasGroupedControls.Controls))
            {
                float controlLeft = item.Key.OffsetX + groupOwner.Left;
                float controlTop = item.Key.OffsetY + groupOwner.Top;
                if (maxRight < controlLeft + item.Value.Width)
                {
                    maxRight = controlLeft + item.Value.Width;
                }
                if (maxBottom < controlTop + item.Value.Height)
                {
                    maxBottom = controlTop + item.Value.Height;
                }
            }

            return new SMRect(new SMPoint(topLeft.X, topLeft.Y), new SMPoint(maxRight, maxBottom));
        }

        private static SMRect ComputeControlBounds(IViewElement viewElement)
        {
            return new SMRect(viewElement.Left, viewElement.Top, viewElement.Width, viewElement.Height);
        }
    }
}

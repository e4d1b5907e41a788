using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Describes a <see cref="Cluster"/> DragLineAdorner.
	/// </summary>
	public class ClusterDragLineAdorner : Adorner, IDesignerParentAdorner
	{
		private readonly VisualCollection _visualChildren;
		private UIPosition _position;
		private Rectangle _visual;
		private Orientation _orientation;

		private readonly List<SMRect> _elementBounds = new List<SMRect>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ClusterDragLineAdorner"/> class.
		/// </summary>
		/// <param name="cluster">The cluster for adorning this DragLineAdorner.</param>
		/// <param name="orientation">The orientation of the DragLineAdorner.</param>
		/// <param name="infos">The known reparenting information.</param>
		public ClusterDragLineAdorner(Cluster cluster, Orientation orientation, IEnumerable<ReparentingInformation> infos)
			: base(cluster)
		{
			_position = UIPosition.GetCurrentMousePosition(cluster);
			_orientation = orientation;
			
			_visualChildren = new VisualCollection(this);
			_visual = new Rectangle();
			_visual.Stroke = new SolidColorBrush(HighlightAdorner.DefaultHighlightColor);
			_visual.StrokeThickness = 1.0;
			_visual.Margin = new Thickness(1.0);

			_visualChildren.Add(_visual);
			CurrentIndex = -1;

			ComputeBounds(infos);
		}

		/// <summary>
		/// Gets or sets the position of this adorner.
		/// </summary>
		public UIPosition Position
		{
			get
			{
				return _position;
			}
			set
			{
				_position = value;
				InvalidateArrange();
			}
		}

		/// <summary>
		/// Gets the number of visual children on this adorner.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return _visualChildren.Count; }
		}

		/// <summary>
		/// Gets the visual at the specified index.
		/// </summary>
		/// <param name="index">The index of the visual child.</param>
		/// <returns>The visual at the specified index.</returns>
		protected override Visual GetVisualChild(int index)
		{
			return _visualChildren[index];
		}

		/// <summary>
		/// Provides the behavior for the Arrange pass. Classes can override this method to define their own Arrange behavior.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>The actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// The line spans the full width or height of the cluster, so only the origin comes
			// from the drop position.
			Rect adornedElementBounds = AdornedElement.GetVisualBoundingRect(this);
			Point point = (Point)Position.GetPosition(AdornedElement);
			Rect visualBounds;
			if (_orientation == Orientation.Horizontal)
			{
				visualBounds = new Rect(point, new Size(adornedElementBounds.Width, 4.0));
			}
			else
			{
				visualBounds = new Rect(point, new Size(4.0, adornedElementBounds.Height));
			}
			// Shrinks the rectangle by one unit on the left and right sides, so a 100 wide
			// horizontal line becomes 98 wide starting one unit further in.
			visualBounds.Inflate(-1.0, 0.0);
			_visual.Arrange(visualBounds);

			return finalSize;
		}

		/// <summary>
		/// Gets the cluster for this adorner.
		/// </summary>
		public Cluster Cluster
		{
			get { return AdornedElement as Cluster; }
		}

		/// <summary>
		/// Gets the model for this adorner.
		/// </summary>
		public ClusterModel Model
		{
			get { return Cluster.GetModelForVisual() as ClusterModel; }
		}

		/// <summary>
		/// Gets the current index between controls on the cluster.
		/// </summary>
		public int CurrentIndex
		{
			get; private set;
		}

		/// <summary>
		/// Updates the positions of this adorner.
		/// </summary>
		/// <param name="infos">The known reparenting information.</param>
		public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
		{
			Cluster cluster = Cluster;
			Rect clusterVisualBounds = cluster.GetVisualBoundingRect(cluster);
			// Only the first reparenting entry decides where the line goes; an empty sequence
			// throws here.
			Point p = (Point)infos.First().NewPoint.GetPosition(cluster);
			SMRect bounds = FindElementBoundsFromPosition(infos.First().NewPoint);
			ClusterAutoArrange autoArrange = Model.AutoArrange;
			// Any value other than Horizontal is treated as vertical arrangement.
			if (autoArrange == ClusterAutoArrange.Horizontal)
			{
				p.Y = 0.0;
			}
			else
			{
				p.X = 0.0;
			}

			// A zero-sized rectangle means the pointer is over no control (see
			// FindElementBoundsFromPosition).
			if (bounds.Height > 0 && bounds.Width > 0)
			{
				// Past the middle of the control under the pointer the line goes 2 units after
				// it; otherwise 2 units before it.
				if (autoArrange == ClusterAutoArrange.Horizontal && p.X > (bounds.Left + bounds.Right) / 2)
				{
					p.X = bounds.Right + 2;
				}
				else if (autoArrange == ClusterAutoArrange.Horizontal)
				{
					p.X = bounds.Left - 2;
				}
				else if (autoArrange == ClusterAutoArrange.Vertical && p.Y > (bounds.Top + bounds.Bottom) / 2)
				{
					p.Y = bounds.Bottom + 2;
				}
				else
				{
					p.Y = bounds.Top - 2;
				}
			}
			else
			{
				// Over no control: an empty cluster puts the line 2 units in, otherwise 2 units
				// past the last recorded control.
				if (!_elementBounds.Any())
				{
					if (autoArrange == ClusterAutoArrange.Horizontal)
					{
						p.X = 2;
					}
					else
					{
						p.Y = 2;
					}
				}
				else
				{
					SMRect lastControlBounds = _elementBounds.Last();
					if (autoArrange == ClusterAutoArrange.Horizontal)
					{
						p.X = lastControlBounds.Right + 2;
					}
					else
					{
						p.Y = lastControlBounds.Bottom + 2;
					}
				}
			}

			Position = new UIPosition(cluster, (SMPoint)p);
		}

		private SMRect FindElementBoundsFromPosition(UIPosition position)
		{
			var point = position.GetPosition(Cluster);
			// CurrentIndex is one-based here, so the first control gives 1 and a miss gives -1.
			int count = 1;
			foreach (var bound in _elementBounds)
			{
				if (bound.Contains(point))
				{
					CurrentIndex = count;
					return bound;
				}

				count++;
			}

			CurrentIndex = -1;
			return new SMRect(0, 0, 0, 0);
		}

		/// <summary>
		/// Records one rectangle per top-level control in child order; controls that belong to a
		/// group are skipped and covered by their owner's rectangle.
		/// </summary>
		private void ComputeBounds(IEnumerable<ReparentingInformation> infos)
		{
			var cluster = Model;
			// Assumes the service exists; FirstOrDefault returning null would fail on the first
			// child.
			var groupedControlInfoService = cluster.QueryService<IGroupedControlInfoService>().FirstOrDefault();
			foreach (var control in cluster.Children)
			{
				var hasGroupedControls = groupedControlInfoService.GetHasGroupedControlsInfo(control as UIModel);
				var groupedControlInfo = groupedControlInfoService.GetGroupedControlInfo(control as UIModel);

				if (groupedControlInfo == null)
				{
					SMRect controlBounds;
					if (hasGroupedControls != null)
					{
						controlBounds = ComputeGroupedControlBounds(hasGroupedControls, groupedControlInfoService, control);
					}
					else
					{
						controlBounds = ComputeControlBounds(control);
					}

					// The cross axis is stretched to the cluster size so a pointer anywhere along
					// a control's column or row still hits it.
					if (_orientation == Orientation.Vertical)
					{
						controlBounds.Height = cluster.Height;
					}
					else
					{
						controlBounds.Width = cluster.Width;
					}

					_elementBounds.Add(controlBounds);
				}
			}
		}

		/// <summary>
		/// Unions the owner's rectangle with each grouped control placed at its offset from the
		/// owner. Example: owner at (10,10) sized 20x20 and a 5x5 member at offset (-4,30) gives
		/// left 6, top 10, right 30, bottom 45.
		/// </summary>
		private static SMRect ComputeGroupedControlBounds(IHasGroupedControls hasGroupedControls, IGroupedControlInfoService groupedControlInfoService, IViewElement groupOwner)
		{
			// Starting at zero means negative offsets can only extend the left or top edge past
			// the owner, never pull it inward.
			float minOffsetX = 0.0f;
			float minOffsetY = 0.0f;
			var groupedControls = hasGroupedControls.Controls.Select(viewElement => groupedControlInfoService.GetGroupedControlInfo(viewElement as UIModel));

			foreach (var groupedControl in groupedControls)
			{
				if (groupedControl.OffsetX < minOffsetX)
				{
					minOffsetX = groupedControl.OffsetX;
				}

				if (groupedControl.OffsetY < minOffsetY)
				{
					minOffsetY = groupedControl.OffsetY;
				}
			}

			var topLeft = new SMPoint(groupOwner.Left + minOffsetX, groupOwner.Top + minOffsetY);
			float newRight = groupOwner.Left + groupOwner.Width;
			float newBottom = groupOwner.Top + groupOwner.Height;

			// Pairs each offset record with its control by position, so both sequences must stay
			// in the same order.
			foreach (var pair in groupedControls.Zip(hasGroupedControls.Controls))
			{
				float currentRight = pair.Key.OffsetX + groupOwner.Left;
				float currentBottom = pair.Key.OffsetY + groupOwner.Top;
				if (newRight < currentRight + pair.Value.Width)
				{
					newRight = currentRight + pair.Value.Width;
				}

				if (newBottom < currentBottom + pair.Value.Height)
				{
					newBottom = currentBottom + pair.Value.Height;
				}
			}

			return new SMRect(new SMPoint(topLeft.X, topLeft.Y), new SMPoint(newRight, newBottom));
		}

		private static SMRect ComputeControlBounds(IViewElement viewElement)
		{
			return new SMRect(viewElement.Left, viewElement.Top, viewElement.Width, viewElement.Height);
		}
	}
}

/*
 * Draws design-time guides over an element hosted in a WPF Grid: a bounding box around the
 * element, an overlay of the grid's lines, and one margin marker and numeric label for each side,
 * showing the gap between the element's edge and its cell edge. The constructor builds all visuals
 * once into a VisualCollection, whose order sets the drawing order. MeasureOverride refreshes the
 * label text and measures every child, and ArrangeOverride then places each one using the adorner
 * transform, the grid scale and the grid orientation. Clicking a marker changes the model's
 * alignment inside a transaction. Model property-change events, received through a weak listener,
 * refresh the marker state or trigger a new layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;
using SM = NationalInstruments.SourceModel;
using M = NationalInstruments.SourceModel.Modeling;
using IND = NationalInstruments.SourceModel.Designer;
using PM = NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
	/// <summary>
	/// Adorner for a single element whose parent panel must be a Grid; it reads and writes
	/// alignment and margin through the element's UIElementModel rather than through the WPF
	/// element.
	/// </summary>
	public class UIElementGridAdorner : Adorner, IND::IDesignerToolAdorner, IWeakEventListener
	{
		/// <summary>
		/// Keys for the four sides; North and South are the vertical directions (see
		/// IsVerticalDirection), East and West the horizontal ones.
		/// </summary>
		private enum DirectionIndex
		{
			North = 0,
			South,
			East,
			West,
		}

		/// <summary>
		/// Property identifiers used with GetValueProperty/SetValueProperty on the adorned model.
		/// </summary>
		private static readonly PropertyIdentifier _marginIdentifier = new PropertyIdentifier("Margin");

		private static readonly PropertyIdentifier _gridRowIdentifier =
			new PropertyIdentifier("Row", typeof(Grid));
		private static readonly PropertyIdentifier _gridColumnIdentifier =
			new PropertyIdentifier("Column", typeof(Grid));
		private static readonly PropertyIdentifier _gridRowSpanIdentifier =
			new PropertyIdentifier("RowSpan", typeof(Grid));
		private static readonly PropertyIdentifier _gridColumnSpanIdentifier =
			new PropertyIdentifier("ColumnSpan", typeof(Grid));
		private static readonly PropertyIdentifier _horizontalAlignmentIdentifier =
			new PropertyIdentifier("HorizontalAlignment");
		private static readonly PropertyIdentifier _verticalAlignmentIdentifier =
			new PropertyIdentifier("VerticalAlignment");

		/// <summary>
		/// Resource keys looked up in _resources; North and South markers take the vertical margin
		/// style, East and West the horizontal one.
		/// </summary>
		private const string HorizontalMarginStyleKey = "HorizontalMarginAdornerStyle";
		private const string VerticalMarginStyleKey = "VerticalMarginAdornerStyle";
		private const string AlignmentToggleStyleKey = "AlignmentToggleStyle";
		private const string MarginLabelStyleKey = "MarginLabelStyle";
		/// <summary>
		/// One marker per direction, filled by the constructor; OnAlignmentToggleClick looks up a
		/// clicked marker's direction here by reference.
		/// </summary>
		private readonly Dictionary<DirectionIndex, MarginAdornerUI> _marginAdorners =
			new Dictionary<DirectionIndex, MarginAdornerUI>();
		private readonly UIElementGridAdornerResources _resources = new UIElementGridAdornerResources();
		/// <summary>
		/// One outer holder per direction; each holder's Content is an inner ContentControl that
		/// shows the gap value (see SetMarginLabelContent).
		/// </summary>
		private readonly Dictionary<DirectionIndex, ContentControl> _marginLabelHolders =
			new Dictionary<DirectionIndex, ContentControl>();
		private readonly Dictionary<DirectionIndex, Rect> _marginAdornerBounds = new Dictionary<DirectionIndex, Rect>();
		private GridLineOverlay _gridLines;
		private FrameworkElement _adornedElement;
		private PM::UIElementModel _adornedModel;
		/// <summary>
		/// Backing store for VisualChildrenCount and GetVisualChild; children later in the
		/// collection are drawn above earlier ones.
		/// </summary>
		private readonly VisualCollection _visualCollection;
		/// <summary>
		/// Set once in the constructor; the constructor throws through Verifier if the parent panel
		/// is not a Grid.
		/// </summary>
		private readonly Grid _gridParent;
		/// <summary>
		/// Black one-pixel outline drawn around the element's own rectangle.
		/// </summary>
		private Rectangle _gridAlignedBB;

		public UIElementGridAdorner(FrameworkElement adornedElement)
			: base(adornedElement)
		{
			// can't factor out setting up dependencies in the view model because member _adornedElement
			//	has to be set prior to calling these methods

			_visualCollection = new VisualCollection(this);
			_adornedElement = adornedElement;
			// The direct cast throws InvalidCastException if the element's model is not a
			// UIElementModel.
			_adornedModel = (PM::UIElementModel)DesignerNodeHelpers.GetModelForVisual(adornedElement);
			// An empty property name subscribes to changes of every property; ReceiveWeakEvent
			// filters them by name.
			PropertyChangedEventManager.AddListener(this._adornedModel, this, String.Empty);
			_gridParent = DesignerNodeHelpers.GetParentPanel(adornedElement) as Grid;
			Verifier.VerifyValueIsNotNull(_gridParent, "_gridParent");
			// Add order sets the z-order: bounding box at the bottom, then the grid lines, then a
			// marker followed by its label for each direction.
			CreateGridAlignedBB();
			CreateGridLines();
			CreateUIElements(DirectionIndex.North);
			CreateUIElements(DirectionIndex.South);
			CreateUIElements(DirectionIndex.East);
			CreateUIElements(DirectionIndex.West);
			// Sets the initial Active flags from the model's current alignment, before any
			// property change arrives.
			UpdateAdornerState();
		}

		private void CreateGridAlignedBB()
		{
			_gridAlignedBB = new Rectangle
			{
				Stroke = Brushes.Black,
				StrokeThickness = 1d
			};
			_visualCollection.Add(_gridAlignedBB);
		}

		private void CreateUIElements(DirectionIndex index)
		{
			CreateMarginAdorner(index);
			CreateMarginLabel(index);
		}

		private void CreateMarginLabel(DirectionIndex index)
		{
			// The holder is not hit-test visible, so clicks over a label reach the marker beneath
			// it.
			ContentControl holder = new ContentControl();
			holder.RenderTransformOrigin = new Point(0.5, 0.5);
			holder.IsHitTestVisible = false;

			ContentControl content = new ContentControl();
			content.Style = _resources[MarginLabelStyleKey] as Style;
			content.RenderTransformOrigin = new Point(0.5, 0.5);
			// Vertical labels are rotated 90 degrees about their centre so the text runs along the
			// vertical marker; render transforms leave DesiredSize unrotated, which
			// GetMarginLabelOffset relies on.
			if (IsVerticalDirection(index))
			{
				content.RenderTransform = new RotateTransform { Angle = 90 };
			}

			holder.Content = content;
			_visualCollection.Add(holder);
			_marginLabelHolders.Add(index, holder);
		}

		private void CreateGridLines()
		{
			_gridLines = new GridLineOverlay(_gridParent);
			_visualCollection.Add(_gridLines);
		}

		private void CreateMarginAdorner(DirectionIndex index)
		{
			MarginAdornerUI adorner = new MarginAdornerUI();
			string styleKey;
			// North and South markers span a vertical gap, so they take the vertical style.
			if (index == DirectionIndex.North || index == DirectionIndex.South)
			{
				styleKey = VerticalMarginStyleKey;
			}
			else
			{
				styleKey = HorizontalMarginStyleKey;
			}

			adorner.Style = _resources[styleKey] as Style;
			// Every marker uses the same handler; the handler finds the direction from the sender.
			adorner.MouseLeftButtonDown += OnAlignmentToggleClick;
			// Sets the render origin to the middle of the marker's top edge for vertical markers
			// and to the middle of its left edge for horizontal ones; this origin applies to the
			// transform group built in ArrangeMarginAdorner.
			if (IsVerticalDirection(index))
			{
				adorner.RenderTransformOrigin = new Point(0.5, 0.0);
			}
			else
			{
				adorner.RenderTransformOrigin = new Point(0.0, 0.5);
			}
			_visualCollection.Add(adorner);
			_marginAdorners.Add(index, adorner);
		}

		/// <summary>
		/// Clicking North switches whether the top edge is anchored: Bottom becomes Stretch and
		/// Stretch becomes Bottom, while Top and Center swap. South does the same for the bottom
		/// edge, e.g. Top becomes Stretch. Any other direction or alignment value throws
		/// NotSupportedException.
		/// </summary>
		private void HandleVerticalToggle(DirectionIndex index)
		{
			VerticalAlignment currentAlignment = (VerticalAlignment)_adornedModel.GetValueProperty(_verticalAlignmentIdentifier);
			VerticalAlignment newValue;
			if (index == DirectionIndex.North)
			{
				switch (currentAlignment)
				{
					case VerticalAlignment.Bottom:
						newValue = VerticalAlignment.Stretch;
						break;
					case VerticalAlignment.Center:
						newValue = VerticalAlignment.Top;
						break;
					case VerticalAlignment.Top:
						newValue = VerticalAlignment.Center;
						break;
					case VerticalAlignment.Stretch:
						newValue = VerticalAlignment.Bottom;
						break;
					default:
						throw new NotSupportedException();
				}
			}
			else if (index == DirectionIndex.South)
			{
				switch (currentAlignment)
				{
					case VerticalAlignment.Bottom:
						newValue = VerticalAlignment.Center;
						break;
					case VerticalAlignment.Center:
						newValue = VerticalAlignment.Bottom;
						break;
					case VerticalAlignment.Top:
						newValue = VerticalAlignment.Stretch;
						break;
					case VerticalAlignment.Stretch:
						newValue = VerticalAlignment.Top;
						break;
					default:
						throw new NotSupportedException();
				}
			}
			else
			{
				throw new NotSupportedException();
			}

			// Bounds are read before the alignment changes so that, for every result other than
			// Center, they can be restored afterward and the element keeps its on-screen position.
			Rect oldBounds = new Rect();
			if (newValue != VerticalAlignment.Center)
			{
				oldBounds = _adornedModel.Bounds;
			}

			// All property writes share one transaction, so they are committed together as one
			// change.
			using (IActiveTransaction t = _adornedModel.TransactionManager.BeginTransaction("Setting alignment"))
			{
				_adornedModel.SetValueProperty(_verticalAlignmentIdentifier, newValue);

				// Stretch clears Height to NaN (auto) so the element can fill its cell.
				if (newValue == VerticalAlignment.Stretch)
				{
					_adornedModel.SetValueProperty(PropertyIdentifier.Height, Double.NaN);
				}

				if (newValue != VerticalAlignment.Center)
				{
					_adornedModel.Bounds = oldBounds;
				}
				else
				{
					// For Center, the top and bottom margins are zeroed instead of restoring
					// bounds, which puts the element in the middle of its cell.
					Thickness newMargin = (Thickness)_adornedModel.GetValueProperty(_marginIdentifier);
					newMargin.Top = newMargin.Bottom = 0;
					_adornedModel.SetValueProperty(_marginIdentifier, newMargin);
				}

				t.Commit();
			}
		}

		/// <summary>
		/// Horizontal counterpart of HandleVerticalToggle: East switches the right anchor (Left
		/// becomes Stretch, Stretch becomes Left, Center and Right swap), and West switches the
		/// left anchor; the bounds, width and margin handling follows the same steps.
		/// </summary>
		private void HandleHorizontalToggle(DirectionIndex index)
		{
			HorizontalAlignment currentHorizontalAlignment = (HorizontalAlignment)_adornedModel.GetValueProperty(_horizontalAlignmentIdentifier);
			HorizontalAlignment newValue;
			if (index == DirectionIndex.East)
			{
				switch (currentHorizontalAlignment)
				{
					case HorizontalAlignment.Left:
						newValue = HorizontalAlignment.Stretch;
						break;
					case HorizontalAlignment.Center:
						newValue = HorizontalAlignment.Right;
						break;
					case HorizontalAlignment.Right:
						newValue = HorizontalAlignment.Center;
						break;
					case HorizontalAlignment.Stretch:
						newValue = HorizontalAlignment.Left;
						break;
					default:
						throw new NotSupportedException();
				}
			}
			else if(index == DirectionIndex.West)
			{
				switch (currentHorizontalAlignment)
				{
					case HorizontalAlignment.Left:
						newValue = HorizontalAlignment.Center;
						break;
					case HorizontalAlignment.Center:
						newValue = HorizontalAlignment.Left;
						break;
					case HorizontalAlignment.Right:
						newValue = HorizontalAlignment.Stretch;
						break;
					case HorizontalAlignment.Stretch:
						newValue = HorizontalAlignment.Right;
						break;
					default:
						throw new NotSupportedException();
				}
			}
			else
			{
				throw new NotSupportedException();
			}

			Rect oldBounds = new Rect();
			if (newValue != HorizontalAlignment.Center)
			{
				oldBounds = _adornedModel.Bounds;
			}

			using (IActiveTransaction t = _adornedModel.TransactionManager.BeginTransaction("Setting alignment"))
			{
				_adornedModel.SetValueProperty(_horizontalAlignmentIdentifier, newValue);

				if (newValue == HorizontalAlignment.Stretch)
				{
					_adornedModel.SetValueProperty(PropertyIdentifier.Width, Double.NaN);
				}

				if (newValue != HorizontalAlignment.Center)
				{
					_adornedModel.Bounds = oldBounds;
				}
				else
				{
					Thickness newMargin = (Thickness)_adornedModel.GetValueProperty(_marginIdentifier);
					newMargin.Left = newMargin.Right = 0;
					_adornedModel.SetValueProperty(_marginIdentifier, newMargin);
				}

				t.Commit();
			}
		}


		private void OnAlignmentToggleClick(object sender, RoutedEventArgs e)
		{
			// The handler is attached only in CreateMarginAdorner, so the sender is one of the
			// four markers and First finds a match.
			DirectionIndex index =
				_marginAdorners.First(kvp => object.ReferenceEquals(kvp.Value, sender)).Key;
			switch (index)
			{
				case DirectionIndex.North:
				case DirectionIndex.South:
					HandleVerticalToggle(index);
					break;
				case DirectionIndex.East:
				case DirectionIndex.West:
					HandleHorizontalToggle(index);
					break;
			}
		}

		/// <summary>
		/// A horizontal marker is active when its edge is anchored: West for Left or Stretch, East
		/// for Right or Stretch; Center leaves both inactive.
		/// </summary>
		private void UpdateHorizontalAdornerState()
		{
			HorizontalAlignment horizontalAlignment =
				(HorizontalAlignment)_adornedModel.GetValueProperty(_horizontalAlignmentIdentifier);
			_marginAdorners[DirectionIndex.West].Active =
				horizontalAlignment == HorizontalAlignment.Stretch || horizontalAlignment == HorizontalAlignment.Left;
			_marginAdorners[DirectionIndex.East].Active =
				horizontalAlignment == HorizontalAlignment.Stretch || horizontalAlignment == HorizontalAlignment.Right;
		}

		/// <summary>
		/// A vertical marker is active when its edge is anchored: North for Top or Stretch, South
		/// for Bottom or Stretch.
		/// </summary>
		private void UpdateVerticalAdornerState()
		{
			VerticalAlignment verticalAlignment =
				(VerticalAlignment)_adornedModel.GetValueProperty(_verticalAlignmentIdentifier);
			_marginAdorners[DirectionIndex.North].Active =
				verticalAlignment == VerticalAlignment.Stretch || verticalAlignment == VerticalAlignment.Top;
			_marginAdorners[DirectionIndex.South].Active =
				verticalAlignment == VerticalAlignment.Stretch || verticalAlignment == VerticalAlignment.Bottom;
		}

		private void UpdateAdornerState()
		{
			UpdateHorizontalAdornerState();
			UpdateVerticalAdornerState();
		}

		private void SetMarginLabelContent(DirectionIndex index, object content)
		{
			// The value goes to the inner label, not the holder, so the inner label's style and
			// rotation stay in place.
			ContentControl holder = _marginLabelHolders[index];
			ContentControl label = (ContentControl)(holder.Content);
			label.Content = content;
		}

		/// <summary>
		/// Signed gap in grid units, taken as the cell edge minus the element edge. For a cell
		/// spanning 0 to 100 vertically and an element from 10 to 80, North gives 0-10 = -10 and
		/// South gives 100-80 = 20, so an element inside its cell gives negative North/West gaps
		/// and positive South/East gaps. The sign picks mirroring and label placement; labels show
		/// the absolute value.
		/// </summary>
		private double GetMarginGap(DirectionIndex index)
		{
			switch (index)
			{
				case DirectionIndex.North:
					return this.CellRect.Top - this.VisualRect.Top;
				case DirectionIndex.South:
					return this.CellRect.Bottom - this.VisualRect.Bottom;
				case DirectionIndex.East:
					return this.CellRect.Right - this.VisualRect.Right;
				case DirectionIndex.West:
					return this.CellRect.Left - this.VisualRect.Left;
				default:
					throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Places one marker along its gap. The start point is the top or left end of the gap, and
		/// the length is the scaled absolute gap. The render transforms run in group order: an
		/// optional flip, then the grid orientation, then a shift of half the marker's thickness so
		/// it is centred on the element's centre line.
		/// </summary>
		private void ArrangeMarginAdorner(DirectionIndex index)
		{
			FrameworkElement marginAdorner = _marginAdorners[index];
			Point marginGridPosition = GetMarginAdornerGridPosition(index);

			Point marginPosition = this.AdornerTransform.Transform(marginGridPosition);

			double marginGap = GetMarginGap(index);

			Size arrangeSize = GetMarginAdornerArrangeSize(index);

			TransformGroup transformGroup = new TransformGroup();

			// setup mirroring for handles with positive gaps
			if (marginGap > 0)
			{
				ScaleTransform scaleTransform = new ScaleTransform();
				if (IsVerticalDirection(index))
				{
					scaleTransform.CenterY = arrangeSize.Height / 2d;
					scaleTransform.ScaleY = -1;
				}
				else
				{
					scaleTransform.CenterX = arrangeSize.Width / 2d;
					scaleTransform.ScaleX = -1;
				}
				transformGroup.Children.Add(scaleTransform);
			}

			// setup the orientation transform
			Matrix orientation = this.GetOrientation(_gridParent);
			MatrixTransform orientationTransform = new MatrixTransform();
			orientationTransform.Matrix = orientation;
			transformGroup.Children.Add(orientationTransform);

			// setup the centering transform
			TranslateTransform centeringTransform = new TranslateTransform();
			if (IsVerticalDirection(index))
			{
				centeringTransform.X = -arrangeSize.Width / 2d;
			}
			else
			{
				centeringTransform.Y = -arrangeSize.Height / 2d;
			}
			transformGroup.Children.Add(centeringTransform);

			marginAdorner.RenderTransform = transformGroup;

			// Marker's position in adorner coordinates, with its size taken from the measure pass.
			marginAdorner.Arrange(new Rect(marginPosition, arrangeSize));
		}

		// this has to be called after the margin adorner is measured
		//	because it depends on the desired size
		private Size GetMarginAdornerArrangeSize(DirectionIndex index)
		{
			FrameworkElement element = _marginAdorners[index];
			double marginGap = GetMarginGap(index);
			Size arrangeSize;
			// Keeps the measured thickness and sets only the length; for a West gap of -10 at
			// XScale 1.5 the width becomes 15.
			arrangeSize = new Size(element.DesiredSize.Width, element.DesiredSize.Height);
			if (IsVerticalDirection(index))
			{
				arrangeSize.Height = Math.Abs(marginGap) * this.YScale;
			}
			else
			{
				arrangeSize.Width = Math.Abs(marginGap) * this.XScale;
			}
			return arrangeSize;
		}

		/// <summary>
		/// Leaves the thickness unconstrained and fixes the length to the scaled absolute gap,
		/// matching the arrange length.
		/// </summary>
		Size GetMarginAdornerMeasureSize(DirectionIndex index)
		{
			double marginGap = GetMarginGap(index);
			Size measureSize = new Size(Double.PositiveInfinity, Double.PositiveInfinity);

			if (IsVerticalDirection(index))
			{
				measureSize.Height = this.YScale * Math.Abs(marginGap);
			}
			else
			{
				measureSize.Width = this.XScale * Math.Abs(marginGap);
			}
			return measureSize;
		}

		/// <summary>
		/// Math.Min picks the top or left end of the gap whatever its sign; the other coordinate is
		/// the element's centre, so each marker sits on the element's centre line.
		/// </summary>
		Point GetMarginAdornerGridPosition(DirectionIndex index)
		{
			FrameworkElement marginAdorner = _marginAdorners[index];
			double x, y;
			switch (index)
			{
				case DirectionIndex.North:
					y = Math.Min(this.CellRect.Top, this.VisualRect.Top);
					x = RectCentroid(this.VisualRect).X;
					break;
				case DirectionIndex.South:
					y = Math.Min(this.VisualRect.Bottom, this.CellRect.Bottom);
					x = RectCentroid(this.VisualRect).X;
					break;
				case DirectionIndex.East:
					y = RectCentroid(this.VisualRect).Y;
					x = Math.Min(this.CellRect.Right, this.VisualRect.Right);
					break;
				case DirectionIndex.West:
					y = RectCentroid(this.VisualRect).Y;
					x = Math.Min(this.CellRect.Left, this.VisualRect.Left);
					break;
				default:
					throw new NotSupportedException();
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Given a visual rect inscribe it in a cell rect
		/// and where the margin region is defined in the
		/// specified direction. The supplied position points
		/// to the upper left corner
		/// of the margin adorner.
		/// </summary>
		private Point GetMarginAdornerPosition(DirectionIndex index, Rect visualRect, Rect cellRect)
		{
			double x, y;
			FrameworkElement marginAdorner = _marginAdorners[index];
			switch (index)
			{
				case DirectionIndex.North:
					y = Math.Min(cellRect.Top, visualRect.Top);
					x = visualRect.Left + (visualRect.Width - marginAdorner.DesiredSize.Width) / 2d;
					break;
				case DirectionIndex.South:
					y = Math.Min(visualRect.Bottom, cellRect.Bottom);
					x = visualRect.Left + (visualRect.Width - marginAdorner.DesiredSize.Width) / 2d;
					break;
				case DirectionIndex.East:
					y = visualRect.Top + (visualRect.Height - marginAdorner.DesiredSize.Height) / 2d;
					x = Math.Min(cellRect.Right, visualRect.Right);
					break;
				case DirectionIndex.West:
					y = visualRect.Top + (visualRect.Height - marginAdorner.DesiredSize.Height) / 2d;
					x = Math.Min(cellRect.Left, visualRect.Left);
					break;
				default:
					throw new NotSupportedException();
			}

			return new Point(x, y);
		}

		#region IWeakEventListener Members

		/// <summary>
		/// Alignment changes only refresh the marker states. Margin and cell changes move the
		/// control, so layout is redone. Returns true for property-change events and false otherwise.
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
		{
			if (managerType == typeof(PropertyChangedEventManager))
			{
				// PropertyChangedEventManager delivers PropertyChangedEventArgs, so the cast
				// matches the manager checked above.
				PropertyChangedEventArgs args = (PropertyChangedEventArgs)e;
				if (args.PropertyName == "HorizontalAlignment")
				{
					UpdateHorizontalAdornerState();
				}
				else if (args.PropertyName == "VerticalAlignment")
				{
					UpdateVerticalAdornerState();
				}
				else if (args.PropertyName == "Margin")
				{
					// A margin, row or column change alters the gaps, so the next measure pass
					// rewrites the label text and the marker lengths, followed by a new arrange;
					// names not listed here are ignored.
					this.InvalidateMeasure();
				}
				else if (args.PropertyName == "Grid.Column" ||
					args.PropertyName == "Grid.ColumnSpan")
				{
					this.InvalidateMeasure();
				}
				else if (args.PropertyName == "Grid.Row" ||
					args.PropertyName == "Grid.RowSpan")
				{
					this.InvalidateMeasure();
				}
			}
			return managerType == typeof(PropertyChangedEventManager);
		}

		#endregion

		#region Framework Overrides

		/// <summary>
		/// Relies on the DesiredSize values from MeasureOverride; the adorner keeps the size it is
		/// given.
		/// </summary>
		protected override Size ArrangeOverride(Size finalSize)
		{
			foreach (KeyValuePair<DirectionIndex, MarginAdornerUI> kvp in _marginAdorners)
			{
				ArrangeMarginAdorner(kvp.Key);
				ArrangeMarginLabel(kvp.Key);
			}
			ArrangeGridAlignedBB();
			ArrangeGridLines();
			return finalSize;
		}

		private void ArrangeGridLines()
		{
			// setup orientation
			Point gridLinePosition = new Point();
			gridLinePosition = this.AdornerTransform.Transform(gridLinePosition);
			Matrix orientation = this.GetOrientation(_gridParent);
			MatrixTransform orientationTransform = new MatrixTransform();
			orientationTransform.Matrix = orientation;
			_gridLines.RenderTransform = orientationTransform;
			// calculate size
			Rect gridLineRect = new Rect(gridLinePosition.X, gridLinePosition.Y,
				_gridParent.ActualWidth * this.XScale, _gridParent.ActualHeight * this.YScale);
			_gridLines.Arrange(gridLineRect);
		}

		private void ArrangeGridAlignedBB()
		{
			// Starts at the element's top-left corner and is sized by the element's rectangle
			// times the grid scale, so it outlines the element itself rather than its cell.
			Point visPosition = this.AdornerTransform.Transform(MathUtilities.TopLeft(this.VisualRect));

			Matrix orientation = this.GetOrientation(_gridParent);
			MatrixTransform orientationTransform = new MatrixTransform();
			orientationTransform.Matrix = orientation;
			_gridAlignedBB.RenderTransform = orientationTransform;

			_gridAlignedBB.Arrange(new Rect(visPosition.X, visPosition.Y,
				this.VisualRect.Width * this.XScale, this.VisualRect.Height * this.YScale));
		}

		/// <summary>
		/// WPF renders and hit-tests only the children reported here, in collection order.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get
			{
				return _visualCollection.Count;
			}
		}

		protected override Visual GetVisualChild(int index)
		{
			return _visualCollection[index];
		}

		#endregion

		#region IDesignerToolAdorner implementations

		/// <summary>
		/// Only checks the argument; the tool is not stored.
		/// </summary>
		public void Initialize(IND::IDesignerTool tool)
		{
			Verifier.VerifyArgumentIsNotNull(tool, "tool");
		}

		/// <summary>
		/// Returns an identity transform whatever is passed in; children are positioned through
		/// AdornerTransform in ArrangeOverride instead.
		/// </summary>
		public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
		{
			return new TranslateTransform();
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Returns the centroid of a rectangle
		/// </summary>
		private Point RectCentroid(Rect r)
		{
			// Midpoint of the rectangle, e.g. (10,20)-(30,60) gives (20,40).
			double centerX = (r.Left + r.Right) / 2;
			double centerY = (r.Top + r.Bottom) / 2;
			return new Point(centerX, centerY);
		}

		private Rect CenterRectInRect(Rect a, Rect b)
		{
			double newTop = b.Top + (b.Height - a.Height) / 2;
			double newLeft = b.Left + (b.Width - a.Width) / 2;
			return new Rect(newLeft, newTop, a.Width, a.Height);
		}

		#endregion

		private void ArrangeMarginLabel(DirectionIndex index)
		{
			// get the position in grid space
			Point gridSpacePosition = GetMarginLabelGridPosition(index);

			// transform to screen space
			Point screenSpacePosition = this.AdornerTransform.Transform(gridSpacePosition);

			// get any offsets neccessary
			// ie. the width of the text
			Transform optionalOffset = GetMarginLabelOffset(index);

			// setup the orientation transform
			MatrixTransform orientationTransform = new MatrixTransform();
			// Same orientation matrix as the markers, so each label follows the grid's
			// orientation.
			orientationTransform.Matrix = this.GetOrientation(_gridParent);

			TransformGroup renderTransform = new TransformGroup();
			renderTransform.Children.Add(orientationTransform);
			// The offset comes after the orientation in the group, so it is applied along the
			// adorner's own axes.
			renderTransform.Children.Add(optionalOffset);

			// set transform and arrange
			FrameworkElement labelElement = _marginLabelHolders[index];
			labelElement.RenderTransform = renderTransform;
			// Arranged at the size measured in MeasureOverride, at the label's anchor point.
			labelElement.Arrange(new Rect(screenSpacePosition, labelElement.DesiredSize));
		}

		/// <summary>
		/// Calculates any offset to the label holder(ContentControl)
		/// that needs to be made to account for the desired size
		/// of the content (size of the text in the holder) and the
		/// inverted gap case.
		/// </summary>
		private Transform GetMarginLabelOffset(DirectionIndex index)
		{
			ContentControl marginLabel = _marginLabelHolders[index];
			double marginGap = GetMarginGap(index);

			// calculate the margin offsets
			double marginY, marginX;
			switch (index)
			{
				case DirectionIndex.North:
				case DirectionIndex.South:
					// When the scaled gap is shorter than three label lengths, the label sits just
					// outside the gap instead of in its middle. Vertical labels are rotated, so
					// their vertical extent is DesiredSize.Width. Example: gap -10, YScale 1,
					// label 30 wide, FontSize 12: 10 < 90, so marginY = -(12 + 30) = -42.
					if (Math.Abs(marginGap) * this.YScale < marginLabel.DesiredSize.Width * 3)
					{
						if (marginGap < 0)
						{
							// With a negative gap, the label moves back by its own length plus one
							// font size, ending before the gap's start point.
							marginY = -(marginLabel.FontSize + marginLabel.DesiredSize.Width);
						}
						else
						{
							// With a positive gap, the anchor is at the gap's far end (see
							// GetMarginLabelGridPosition), and a font-size step moves the label
							// beyond it.
							marginY = marginLabel.FontSize;
						}
					}
					else
					{
						// For a long gap, the label moves back by half its length so it is centred
						// on the midpoint of the gap.
						marginY = -marginLabel.DesiredSize.Width / 2;
					}

					marginX = -marginLabel.DesiredSize.Width / 2;
					break;
				case DirectionIndex.East:
				case DirectionIndex.West:
					if (Math.Abs(marginGap) * this.XScale < marginLabel.DesiredSize.Width * 3)
					{
						if (marginGap < 0)
						{
							marginX = -(marginLabel.DesiredSize.Width + marginLabel.FontSize);
						}
						else
						{
							marginX = marginLabel.FontSize;
						}
					}
					else
					{
						marginX = -marginLabel.DesiredSize.Width / 2;
					}
					marginY = -marginLabel.DesiredSize.Height / 2;
					break;
				default:
					throw new NotSupportedException();
			}
			return new TranslateTransform { X = marginX, Y = marginY };
		}

		/// <summary>
		/// Anchor point in grid units that goes with GetMarginLabelOffset and uses the same
		/// short-gap test. A short negative gap anchors at the gap's start, a short positive one at
		/// its far end, and a long gap at its midpoint. Example: North with cell top 0 and element
		/// top 10: if the gap counts as long, y = 0 + 10/2 = 5.
		/// </summary>
		private Point GetMarginLabelGridPosition(DirectionIndex index)
		{
			ContentControl marginLabel = _marginLabelHolders[index];

			// calculate the position of the margin adorner in grid space
			double marginGap = GetMarginGap(index);
			double y, x;
			switch (index)
			{
				case DirectionIndex.North:
				case DirectionIndex.South:
					if (Math.Abs(marginGap) * this.YScale < marginLabel.DesiredSize.Width * 3)
					{
						if (marginGap < 0)
						{
							y = this.GetMarginAdornerGridPosition(index).Y;
						}
						else
						{
							y = this.GetMarginAdornerGridPosition(index).Y + Math.Abs(marginGap);
						}
					}
					else
					{
						y = this.GetMarginAdornerGridPosition(index).Y + Math.Abs(marginGap) / 2;
					}

					x = (RectCentroid(this.VisualRect)).X;
					break;
				case DirectionIndex.East:
				case DirectionIndex.West:
					if (Math.Abs(marginGap) * this.XScale < marginLabel.DesiredSize.Width * 3)
					{
						if (marginGap < 0)
						{
							x = this.GetMarginAdornerGridPosition(index).X;
						}
						else
						{
							x = this.GetMarginAdornerGridPosition(index).X + Math.Abs(marginGap);
						}
					}
					else
					{
						x = this.GetMarginAdornerGridPosition(index).X + Math.Abs(marginGap) / 2;
					}
					y = RectCentroid(this.VisualRect).Y;
					break;
				default:
					throw new NotSupportedException();
			}
			return new Point(x, y);
		}

		/// <summary>
		/// Maps grid-space points into this adorner's coordinates; it is computed again on each
		/// access, so it follows the current layout.
		/// </summary>
		private GeneralTransform AdornerTransform
		{
			get
			{
				return DesignerNodeHelpers.GetAdornerTransform(this, this._gridParent);
			}
		}

		private Rect VisualRect
		{
			// Element rectangle from the designer helper; it is compared edge by edge with
			// CellRect.
			get
			{
				return DesignerNodeHelpers.GetElementRect(_adornedElement);
			}
		}

		private Rect CellRect
		{
			// The slot the Grid gave the element in the last layout pass, i.e. its row/column cell
			// area.
			get
			{
				return LayoutInformation.GetLayoutSlot(_adornedElement);
			}
		}

		/// <summary>
		/// Converts grid-unit lengths on the X axis to adorner units; it is evaluated again on each
		/// access.
		/// </summary>
		private double XScale
		{
			get
			{
				return this.GetXScale(_gridParent);
			}
		}

		/// <summary>
		/// Converts grid-unit lengths on the Y axis to adorner units; it is evaluated again on each
		/// access.
		/// </summary>
		private double YScale
		{
			get
			{
				return this.GetYScale(_gridParent);
			}
		}

		/// <summary>
		/// Markers are measured first so that their DesiredSize is ready for ArrangeOverride. Each
		/// label then gets the absolute gap as its content and is measured unconstrained, so a
		/// margin change that invalidates measure also updates the text. Returns an empty size
		/// because the adorner does not size itself.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			#region Margin Adorners

			foreach (KeyValuePair<DirectionIndex, MarginAdornerUI> kvp in _marginAdorners)
			{
				MeasureMarginAdorner(kvp.Key);
			}

			#endregion

			#region Margin Labels

			Size labelSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (var kvp in _marginLabelHolders)
			{
				double marginGap = this.GetMarginGap(kvp.Key);
				this.SetMarginLabelContent(kvp.Key, Math.Abs(marginGap));
				kvp.Value.Measure(labelSize);
			}

			#endregion

			// The bounding box and grid overlay are measured at the same scaled sizes they are
			// later arranged at.
			_gridAlignedBB.Measure(new Size(this.VisualRect.Width * this.XScale, this.VisualRect.Height * this.YScale));
			_gridLines.Measure(new Size(_gridParent.ActualWidth * this.XScale, _gridParent.ActualHeight * this.YScale));
			return new Size();
		}

		private bool IsVerticalDirection(DirectionIndex index)
		{
			return index == DirectionIndex.North || index == DirectionIndex.South;
		}

		/// <summary>
		/// Measured against the fixed length from GetMarginAdornerMeasureSize;
		/// GetMarginAdornerArrangeSize later reads the resulting DesiredSize.
		/// </summary>
		private void MeasureMarginAdorner(DirectionIndex index)
		{
			Size measureSize = this.GetMarginAdornerMeasureSize(index);
			FrameworkElement marginAdorner = _marginAdorners[index];
			marginAdorner.Measure(measureSize);
		}

	}
}

using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Modeling;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// An adorner the can be used to display text used to display text next to a particular UI element
	/// </summary>
	public class TextHintAdorner : Adorner
	{
		/// <summary>
		/// Creates a new TextHintAdorner
		/// </summary>
		/// <param name="element">The element to be the adorned when using this Adorner</param>
		public TextHintAdorner(UIElement element)
			: base(element)
		{
			_visualChildren = new VisualCollection(this);
			_visual = new TextHintVisual();
			_visualChildren.Add(_visual);
			// Both the adorner and its visual ignore hit testing, so the hint never blocks mouse
			// input to the element it decorates.
			IsHitTestVisible = false;
			_visual.IsHitTestVisible = false;
		}

		/// <summary>
		/// Gets or sets the set of text that is being displayed
		/// </summary>
		public string Hint
		{
			get { return _visual.Hint; }
			set { _visual.Hint = value; }
		}

		/// <summary>
		/// Gets or sets the position where the TextHintAdorner should be positioned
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
				// Position is applied only in ArrangeOverride, so changing it must trigger a new
				// arrange.
				InvalidateArrange();
			}
		}

		/// <summary>
		/// Gets or sets the margin for the text, such that it can be accurately be positioned
		/// the amount of Text that is visibile is dependant on which kind of terminal it is
		/// </summary>
		public Thickness VisualMargin
		{
			get { return _visual.Margin; }
			set { _visual.Margin = value; }
		}

		/// <summary>
		/// Returns the count of the visual children
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return _visualChildren.Count; }
		}

		/// <summary>
		/// Gets the visual child.
		/// </summary>
		/// <param name="index">The index.</param>
		protected override Visual GetVisualChild(int index)
		{
			return _visualChildren[index];
		}

		/// <summary>
		/// Arranges the child.
		/// </summary>
		/// <param name="finalSize">Final size.</param>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// The returned rectangle is discarded.
			UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
			var adornerTransform = DesignerNodeHelpers.GetAdornerTransform(this, AdornedElement);
			var currentPos = new Point(0, 0);
			// With no Position set, the hint sits at the adorner's origin.
			if (Position != null)
			{
				// The position is computed in the adorned element's coordinates and mapped into
				// the adorner's space.
				currentPos = adornerTransform.Transform(Position.GetPosition(AdornedElement));
			}
			_visual.Arrange(new Rect(currentPos, _visual.DesiredSize));

			return finalSize;
		}

		private
			 UIPosition _position;
		private readonly VisualCollection _visualChildren;
		private TextHintVisual _visual;
	}
}

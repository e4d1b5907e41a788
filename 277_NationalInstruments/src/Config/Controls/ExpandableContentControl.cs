using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Config.Controls
{
	/// <summary>
	/// Represents the base class for any control which appears to fold out like paper.
	/// This control looks for a <see cref="ContentPresenter"/> with the name "ContentSite".
	/// </summary>
    public class ExpandableContentControl : ContentControl
	{
		/// <summary>
		/// Initializes static members of the <see cref="ExpandableContentControl"/> class.
		/// </summary>
		static ExpandableContentControl()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandableContentControl"/> class.
		/// </summary>
		public ExpandableContentControl()
		{
			DefaultStyleKey = typeof(ExpandableContentControl);
			// A single geometry is created once and reused. Only its Rect is updated on each
			// arrange.
			_clippingRectangle = new RectangleGeometry();
		}
		#region Public Interface
		#region Percentage
		
		/// <summary>
		/// Identifies the <see cref="Percentage"/> dependency property
		/// </summary>
		public static DependencyProperty PercentageProperty =
			DependencyProperty.Register("Percentage", typeof(double), typeof(ExpandableContentControl), new PropertyMetadata(1.0, OnPercentagePropertyChanged));

		/// <summary>
		/// Gets or sets the percentage.
		/// </summary>
		/// <value>
		/// The percentage.
		/// </value>
		public double Percentage
		{
			get
			{
				return (double)GetValue(PercentageProperty);
			}
			set
			{
				SetValue(PercentageProperty, value);
			}
		}

		private static void OnPercentagePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			ExpandableContentControl control = sender as ExpandableContentControl;
			if (control != null)
			{
				control.OnPercentagePropertyChanged(e);
			}
		}

		/// <summary>
		/// Shown height equals the content's full desired height times Percentage. For example,
		/// desired 200 and Percentage 0.25 gives Height 50. The default of 1.0 shows all the
		/// content.
		/// </summary>
		private void OnPercentagePropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// Before the template is applied there is no ContentSite, so the change waits until
			// OnApplyTemplate applies the current Percentage.
			if (ContentSite != null)
			{
				double newSize = (double)e.NewValue;
				Height = ContentSite.DesiredSize.Height * newSize;
			}
		}
		#endregion
		#endregion

		#region Overrides
		/// <summary>
		/// Invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:OnApplyTemplate"/>. 
		///             In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			// The template has to supply a ContentPresenter named "ContentSite". The next line
			// reads it without a null check. Assigning through the property also moves the
			// SizeChanged hook to the new presenter.
			ContentSite = GetTemplateChild("ContentSite") as ContentPresenter;
			// DesiredSize can be zero before the first measure. ContentSite_SizeChanged recomputes
			// the height once the content has a size.
			Height = ContentSite.DesiredSize.Height * Percentage;
		}

		/// <summary>
		/// When overridden in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="T:System.Windows.FrameworkElement"/>-derived class.
		/// </summary>
		/// <param name="availableSize">The available size that parent elements can give to child elements.</param>
		/// <returns>
		/// The size that this element determines it needs during layout, based on its calculations of child element sizes.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize)
		{
			if (ContentSite != null)
			{
				// Infinite height lets the content report its full natural height, however much of
				// it is currently shown. Percentage scales that height.
				Size expandedSize = new Size(availableSize.Width, double.PositiveInfinity);
				ContentSite.Measure(expandedSize);
				return ContentSite.DesiredSize;
			}
			return new Size(0, 0);
		}

		/// <summary>
		/// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			if (ContentSite != null)
			{
				// Content is always arranged at its full desired height, even when the control is
				// shorter. The clip hides whatever falls outside.
				Rect arrangeSize = new Rect(0, 0, finalSize.Width, ContentSite.DesiredSize.Height);
				// Bottom-aligned content is shifted up so its bottom edge stays in view, which
				// makes it unfold from the bottom. For example, final height 50 and desired 200
				// give Y = -150.
				if (ContentSite.VerticalAlignment == VerticalAlignment.Bottom)
				{
					arrangeSize.Y = finalSize.Height - ContentSite.DesiredSize.Height;
				}
				ContentSite.Arrange(arrangeSize);
			}
			// Clips to the arranged bounds so content placed beyond them, or at a negative Y, is
			// not drawn.
			UpdateClip(finalSize);
			return finalSize;
		}

		private void UpdateClip(Size arrangeSize)
		{
			// The Clip property is assigned only once. Later arranges just resize the same
			// geometry.
			if (Clip != _clippingRectangle)
			{
				Clip = _clippingRectangle;
			}
			_clippingRectangle.Rect = new Rect(0, 0, arrangeSize.Width, arrangeSize.Height);
		}
		#endregion

		#region Private Members
		private ContentPresenter _contentSite;
		private ContentPresenter ContentSite
		{
			get
			{
				return _contentSite;
			}
			set
			{
				// Unhooks the old presenter, so one from a replaced template no longer drives
				// Height.
				if (_contentSite != null)
				{
					_contentSite.SizeChanged -= ContentSite_SizeChanged;
				}
				_contentSite = value;
				if (_contentSite != null)
				{
					_contentSite.SizeChanged += ContentSite_SizeChanged;
				}
			}
		}

		private void ContentSite_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Keeps Height proportional when the content's size changes while it is partly shown.
			this.Height = ContentSite.DesiredSize.Height * Percentage;
		}

        private RectangleGeometry _clippingRectangle;
		#endregion
	}
}

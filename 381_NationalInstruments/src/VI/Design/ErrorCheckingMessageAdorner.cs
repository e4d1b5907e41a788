using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using NationalInstruments.Core;
using System.Windows.Shapes;
using NationalInstruments.LabVIEW.VI.Designer.Resources;
using System.Windows.Media.Animation;
using NationalInstruments.Controls.LabVIEW.Design;
using System.Windows.Input;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// Tip that gets displayed on a ValueEditBlock when a value checking failure occurs.
	/// </summary>
	public class ErrorCheckingMessageAdorner : Adorner, IDisposable
	{
		/// <summary>
		/// Set once the path height has been fitted to the text, so later size changes leave the
		/// outline unchanged.
		/// </summary>
		private bool _pathHeightCalculated = false;
		private PlatformDispatcherTimer _timer;
		/// <summary>
		/// With the display time below, an untouched tip stays fully visible for 5 s and then fades
		/// out over 2 s, so it is gone about 7 s after the timer starts.
		/// </summary>
		private const uint FadeOutTimeSpan = 2000; //milliseconds
		private const uint MessageDisplayTime = 5000; //milliseconds
		private VisualCollection _visuals;
		private Path _displayWindow;
		private Grid _outerMostContainer;
		private TextBlock _message;
		private StackPanel _stackPanel;

		internal ResourceDictionary ErrorMessageAdornerStyleDictionary { get; private set; }


		/// <summary>
		/// Initializes a new instance of the ErrorCheckingMessageAdorner class.
		/// </summary>
		/// <param name="visual">Canvas where the Tip is originating from.</param>
		/// <param name="message">Message to display in the Tip.</param>
		public ErrorCheckingMessageAdorner(PlatformVisual visual, string message)
			: base(visual)
		{
			this.DefaultStyleKey = typeof(ErrorCheckingMessageAdorner);

			// Initialize must run first, because it creates _message, which ValueCheckingMessage
			// writes to.
			Initialize(message);
			ValueCheckingMessage(message);
		}

		/// <summary>
		/// Prepends the value checking error message with "Warning", which updates the tip message text.
		/// </summary>
		/// <param name="message">Value checking error message to prepend with "Warning".</param>
		public void ValueCheckingMessage(String message)
		{
			var prefix = TestPanelStrings.ResourceManager.GetString("WarningWindowPrefix", TestPanelStrings.Culture);
			// The localized prefix goes on its own line above the message.
			_message.Text = prefix + "\n" + message;
		}

		/// <summary>
		/// Creates the Adorner elements and wires up the events.
		/// </summary>
		/// <param name="message">Value checking error message.</param>
		public void Initialize(string message)
		{
			_message = new TextBlock();
			// Outline width 223 (from -192 to 31) covers this width of 188 plus the 15 left margin
			// and the close button.
			_message.Width = 188;
			_message.TextWrapping = TextWrapping.Wrap;
			_message.FontSize = 11;
			_message.Margin = new Thickness(15, 15, 0, 0);

			Button closeButton = new Button();
			closeButton.Margin = new Thickness(0, 11, 3, 0);

			// The "as" cast gives null when the resource is not a Style; the close button then
			// keeps its default style.
			var dictionary = FindResource(typeof(ErrorCheckingMessageAdorner)) as Style;
			if (dictionary != null)
			{
				ErrorMessageAdornerStyleDictionary = dictionary.Resources;
				closeButton.Style = (Style)ErrorMessageAdornerStyleDictionary["closeButtonStyle"];
			}

			closeButton.Click += HandleButtonClick;

			_stackPanel = new StackPanel { Orientation = Orientation.Horizontal };
			_stackPanel.Children.Add(_message);
			_stackPanel.Children.Add(closeButton);

			_displayWindow = new Path();
			_displayWindow.StrokeThickness = 1;
			_displayWindow.Stroke = new SolidColorBrush(Color.FromRgb(0xff, 0xbb, 0));
			PathGeometry pathGeometry = new PathGeometry();
			PathFigure pathFigure = new PathFigure();
			LineSegment topPoint = new LineSegment();
			pathFigure.StartPoint = new Point(0, 8);
			topPoint.Point = new Point(8, 0);
			LineSegment topRight = new LineSegment();
			topRight.Point = new Point(16, 8);
			LineSegment space1 = new LineSegment();
			// The outline runs clockwise: a small upward notch from x 0 to 16, then the box.
			// Segments 2, 3 and 4 are resized in OnRenderSizeChanged, so their order must not
			// change.
			space1.Point = new Point(31, 8); //19 +16 -4
			LineSegment space2 = new LineSegment();
			space2.Point = new Point(31, 13);
			LineSegment negativePoint = new LineSegment();
			negativePoint.Point = new Point(-192, 13);
			LineSegment endPoint = new LineSegment();
			endPoint.Point = new Point(-192, 8);
			LineSegment finishedCorner = new LineSegment();
			finishedCorner.Point = new Point(0, 8);
			pathFigure.Segments.Add(topPoint);
			pathFigure.Segments.Add(topRight);
			pathFigure.Segments.Add(space1);
			pathFigure.Segments.Add(space2);
			pathFigure.Segments.Add(negativePoint);
			pathFigure.Segments.Add(endPoint);
			pathFigure.Segments.Add(finishedCorner);
			pathGeometry.Figures.Add(pathFigure);
			_displayWindow.Data = pathGeometry;
			_displayWindow.Fill = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0xff));
			_displayWindow.HorizontalAlignment = HorizontalAlignment.Right;
			_displayWindow.VerticalAlignment = VerticalAlignment.Center;

			_outerMostContainer = new Grid();
			_outerMostContainer.Children.Add(_displayWindow);
			_outerMostContainer.Children.Add(_stackPanel);

			_outerMostContainer.MouseLeave += HandleMouseLeave;
			_outerMostContainer.MouseEnter += HandleMouseEnter;

			// The container is the adorner's only visual child; VisualChildrenCount and
			// GetVisualChild read this collection.
			_visuals = new VisualCollection(this as Visual) { _outerMostContainer };

			_timer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(MessageDisplayTime), HandleTimerOff);
			// The display countdown starts as soon as the tip is built.
			_timer.Start();
		}

		/// <summary>
		/// Hides the warning indicator on a Value Edit Block.
		/// </summary>
		public void Hide()
		{
			// Hiding also stops the countdown, so no fade starts while the tip is hidden.
			_outerMostContainer.Visibility = Visibility.Hidden;
			_timer?.Stop();
		}

		/// <summary>
		/// Shows the warning indicator on a Value Edit Block.
		/// </summary>
		public void Show()
		{
			// A fade uses HoldEnd and would keep the opacity at 0. Clearing the animation restores
			// the base value, so the tip shows again.
			_outerMostContainer.BeginAnimation(Grid.OpacityProperty, null); // Remove the Animation to set the opacity back to 1.
			_outerMostContainer.Visibility = Visibility.Visible;

			// Stop followed by Start restarts the full 5 s display time.
			_timer.Stop();
			_timer.Start();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_outerMostContainer.MouseLeave -= HandleMouseLeave;
				_outerMostContainer.MouseEnter -= HandleMouseEnter;

				_timer.Stop();
				_timer.Dispose();
				_timer = null;
			}
		}

		/// <summary>
		/// Implements IDisposable.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void HandleTimerOff(object sender, EventArgs args)
		{
			// When the tip is already hidden, there is nothing to fade.
			if (_outerMostContainer.Visibility != Visibility.Hidden)
			{
				DoubleAnimation fade = new DoubleAnimation();
				fade.To = 0;
				fade.Duration = new Duration(TimeSpan.FromMilliseconds(FadeOutTimeSpan));
				fade.FillBehavior = FillBehavior.HoldEnd;

				fade.Completed += (o, eventArgs) =>
				{
					// Once the fade ends, Hide makes the tip hidden, so Show must run before it is
					// seen again.
					Hide();
				};

				_outerMostContainer.BeginAnimation(Grid.OpacityProperty, fade);
			}
		}

		private void HandleButtonClick(Object obj, RoutedEventArgs args)
		{
			Hide();
		}

		private void HandleMouseLeave(object sender, MouseEventArgs args)
		{
			// Leaving the tip restarts the full display time instead of resuming.
			_timer.Stop();
			_timer.Start();
		}

		private void HandleMouseEnter(object sender, MouseEventArgs args)
		{
			// Only the countdown stops; a fade that has already begun keeps running.
			_timer.Stop();
		}

		/// <summary>
		/// Calculates the pathGeometry that is drawn around the ValueCheckingTip when the ActualHeight is set on the stackPanel.
		/// </summary>
		/// <param name="sizeInfo">
		/// Contains some additional information about the size change that occurred.
		/// More specifically, the arguments contain specific indication about which dimension
		/// maintained the same size and whether or not that value was clipped.
		/// </param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
		{
			// Segments 3 and 4 (the bottom edge) are moved to 8 + panel height. For example, a
			// panel height of 40 puts the bottom at y 48.
			if (!_pathHeightCalculated) //The actual height changes if the text spans less than two lines. Make calculation once.
			{
				var figures = (_displayWindow.Data as PathGeometry).Figures;

				LineSegment topRight = figures[0].Segments[2] as LineSegment;
				LineSegment bottomRight = figures[0].Segments[3] as LineSegment;
				LineSegment bottomLeft = figures[0].Segments[4] as LineSegment;

				// DesiredSize is used because this runs after measure, when the text wrapping is
				// already known.
				var stackPanelHeight = _stackPanel.DesiredSize.Height;
				bottomRight.Point = new Point(bottomRight.Point.X, topRight.Point.Y + stackPanelHeight);
				bottomLeft.Point = new Point(bottomLeft.Point.X, topRight.Point.Y + stackPanelHeight);

				_pathHeightCalculated = true;
			}
		}

		#region Base Class Overrides

		/// <summary>
		/// Called, as a part of the layout process, to handle a change in the total number of child visuals.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return _visuals.Count; }
		}

		/// <summary>
		/// Called, as a part of the layout process, to get a specified child visual.
		/// </summary>
		/// <param name="index">
		/// An integer value representing the 0-based index of the child visual being requested.
		/// </param>
		/// <returns>
		/// A Visual object representing the child for a specified index value.
		/// </returns>
		protected override Visual GetVisualChild(int index)
		{
			return _visuals[index];
		}

		/// <summary>
		/// Measures the child elements of a System.Windows.Controls.Primitives.Popup in anticipation of arranging them during the System.Windows.Controls.Primitives.Popup.ArrangeOverride(System.Windows.Size) pass.
		/// </summary>
		/// <param name="constraint">An upper limit System.Windows.Size that should not be exceeded.</param>
		/// <returns>A System.Windows.Size that represents the size that is required to arrange child content.</returns>
		protected override Size MeasureOverride(Size constraint)
		{
			_outerMostContainer.Measure(constraint);
			return _outerMostContainer.DesiredSize;
		}

		/// <summary>
		/// When implemented in a derived class, positions child elements and determines a size for a UIElement derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>Returns the actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Sets x = adorned width - tip width, which lines up the tip's right edge with the
			// adorned element. Sets y = adorned height, which puts it just below. For example,
			// adorned 100 wide and tip 223 wide give x -123.
			_outerMostContainer.Arrange(new Rect(-finalSize.Width + AdornedElement.RenderSize.Width, AdornedElement.RenderSize.Height, finalSize.Width, finalSize.Height));
			return _outerMostContainer.RenderSize;
		}

		#endregion
	}
}

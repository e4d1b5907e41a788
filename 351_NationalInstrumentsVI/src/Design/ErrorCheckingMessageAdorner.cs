using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Threading;
using NationalInstruments.VI.Designer.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Adorner that displays the error checking message when a numeric control with associated text box has a value that would
    /// otherwise be invalid - i.e., not fitting inside the max or min value. A hit on this adorner's close button will result in
    /// the adorner hiding.
    /// </summary>
    public class ErrorCheckingMessageAdorner : Adorner, IDisposable
    {
        /// <summary>
        /// Set once the callout's bottom edge has been stretched to the measured text height, so
        /// later size changes leave the path alone.
        /// </summary>
        private bool _pathHeightCalculated;

        private PlatformDispatcherTimer _timer;
        /// <summary>
        /// Fade-out duration in milliseconds; the callout is hidden only after this animation
        /// completes.
        /// </summary>
        private const uint FadeOutTimeSpan = 2000; // In milliseconds
        /// <summary>
        /// Delay in milliseconds before the fade starts; it restarts from zero each time the
        /// pointer leaves the callout.
        /// </summary>
        private const uint MessageDisplayTime = 5000; // In milliseconds

        private System.Windows.Media.VisualCollection _visuals;

        private System.Windows.Shapes.Path _displayWindow;
        private System.Windows.Controls.Grid _outerMostContainer;
        private TextBlock _message;
        private StackPanel _stackPanel;

        /// <summary>
        /// Resource dictionary of the adorner's style, looked up from the generic theme.
        /// </summary>
        internal ResourceDictionary ErrorMessageAdornerStyleDictionary { get; private set; }

        /// <summary>
        /// Creates an instance of the ErrorCheckingMessageAdorner class.
        /// </summary>
        /// <param name="visual">adorned numeric.</param>
        /// <param name="message">error check message.</param>
        public ErrorCheckingMessageAdorner(PlatformVisual visual, string message)
            : base(visual)
        {
            DefaultStyleKey = typeof(ErrorCheckingMessageAdorner);

            // Initialize must run first because it creates the text block that
            // ValueCheckingMessage writes into.
            Initialize(message);

            ValueCheckingMessage(message);
        }

        /// <summary>
        /// Set text block message.
        /// </summary>
        /// <param name="message">error check message.</param>
        public void ValueCheckingMessage(string message)
        {
            // The localized prefix sits on its own line above the caller's message.
            string prefix = TestPanelStrings.ResourceManager.GetString("WarningWindowPrefix", TestPanelStrings.Culture);
            _message.Text = prefix + "\n" + message;
        }

        /// <summary>
        /// Initialization work for value checking message.
        /// </summary>
        /// <param name="message">error check message.</param>
        public void Initialize(string message)
        {
            _message = new TextBlock { Width = 188, TextWrapping = TextWrapping.Wrap, FontSize = 11, Margin = new Thickness(15, 15, 0, 0) };

            Button closeButton = new Button { Margin = new Thickness(0, 11, 3, 0) };
            // Programmatically get hold of the adorner's style dictionary from the Generic.Xaml and apply appropriately.
            Style unresTryFindStyle = FindResource(typeof(ErrorCheckingMessageAdorner)) as Style;
            // Without the theme style the close button keeps the default button look, and
            // ErrorMessageAdornerStyleDictionary stays null.
            if (unresTryFindStyle != null)
            {
                ErrorMessageAdornerStyleDictionary = unresTryFindStyle.Resources;
                closeButton.Style = (Style)ErrorMessageAdornerStyleDictionary["closeButtonStyle"];
            }

            closeButton.Click += HandleButtonClick;
            _stackPanel = new StackPanel { Orientation = Orientation.Horizontal };
            _stackPanel.Children.Add(_message);
            _stackPanel.Children.Add(closeButton);

            _displayWindow = new System.Windows.Shapes.Path();
            _displayWindow.StrokeThickness = 1;
            _displayWindow.Stroke = new SolidColorBrush(Color.FromRgb(0xFF, 0xBB, 0x00));
            PathGeometry unresTryPath = new PathGeometry();
            PathFigure unresTryFig = new PathFigure();
            // Outline of the callout: a pointer triangle 16 wide and 8 high at the left, then a
            // box from x = -192 to 31. The box's bottom edge is placeholder y = 13 until
            // OnRenderSizeChanged moves it down to 8 plus the text height.
            unresTryFig.StartPoint = new Point(0, 8);
            LineSegment seg1 = new LineSegment();
            seg1.Point = new Point(8, 0);
            LineSegment seg2 = new LineSegment();
            seg2.Point = new Point(16, 8);
            LineSegment seg3 = new LineSegment();
            seg3.Point = new Point(31, 8);
            LineSegment seg4 = new LineSegment();
            seg4.Point = new Point(31, 13);
            LineSegment seg5 = new LineSegment();
            // The negative x makes the box extend left of the pointer, which suits the right
            // alignment and the leftward arrange offset.
            seg5.Point = new Point(-192, 13);
            LineSegment seg6 = new LineSegment();
            seg6.Point = new Point(-192, 8);
            LineSegment seg7 = new LineSegment();
            seg7.Point = new Point(0, 8);

            unresTryFig.Segments.Add(seg1);
            unresTryFig.Segments.Add(seg2);
            unresTryFig.Segments.Add(seg3);
            unresTryFig.Segments.Add(seg4);
            unresTryFig.Segments.Add(seg5);
            unresTryFig.Segments.Add(seg6);
            unresTryFig.Segments.Add(seg7);

            unresTryPath.Figures.Add(unresTryFig);
            _displayWindow.Data = unresTryPath;
            _displayWindow.Fill = new SolidColorBrush(Color.FromRgb(0xFF, 0xFF, 0xFF));
            _displayWindow.HorizontalAlignment = HorizontalAlignment.Right;
            _displayWindow.VerticalAlignment = VerticalAlignment.Center;

            // A container required for smooth fade out animation for the two children at the same time.
            _outerMostContainer = new Grid();
            _outerMostContainer.Children.Add(_displayWindow);
            _outerMostContainer.Children.Add(_stackPanel);
            _outerMostContainer.MouseLeave += HandleMouseLeave;
            _outerMostContainer.MouseEnter += HandleMouseEnter;

            // Owning the container through a VisualCollection makes it a visual child of this
            // adorner; the visual child overrides read from this collection.
            _visuals = new System.Windows.Media.VisualCollection(this) { _outerMostContainer };

            // The timer starts at construction, so the fade begins 5000 ms later unless the
            // pointer is over the callout.
            _timer = new PlatformDispatcherTimer(TimeSpan.FromMilliseconds(MessageDisplayTime), HandleTimerOff);
            _timer.Start();
        }

        /// <summary>
        /// Hide the error message.
        /// </summary>
        public void Hide()
        {
            // Hidden rather than Collapsed keeps the laid-out size, so the callout's position does
            // not shift.
            _outerMostContainer.Visibility = Visibility.Hidden;
            _timer?.Stop();
        }

        /// <summary>
        /// Dispose Method.
        /// </summary>
        /// <param name="disposing"> Type of component.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                _outerMostContainer.MouseLeave -= HandleMouseLeave;
                _outerMostContainer.MouseEnter -= HandleMouseEnter;
                // After this point _timer is null, so a later mouse event would dereference null;
                // Hide tolerates it through the null check.
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets up a timer for animation - for fading out error message.
        /// </summary>
        /// <param name="sender">object that sent the event.</param>
        /// <param name="args">arguments associated with the event.</param>
        private void HandleTimerOff(object sender, EventArgs args)
        {
            // If the close button was already clicked, no fade is started.
            if (_outerMostContainer.Visibility != Visibility.Hidden)
            {
                DoubleAnimation animation = new DoubleAnimation();
                animation.To = 0;
                animation.Duration = new Duration(TimeSpan.FromMilliseconds(FadeOutTimeSpan));
                // HoldEnd keeps opacity at 0 after the animation, so the callout does not flash
                // back before Hide runs.
                animation.FillBehavior = FillBehavior.HoldEnd;
                animation.Completed += (o, eventArgs) => Hide();
                _outerMostContainer.BeginAnimation(UIElement.OpacityProperty, animation);
            }
        }

        /// <summary>
        /// Event triggered when close button in the value checking adorner is clicked.
        /// </summary>
        /// <param name="obj">object that sent the event.</param>
        /// <param name="args">arguments associated with the event.</param>
        private void HandleButtonClick(object obj, RoutedEventArgs args)
        {
            Hide();
        }

        /// <summary>
        /// Event triggered when mouse leaves error messaging component.
        /// </summary>
        /// <param name="sender">object that sent the event.</param>
        /// <param name="args">arguments associated with the event.</param>
        private void HandleMouseLeave(object sender, MouseEventArgs args)
        {
            // Stop then Start restarts the full 5000 ms wait instead of resuming the interval
            // where it left off.
            _timer.Stop();
            _timer.Start();
        }

        /// <summary>
        /// Event triggered when mouse enters error messaging component.
        /// </summary>
        /// <param name="sender">object that sent the event.</param>
        /// <param name="args">arguments associated with the event.</param>
        private void HandleMouseEnter(object sender, MouseEventArgs args)
        {
            // While the pointer is over the callout, the fade never starts. An animation that is
            // already running is not cancelled here.
            _timer.Stop();
        }

        /// <summary>
        /// Once one instance of the end window has been measured and sized, add that height to the
        /// current path data for building the adorner callout.
        /// This occurs here because render size cannot be calculated at the core without respect to the
        /// current UI (i.e., there will be lots of null references given the different internal representations of the UI
        /// on each core).
        /// </summary>
        /// <param name="sizeInfo">object that contains information about a changed item's size before and after changes in layout.</param>
        protected override void OnRenderSizeChanged(System.Windows.SizeChangedInfo sizeInfo)
        {
            // Adjusts only on the first size change; the text height measured then is kept even if
            // the message changes later.
            if (!_pathHeightCalculated)
            {
                PathFigureCollection pathFigCollection = ((PathGeometry)_displayWindow.Data).Figures;

                // Segments 2 to 4 are the box's top-right corner (y = 8), bottom-right corner and
                // bottom-left corner. The index order must match the order segments were added in
                // Initialize.
                LineSegment seg3 = (LineSegment)pathFigCollection[0].Segments[2];
                LineSegment seg4 = (LineSegment)pathFigCollection[0].Segments[3];
                LineSegment seg5 = (LineSegment)pathFigCollection[0].Segments[4];

                double height = _stackPanel.DesiredSize.Height;

                // Example: with a stack panel height of 40, the bottom corners move to y = 8 + 40
                // = 48.
                seg4.Point = new Point(seg4.Point.X, seg3.Point.Y + height);
                seg5.Point = new Point(seg5.Point.X, seg3.Point.Y + height);

                _pathHeightCalculated = true;
            }
        }

        /// <summary>
        /// VisualChildrenCount required for visual class - returns count of all child visuals the parent element contains.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get
            {
                return _visuals.Count;
            }
        }

        /// <summary>
        /// GetVisualChild required for visual class - returns child at specified index from a collection of child
        /// elements.
        /// </summary>
        /// <param name="index">index of child being requested.</param>
        /// <returns>Returns child at specified index.</returns>
        protected override System.Windows.Media.Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        /// <summary>
        /// Implements any custom measuring behavior for the adorner.
        /// </summary>
        /// <param name="constraint">A size to constrain the adorner to.</param>
        /// <returns>A Size object representing the amount of layout space needed by the adorner.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Tell the outer-most container how large it wants to be within the given constraint.
            _outerMostContainer.Measure(constraint);
            // Return the size it wants to be.
            return _outerMostContainer.DesiredSize;
        }

        /// <summary>
        /// Override to position and size error check message.  Overrides ArrangeOverride for whatever its parent element is
        /// visually attached to.
        /// </summary>
        /// <param name="finalSize">final area within the parent for which the adorner is required to arrange itself and its
        /// child components.</param>
        /// <returns>Size for how much room it ended up using up on the screen(i.e., this implements the abstract class
        /// method).</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // x = adorned width minus callout width aligns the callout's right edge with the
            // control's right edge. y = adorned height places it just below the control.
            _outerMostContainer.Arrange(new System.Windows.Rect(-finalSize.Width + AdornedElement.RenderSize.Width,
                                                                AdornedElement.RenderSize.Height, finalSize.Width, finalSize.Height));
            return _outerMostContainer.RenderSize;
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;

namespace NationalInstruments.X3.ActivityEditor.Design.View.CustomControls
{
    /// <summary>
    /// A <see cref="Slider"/> that also responds to mouse clicks when the mouse is clicked on
    /// the area of the <see cref="Slider"/> that corresponds to left-hand or right-hand side
    /// of the thumb underneath the mouse
    /// </summary>
    [TemplatePart(Name="_rightRect", Type = typeof(Rectangle))]
    [TemplatePart(Name="_bottomRect", Type = typeof(Rectangle))]
    [TemplatePart(Name="_verticalThumb", Type = typeof(Thumb))]
    [TemplatePart(Name="_horizontalThumb", Type = typeof(Thumb))]
    [TemplatePart(Name="_leftRect", Type = typeof(Rectangle))]
    [TemplatePart(Name="_topRect", Type = typeof(Rectangle))]
    public class ClickMoveSlider : Slider
    {
        /// <summary>
        /// Event signaling the <see cref="ClickMoveSlider"/> was clicked
        /// </summary>
        public event EventHandler<SliderClickMovedEventArgs> ClickMoved;

        /// <summary>
        /// Event signalling that the horizontal thumb's drag has been started
        /// </summary>
        public event DragStartedEventHandler ThumbDragStarted;

        /// <summary>
        /// Event signalling that the horizontal thumb's drag has been completed
        /// </summary>
        public event DragCompletedEventHandler ThumbDragCompleted;

        private Thumb _horizontalThumb;
        private Thumb _verticalThumb;
        private Rectangle _leftRect;
        private Rectangle _rightRect;
        private Rectangle _topRect;
        private Rectangle _bottomRect;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClickMoveSlider"/> class
        /// </summary>
        public ClickMoveSlider()
        {
            DefaultStyleKey = typeof (ClickMoveSlider);
            Loaded += ClickMoveSlider_Loaded;
        }

        private void ClickMoveSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // Forces the template to be applied on load, so the parts are wired up before the
            // first click.
            ApplyTemplate();
        }

        /// <summary>
        /// Override of OnApplyTemplate
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The thumbs are looked up by the names in the TemplatePart attributes.
            _horizontalThumb = (Thumb)GetTemplateChild("_horizontalThumb");
            _verticalThumb = (Thumb)GetTemplateChild("_verticalThumb");
            _leftRect = (Rectangle)GetTemplateChild("_leftRect");
            _rightRect = (Rectangle)GetTemplateChild("_rightRect");
            _topRect = (Rectangle)GetTemplateChild("_topRect");
            _bottomRect = (Rectangle)GetTemplateChild("_bottomRect");

            // Both thumbs forward their drag events through the same handlers, so subscribers get
            // the Thumb as sender and can tell the orientation from it.
            _horizontalThumb.DragStarted += Thumb_DragStarted;
            _horizontalThumb.DragCompleted += Thumb_DragCompleted;

            _verticalThumb.DragStarted += Thumb_DragStarted;
            _verticalThumb.DragCompleted += Thumb_DragCompleted;


            // The left and right rectangles share one handler because the value comes from the
            // mouse position, not from which side was clicked.
            _leftRect.MouseLeftButtonDown += InvisRectHorizontal_MouseLeftButtonDown;
            _rightRect.MouseLeftButtonDown += InvisRectHorizontal_MouseLeftButtonDown;
            _topRect.MouseLeftButtonDown += InvisRectVertical_MouseLeftButtonDown;
            _bottomRect.MouseLeftButtonDown += InvisRectVertical_MouseLeftButtonDown;
        }

        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            if(ThumbDragCompleted != null)
            {
                ThumbDragCompleted(sender, e);
            }
        }

        private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            if(ThumbDragStarted != null)
            {
                ThumbDragStarted(sender, e);
            }
        }

        private void InvisRectHorizontal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mousePosition = e.GetPosition(this);
            // Maps the click so that the thumb's centre lands under the mouse: half the thumb is
            // subtracted and the travel is the width minus one thumb. For example, width 200,
            // thumb 20, click at X 110, Maximum 10 gives (110-10)/180*10 = 5.56. Minimum is not
            // used, so the scale assumes a Minimum of 0.
            var newValue = (mousePosition.X - _horizontalThumb.ActualWidth/2)/(ActualWidth - _horizontalThumb.ActualWidth)*Maximum;
            // Setting Value lets the Slider coerce it into its range, and the event below
            // carries that coerced Value.
            Value = newValue;
            FireClickMoved(new SliderClickMovedEventArgs(Value));
        }

        private void InvisRectVertical_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var mousePosition = e.GetPosition(this);
            // Same mapping along Y. Y grows downward here, so the distance is measured up from
            // the bottom, where the minimum sits.
            var newValue = (ActualHeight - mousePosition.Y - _verticalThumb.ActualHeight/2)/(ActualHeight - _verticalThumb.ActualHeight)*Maximum;
            Value = newValue;
            FireClickMoved(new SliderClickMovedEventArgs(Value));

        }

        private void FireClickMoved(SliderClickMovedEventArgs e)
        {
            if(ClickMoved != null)
            {
                ClickMoved(this, e);
            }
        }
    }

    /// <summary>
    /// Custom <see cref="EventArgs"/> containing the value of the <see cref="ClickMoveSlider"/>
    /// </summary>
    public class SliderClickMovedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SliderClickMovedEventArgs"/> class
        /// </summary>
        public SliderClickMovedEventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SliderClickMovedEventArgs"/> class
        /// </summary>
        /// <param name="value">Value of the slider</param>
        public SliderClickMovedEventArgs(double value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets or sets the value of the slider.
        /// </summary>
        public double Value { get; set; }
    }
}

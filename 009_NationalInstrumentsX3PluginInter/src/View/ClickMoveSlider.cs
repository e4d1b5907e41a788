using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    /// <summary>
    /// Defines a progress bar-like control that the user can drag and/or click on to change the currently selected value.
    /// </summary>
    [TemplatePart(Name = "_rightRect", Type = typeof(Rectangle))]
    [TemplatePart(Name = "_bottomRect", Type = typeof(Rectangle))]
    [TemplatePart(Name = "_topRect", Type = typeof(Rectangle))]
    [TemplatePart(Name = "_horizontalThumb", Type = typeof(Thumb))]
    [TemplatePart(Name = "_leftRect", Type = typeof(Rectangle))]
    [TemplatePart(Name = "_verticalThumb", Type = typeof(Thumb))]
    public class ClickMoveSlider : Slider
    {
        // private fields
        private bool _isDragging;
        /// <summary>
        /// These parts are cast without null checks in OnApplyTemplate, so a template missing any
        /// of them throws there.
        /// </summary>
        private Thumb _horizontalThumb;
        private Thumb _verticalThumb;
        private Rectangle _leftRect;
        private Rectangle _rightRect;
        private Rectangle _topRect;
        private Rectangle _bottomRect;

        /// <summary>
        /// Gets a value indicating whether the user is currently dragging the slider on the thumb.
        /// </summary>
        public bool IsDragging { get { return _isDragging; } }

        /// <summary>
        /// Fires when the user releases a click on the slider.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event EventHandler<SliderClickMovedEventArgs> ClickMoved;

        /// <summary>
        /// Fires when the user starts dragging the thumb.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event DragStartedEventHandler ThumbDragStarted;

        /// <summary>
        /// Fires when the user releases the mouse and is done dragging.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRE003:EventsHaveProtectedEventRaiserMethods",
            Justification = "TODO")]
        public event DragCompletedEventHandler ThumbDragCompleted;

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ClickMoveSlider()
        {
            // Applying the template on Loaded makes sure the parts are wired even if the template
            // has not been applied yet.
            DefaultStyleKey = typeof(ClickMoveSlider);
            Loaded += ClickMoveSlider_Loaded;
        }

        /// <summary>
        /// Activates the template when loaded.
        /// </summary>
        private void ClickMoveSlider_Loaded(object sender, RoutedEventArgs e)
        {
            ApplyTemplate();
        }

        /// <summary>
        /// Initializes the Thumb and Rectangle fields and hooks the events handlers.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // find all template parts by name
            _horizontalThumb = (Thumb)GetTemplateChild("_horizontalThumb");
            _verticalThumb = (Thumb)GetTemplateChild("_verticalThumb");
            _leftRect = (Rectangle)GetTemplateChild("_leftRect");
            _rightRect = (Rectangle)GetTemplateChild("_rightRect");
            _topRect = (Rectangle)GetTemplateChild("_topRect");
            _bottomRect = (Rectangle)GetTemplateChild("_bottomRect");

            // Repeated template application subscribes to fresh parts each time; handlers on the
            // old parts stay attached.
            _horizontalThumb.DragStarted += Thumb_DragStarted;
            _horizontalThumb.DragCompleted += Thumb_DragCompleted;
            _verticalThumb.DragStarted += Thumb_DragStarted;
            _verticalThumb.DragCompleted += Thumb_DragCompleted;
            _leftRect.MouseLeftButtonDown += InvisRectHorizontal_MouseLeftButtonDown;
            _rightRect.MouseLeftButtonDown += InvisRectHorizontal_MouseLeftButtonDown;
            _topRect.MouseLeftButtonDown += InvisRectVertical_MouseLeftButtonDown;
            _bottomRect.MouseLeftButtonDown += InvisRectVertical_MouseLeftButtonDown;
        }

        /// <summary>
        /// Subscriber for the Thumb.DragCompleted event.
        /// </summary>
        private void Thumb_DragCompleted(object sender, DragCompletedEventArgs e)
        {
            // Reset before notifying so subscribers see IsDragging as false.
            _isDragging = false;
            if (ThumbDragCompleted != null)
                ThumbDragCompleted(sender, e);
        }

        /// <summary>
        /// Subscriber for the Thumb.DragStarted event.
        /// </summary>
        private void Thumb_DragStarted(object sender, DragStartedEventArgs e)
        {
            // Set before notifying so subscribers see IsDragging as true.
            _isDragging = true;
            if (ThumbDragStarted != null)
                ThumbDragStarted(sender, e);
        }

        /// <summary>
        /// set the currentslidervalue to match the user click.
        /// </summary>
        private void InvisRectHorizontal_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The click point is measured relative to the whole slider, offset by half a thumb so
            // the thumb centers on the click.
            Point p = e.GetPosition(this);
            double relativeX = p.X - (_horizontalThumb.ActualWidth / 2);
            // Assumes Minimum is zero. Example: width 210, thumb 10, click at x 105, Maximum 100:
            // (105-5)/200*100 = 50.
            double AbsolutevalueX = relativeX / (ActualWidth - _horizontalThumb.ActualWidth) * Maximum;
            // Slider coerces values outside Minimum and Maximum, so clicks near the ends clamp
            // instead of overshooting.
            Value = AbsolutevalueX;
            // The event carries the coerced Value, not the raw computed one.
            FireClickMoved(new SliderClickMovedEventArgs(Value));
        }

        /// <summary>
        /// set the currentslidervalue to match the user click.
        /// </summary>
        private void InvisRectVertical_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(this);
            // Y is flipped because the vertical slider's minimum is at the bottom; a click at the
            // bottom edge gives a value near zero.
            double relativeY = ActualHeight - p.Y - (_verticalThumb.ActualHeight / 2);
            // Height 210, thumb 10, click at y 55, Maximum 100: (210-55-5)/200*100 = 75.
            double AbsolutevalueY= relativeY / (ActualHeight - _verticalThumb.ActualHeight) * Maximum;
            Value = AbsolutevalueY;
            FireClickMoved(new SliderClickMovedEventArgs(Value));
        }

        /// <summary>
        /// Fires the ClickMoved event with the updated Value.
        /// </summary>
        private void FireClickMoved(SliderClickMovedEventArgs e)
        {
            // Raised only for clicks on the track rectangles, not for thumb drags or keyboard
            // changes.
            if (ClickMoved != null)
                ClickMoved(this, e);
        }
    }

    /// <summary>
    /// Provides data for the ClickMoved event.
    /// </summary>
    public class SliderClickMovedEventArgs : EventArgs
    {
        /// <summary>
        /// Class constructor with no parameters.
        /// </summary>
        public SliderClickMovedEventArgs()
        {
        }

        /// <summary>
        /// Class constructor with value parameter.
        /// </summary>
        public SliderClickMovedEventArgs(double value)
        {
            Value = value;
        }

        /// <summary>Gets or sets a double that specifies the value of the slider.</summary>
        /// <returns>A double that specifies the value of the slider.The default is 0.</returns>
        public double Value { get; set; }
    }
}

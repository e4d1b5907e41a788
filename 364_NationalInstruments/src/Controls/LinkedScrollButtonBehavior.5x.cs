using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides attached behavior to find out if the interaction is in progress between the loop button and the track thumb
    /// </summary>
    public class LinkedScrollButtonBehavior
    {
        /// <summary>
        /// The ScrollDirection attached property is used to signal another control the Direction in which the scroll is going.
        /// </summary>
        public static readonly DependencyProperty ScrollDirectionProperty =
            DependencyProperty.RegisterAttached("ScrollDirection", typeof(ScrollingDirection), typeof(LinkedScrollButtonBehavior),
            new PropertyMetadata(ScrollingDirection.None));

        /// <summary>
        /// Required by DependencyProperty system.
        /// </summary>
        /// <param name="obj">Control the property is attached to</param>
        /// <returns>Expected ScrollingDirection</returns>
        public static ScrollingDirection GetScrollDirection(DependencyObject obj)
        {
            return (ScrollingDirection)obj.GetValue(ScrollDirectionProperty);
        }

        /// <summary>
        /// Required by DependencyProperty system.
        /// </summary>
        /// <param name="obj">Control the property is attached to</param>
        /// <param name="value">New ScrollDirection</param>
        public static void SetScrollDirection(DependencyObject obj, ScrollingDirection value)
        {
            obj.SetValue(ScrollDirectionProperty, value);
        }

        private ScrollBar _scrollbar;
        /// <summary>
        /// The last track value, used to tell the direction of the next scroll event.
        /// </summary>
        private double _trackValue = 0.0;
        private ScrollingDirection _scrollDirection = ScrollingDirection.None;
        private bool _trackHandlerAttached = false;

        /// <summary>
        /// Attach handler to the Scroll event
        /// </summary>
        /// <param name="obj">Attached control</param>
        public void Attach(DependencyObject obj)
        {
            // Anything other than a ScrollBar is ignored, and nothing is attached.
            _scrollbar = obj as ScrollBar;
            if (_scrollbar == null)
                return;

            _scrollbar.Scroll += OnScroll;
            _scrollDirection = ScrollingDirection.None;
            _trackHandlerAttached = false;
        }

        /// <summary>
        /// Detach from Scroll and LostMouseCapture (if we have attached to a track)
        /// </summary>
        public void Detach()
        {
            if (_scrollbar != null)
            {
                _scrollbar.Scroll -= OnScroll;
                if (_scrollbar.Track?.Thumb != null)
                {
                    _scrollbar.Track.Thumb.LostMouseCapture -= OnLostMouseCapture;
                }

                _trackHandlerAttached = false;
            }
        }

        private void OnScroll(object sender, ScrollEventArgs e)
        {
            // Attach mouse capture handler on the first scroll event
            if (!_trackHandlerAttached && _scrollbar.Track != null && _scrollbar.Track.Thumb != null)
            {
                // Hooked late because the Track and Thumb may only exist once the template is
                // applied. The starting value is taken here as well.
                _scrollbar.Track.Thumb.LostMouseCapture += OnLostMouseCapture;
                _trackValue = _scrollbar.Track.Value;
                _trackHandlerAttached = true;
            }

            // The the track script is dragged the reflect that state
            if (_scrollbar.Track.Thumb.IsMouseCaptured)
            {
                // Need to calculate approximately desired direction because slider track jumps lot further than
                // scrolling of known amount.
                if (e.NewValue > _trackValue && _scrollDirection != ScrollingDirection.Increase)
                {
                    _scrollDirection = ScrollingDirection.Increase;
                    SetScrollDirection(_scrollbar, ScrollingDirection.Increase);
                }
                else if (e.NewValue < _trackValue && _scrollDirection != ScrollingDirection.Decrease)
                {
                    _scrollDirection = ScrollingDirection.Decrease;
                    SetScrollDirection(_scrollbar, ScrollingDirection.Decrease);
                }
            }

            _trackValue = e.NewValue;
        }

        /// <summary>
        /// Releasing the thumb resets the direction to None.
        /// </summary>
        private void OnLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (_scrollDirection != ScrollingDirection.None)
            {
                SetScrollDirection(_scrollbar, ScrollingDirection.None);
                _scrollDirection = ScrollingDirection.None;
            }
        }
    }
}

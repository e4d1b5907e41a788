using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Controls.Shell
{
    // Written new (declared in no part): the slider of 278's analysis test panels, whose pages handle the start and the
    // end of a drag of its thumb (one terminal change per drag).

    /// <summary>
    /// A slider over a range (<see cref="RangeSliderOption"/>) that tells when the drag of its thumb starts and ends.
    /// </summary>
    public class RangeSlider : Slider
    {
        /// <summary>Occurs when the user starts to drag the thumb.</summary>
        public event DragStartedEventHandler ThumbDragStarted;

        /// <summary>Occurs when the user ends the drag of the thumb.</summary>
        public event DragCompletedEventHandler ThumbDragCompleted;

        /// <inheritdoc />
        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            base.OnThumbDragStarted(e);
            ThumbDragStarted?.Invoke(this, e);
        }

        /// <inheritdoc />
        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            base.OnThumbDragCompleted(e);
            ThumbDragCompleted?.Invoke(this, e);
        }
    }
}

/*
 * Draws a time label centred above a slider thumb. Unlike the hover label, its text comes from a
 * binding on the VideoComponentViewModel.Position path through SecondsToTimeStampConverter, so it
 * is not fixed when the adorner is built. Measure and arrange size and place the single
 * TimeStampControl child.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Shell.Launcher.View
{
    internal class ThumbTimeAdorner : Adorner
    {
        private const double TimeStampYMargin = 0;

        private readonly TimeStampControl _timeStamp;
        private readonly VisualCollection _visuals;

        public ThumbTimeAdorner(Thumb adornedElement, Brush backgroundBrush, Brush foregroundBrush)
            : base(adornedElement)
        {
            PlatformBinding positionBinding = PlatformBinding.CreateBinding("VideoComponentViewModel.Position");
            positionBinding.Converter = new SecondsToTimeStampConverter();
            _timeStamp = new TimeStampControl(positionBinding)
            {
                Background = backgroundBrush,
                Foreground = foregroundBrush,
            };

            _visuals = new VisualCollection(this)
            {
                _timeStamp
            };
        }

        protected override int VisualChildrenCount
        {
            get
            {
                return _visuals.Count;
            }
        }

        protected override Visual GetVisualChild(int index)
        {
            return _visuals[index];
        }

        /// <summary>
        /// The adorner reports the label's desired size as its own.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            _timeStamp.Measure(constraint);
            return _timeStamp.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // An x of minus half the width centres the label on the thumb's origin, and a y of
            // minus one height lifts it fully above; e.g. a 40 by 16 label is arranged at (-20,
            // -16).
            Rect timeStampRect = new Rect(-(finalSize.Width / 2), finalSize.Height * -1 - TimeStampYMargin, finalSize.Width, finalSize.Height);
            _timeStamp.Arrange(timeStampRect);
            return _timeStamp.RenderSize;
        }
    }
}

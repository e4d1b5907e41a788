/*
 * Draws a time label above a slider at a hovered horizontal position. The constructor turns the
 * pixel offset into seconds and formats the text once, so the label never changes afterwards. The
 * layout overrides then measure the single TimeStampControl child and place it above the slider.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.Shell.Launcher.View
{
    internal class HoverTimeAdorner : Adorner
    {
        private const double TimeStampXMargin = 18;
        private const double TimeStampYMargin = 0;
        private static readonly SecondsToTimeStampConverter SecondsToTimeStampConverter = new SecondsToTimeStampConverter();

        private readonly double _position;
        private readonly TimeStampControl _timeStamp;
        private readonly VisualCollection _visuals;

        public HoverTimeAdorner(System.Windows.Controls.Slider slider, double position, Brush backgroundBrush, Brush foregroundBrush)
            : base(slider)
        {
            // Position calculations
            double hoverSeconds = (1.0 / slider.ActualWidth) * position * slider.Maximum;
            string timeText = (string)SecondsToTimeStampConverter.Convert(hoverSeconds, typeof(string), null, CultureInfo.CurrentCulture);

            _position = position;
            _timeStamp = new TimeStampControl(timeText)
            {
                Background = backgroundBrush,
                Foreground = foregroundBrush,
            };

            // The collection parents the label to this adorner, and VisualChildrenCount and
            // GetVisualChild expose it so it is rendered.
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

        protected override Size MeasureOverride(Size constraint)
        {
            _timeStamp.Measure(constraint);
            return _timeStamp.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // A y of minus one full height puts the label just above the slider, and x starts 18
            // pixels left of the hovered point; e.g. position 100 gives a left edge at 82.
            Rect timeStampRect = new Rect(_position - TimeStampXMargin, finalSize.Height * -1 - TimeStampYMargin, finalSize.Width, finalSize.Height);
            _timeStamp.Arrange(timeStampRect);
            return _timeStamp.RenderSize;
        }
    }
}

using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A circular shaped progress bar.
    /// </summary>
    [TemplatePart(Name = "PART_EndcapRotateTransform", Type = typeof(RotateTransform))]
    [TemplatePart(Name = "PART_FillPath", Type = typeof(PathFigure))]
    [TemplatePart(Name = "PART_FillArc", Type = typeof(ArcSegment))]
    public class LVRadialProgressBar : LVProgressBar
    {
        private RotateTransform _privateBackingFieldForProperty_EndcapRotateTransform;

        private PathFigure _privateBackingFieldForProperty_FillPath;

        private ArcSegment _privateBackingFieldForProperty_FillArc;

        static LVRadialProgressBar()
        {
            // Without this override the control would inherit the linear LVProgressBar style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LVRadialProgressBar), new FrameworkPropertyMetadata(typeof(LVRadialProgressBar)));
        }

        /// <summary>
        /// Updates the sizes of the endcap and fill.
        /// </summary>
        public void UpdateCapAndFill()
        {
            // Before the template is applied the parts are null. OnApplyTemplate calls this again
            // once they exist.
            if (FillArc == null || FillPath == null)
            {
                return;
            }

            // For example, Minimum 0, Maximum 100 and Value 25 give 90 degrees. When Maximum
            // equals Minimum and Value equals Minimum the result is NaN, and neither the endcap
            // nor the arc is moved.
            double actualAngle = ((Value - Minimum) / (Maximum - Minimum)) * 360.0;

            //Ellipse arcs not able to cope with exactly 360 degree arcs
            if (actualAngle > 359.999)
            {
                actualAngle = 359.999;
            }

            // The endcap is optional. The fill still updates when PART_EndcapRotateTransform is
            // absent.
            if (!double.IsNaN(actualAngle) && EndcapRotateTransform != null)
            {
                EndcapRotateTransform.Angle = actualAngle;
            }

            // Need to subtract because of the quadrant difference between wpf and math
            double angleInDegrees = actualAngle - 90.0;

            // Convert to radians for the trig functions
            angleInDegrees = (angleInDegrees * Math.PI) / 180.0;

            if (!double.IsNaN(angleInDegrees))
            {
                //The start point is the center of the circle, so we project the end point using the Sine and Cosine methods.
                Point newEndPoint = new Point(FillPath.StartPoint.X + FillArc.Size.Width * Math.Cos(angleInDegrees),
                    FillPath.StartPoint.Y + FillArc.Size.Height * Math.Sin(angleInDegrees));

                // This example assumes the WPF y axis points down. A value of 90 degrees becomes 0
                // radians, which puts the end point at the right of the circle. That matches the
                // clockwise rotation of the endcap, with 0 starting at the top.
                FillArc.Point = newEndPoint;

                //Check if the fill arc is the longest possible arc
                FillArc.IsLargeArc = (Value >= ((Minimum + Maximum) / 2));
            }
        }

        /// <inheritdoc />
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // The geometry is updated before the base handler, which then refreshes FillPercent
            // and raises ValueChanged.
            UpdateCapAndFill();
            base.OnValueChanged(oldValue, newValue);
        }

        /// <inheritdoc />
        protected override void OnMaximumChanged(double oldMaximum, double newMaximum)
        {
            // The sweep depends on the range as well as on Value, so a change to either bound
            // redraws the fill.
            UpdateCapAndFill();
            base.OnMaximumChanged(oldMaximum, newMaximum);
        }

        /// <inheritdoc />
        protected override void OnMinimumChanged(double oldMinimum, double newMinimum)
        {
            UpdateCapAndFill();
            base.OnMinimumChanged(oldMinimum, newMinimum);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _privateBackingFieldForProperty_EndcapRotateTransform = GetTemplateChild("PART_EndcapRotateTransform") as RotateTransform;

            _privateBackingFieldForProperty_FillPath = GetTemplateChild("PART_FillPath") as PathFigure;

            _privateBackingFieldForProperty_FillArc = GetTemplateChild("PART_FillArc") as ArcSegment;

            // This brings the fill and endcap up to date with any Value that was set before the
            // template existed.
            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            UpdateCapAndFill();
        }

        /// <summary>
        /// Rotates the endcap to the appropriate point on the circle.
        /// </summary>
        protected RotateTransform EndcapRotateTransform
        {
            get
            {
                return _privateBackingFieldForProperty_EndcapRotateTransform;
            }
        }

        /// <summary>
        /// The starting point of the fill path.
        /// </summary>
        protected PathFigure FillPath
        {
            get
            {
                return _privateBackingFieldForProperty_FillPath;
            }
        }

        /// <summary>
        /// The fill arc that will move around the circle as the value changes.
        /// </summary>
        protected ArcSegment FillArc
        {
            get
            {
                return _privateBackingFieldForProperty_FillArc;
            }
        }
    }
}

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A Radial Progress Bar.
    /// </summary>
    [TemplatePart(Name = "PART_EndcapRotateTransform", Type = typeof(System.Windows.Media.RotateTransform))]
    [TemplatePart(Name = "PART_FillPath", Type = typeof(System.Windows.Media.PathFigure))]
    [TemplatePart(Name = "PART_FillArc", Type = typeof(System.Windows.Media.ArcSegment))]
    public class LVRadialProgressBar : LVProgressBar
    {
        #region CapAndFill
        /// <summary>
        /// Updates both the endcap and the fill.
        /// </summary>
        public void UpdateCapAndFill()
        {
            double angleDegrees = 0;
            // The fill cannot be drawn until OnApplyTemplate has found both parts, so calls before
            // that do nothing.
            if (FillArc == null || FillPath == null)
            {
                return;
            }

            // Converts Value to a sweep angle; a value halfway through the range gives 180
            // degrees.
            double capAngle = (Value - Minimum) / (Maximum - Minimum) * 360;
            // A full 360 degree arc would end exactly at its start point and draw nothing, so the
            // angle is held just short of it.
            if (capAngle > (360 - .001))
            {
                capAngle = 360 - .001; //Handles numeric instability near 360.
            }

            if(!double.IsNaN(capAngle) && EndcapRotateTransform != null)
                EndcapRotateTransform.Angle = capAngle;
            // Subtracting 90 makes the sweep start at the top of the circle, because angle zero in
            // screen coordinates points right and y grows downward.
            angleDegrees = capAngle - 90;

            // Math.Cos and Math.Sin expect radians, so the degrees are converted here even though
            // the variable keeps its name.
            angleDegrees = angleDegrees * Math.PI / 180;

            if (!double.IsNaN(angleDegrees))
            {
                Point newPoint = new Point(0.0, 0.0);

                if (FillPath != null)
                {                 
                    // The arc end point lies on an ellipse around StartPoint with radii taken from
                    // the arc size; at 90 degrees of sweep it sits at StartPoint.X plus Width.
                    newPoint.X = FillPath.StartPoint.X + FillArc.Size.Width * System.Math.Cos(angleDegrees);
                    newPoint.Y = FillPath.StartPoint.Y + FillArc.Size.Height * System.Math.Sin(angleDegrees);
                }
                FillArc.Point = newPoint;
                // Past the middle of the range the sweep exceeds 180 degrees, so the arc has to
                // take the long way round.
                FillArc.IsLargeArc = Value >= ((Minimum + Maximum) / 2.0);
            }
        }
        #endregion

        /// <summary>
        /// Called when the Value property changes.
        /// </summary>
        /// <param name="oldValue">The old value of the property.</param>
        /// <param name="newValue">The new value of the property.</param>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            // Geometry is updated before the base handler runs, in the same order the base class
            // uses for FillPercent.
            UpdateCapAndFill();
            base.OnValueChanged(oldValue, newValue);
        }

        private void InitializeTemplateParts()
        {
            UpdateCapAndFill();
        }

        /// <summary>
        /// Initializes a new instance of the LVRadialProgressBar class.
        /// </summary>
        public LVRadialProgressBar()
            : base()
        {
            
            // Selects the radial template, replacing the style key set by the base constructor.
            DefaultStyleKey = typeof(LVRadialProgressBar);
        }

        /// <summary>
        /// Gets the named parts of the template and updates the endcap and the fill.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Any part that is missing or has the wrong type becomes null, and UpdateCapAndFill
            // then skips the work that needs it.
            _privateBackingFieldForProperty_EndcapRotateTransform = GetTemplateChild("PART_EndcapRotateTransform") as System.Windows.Media.RotateTransform;
            _privateBackingFieldForProperty_FillPath = GetTemplateChild("PART_FillPath") as System.Windows.Media.PathFigure;
            _privateBackingFieldForProperty_FillArc = GetTemplateChild("PART_FillArc") as System.Windows.Media.ArcSegment;
            // The geometry is recomputed at once because Value may have been set before the
            // template existed.
            InitializeTemplateParts();
        }
        #region Part handles
        System.Windows.Media.RotateTransform _privateBackingFieldForProperty_EndcapRotateTransform;
        /// <summary>
        /// Gets one of the named elements in the template of this control.
        /// </summary>
        protected System.Windows.Media.RotateTransform EndcapRotateTransform
        {
            get
            {
                return this._privateBackingFieldForProperty_EndcapRotateTransform;
            }
        }

        System.Windows.Media.PathFigure _privateBackingFieldForProperty_FillPath;
        /// <summary>
        /// Gets one of the named elements in the template of this control.
        /// </summary>
        protected System.Windows.Media.PathFigure FillPath
        {
            get
            {
                return this._privateBackingFieldForProperty_FillPath;
            }
        }

        System.Windows.Media.ArcSegment _privateBackingFieldForProperty_FillArc;
        /// <summary>
        /// Gets one of the named elements in the template of this control.
        /// </summary>
        protected System.Windows.Media.ArcSegment FillArc
        {
            get
            {
                return this._privateBackingFieldForProperty_FillArc;
            }
        }
        #endregion
    }
}

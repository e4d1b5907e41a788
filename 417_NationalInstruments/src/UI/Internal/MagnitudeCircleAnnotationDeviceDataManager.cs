/*
 * Records a snapshot of seven properties of a MagnitudeCircleAnnotationElement when constructed,
 * and IsDirty later reports whether the element now differs from that snapshot in any of them. No
 * member refreshes the stored values, so a fresh snapshot needs a new manager.
 */
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
    internal class MagnitudeCircleAnnotationDeviceDataManager
    {
        private double magnitude;
        private bool autoHide;
        private float circleLineWidth;
        private ComplexArrowHeadPosition arrowHeadPosition;
        private double arrowHeadMagnitude;
        private float arrowHeadPhase;
        private ComplexDouble center;

        public MagnitudeCircleAnnotationDeviceDataManager(MagnitudeCircleAnnotationElement element)
        {
            this.magnitude = element.Magnitude;
            this.autoHide = element.AutoHide;
            this.circleLineWidth = element.CircleLineWidth;
            this.arrowHeadPosition = element.ArrowHeadPosition;
            this.arrowHeadMagnitude = element.ArrowHeadMagnitude;
            this.arrowHeadPhase = element.ArrowHeadPhase;
            this.center = element.Center;
        }

        public bool IsDirty(MagnitudeCircleAnnotationElement element)
        {
            // Uses exact != comparisons, so any change however small marks the element dirty, and
            // a NaN magnitude counts as dirty on every call.
            bool isDirty = (element.Magnitude != this.magnitude) ||
                (element.AutoHide != this.autoHide) ||
                (element.CircleLineWidth != this.circleLineWidth) ||
                (element.ArrowHeadPosition != this.arrowHeadPosition) ||
                (element.ArrowHeadMagnitude != this.arrowHeadMagnitude) ||
                (element.ArrowHeadPhase != this.arrowHeadPhase) ||
                (element.Center != this.center);
            return isDirty;
        }
    }
}

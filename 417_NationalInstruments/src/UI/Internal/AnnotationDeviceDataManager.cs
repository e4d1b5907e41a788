/*
 * Records an annotation element's arrow and caption settings, plus a bounds rectangle, at
 * construction time. IsDirty later compares the element's current values and a new rectangle
 * against that record and returns true on any difference. The record is never updated after
 * construction, so resetting it means creating a new instance. Colors, styles and z-order are not
 * recorded, so changing them never makes IsDirty return true here.
 */
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Provides methods for managing on-device data copies for the annotation element.
    /// </summary>
    internal class AnnotationDeviceDataManager
    {
        /// <summary>
        /// Copied once by the constructor and only read by IsDirty afterwards.
        /// </summary>
        private AnnotationCaptionAlignment captionAlignment;
        private Rectangle bounds;
        private Size arrowHeadSize;
        private ArrowStyle arrowHeadStyle;
        private float arrowLineWidth;
        private BoundsAlignment arrowTailAlignment;
        private Size arrowTailSize;
        private string caption;
        private float captionAngle;
        private Font captionFont;
        private bool captionVisible;

        /// <summary>
        /// Constructs a new AnnotationDeviceDataManager.
        /// </summary>
        public AnnotationDeviceDataManager(AnnotationElement element, Rectangle bounds)
        {
            // Stored as given; IsDirty compares it with the rectangle its caller passes, so both
            // calls need bounds prepared the same way.
            this.bounds = bounds;
            captionAlignment = element.CaptionAlignment;
            arrowHeadSize = element.ArrowHeadSize;
            arrowHeadStyle = element.ArrowHeadStyle;
            arrowLineWidth = element.ArrowLineWidth;
            arrowTailAlignment = element.ArrowTailAlignment;
            arrowTailSize = element.ArrowTailSize;
            caption = element.Caption;
            captionAngle = element.CaptionAngle;
            captionFont = element.CaptionFont;
            captionVisible = element.CaptionVisible;
        }

        /// <summary>
        /// Checks if the annotation element is dirty.
        /// </summary>
        public bool IsDirty(AnnotationElement element, Rectangle bounds)
        {
            // Evaluation stops at the first difference, with bounds checked first: a rectangle
            // shifted by one pixel returns true before any property is read.
            bool isDirty =
                bounds != this.bounds ||
                element.CaptionAlignment != captionAlignment ||
                element.ArrowHeadSize != arrowHeadSize ||
                element.ArrowHeadStyle != arrowHeadStyle ||
                element.ArrowLineWidth != arrowLineWidth ||
                element.ArrowTailAlignment != arrowTailAlignment ||
                element.ArrowTailSize != arrowTailSize ||
                element.Caption != caption ||
                element.CaptionAngle != captionAngle ||
                element.CaptionFont != captionFont ||
                element.CaptionVisible != captionVisible;

            return isDirty;
        }
    }
}

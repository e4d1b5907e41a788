using NationalInstruments.Restricted;
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    //
    // Summary:
    //     Contains the member data for the ComplexRangeAnnotation's BeforeDrawAnnotation.
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/Class/Overview/*'/>
    public class BeforeDrawComplexRangeAnnotationEventArgs : BeforeDrawEventArgs
    {
        private ComplexRangeAnnotation annotation;
        private ComplexRangeAnnotationPart annotationPart;
        private PointF arrowHeadPoint;
        private PointF arrowTailPoint;
        private PointF captionPoint;
        private Size captionSize;
        private float captionAngle;

        //
        // Summary:
        //     Initializes a new instance of the
        //     NationalInstruments.UI.BeforeDrawComplexRangeAnnotationEventArgs class.
        //
        //
        // Parameters:
        //   Graphics:
        //     The graphics object used to draw.
        //
        //   Bounds:
        //     The bounds of the entity.
        //
        //   Cancel:
        //     Determines whether to cancel the event.This has no effect on the state of the control.
        //
        //   Annotation:
        //     The annotation that is about to be drawn.
        //
        //   AnnotationPart:
        //     The value of ComplexRangeAnnotationPart.Caption | ComplexRangeAnnotationPart.
        //     Line| ComplexRangeAnnotationPart.ArrowHead| ComplexRangeAnnotationPart.ArrowTail.
        //
        //   ArrowHeadPoint:
        //     The point where the open arrow will be drawn.
        //
        //   ArrowTailPoint:
        //     The point where the open arrow will be drawn.
        //
        //   CaptionAngle:
        //     The angle at which the CaptionPoint is oriented with respect to the x-axis.
        //
        //   CaptionPoint:
        //     The point where the caption will be drawn.
        //
        //   CaptionSize:
        //     The size of the annotation caption.
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/Constructor2/Overview/*'/>
        public BeforeDrawComplexRangeAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          ComplexRangeAnnotation annotation,
          ComplexRangeAnnotationPart annotationPart,
          PointF arrowHeadPoint,
          PointF arrowTailPoint,
          PointF captionPoint,
          Size captionSize,
          float captionAngle)
          : base(graphics, bounds, cancel)
        {
            // The public constructor requires an annotation; the internal one relies on its draw
            // arguments instead.
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            this.annotation = annotation;
            this.annotationPart = annotationPart;
            this.arrowHeadPoint = arrowHeadPoint;
            this.arrowTailPoint = arrowTailPoint;
            this.captionPoint = captionPoint;
            this.captionSize = captionSize;
            // The caption angle is kept as given, with no normalization to a fixed range.
            this.captionAngle = captionAngle;
        }

        /// <summary>
        /// Internal path that copies each field from the range annotation's draw arguments; the
        /// annotation is not checked for null here.
        /// </summary>
        internal BeforeDrawComplexRangeAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          ComplexRangeAnnotationDrawArgs args)
          : base(graphics, bounds, cancel)
        {
            this.annotation = args.Annotation;
            this.annotationPart = args.Part;
            this.arrowHeadPoint = args.ArrowHeadPoint;
            this.arrowTailPoint = args.ArrowTailPoint;
            this.captionPoint = args.CaptionPoint;
            this.captionSize = args.CaptionSize;
            this.captionAngle = args.CaptionAngle;
        }

        //
        // Summary:
        //     Gets the annotation that is about to be drawn.
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/Annotation/Overview/*'/>
        public ComplexRangeAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/Part/Overview/*'/>
        public ComplexRangeAnnotationPart Part => this.annotationPart;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/CaptionSize/Overview/*'/>
        public Size CaptionSize => this.captionSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/CaptionAngle/Overview/*'/>
        public float CaptionAngle => this.captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/ArrowHeadPoint/Overview/*'/>
        public PointF ArrowHeadPoint => this.arrowHeadPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/ArrowTailPoint/Overview/*'/>
        public PointF ArrowTailPoint => this.arrowTailPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexRangeAnnotationEventArgs.xml' path='BeforeDrawComplexRangeAnnotationEventArgs/CaptionPoint/Overview/*'/>
        public PointF CaptionPoint => this.captionPoint;
    }
}

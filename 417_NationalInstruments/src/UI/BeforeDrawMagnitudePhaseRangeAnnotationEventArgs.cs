using NationalInstruments.Restricted;
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    //
    // Summary:
    //     Contains the member data for the MagnitudePhaseRangeAnnotation's BeforeDrawAnnotation
    //     event.
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/Class/Overview/*'/>
    public class BeforeDrawMagnitudePhaseRangeAnnotationEventArgs : BeforeDrawEventArgs
    {
        private MagnitudePhaseRangeAnnotation annotation;
        /// <summary>
        /// The part uses the complex range annotation part type, not a type of its own.
        /// </summary>
        private ComplexRangeAnnotationPart annotationPart;
        private PointF arrowHeadPoint;
        private PointF arrowTailPoint;
        private PointF captionPoint;
        private Size captionSize;
        private float captionAngle;

        //
        // Summary:
        //     Initializes a new instance of the NationalInstruments.UI.BeforeDrawMagnitudePhaseRangeAnnotationEventArgs
        //     class.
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
        //     The MagnitudePhaseRangeAnnotation that is about to be drawn.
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
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/Constructor2/Overview/*'/>
        public BeforeDrawMagnitudePhaseRangeAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          MagnitudePhaseRangeAnnotation annotation,
          ComplexRangeAnnotationPart annotationPart,
          PointF arrowHeadPoint,
          PointF arrowTailPoint,
          PointF captionPoint,
          Size captionSize,
          float captionAngle)
          : base(graphics, bounds, cancel)
        {
            // The public constructor requires an annotation; the internal one takes it from the
            // draw arguments unchecked.
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            this.annotation = annotation;
            this.annotationPart = annotationPart;
            this.arrowHeadPoint = arrowHeadPoint;
            this.arrowTailPoint = arrowTailPoint;
            this.captionPoint = captionPoint;
            this.captionSize = captionSize;
            // The caption angle and the points are stored as given, without validation.
            this.captionAngle = captionAngle;
        }

        /// <summary>
        /// Internal path that copies each value from the magnitude-phase range draw arguments.
        /// </summary>
        internal BeforeDrawMagnitudePhaseRangeAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          MagnitudePhaseRangeAnnotationDrawArgs args)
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

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/Annotation/Overview/*'/>
        public MagnitudePhaseRangeAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/Part/Overview/*'/>
        public ComplexRangeAnnotationPart Part => this.annotationPart;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/CaptionSize/Overview/*'/>
        public Size CaptionSize => this.captionSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/CaptionAngle/Overview/*'/>
        public float CaptionAngle => this.captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/ArrowHeadPoint/Overview/*'/>
        public PointF ArrowHeadPoint => this.arrowHeadPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/ArrowTailPoint/Overview/*'/>
        public PointF ArrowTailPoint => this.arrowTailPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudePhaseRangeAnnotationEventArgs.xml' path='BeforeDrawMagnitudePhaseRangeAnnotationEventArgs/CaptionPoint/Overview/*'/>
        public PointF CaptionPoint => this.captionPoint;
    }
}

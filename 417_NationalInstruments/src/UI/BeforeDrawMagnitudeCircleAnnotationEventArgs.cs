/*
 * Holds the drawing data for one part of a MagnitudeCircleAnnotation before that part is drawn:
 * the annotation and the part, the arrow head and tail points, and the caption point, size and
 * angle. These sit alongside the Graphics, bounds and cancel flag from BeforeDrawEventArgs. The
 * public constructor takes each value separately and rejects a null annotation. The internal one
 * copies the same seven values from a MagnitudeCircleAnnotationDrawArgs. Apart from the annotation
 * reference, all fields are value types, and the properties simply return them.
 */
using NationalInstruments.Restricted;
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/Class/Overview/*'/>
    public class BeforeDrawMagnitudeCircleAnnotationEventArgs : BeforeDrawEventArgs
    {
        /// <summary>
        /// The annotation is the only reference-type field, so it is the only one that can be null.
        /// </summary>
        private MagnitudeCircleAnnotation annotation;
        private MagnitudeCircleAnnotationPart annotationPart;
        private PointF arrowHeadPoint;
        private PointF arrowTailPoint;
        private PointF captionPoint;
        private Size captionSize;
        /// <summary>
        /// The caption angle is stored as given; nothing here normalizes it or limits its range.
        /// </summary>
        private float captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/Constructor2/Overview/*'/>
        public BeforeDrawMagnitudeCircleAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          MagnitudeCircleAnnotation annotation,
          MagnitudeCircleAnnotationPart annotationPart,
          PointF arrowHeadPoint,
          PointF arrowTailPoint,
          PointF captionPoint,
          Size captionSize,
          float captionAngle)
          : base(graphics, bounds, cancel)
        {
            // This check runs after the base constructor has already thrown on a null Graphics. If
            // both arguments are null, the error therefore names graphics rather than annotation.
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            this.annotation = annotation;
            this.annotationPart = annotationPart;
            this.arrowHeadPoint = arrowHeadPoint;
            this.arrowTailPoint = arrowTailPoint;
            this.captionPoint = captionPoint;
            this.captionSize = captionSize;
            this.captionAngle = captionAngle;
        }

        /// <summary>
        /// This internal path is used by drawing code in this assembly. It copies the seven values
        /// from args without the annotation null test that the public constructor applies.
        /// </summary>
        internal BeforeDrawMagnitudeCircleAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          MagnitudeCircleAnnotationDrawArgs args)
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

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/Annotation/*'/>
        public MagnitudeCircleAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/Part/*'/>
        public MagnitudeCircleAnnotationPart Part => this.annotationPart;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/CaptionSize/*'/>
        public Size CaptionSize => this.captionSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/CaptionAngle/*'/>
        public float CaptionAngle => this.captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/ArrowHeadPoint/*'/>
        public PointF ArrowHeadPoint => this.arrowHeadPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/ArrowTailPoint/*'/>
        public PointF ArrowTailPoint => this.arrowTailPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawMagnitudeCircleAnnotationEventArgs.xml' path='BeforeDrawMagnitudeCircleAnnotationEventArgs/CaptionPoint/*'/>
        public PointF CaptionPoint => this.captionPoint;
    }
}

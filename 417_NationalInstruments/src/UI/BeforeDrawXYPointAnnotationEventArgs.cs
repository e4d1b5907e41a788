using NationalInstruments.Restricted;
using System.Diagnostics;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/Class/Overview/*'/>
    [DebuggerDisplay("\\{Annotation={Annotation}}")]
    public class BeforeDrawXYPointAnnotationEventArgs : BeforeDrawEventArgs
    {
        private XYPointAnnotation annotation;
        private XYPointAnnotationPart annotationPart;
        private PointF arrowHeadPoint;
        private PointF arrowTailPoint;
        private PointF captionPoint;
        private Size captionSize;
        private float captionAngle;
        private PointF shapePoint;
        private Size shapeSize;
        private PointF[] shapePoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.UI.BeforeDrawXYPointAnnotationEventArgs" /> class.
        /// </summary>
        /// <param name="graphics">
        /// The graphics object used to draw.
        /// </param>
        /// <param name="bounds">
        /// The bounds of the entity.
        /// </param>
        /// <param name="cancel">
        /// Determines whether to cancel the event This has no effect on the state of the control.
        /// </param>
        /// <param name="annotation">
        /// the annotation that is about to be drawn.
        /// </param>
        /// <param name="annotationPart">
        /// The value of XYPointAnnotationPart.Caption | XYPointAnnotationPart.
        /// Shape | XYPointAnnotationPart.Line| XYPointAnnotationPart.ArrowHead| XYPointAnnotationPart.ArrowTail.
        /// </param>
        /// <param name="captionPoint">
        /// The point where the caption will be drawn.
        /// </param>
        /// <param name="captionSize">
        /// The current size of the caption.
        /// </param>
        /// <param name="captionAngle">
        /// The angle at which the caption is oriented with respect to the x-axis.
        /// </param>
        /// <param name="shapePoint">
        /// The point where the Shape is centered.
        /// </param>
        /// <param name="shapeSize">
        /// The size of the bounding rectangle of the shape.
        /// </param>
        /// <param name="arrowHeadPoint">
        /// The point where the open arrow will be drawn.
        /// </param>
        /// <param name="arrowTailPoint">
        /// The point where the open arrow will be drawn.
        /// </param>
        /// <param name="shapePoints">
        /// The points that define the shape.
        /// </param>
        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/Constructor2/Overview/*'/>
        public BeforeDrawXYPointAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          XYPointAnnotation annotation,
          XYPointAnnotationPart annotationPart,
          PointF arrowHeadPoint,
          PointF arrowTailPoint,
          PointF captionPoint,
          Size captionSize,
          float captionAngle,
          PointF shapePoint,
          Size shapeSize,
          PointF[] shapePoints)
          : base(graphics, bounds, cancel)
        {
            // The annotation is stored without a null check, so Annotation can be null when a
            // caller passes none.
            this.annotation = annotation;
            this.annotationPart = annotationPart;
            this.arrowHeadPoint = arrowHeadPoint;
            this.arrowTailPoint = arrowTailPoint;
            this.captionPoint = captionPoint;
            this.captionSize = captionSize;
            this.captionAngle = captionAngle;
            this.shapePoint = shapePoint;
            this.shapeSize = shapeSize;
            // The shape point array is kept by reference; edits through ShapePoints change the
            // caller's array, and null is accepted.
            this.shapePoints = shapePoints;
        }

        /// <summary>
        /// Internal path that copies each value from the point annotation draw arguments, including
        /// the shared shape point array.
        /// </summary>
        internal BeforeDrawXYPointAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          PointAnnotationDrawArgs args)
          : base(graphics, bounds, cancel)
        {
            this.annotation = args.Annotation;
            this.annotationPart = args.Part;
            this.arrowHeadPoint = args.ArrowHeadPoint;
            this.arrowTailPoint = args.ArrowTailPoint;
            this.captionPoint = args.CaptionPoint;
            this.captionSize = args.CaptionSize;
            this.captionAngle = args.CaptionAngle;
            this.shapePoint = args.ShapePoint;
            this.shapeSize = args.ShapeSize;
            this.shapePoints = args.ShapePoints;
        }

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/Annotation/*'/>
        public XYPointAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/Part/*'/>
        public XYPointAnnotationPart Part => this.annotationPart;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/CaptionSize/*'/>
        public Size CaptionSize => this.captionSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/CaptionAngle/*'/>
        public float CaptionAngle => this.captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/ShapePoint/*'/>
        public PointF ShapePoint => this.shapePoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/ShapeSize/*'/>
        public Size ShapeSize => this.shapeSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/ArrowHeadPoint/*'/>
        public PointF ArrowHeadPoint => this.arrowHeadPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/ArrowTailPoint/*'/>
        public PointF ArrowTailPoint => this.arrowTailPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/CaptionPoint/*'/>
        public PointF CaptionPoint => this.captionPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawXYPointAnnotationEventArgs.xml' path='BeforeDrawXYPointAnnotationEventArgs/ShapePoints/*'/>
        public PointF[] ShapePoints => this.shapePoints;
    }
}

/*
 * Holds what is needed to draw one part of a ComplexPointAnnotation before it is drawn: the
 * annotation and the part, the arrow head and tail points, the caption point, size and angle, and
 * the shape's center, size and outline points. These sit on top of the Graphics, bounds and cancel
 * flag that BeforeDrawEventArgs keeps. Two constructors fill the same ten fields. The public one
 * takes each value separately and rejects a null annotation, while the internal one copies the
 * values from a ComplexPointAnnotationDrawArgs. The properties only return the stored fields.
 */
using NationalInstruments.Restricted;
using System;
using System.Drawing;

namespace NationalInstruments.UI
{
    /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/Class/Overview/*'/>
    public class BeforeDrawComplexPointAnnotationEventArgs : BeforeDrawEventArgs
    {
        /// <summary>
        /// Every field except annotation and shapePoints is a value type, so each one holds its own
        /// copy of what the constructor received.
        /// </summary>
        private ComplexPointAnnotation annotation;
        private ComplexPointAnnotationPart annotationPart;
        private PointF arrowHeadPoint;
        private PointF arrowTailPoint;
        private PointF captionPoint;
        private Size captionSize;
        private float captionAngle;
        private PointF shapePoint;
        private Size shapeSize;
        /// <summary>
        /// The array reference is kept as passed and is not copied. The caller, this object and any
        /// handler share the same PointF elements, and the reference may be null, because nothing
        /// here checks it.
        /// </summary>
        private PointF[] shapePoints;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/Constructor2/Overview/*'/>
        public BeforeDrawComplexPointAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          ComplexPointAnnotation annotation,
          ComplexPointAnnotationPart annotationPart,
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
            // The base constructor runs first and already throws on a null Graphics. If both
            // graphics and annotation are null, the error therefore names graphics. Only the
            // annotation is checked here; shapePoints may be null.
            if (annotation == null)
                throw new ArgumentNullException(nameof(annotation));
            this.annotation = annotation;
            this.annotationPart = annotationPart;
            this.arrowHeadPoint = arrowHeadPoint;
            this.arrowTailPoint = arrowTailPoint;
            this.captionPoint = captionPoint;
            this.captionSize = captionSize;
            this.captionAngle = captionAngle;
            this.shapePoint = shapePoint;
            this.shapeSize = shapeSize;
            // shapePoints is stored as a reference, so ShapePoints later returns this same array.
            this.shapePoints = shapePoints;
        }

        /// <summary>
        /// This internal path is used by drawing code in this assembly. It copies each value from
        /// args field by field and, unlike the public constructor, does not test the annotation for
        /// null.
        /// </summary>
        internal BeforeDrawComplexPointAnnotationEventArgs(
          Graphics graphics,
          Rectangle bounds,
          bool cancel,
          ComplexPointAnnotationDrawArgs args)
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
            // ShapePoints receives the same array reference that args holds, so neither object
            // gets a copy.
            this.shapePoints = args.ShapePoints;
        }

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/Annotation/*'/>
        public ComplexPointAnnotation Annotation => this.annotation;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/Part/*'/>
        public ComplexPointAnnotationPart Part => this.annotationPart;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/CaptionSize/*'/>
        public Size CaptionSize => this.captionSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/CaptionAngle/*'/>
        public float CaptionAngle => this.captionAngle;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/ShapePoint/*'/>
        public PointF ShapePoint => this.shapePoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/ShapeSize/*'/>
        public Size ShapeSize => this.shapeSize;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/ArrowHeadPoint/*'/>
        public PointF ArrowHeadPoint => this.arrowHeadPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/ArrowTailPoint/*'/>
        public PointF ArrowTailPoint => this.arrowTailPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/CaptionPoint/*'/>
        public PointF CaptionPoint => this.captionPoint;

        /// <include file='XmlReferences\NationalInstruments.UI\BeforeDrawComplexPointAnnotationEventArgs.xml' path='BeforeDrawComplexPointAnnotationEventArgs/ShapePoints/*'/>
        public PointF[] ShapePoints => this.shapePoints;
    }
}

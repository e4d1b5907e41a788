using System.Drawing;
using NationalInstruments;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Contains information needed to draw the complex point annotation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class ComplexPointAnnotationDrawArgs
    {
        /// <summary>
        /// The annotation is fixed at construction; every other drawing value here except the
        /// caption size and angle can be replaced through its property by a handler.
        /// </summary>
        private ComplexPointAnnotation m_annotation;
        private ComplexPointAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private PointF m_shapePoint;
        /// <summary>
        /// Stored as passed, not copied, so the caller and any handler holding this array see the
        /// same elements; it may be null if the caller passed null.
        /// </summary>
        private PointF[] m_shapePoints;
        private Size m_shapeSize;
        private Size m_captionSize;
        private float m_captionAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexPointAnnotationDrawArgs"/> class.
        /// </summary>
        /// <param name="annotation">The annotation to draw.</param>
        /// <param name="annotationPart">The annotation part to draw.</param>
        /// <param name="arrowHeadPoint">The arrow head point.</param>
        /// <param name="arrowTailPoint">The arrow tail point.</param>
        /// <param name="captionPoint">The offset of the text from its origin.</param>
        /// <param name="captionSize">Size of the caption.</param>
        /// <param name="captionAngle">The angle to rotate the text about its origin.</param>
        /// <param name="shapePoint">The top-left point of the item's bounds.</param>
        /// <param name="shapeSize">The size of the item's bounds.</param>
        /// <param name="shapePoints">The points that make up the annotation.</param>
        public ComplexPointAnnotationDrawArgs(ComplexPointAnnotation annotation,
            ComplexPointAnnotationPart annotationPart,
            PointF arrowHeadPoint,
            PointF arrowTailPoint,
            PointF captionPoint,
            Size captionSize,
            float captionAngle,
            PointF shapePoint,
            Size shapeSize,
            PointF[] shapePoints)
        {
            // Every argument is stored unchecked, so a null annotation or null shape points pass
            // through unchanged to whoever draws.
            m_annotation = annotation;
            m_annotationPart = annotationPart;
            m_arrowHeadPoint = arrowHeadPoint;
            m_arrowTailPoint = arrowTailPoint;
            m_captionPoint = captionPoint;
            m_captionSize = captionSize;
            m_captionAngle = captionAngle;
            m_shapePoint = shapePoint;
            m_shapeSize = shapeSize;
            m_shapePoints = shapePoints;
        }
        /// <summary>
        /// Returns the target annotation.
        /// </summary>
        /// <value>The target annotation to draw.</value>
        public ComplexPointAnnotation Annotation
        {
            get { return m_annotation; }
        }
        /// <summary>
        /// The annotation part to draw.
        /// </summary>
        public ComplexPointAnnotationPart Part
        {
            // Settable so one instance can be reused while each part of the same annotation is
            // drawn in turn, changing only the part.
            get { return m_annotationPart; }
            set { m_annotationPart = value; }
        }
        /// <summary>
        /// The size of the caption associated with this annotation.
        /// </summary>
        public Size CaptionSize
        {
            get { return m_captionSize; }
        }
        /// <summary>
        /// The angle to rotate the caption about its origin.
        /// </summary>
        public float CaptionAngle
        {
            get { return m_captionAngle; }
        }
        /// <summary>
        /// The top-left point of the item's bounds
        /// </summary>
        public PointF ShapePoint
        {
            get { return m_shapePoint; }
            set { m_shapePoint = value; }
        }
        /// <summary>
        /// The size of the item's bounds.
        /// </summary>
        public Size ShapeSize
        {
            get { return m_shapeSize; }
            set { m_shapeSize = value; }
        }
        /// <summary>
        /// The arrow head point.
        /// </summary>
        public PointF ArrowHeadPoint
        {
            get { return m_arrowHeadPoint; }
            set { m_arrowHeadPoint = value; }
        }
        /// <summary>
        /// The arrow tail point.
        /// </summary>
        public PointF ArrowTailPoint
        {
            get { return m_arrowTailPoint; }
            set { m_arrowTailPoint = value; }
        }
        /// <summary>
        /// The offset of the text from its origin.
        /// </summary>
        public PointF CaptionPoint
        {
            get { return m_captionPoint; }
            set { m_captionPoint = value; }
        }
        /// <summary>
        /// The points that make up the anntotation.
        /// </summary>
        public PointF[] ShapePoints
        {
            // Returns the stored array itself, so changes to its elements by a handler show up in
            // this object and in the caller's array.
            get { return m_shapePoints; }
            set { m_shapePoints = value; }
        }
        /// <summary>
        /// Creates the corresponding AfterDrawComplexPointAnnotationEventArgs class.
        /// </summary>
        /// <param name="e">The corresponding ControlElementDrawEventArgs.</param>
        /// <returns>A newly created AfterDrawComplexPointAnnotationEventArgs.</returns>
        public AfterDrawComplexPointAnnotationEventArgs CreateAfterDrawComplexPointAnnotationEventArgs(ControlElementDrawEventArgs e)
        {
            // The after-draw arguments get this object itself, so values changed by a before-draw
            // handler are the ones the after-draw handler sees.
            return new AfterDrawComplexPointAnnotationEventArgs(e.Graphics, e.Bounds, this);
        }
        /// <summary>
        /// Creates the corresponding BeforeDrawComplexPointAnnotationEventArgs class.
        /// </summary>
        /// <param name="e">The corresponding ControlElementDrawEventArgs.</param>
        /// <returns>A newly created BeforDrawComplexPointAnnotationEventArgs.</returns>
        public BeforeDrawComplexPointAnnotationEventArgs CreateBeforeDrawComplexPointAnnotationEventArgs(ControlElementDrawEventArgs e)
        {
            // The cancel state of the control's draw event is carried into the before-draw
            // arguments so a cancel already set upstream is kept.
            return new BeforeDrawComplexPointAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
        }
    }

}

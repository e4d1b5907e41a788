using System.Drawing;
using NationalInstruments;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Security.Permissions;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// Contains information needed to draw the complex annotation.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "00240000048000009400000006020000002400005253413100040000010001005dc92d2ce606c339377a044a3a35d91e3072e5a10f98188ebff606a146bd89967481632dc3a6323677c154a041faa37a54b1359062bf43f002881f567e09aa4d7afe8297768fcc02158ae86814aa93a508396eecad5ae3c78b05003e7b65f63a20becd9c2fa38b55ee95514eafc6efb594005f25fcfd1fd235906d30918124b9")]
    public class ComplexRangeAnnotationDrawArgs
    {
        /// <summary>
        /// Unlike the point annotation data, this holds no shape bounds or shape points, only the
        /// arrow and caption placement.
        /// </summary>
        private ComplexRangeAnnotation m_annotation;
        private ComplexRangeAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private Size m_captionSize;
        private float m_captionAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexRangeAnnotationDrawArgs"/> class.
        /// </summary>
        /// <param name="annotation">The annotation to draw.</param>
        /// <param name="annotationPart">The annotation part to draw.</param>
        /// <param name="arrowHeadPoint">The arrow head point.</param>
        /// <param name="arrowTailPoint">The arrow tail point.</param>
        /// <param name="captionPoint">The offset of the text from its origin.</param>
        /// <param name="captionSize">Size of the caption.</param>
        /// <param name="captionAngle">The angle to rotate the text about its origin.</param>
        public ComplexRangeAnnotationDrawArgs(ComplexRangeAnnotation annotation,
            ComplexRangeAnnotationPart annotationPart,
            PointF arrowHeadPoint,
            PointF arrowTailPoint,
            PointF captionPoint,
            Size captionSize,
            float captionAngle)
        {
            // Values are stored unchecked; a null annotation is accepted and is only returned
            // later by the Annotation property.
            m_annotation = annotation;
            m_annotationPart = annotationPart;
            m_arrowHeadPoint = arrowHeadPoint;
            m_arrowTailPoint = arrowTailPoint;
            m_captionPoint = captionPoint;
            m_captionSize = captionSize;
            m_captionAngle = captionAngle;
        }
        /// <summary>
        /// Returns the target annotation.
        /// </summary>
        /// <value>The target annotation to draw.</value>
        public ComplexRangeAnnotation Annotation
        {
            // Read-only, while the part and the arrow and caption points have setters that
            // handlers may use to move what gets drawn.
            get { return m_annotation; }
        }
        /// <summary>
        /// The annotation part to draw.
        /// </summary>
        public ComplexRangeAnnotationPart Part
        {
            // Settable so the same instance can be reused for each part of one range annotation.
            get { return m_annotationPart; }
            set { m_annotationPart = value; }
        }
        /// <summary>
        /// The size of the caption associated with this annotation.
        /// </summary>
        public Size CaptionSize
        {
            // Caption size and angle have no setters and keep their constructor values for the
            // lifetime of this object.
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
        /// Creates the correponding AfterDrawComplexRangeAnnotationEventArgs class.
        /// </summary>
        /// <param name="e">The corresponding ControlElementDrawEventArgs.</param>
        /// <returns>A newly created AfterDrawComplexRangeAnnotationEventArgs.</returns>
        public AfterDrawComplexRangeAnnotationEventArgs CreateAfterDrawComplexRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
        {
            // Passes this same object rather than a copy, so changes made during the before-draw
            // event reach the after-draw event.
            return new AfterDrawComplexRangeAnnotationEventArgs(e.Graphics, e.Bounds, this);
        }/// <summary>
        /// Creates the correponding BeforeDrawComplexRangeAnnotationEventArgs class.
        /// </summary>
        /// <param name="e">The corresponding ControlElementDrawEventArgs.</param>
        /// <returns>A newly created BeforeDrawComplexRangeAnnotationEventArgs.</returns>
        public BeforeDrawComplexRangeAnnotationEventArgs CreateBeforeDrawComplexRangeAnnotationEventArgs(ControlElementDrawEventArgs e)
        {
            // Forwards the incoming cancel flag so the before-draw arguments start in the same
            // cancel state as the control's draw event.
            return new BeforeDrawComplexRangeAnnotationEventArgs(e.Graphics, e.Bounds, e.Cancel, this);
        }
    }

}

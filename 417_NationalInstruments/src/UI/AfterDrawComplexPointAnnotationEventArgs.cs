using System.Drawing;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// Provides data for the <see cref="ComplexPointAnnotation.AfterDraw"/> event.
    /// </summary>
    public class AfterDrawComplexPointAnnotationEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new AfterDrawComplexPointAnnotationEventArgs instance containing
        /// information on the Annotation that was drawn.
        /// </summary>
        public AfterDrawComplexPointAnnotationEventArgs(
            Graphics graphics,
            Rectangle bounds,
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
            : base(graphics, bounds)
        {
            // This public constructor does no null check on the annotation, and the shape point
            // array is kept by reference, so later changes by the caller show through ShapePoints.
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

        internal AfterDrawComplexPointAnnotationEventArgs(
            Graphics graphics,
            Rectangle bounds,
            ComplexPointAnnotationDrawArgs args)
            : base(graphics, bounds)
        {
            // Fields are copied from the internal draw arguments; args itself is dereferenced
            // without a check, so it must not be null.
            m_annotation = args.Annotation;
            m_annotationPart = args.Part;
            m_arrowHeadPoint = args.ArrowHeadPoint;
            m_arrowTailPoint = args.ArrowTailPoint;
            m_captionPoint = args.CaptionPoint;
            m_captionSize = args.CaptionSize;
            m_captionAngle = args.CaptionAngle;
            m_shapePoint = args.ShapePoint;
            m_shapeSize = args.ShapeSize;
            m_shapePoints = args.ShapePoints;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// <para>The annotation that was drawn.</para>
        /// </summary>
        public ComplexPointAnnotation Annotation
        {
            get
            {
                return m_annotation;
            }
        }

        /// <summary>
        /// <para>The component of the annotation to which the bounds refer.</para>
        /// </summary>
        public ComplexPointAnnotationPart Part
        {
            get
            {
                return m_annotationPart;
            }
        }

        /// <summary>
        /// <para>The drawing area reserved for the caption text.</para>
        /// </summary>
        public Size CaptionSize
        {
            get
            {
                return m_captionSize;
            }
        }

        /// <summary>
        /// <para>The angle of the caption text.</para>
        /// </summary>
        public float CaptionAngle
        {
            get
            {
                return m_captionAngle;
            }
        }

        /// <summary>
        /// <para>The point around which the shape is drawn.</para>
        /// </summary>
        public PointF ShapePoint
        {
            get
            {
                return m_shapePoint;
            }
        }

        /// <summary>
        /// <para>The drawn size of the annotation shape.</para>
        /// </summary>
        public Size ShapeSize
        {
            get
            {
                return m_shapeSize;
            }
        }

        /// <summary>
        /// <para>The point where the arrowhead is drawn.</para>
        /// </summary>
        public PointF ArrowHeadPoint
        {
            get
            {
                return m_arrowHeadPoint;
            }
        }

        /// <summary>
        /// <para>The point where the arrow tail, or cap, is drawn.</para>
        /// </summary>
        public PointF ArrowTailPoint
        {
            get
            {
                return m_arrowTailPoint;
            }
        }

        /// <summary>
        /// <para>The point around which the caption text is drawn.</para>
        /// </summary>
        public PointF CaptionPoint
        {
            get
            {
                return m_captionPoint;
            }
        }

        /// <summary>
        /// <para>The points where the annotation shape is drawn.</para>
        /// </summary>
        public PointF[] ShapePoints
        {
            get
            {
                return m_shapePoints;
            }
        }

        #endregion

        #region Private members
        private ComplexPointAnnotation m_annotation;
        private ComplexPointAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private Size m_captionSize;
        private float m_captionAngle;
        private PointF m_shapePoint;
        private Size m_shapeSize;
        private PointF[] m_shapePoints;
        #endregion
    }
}

using System;
using System.Drawing;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
    /// <summary>
    /// <para>Provides data for the <see cref="MagnitudeCircleAnnotation.AfterDraw"/> event.</para>
    /// </summary>
    public class AfterDrawMagnitudeCircleAnnotationEventArgs : AfterDrawEventArgs
    {
        #region Public constructors

        /// <summary>
        /// Creates a new <see cref="AfterDrawMagnitudeCircleAnnotationEventArgs"/> instance containing
        /// information on the <see cref="MagnitudeCircleAnnotation"/> that was drawn.
        /// </summary>
        public AfterDrawMagnitudeCircleAnnotationEventArgs(Graphics graphics, Rectangle bounds,
            MagnitudeCircleAnnotation annotation,
            MagnitudeCircleAnnotationPart annotationPart,
            PointF arrowHeadPoint,
            PointF arrowTailPoint,
            PointF captionPoint,
            Size captionSize,
            float captionAngle)
            : base(graphics, bounds)
        {
            // Only the public constructor rejects a null annotation; the internal one copies
            // whatever the draw arguments hold.
            if (annotation == null)
            {
                throw new ArgumentNullException("annotation");
            }

            m_annotation = annotation;
            m_annotationPart = annotationPart;
            m_arrowHeadPoint = arrowHeadPoint;
            m_arrowTailPoint = arrowTailPoint;
            m_captionPoint = captionPoint;
            m_captionSize = captionSize;
            m_captionAngle = captionAngle;
        }

        internal AfterDrawMagnitudeCircleAnnotationEventArgs(
            Graphics graphics,
            Rectangle bounds,
            MagnitudeCircleAnnotationDrawArgs args)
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
        }
        #endregion

        #region Public properties

        /// <summary>
        /// <para>The annotation that was drawn.</para>
        /// </summary>
        public MagnitudeCircleAnnotation Annotation
        {
            get
            {
                return m_annotation;
            }
        }

        /// <summary>
        /// <para>The component of the annotation to which the bounds refer.</para>
        /// </summary>
        public MagnitudeCircleAnnotationPart Part
        {
            get
            {
                return m_annotationPart;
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
        /// <para>The point around which the text caption is drawn.</para>
        /// </summary>
        public PointF CaptionPoint
        {
            get
            {
                return m_captionPoint;
            }
        }

        /// <summary>
        /// <para>The size of the area reserved for the caption text.</para>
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

        #endregion

        #region Private members
        private MagnitudeCircleAnnotation m_annotation;
        private MagnitudeCircleAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private Size m_captionSize;
        private float m_captionAngle;

        #endregion
    }
}

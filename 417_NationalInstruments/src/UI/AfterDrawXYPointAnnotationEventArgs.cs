using System.Diagnostics;
using System.Drawing;

namespace NationalInstruments.UI
{
	/// <devdoc>
	/// Provides additional data for the
	/// <see cref="XYGraph.AfterDrawXYPointAnnotation"/> event.
	/// </devdoc>
	[DebuggerDisplay("\\{Annotation={Annotation}}")]
	public class AfterDrawXYPointAnnotationEventArgs : AfterDrawEventArgs
	{
        /// <summary>
        /// Fields are set once by a constructor and never changed afterwards, so each instance is a
        /// snapshot of one drawn part.
        /// </summary>
        private XYPointAnnotation m_annotation;
        private XYPointAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private Size m_captionSize;
        private float m_captionAngle;
        private PointF m_shapePoint;
        private Size m_shapeSize;
        /// <summary>
        /// Holds the caller's array as given, with no copy made here, so later changes to that
        /// array show through ShapePoints.
        /// </summary>
        private PointF[] m_shapePoints;

        /// <devdoc>
        /// Initializes an instance of <see cref="AfterDrawXYPointAnnotationEventArgs"/> with
        /// the specified Graphics context, bounds, annotation, and annotation part of that annotation.
        /// </devdoc>
        /// <param name="graphics">The <see cref="System.Drawing.Graphics"/> context to draw with.</param>
        /// <param name="bounds">An instance of <see cref="Rectangle"/> describing the region
        /// encapsulating the same area drawn with <paramref name="graphics"/>.</param>
        /// <param name="annotation">The drawn annotation.</param>
        /// <param name="annotationPart">The drawn annotation part.</param>
        /// <param name="arrowHeadPoint">The location of the arrow head.</param>
        /// <param name="arrowTailPoint">The location of the arrow tail.</param>
        /// <param name="captionPoint">The location of the caption.</param>
        /// <param name="captionSize">The size of the caption.</param>
        /// <param name="captionAngle">The angle of rotation of the caption.</param>
        /// <param name="shapePoint">The location of the shape.</param>
        /// <param name="shapeSize">The size of the shape.</param>
        /// <param name="shapePoints">The points that form the shape.</param>
        public AfterDrawXYPointAnnotationEventArgs(Graphics graphics, Rectangle bounds, 
            XYPointAnnotation annotation, XYPointAnnotationPart annotationPart,
            PointF arrowHeadPoint, PointF arrowTailPoint,
            PointF captionPoint, Size captionSize, float captionAngle,
            PointF shapePoint, Size shapeSize, PointF[] shapePoints) 
            : base(graphics, bounds)
		{
            // No argument is checked; a null annotation or shape array is stored and returned as
            // is.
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
        /// Copies the fields of the internal draw args one by one so the public event exposes the
        /// same geometry the renderer used.
        /// </summary>
        internal AfterDrawXYPointAnnotationEventArgs(Graphics graphics, Rectangle bounds,
            Restricted.PointAnnotationDrawArgs args)
            : base(graphics, bounds)
        {
            m_annotation = args.Annotation;
            m_annotationPart  = args.Part;
            m_arrowHeadPoint = args.ArrowHeadPoint;
            m_arrowTailPoint = args.ArrowTailPoint;
            m_captionPoint = args.CaptionPoint;
            m_captionSize = args.CaptionSize;
            m_captionAngle = args.CaptionAngle;
            m_shapePoint = args.ShapePoint;
            m_shapeSize = args.ShapeSize;
            // The array reference is shared with the draw args rather than copied.
            m_shapePoints = args.ShapePoints;
        }

        /// <devdoc>
        /// Gets the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The XYPointAnnotation currently being drawn.</value>
        public XYPointAnnotation Annotation
        {
            get
            { return m_annotation; }
        }

        /// <devdoc>
        /// Gets the annotation part drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The XYPointAnnotationPart currently being drawn.</value>
        public XYPointAnnotationPart Part
        {
            get
            { return m_annotationPart; }
        }
        
        /// <devdoc>
        /// Gets the caption size of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The size of the caption of the annotation part currently being drawn.</value>
        public Size CaptionSize
        {
            get
            { return m_captionSize; }
        }

        /// <devdoc>
        /// Gets the caption angle of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The angle of the caption of the annotation part currently being drawn.</value>
        public float CaptionAngle
        {
            get
            { return m_captionAngle; }
        }

        /// <devdoc>
        /// Gets the shape point of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The shape point of the annotation part currently being drawn.</value>
        public PointF ShapePoint
        {
            get
            { return m_shapePoint; }
        }

        /// <devdoc>
        /// Gets the shape size of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The shape size of the annotation part currently being drawn.</value>
        public Size ShapeSize
        {
            get
            { return m_shapeSize; }
        }

        /// <devdoc>
        /// Gets the arrow head point of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The arrow head point of the annotation part currently being drawn.</value>
        public PointF ArrowHeadPoint
        {
            get
            { return m_arrowHeadPoint; }
        }

        /// <devdoc>
        /// Gets the arrow tail point of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The arrow tail point of the annotation part currently being drawn.</value>
        public PointF ArrowTailPoint
        {
            get
            { return m_arrowTailPoint; }
        }
        
        /// <devdoc>
        /// Gets the caption point of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The caption point of the annotation part currently being drawn.</value>
        public PointF CaptionPoint
        {
            get
            { return m_captionPoint; }
        }

        /// <devdoc>
        /// Gets the shape points of the annotation drawn at the time this event was fired.
        /// </devdoc>
        /// <value>The shape points of the annotation part currently being drawn.</value>
        public PointF[] ShapePoints
        {
            // Returns the stored array itself, so a handler that writes into it changes the shared
            // points.
            get
            { return m_shapePoints; }
        }
	}
}

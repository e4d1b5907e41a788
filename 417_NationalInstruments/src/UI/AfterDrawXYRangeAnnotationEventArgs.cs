using System.Diagnostics;
using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides additional data for the <see cref="XYGraph.AfterDrawXYRangeAnnotation"/> event.
	/// </summary>
	[DebuggerDisplay("\\{Annotation={Annotation}}")]
	public class AfterDrawXYRangeAnnotationEventArgs : AfterDrawEventArgs
	{
		/// <summary>
		/// Fields are set once by a constructor and never changed afterwards, so each instance is a
		/// snapshot of one drawn range part.
		/// </summary>
		private XYRangeAnnotation m_annotation;
        private XYRangeAnnotationPart m_annotationPart;
        private PointF m_arrowHeadPoint;
        private PointF m_arrowTailPoint;
        private PointF m_captionPoint;
        private Size m_captionSize;
        /// <summary>
        /// Unlike the point annotation args, there is no shape point, size or outline here, only
        /// arrow and caption geometry.
        /// </summary>
        private float m_captionAngle;
	    
        /// <summary>
        /// Initializes an instance of <see cref="AfterDrawXYRangeAnnotationEventArgs"/> with
        /// the specified Graphics context, bounds, annotation, and annotation part of that annotation.
        /// </summary>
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
        public AfterDrawXYRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, XYRangeAnnotation annotation, XYRangeAnnotationPart annotationPart,
            PointF arrowHeadPoint, PointF arrowTailPoint,
            PointF captionPoint, Size captionSize, float captionAngle) 
            : base(graphics, bounds)
		{
            // No argument is checked; a null annotation is stored and returned as is.
            m_annotation = annotation;
            m_annotationPart = annotationPart;
            m_arrowHeadPoint = arrowHeadPoint;
            m_arrowTailPoint = arrowTailPoint;
            m_captionPoint = captionPoint;
            m_captionSize = captionSize;
            m_captionAngle = captionAngle;
        }

        /// <summary>
        /// Copies the fields of the internal draw args one by one so the public event exposes the
        /// same geometry the renderer used.
        /// </summary>
        internal AfterDrawXYRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds,
            Restricted.RangeAnnotationDrawArgs args) : base(graphics, bounds)
        {
            m_annotation = args.Annotation;
            m_annotationPart = args.Part;
            m_arrowHeadPoint = args.ArrowHeadPoint;
            m_arrowTailPoint = args.ArrowTailPoint;
            m_captionPoint = args.CaptionPoint;
            m_captionSize = args.CaptionSize;
            m_captionAngle = args.CaptionAngle;
        }

        /// <summary>
        /// Gets the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The XYRangeAnnotation currently being drawn.</value>
        public XYRangeAnnotation Annotation
        {
            get
            { return m_annotation; }
        }

        /// <summary>
        /// Gets the annotation part drawn at the time this event was fired.
        /// </summary>
        /// <value>The XYRangeAnnotationPart currently being drawn.</value>
        public XYRangeAnnotationPart Part
        {
            get
            { return m_annotationPart; }
        }

        /// <summary>
        /// Gets the arrow head point of the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The arrow head point of the annotation part currently being drawn.</value>
        public PointF ArrowHeadPoint
        {
            get
            { return m_arrowHeadPoint; }
        }

        /// <summary>
        /// Gets the arrow tail point of the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The arrow tail point of the annotation part currently being drawn.</value>
        public PointF ArrowTailPoint
        {
            get
            { return m_arrowTailPoint; }
        }

        /// <summary>
        /// Gets the caption point of the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The caption point of the annotation part currently being drawn.</value>
        public PointF CaptionPoint
        {
            get
            { return m_captionPoint; }
        }

        /// <summary>
        /// Gets the caption size of the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The size of the caption of the annotation part currently being drawn.</value>
        public Size CaptionSize
        {
            get
            { return m_captionSize; }
        }
        
        /// <summary>
        /// Gets the caption angle of the annotation drawn at the time this event was fired.
        /// </summary>
        /// <value>The angle of the caption of the annotation part currently being drawn.</value>
        public float CaptionAngle
        {
            get
            { return m_captionAngle; }
        }
	}
}

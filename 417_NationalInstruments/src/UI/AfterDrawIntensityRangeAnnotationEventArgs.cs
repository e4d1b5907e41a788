namespace NationalInstruments.UI
{
	using System;
	using System.Drawing;
	using Restricted;

    /// <summary>
	/// Provides information about a <see cref="IntensityRangeAnnotation"/> category event where the annotation
	/// has drawn one of its parts.
	/// </summary>
	/// <remarks>
	/// The <see cref="AfterDrawIntensityRangeAnnotationEventArgs"/> type provides data about 
	/// the <see cref="IntensityRangeAnnotation.AfterDraw"/> event.
	/// </remarks>
	public class AfterDrawIntensityRangeAnnotationEventArgs : AfterDrawEventArgs
	{
		/// <summary>
		/// Annotation is non-null and Part is defined only through the public constructor; the
		/// internal one copies unchecked.
		/// </summary>
		private IntensityRangeAnnotation annotation;
		private IntensityRangeAnnotationPart annotationPart;

		/// <summary>
		/// Points are device coordinates relative to the Graphics given to the base class.
		/// </summary>
		private PointF arrowHeadPoint;
		private PointF arrowTailPoint;
		private PointF captionPoint;
		private Size captionSize;
		private float captionAngle;

		/// <overload>
		/// Initializes a new instance of the AfterDrawIntensityRangeAnnotationEventArgs class.
		/// </overload>
		/// <summary>
		/// Initializes a new instance of the AfterDrawIntensityRangeAnnotationEventArgs class
		/// with the specified values.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> context.
		/// </param>
		/// <param name="bounds">
		/// The rectangle that indicates the bounds of the <see cref="Graphics"/>.
		/// </param>
		/// <param name="annotation">
		/// The range annotation that was drawn.
		/// </param>
		/// <param name="annotationPart">
		/// The current part of the range annotation that was drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The calculated arrow head point where the range annotation drew
		/// their arrow head.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="arrowTailPoint">
		/// The calculated arrow tail point where the range annotation drew
		/// their arrow tail.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionPoint">
		/// The calculated caption point for the range annotation.
		/// In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionSize">
		/// The calculated caption size for the annotation.
		/// In device coordinates.
		/// </param>
		/// <param name="captionAngle">
		/// The calculated caption angle for the range annotation.
		/// </param>
		public AfterDrawIntensityRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, IntensityRangeAnnotation annotation, IntensityRangeAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle) : base(graphics, bounds)
		{
			// A null annotation is reported before an invalid part is checked.
			if (annotation == null)
				throw ExceptionBuilderBase.ArgumentNull("annotation");

			// Casted integers outside IntensityRangeAnnotationPart are rejected.
			if (!Enum.IsDefined(typeof(IntensityRangeAnnotationPart), annotationPart))
				throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)annotationPart, typeof(IntensityRangeAnnotationPart));

			this.annotation = annotation;
			this.annotationPart = annotationPart;

			this.arrowHeadPoint = arrowHeadPoint;
			this.arrowTailPoint = arrowTailPoint;
			this.captionPoint = captionPoint;
			this.captionSize = captionSize;
			this.captionAngle = captionAngle;
		}

		/// <summary>
		/// The internal path copies the draw arguments without validation.
		/// </summary>
		internal AfterDrawIntensityRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, IntensityRangeAnnotationDrawArgs args) : base(graphics, bounds)
		{
			annotation = args.Annotation;
			annotationPart = args.Part;

			arrowHeadPoint = args.ArrowHeadPoint;
			arrowTailPoint = args.ArrowTailPoint;
			captionPoint = args.CaptionPoint;
			captionSize = args.CaptionSize;
			captionAngle = args.CaptionAngle;
		}

		/// <summary>
		/// Gets the range annotation that was drawn.
		/// </summary>
		/// <value>The range annotation that was drawn.</value>
		public IntensityRangeAnnotation Annotation
		{
			get
			{
				return annotation;
			}
		}

		/// <summary>
		/// Gets the current part of the range annotation that was drawn.
		/// </summary>
		/// <value>The current part of the range annotation that was drawn.</value>
		public IntensityRangeAnnotationPart Part
		{
			get 
			{
				return annotationPart;
			}
		}

		/// <summary>
		/// Gets the calculated arrow head point where the range annotation draws their arrow head.
		/// </summary>
		/// <value>
		/// The <see cref="PointF"/> coordinates of the arrow head.
		/// In device coordinates.
		/// </value>
		public PointF ArrowHeadPoint
		{
			get
			{
				return arrowHeadPoint;
			}
		}

		/// <summary>
		/// Gets the calculated arrow tail point where the range annotation draws the arrow tail.
		/// </summary>
		/// <value>
		/// The <see cref="PointF"/> coordinates of the arrow tail.
		/// In device coordinates.
		/// </value>
		public PointF ArrowTailPoint
		{
			get
			{
				return arrowTailPoint;
			}
		}

		/// <summary>
		/// Gets the calculated caption point for the range annotation.
		/// </summary>
		/// <value>
		/// The <see cref="PointF"/> coordinates of the caption of the range annotation.
		/// In device coordinates.
		/// </value>
		public PointF CaptionPoint
		{
			get
			{
				return captionPoint;
			}
		}

		/// <summary>
		/// Gets the calculated caption size for the range annotation.
		/// In device coordinates.
		/// </summary>
		/// <value>
		/// The <see cref="Size"/> of the caption of the range annotation.
		/// </value>
		public Size CaptionSize
		{
			get
			{
				return captionSize;
			}
		}

		/// <summary>
		/// Gets the calculated caption angle for the range annotation.
		/// </summary>
		/// <value>The angle of the range annotation caption, in degrees.</value>
		public float CaptionAngle 
		{
			get
			{
				return captionAngle;
			}
		}
	}
}

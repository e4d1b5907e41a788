namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using Restricted;

    /// <summary>
	/// Provides information about a <see cref="IntensityRangeAnnotation"/> category event where the annotation
	/// is about to draw one of its parts.
	/// </summary>
	/// <remarks>
	/// The <see cref="BeforeDrawIntensityRangeAnnotationEventArgs"/> type provides data about 
	/// the <see cref="IntensityRangeAnnotation.BeforeDraw"/> event.
	/// </remarks>
	[DebuggerDisplay(@"\{Annotation={Annotation}}")]
	public class BeforeDrawIntensityRangeAnnotationEventArgs : BeforeDrawEventArgs
	{
		/// <summary>
		/// Annotation is non-null and Part is a defined value only through the public constructor;
		/// the internal one copies fields unchecked.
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
		/// <summary>
		/// The caption angle is in degrees.
		/// </summary>
		private float captionAngle;

		/// <overload>
		/// Initializes a new instance of the BeforeDrawIntensityRangeAnnotationEventArgs class.
		/// </overload>
		/// <summary>
		/// Initializes a new instance of the BeforeDrawIntensityRangeAnnotationEventArgs class
		/// with the specified values.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="System.Drawing.Graphics"/> context.
		/// </param>
		/// <param name="cancel">
		/// <b>true</b> if the event should be cancelled; otherwise <b>false</b>.
		/// </param>
		/// <param name="bounds">
		/// The rectangle that indicates the bounds of the <see cref="Graphics"/>.
		/// </param>
		/// <param name="annotation">
		/// The range annotation being drawn.
		/// </param>
		/// <param name="annotationPart">
		/// The current part of the range annotation being drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The calculated arrow head point where the range annotation draws
		/// their arrow head.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="arrowTailPoint">
		/// The calculated arrow tail point where the range annotation draws
		/// their arrow tail.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionPoint">
		/// The calculated caption point for the range annotation.
		/// In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionSize">
		/// The calculated caption size for the range annotation.
		/// In device coordinates.
		/// </param>
		/// <param name="captionAngle">
		/// The calculated caption angle for the range annotation.
		/// </param>
		public BeforeDrawIntensityRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, IntensityRangeAnnotation annotation, IntensityRangeAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle) : base(graphics, bounds, cancel)
		{
			// A null annotation is reported before an invalid part is checked.
			if (annotation == null)
				throw ExceptionBuilderBase.ArgumentNull("annotation");

			// Enum.IsDefined rejects casted integers and combined values, so the part must be one
			// named member.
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
		/// The internal path copies the draw arguments without validating the annotation or the
		/// part.
		/// </summary>
		internal BeforeDrawIntensityRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, IntensityRangeAnnotationDrawArgs args) : base(graphics, bounds, cancel)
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
		/// Gets the range annotation being drawn.
		/// </summary>
		/// <value>The range annotation being drawn.</value>
		public IntensityRangeAnnotation Annotation
		{
			get
			{
				return annotation;
			}
		}

		/// <summary>
		/// Gets the current part of the range annotation being drawn.
		/// </summary>
		/// <value>The current part of the range annotation being drawn.</value>
		public IntensityRangeAnnotationPart Part
		{
			get 
			{
				return annotationPart;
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
	}
}

namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using Restricted;

    /// <summary>
	/// Provides information about a <see cref="IntensityPointAnnotation"/> category event where the annotation
	/// is about to draw one of its parts.
	/// </summary>
	/// <remarks>
	/// The <see cref="BeforeDrawIntensityPointAnnotationEventArgs"/> type provides data about 
	/// the <see cref="IntensityPointAnnotation.BeforeDraw"/> event.
	/// </remarks>
	[DebuggerDisplay(@"\{Annotation={Annotation}}")]
	public class BeforeDrawIntensityPointAnnotationEventArgs : BeforeDrawEventArgs
	{
		/// <summary>
		/// Annotation is non-null and Part is a defined enum value only when the public constructor
		/// is used; the internal constructor copies without checks.
		/// </summary>
		private IntensityPointAnnotation annotation;
		private IntensityPointAnnotationPart annotationPart;

		/// <summary>
		/// All points are in device coordinates relative to the Graphics passed to the base class,
		/// so they shift if the handler transforms that Graphics.
		/// </summary>
		private PointF arrowHeadPoint;
		private PointF arrowTailPoint;
		private PointF captionPoint;
		private Size captionSize;
		private float captionAngle;
		private PointF shapePoint;
		private Size shapeSize;
		/// <summary>
		/// The array is stored by reference, so a handler changing its elements changes the array
		/// the caller passed in.
		/// </summary>
		private PointF[] shapePoints;

		/// <overload>
		/// Initializes a new instance of the BeforeDrawIntensityPointAnnotationEventArgs class.
		/// </overload>
		/// <summary>
		/// Initializes a new instance of the BeforeDrawIntensityPointAnnotationEventArgs class
		/// with the specified values.
		/// </summary>
		/// <param name="graphics">
		/// The <see cref="Graphics"/> context.
		/// </param>
		/// <param name="cancel">
		/// <b>true</b> if the event should be cancelled; otherwise <b>false</b>.
		/// </param>
		/// <param name="bounds">
		/// The rectangle that indicates the bounds of the <see cref="Graphics"/>.
		/// </param>
		/// <param name="annotation">
		/// The annotation being drawn.
		/// </param>
		/// <param name="annotationPart">
		/// The current part of the annotation being drawn.
		/// </param>
		/// <param name="arrowHeadPoint">
		/// The calculated arrow head point where the annotation draws
		/// their arrow head.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="arrowTailPoint">
		/// The calculated arrow tail point where the annotation draws
		/// their arrow tail.  In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionPoint">
		/// The calculated caption point for the annotation.
		/// In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="captionSize">
		/// The calculated caption size for the annotation.
		/// In device coordinates.
		/// </param>
		/// <param name="captionAngle">
		/// The calculated caption angle for the annotation.
		/// </param>
		/// <param name="shapePoint">
		/// The calculated shape point for the annotation.
		/// In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		/// <param name="shapeSize">
		/// The calculated shape size for the annotation.
		/// In device coordinates.
		/// </param>
		/// <param name="shapePoints">
		/// The calculated shape points for the annotation.
		/// In device coordinates relative to the <see cref="Graphics"/> instance.
		/// </param>
		public BeforeDrawIntensityPointAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, IntensityPointAnnotation annotation, IntensityPointAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle, PointF shapePoint, Size shapeSize, PointF[] shapePoints) : base(graphics, bounds, cancel)
		{
			// Validation order matters to callers: a null annotation is reported before an invalid
			// part.
			if (annotation == null)
				throw ExceptionBuilderBase.ArgumentNull("annotation");

			// Enum.IsDefined fails on combined flag values, so a part must be exactly one named
			// member.
			if (!Enum.IsDefined(typeof(IntensityPointAnnotationPart), annotationPart))
				throw ExceptionBuilderBase.InvalidEnumArgument("annotationPart", (int)annotationPart, typeof(IntensityPointAnnotationPart));

			this.annotation = annotation;
			this.annotationPart = annotationPart;

			this.arrowHeadPoint = arrowHeadPoint;
			this.arrowTailPoint = arrowTailPoint;
			this.captionPoint = captionPoint;
			this.captionSize = captionSize;
			this.captionAngle = captionAngle;
			this.shapePoint = shapePoint;
			this.shapeSize = shapeSize;
			this.shapePoints = shapePoints;
		}

		/// <summary>
		/// The internal path skips null and enum checks, relying on the draw arguments already
		/// being consistent.
		/// </summary>
		internal BeforeDrawIntensityPointAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, IntensityPointAnnotationDrawArgs args) : base(graphics, bounds, cancel)
		{
			annotation = args.Annotation;
			annotationPart = args.Part;

			arrowHeadPoint = args.ArrowHeadPoint;
			arrowTailPoint = args.ArrowTailPoint;
			captionPoint = args.CaptionPoint;
			captionSize = args.CaptionSize;
			captionAngle = args.CaptionAngle;
			shapePoint = args.ShapePoint;
			shapeSize = args.ShapeSize;
			shapePoints = args.ShapePoints;
		}

		/// <summary>
		/// Gets the annotation being drawn.
		/// </summary>
		/// <value>The annotation being drawn.</value>
		public IntensityPointAnnotation Annotation
		{
			get
			{
				return annotation;
			}
		}

		/// <summary>
		/// Gets the current part of the annotation being drawn.
		/// </summary>
		/// <value>The current part of the annotation being drawn.</value>
		public IntensityPointAnnotationPart Part
		{
			get 
			{
				return annotationPart;
			}
		}

		/// <summary>
		/// Gets the calculated caption size for the annotation.
		/// In device coordinates.
		/// </summary>
		/// <value>
		/// The <see cref="Size"/> of the caption of the annotation.
		/// </value>
		public Size CaptionSize
		{
			get
			{
				return captionSize;
			}
		}

		/// <summary>
		/// Gets the calculated caption angle for the annotation.
		/// </summary>
		/// <value>The angle of the annotation caption, in degrees.</value>
		public float CaptionAngle
		{
			get
			{
				return captionAngle;
			}
		}

		/// <summary>
		/// Gets the calculated shape point for the annotation.
		/// </summary>
		/// <value>
		/// The <see cref="PointF"/> coordinates of the annotation shape.
		/// In device coordinates.
		/// </value>
		public PointF ShapePoint
		{
			get
			{
				return shapePoint;
			}
		}

		/// <summary>
		/// Gets the calculated shape size for the annotation.
		/// </summary>
		/// <value>
		/// The <see cref="Size"/> of the annotation shape.
		/// In device coordinates.
		/// </value>
		public Size ShapeSize
		{
			get
			{
				return shapeSize;
			}
		}

		/// <summary>
		/// Gets the calculated arrow head point where the annotation draws their arrow head.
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
		/// Gets the calculated arrow tail point where the annotation draws the arrow tail.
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
		/// Gets the calculated caption point for the annotation.
		/// </summary>
		/// <value>
		/// The <see cref="PointF"/> coordinates of the caption of the annotation.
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
		/// Gets the locations of the calculated shape points for the annotation.
		/// </summary>
		/// <value>
		/// The array of <see cref="PointF"/> coordinates of the annotation shape.
		/// In device coordinates.
		/// </value>
		public PointF[] ShapePoints
		{
			get
			{
				return shapePoints;
			}
		}
	}
}

using System;
using System.Drawing;
using System.Runtime.InteropServices;

using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// The event args for the <see cref="XYRangeAnnotation.BeforeDrawRangeAnnotation"/> event.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Sequential)]
	[System.Diagnostics.DebuggerDisplay("\\{Annotation={Annotation}}")]
	public class BeforeDrawXYRangeAnnotationEventArgs : BeforeDrawEventArgs
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BeforeDrawXYRangeAnnotationEventArgs"/> class.
		/// </summary>
		/// <param name="graphics">The <see cref="Graphics"/> attempting to be
		/// drawn into.</param> 
		/// <param name="bounds"> The bounds of the control that is being 
		/// drawn into.</param>
		/// <param name="cancel"> Determines if the control should draw its default representation.</param>
		/// <param name="annotation">The <see cref="XYRangeAnnotation"/> being drawn.</param>
		/// <param name="annotationPart">The part of the annotation being drawn.</param>
		/// <param name="arrowHeadPoint">The point of the annotation's arrow head.</param>
		/// <param name="arrowTailPoint">The point of the annotation's arrow tail.</param>
		/// <param name="captionPoint">The point of the annotation's top left corner text.</param>
		/// <param name="captionSize">The size of the annotation's text.</param>
		/// <param name="captionAngle">The annotation's text angle.</param>
		public BeforeDrawXYRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, XYRangeAnnotation annotation, 
			XYRangeAnnotationPart annotationPart, PointF arrowHeadPoint, PointF arrowTailPoint, PointF captionPoint, Size captionSize, float captionAngle) 
			: base(graphics, bounds, cancel)
		{
			// Values are stored as given with no null or range checks, so a handler can receive a
			// null Annotation from a public caller.
			this.annotation = annotation;
			this.annotationPart = annotationPart;
			this.arrowHeadPoint = arrowHeadPoint;
			this.arrowTailPoint = arrowTailPoint;
			this.captionPoint = captionPoint;
			this.captionSize = captionSize;
			this.captionAngle = captionAngle;
		}

		/// <summary>
		/// Copies each field out of the internal draw args so the event shares no reference to that
		/// object and later changes to it do not show here.
		/// </summary>
		internal BeforeDrawXYRangeAnnotationEventArgs(Graphics graphics, Rectangle bounds, bool cancel, RangeAnnotationDrawArgs args)
			: base(graphics, bounds, cancel)
		{
			// Each field maps one to one onto the public constructor's parameters, so both
			// constructors yield the same property values.
			this.annotation = args.Annotation;
			this.annotationPart = args.Part;
			this.arrowHeadPoint = args.ArrowHeadPoint;
			this.arrowTailPoint = args.ArrowTailPoint;
			this.captionPoint = args.CaptionPoint;
			this.captionSize = args.CaptionSize;
			// CaptionAngle is passed through unchanged; no unit or range is enforced here.
			this.captionAngle = args.CaptionAngle;
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Gets the <see cref="XYRangeAnnotation"/> being drawn.
		/// </summary>
		public XYRangeAnnotation Annotation
		{
			get { return annotation; }
		}

		/// <summary>
		/// Gets the part of the annotation being drawn.
		/// </summary>
		public XYRangeAnnotationPart Part
		{
			get { return annotationPart; }
		}

		/// <summary>
		/// Gets the annotation's caption size.
		/// </summary>
		public Size CaptionSize
		{
			get { return captionSize; }
		}

		/// <summary>
		/// Gets the annotation's caption angle.
		/// </summary>
		public float CaptionAngle
		{
			get { return captionAngle; }
		}

		/// <summary>
		/// Gets the annotation's arrow head point.
		/// </summary>
		public PointF ArrowHeadPoint
		{
			get { return arrowHeadPoint; }
		}

		/// <summary>
		/// Gets the annotation's arrow tail point.
		/// </summary>
		public PointF ArrowTailPoint
		{
			get { return arrowTailPoint; }
		}

		/// <summary>
		/// Gets the annotation's caption point.
		/// </summary>
		public PointF CaptionPoint
		{
			get { return captionPoint; }
		}

		#endregion Public Properties

		#region Private Fields

		/// <summary>
		/// These fields have only getters, so the values stay fixed for the event's lifetime, apart
		/// from what the base class lets a handler change.
		/// </summary>
		private XYRangeAnnotation annotation;
		private XYRangeAnnotationPart annotationPart;
		private PointF arrowHeadPoint;
		private PointF arrowTailPoint;
		private PointF captionPoint;
		private Size captionSize;
		private float captionAngle;

		#endregion Private Fields
	}
}

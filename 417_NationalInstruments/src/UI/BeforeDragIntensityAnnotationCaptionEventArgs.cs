namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;

    /// <summary>
	/// Provides information about a <see cref="IntensityAnnotation"/> caption
	/// category event where the caption is dragged.
	/// </summary>
	/// <remarks>
	/// The <see cref="BeforeDragIntensityAnnotationCaptionEventArgs"/> type provides data about 
	/// the <see cref="IntensityAnnotation.BeforeDragCaption"/> event.
	/// </remarks>
	[DebuggerDisplay(@"\{Annotation={Annotation}}")]
	public class BeforeDragIntensityAnnotationCaptionEventArgs : ActionCancelEventArgs
	{
		/// <summary>
		/// Never null; the constructor throws before any field is assigned.
		/// </summary>
		private IntensityAnnotation annotation;

		/// <summary>
		/// The offsets are measured from the caption's position when the drag began, not from its
		/// previous step.
		/// </summary>
		private float xOffset;
		private float yOffset;

		/// <summary>
		/// Initializes a new instance of the BeforeDragIntensityAnnotationCaptionEventArgs class.
		/// </summary>
		/// <param name="annotation">
		/// The <see cref="IntensityAnnotation"/> being dragged.
		/// </param>
		/// <param name="xOffset">
		/// The offset in the x-direction of the current position of the annotation caption from its initial position.
		/// </param>
		/// <param name="yOffset">
		/// The offset in the y-direction of the current position of the annotation caption from its initial position.
		/// </param>
		/// <param name="action">
		/// The <see cref="Action"/> being performed.
		/// </param>
		/// <param name="cancel">
		/// <b>true</b> if the event should be cancelled; otherwise <b>false</b>.
		/// </param>
		public BeforeDragIntensityAnnotationCaptionEventArgs(IntensityAnnotation annotation, float xOffset, float yOffset, Action action, bool cancel) : base(action, cancel)
		{
			// The drag handler in IntensityAnnotation passes the sender cast with "as", so an
			// element object that is not an IntensityAnnotation ends up here as null and throws.
			if (annotation == null)
				throw Restricted.ExceptionBuilderBase.ArgumentNull("annotation");

			this.annotation = annotation;
			this.xOffset = xOffset;
			this.yOffset = yOffset;
		}

		/// <summary>
		/// Gets the <see cref="IntensityAnnotation"/> being dragged.
		/// </summary>
		/// <value>The <see cref="IntensityAnnotation"/> being dragged.</value>
		public IntensityAnnotation Annotation 
		{
			get 
			{
				return annotation;
			}
		}

		/// <summary>
		/// Gets the offset in the x-direction of the current position of the annotation caption from its initial position.
		/// </summary>
		/// <value>
		/// The offset in the horizontal direction of the current position of the annotation caption from its initial position.
		/// </value>
		public float XOffset
		{
			get
			{
				return xOffset;
			}
		}

		/// <summary>
		/// Gets the offset in the y-direction of the current position of the annotation caption from its initial position.
		/// </summary>
		/// <value>
		/// The offset in the vertical direction of the current position of the annotation caption from its initial position.
		/// </value>
		public float YOffset
		{
			get
			{
				return yOffset;
			}
		}
	}
}

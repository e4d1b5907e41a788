namespace NationalInstruments.UI
{
	using System;
	using System.Diagnostics;

    /// <summary>
	/// Provides information about a <see cref="IntensityAnnotation"/> caption
	/// category event where the caption is dragged.
	/// </summary>
	/// <remarks>
	/// The <see cref="AfterDragIntensityAnnotationCaptionEventArgs"/> type provides data 
	/// about the <see cref="IntensityAnnotation.AfterDragCaption"/> event.
	/// </remarks>
	[DebuggerDisplay(@"\{Annotation={Annotation}}")]
	public class AfterDragIntensityAnnotationCaptionEventArgs : ActionEventArgs
	{
		/// <summary>
		/// Never null; the constructor throws before any field is set.
		/// </summary>
		private IntensityAnnotation annotation;

		/// <summary>
		/// The offsets are the caption's final displacement from where the drag began.
		/// </summary>
		private float xOffset;
		private float yOffset;

		/// <summary>
		/// Initializes a new instance of the AfterDragIntensityAnnotationCaptionEventArgs class.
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
		public AfterDragIntensityAnnotationCaptionEventArgs(IntensityAnnotation annotation, float xOffset, float yOffset, Action action) : base(action)
		{
			// The handler in IntensityAnnotation passes the sender cast with "as", so a
			// non-IntensityAnnotation element object arrives here as null and throws.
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

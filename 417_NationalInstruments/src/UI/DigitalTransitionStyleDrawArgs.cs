using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides access to the graphics properties for the transition that's in progress
	/// when a digital signal plot is being rendered.
	/// </summary>
	/// <remarks>
	/// Multiple transition styles can be applied in a signal plot that each want to draw
	/// in both their own way and with similar drawing properties, like the line color and
	/// width.
	/// </remarks>
	public class DigitalTransitionStyleDrawArgs : DrawArgs
	{
		// Read-only state
		private Color lineColor;
		private float lineWidth;
		private DigitalWaveformSample previousSample;
		private DigitalWaveformSample nextSample;
		private object previousTag;
		private object nextTag;
		private PointF[] nextPoints;
		private PointF[] previousPoints;

		/// <summary>
		/// Initializes the argument instance.
		/// </summary>
		/// <param name="graphics">Graphics to draw with.</param>
		/// <param name="lineColor">Color to render the style with.</param>
		/// <param name="lineWidth">Width in pixels to render the style with.</param>
		/// <param name="previousSample">Sample currently exiting.</param>
		/// <param name="nextSample">Sample being transitioned to.</param>
		/// <param name="previousTag">
		/// Object specified by the <see cref="DigitalWaveformSample"/> to render the exiting transition.
		/// </param>
		/// <param name="nextTag">
		/// Object specified by the <see cref="DigitalWaveformSample"/> to render the
		/// transition being transitioned to.
		/// </param>
		/// <param name="previousPoints">
		/// Points between the previous sample's left edge and its bottom edge in its style bounds.
		/// </param>
		/// <param name="nextPoints">
		/// Points between the next sample's left edge and its bottom edge in its style bounds.
		/// </param>
		/// <exception cref="ArgumentNullException"/>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public DigitalTransitionStyleDrawArgs(Graphics graphics, Color lineColor, float lineWidth, DigitalWaveformSample previousSample, DigitalWaveformSample nextSample, object previousTag, object nextTag, PointF[] previousPoints, PointF[] nextPoints)
			: base(graphics)
		{
			// The base constructor already received graphics, so this check exists to reject null
			// before any field is stored.
			if (graphics == null)
				throw ExceptionBuilderBase.ArgumentNull("graphics");

			// Zero width is allowed; a negative width is rejected because Pen construction would
			// fail later with a less clear error.
			if (lineWidth < 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("lineWidth");

			if (previousSample == null)
				throw ExceptionBuilderBase.ArgumentNull("previousSample");

			if (nextSample == null)
				throw ExceptionBuilderBase.ArgumentNull("nextSample");

			// Point arrays must be non-null but may be empty; an empty array tells styles there is
			// nothing to draw on that side.
			if (previousPoints == null)
				throw ExceptionBuilderBase.ArgumentNull("previousPoints");

			if (nextPoints == null)
				throw ExceptionBuilderBase.ArgumentNull("nextPoints");

			// Tags are not checked and may be null; they are passed through unchanged to the
			// transition style.
			this.lineColor = lineColor;
			this.lineWidth = lineWidth;
			this.previousSample = previousSample;
			this.nextSample = nextSample;
			this.previousTag = previousTag;
			this.nextTag = nextTag;
			// The arrays are stored by reference, not copied, so callers and styles share the same
			// instances.
			this.previousPoints = previousPoints;
			this.nextPoints = nextPoints;
		}

		/// <summary>
		/// Gets the color to draw any lines with.
		/// </summary>
		public Color LineColor
		{
			get
			{
				return this.lineColor;
			}
		}

		/// <summary>
		/// Gets the width to draw lines with.
		/// </summary>
		public float LineWidth
		{
			get
			{
				return this.lineWidth;
			}
		}

		/// <summary>
		/// Gets the sample that will be exited with the transition.
		/// </summary>
		public DigitalWaveformSample PreviousSample
		{
			get
			{
				return this.previousSample;
			}
		}

		/// <summary>
		/// Gets the sample that will be transitioned into.
		/// </summary>
		public DigitalWaveformSample NextSample
		{
			get
			{
				return this.nextSample;
			}
		}

		/// <summary>	
		/// Gets the tag for the sample that will be exited with the transition.
		/// </summary>
		public object PreviousTag
		{
			get
			{
				return this.previousTag;
			}
		}

		/// <summary>	
		/// Gets the tag for the sample that will be transitioned into.
		/// </summary>
		public object NextTag
		{
			get
			{
				return this.nextTag;
			}
		}

		/// <summary>
		/// Gets the points through which lines can be drawn that will be ending the transition,
		/// which are relative to the lower left corner of the current sample's style bounds.
		/// </summary>
		public PointF[] GetPreviousPoints()
		{
			// Returns the stored array itself; a style that writes into it changes what later
			// readers of these args see.
			return this.previousPoints;
		}

		/// <summary>
		/// Gets the points through which lines can be drawn that will be starting the transition,
		/// which are relative to the lower left corner of the current sample's style bounds.
		/// </summary>
		public PointF[] GetNextPoints()
		{
			return this.nextPoints;
		}
	}
}

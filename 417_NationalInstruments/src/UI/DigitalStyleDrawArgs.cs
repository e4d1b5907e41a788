using System;
using System.Drawing;
using NationalInstruments;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides access to the graphics properties of the current sample during
	/// the rendering of a signal plot.
	/// </summary>
	public class DigitalStyleDrawArgs : DrawArgs
	{
		// Tag value used when no tag is specified.
		private static readonly object notSpecified = null;
		/// <summary>
		/// One shared zero-length array serves as the default for both point fields, so a state
		/// that never calls SetTransitionInfo gives transitions nothing to draw rather than a null
		/// array.
		/// </summary>
		private static readonly PointF[] s_emptyPoints = new PointF[0];

		// Encapsulate internal state to ensure correctness.
		private PointF[] nextPoints = s_emptyPoints;
		private PointF[] previousPoints = s_emptyPoints;
		/// <summary>
		/// The tag starts as null and stays null unless the three-argument SetTransitionInfo
		/// supplies one.
		/// </summary>
		private object tag = notSpecified;

		// Read-only state
		private Rectangle stateBounds;
		private Rectangle labelBounds;
		private DigitalWaveformSample sample;
		private int sampleCount;

		/// <summary>
		/// Initializes the argument instance.
		/// </summary>
		/// <param name="graphics">Graphics context to draw with.</param>
		/// <param name="stateBounds">Bounding rectangle of the state style.</param>
		/// <param name="labelBounds">Bounding rectangle of the label style.</param>
		/// <param name="sample">Sample for which this state style is being drawn.</param>
		/// <param name="sampleCount">Number of samples.</param>
		/// <exception cref="ArgumentNullException"/>
		/// <exception cref="ArgumentOutOfRangeException"/>
		public DigitalStyleDrawArgs(Graphics graphics, Rectangle stateBounds, Rectangle labelBounds, DigitalWaveformSample sample, int sampleCount)
			: base(graphics)
		{
			// The base constructor receives graphics before this check runs, so the null check
			// here only guarantees that this class is never built with a null context.
			if (graphics == null)
				throw ExceptionBuilderBase.ArgumentNull("graphics");

			if (sample == null)
				throw ExceptionBuilderBase.ArgumentNull("sample");

			// At least one sample is required; zero or a negative count is rejected, while the
			// bounds rectangles are accepted as given, even when empty.
			if (sampleCount <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("sampleCount");

			this.stateBounds = stateBounds;
			this.labelBounds = labelBounds;
			this.sample = sample;
			this.sampleCount = sampleCount;
		}

		/// <summary>
		/// Internal reads return the stored array itself, not a copy, so later changes to the
		/// caller's array are seen by transition drawing.
		/// </summary>
		internal PointF[] GetNextPoints()
		{
			// Zero-length arrays mean nothing is drawn.
			return nextPoints;
		}

		internal PointF[] GetPreviousPoints()
		{
			// Zero-length arrays mean nothing is drawn.
			return previousPoints;
		}

		internal object Tag
		{
			get
			{
				return tag;
			}
		}

		/// <summary>
		/// Gets the rectangle that bounds all drawing done by the style.
		/// </summary>
		public Rectangle StateBounds
		{
			get
			{
				return this.stateBounds;
			}
		}

		/// <summary>
		/// Gets the rectangle that bounds the label drawn on this sample.
		/// </summary>
		public Rectangle LabelBounds
		{
			get
			{
				return this.labelBounds;
			}
		}

		/// <summary>
		/// Gets the sample for which this state style is being drawn.
		/// </summary>
		public DigitalWaveformSample Sample
		{
			get
			{
				return this.sample;
			}
		}

		/// <summary>
		/// Gets the number of samples.
		/// </summary>
		public int SampleCount
		{
			get
			{
				return this.sampleCount;
			}
		}

		/// <summary>
		/// Informs the plot about the points the signal's transition styles should
		/// move back and forth through when drawing the transitions between this sample
		/// and the next and this sample and the previous.
		/// </summary>
		/// <param name="previousPoints">Points between the left edge of the previous sample
		/// and its bottom edge in its style bounds.</param>
		/// <param name="nextPoints">Points between the left edge of this sample and its bottom
		/// edge in its style bounds.</param>
		/// <exception cref="ArgumentNullException"/>
		public void SetTransitionInfo(PointF[] previousPoints, PointF[] nextPoints)
		{
			// Forwards a null tag, so calling this overload after the tagged overload clears any
			// earlier tag.
			SetTransitionInfo(previousPoints, nextPoints, notSpecified);
		}

		/// <summary>
		/// Informs the plot about the points the signal's transition styles should
		/// move back and forth through when drawing the transitions between this sample
		/// and the next and this sample and the previous.
		/// </summary>
		/// <param name="previousPoints">Points between the left edge of the previous sample
		/// and its bottom edge in its style bounds.</param>
		/// <param name="nextPoints">Points between the left edge of this sample and its bottom
		/// edge in its style bounds.</param>
		/// <param name="tag">Passed through to the transition styles that
		/// are used in transitions in and out of this state.</param>
		/// <exception cref="ArgumentNullException"/>
		public void SetTransitionInfo(PointF[] previousPoints, PointF[] nextPoints, object tag)
		{
			// Both arrays are checked before any field is written, so a rejected call leaves the
			// earlier points and tag in place.
			if (previousPoints == null)
				throw ExceptionBuilderBase.ArgumentNull("previousPoints");

			if (nextPoints == null)
				throw ExceptionBuilderBase.ArgumentNull("nextPoints");

			// Empty arrays are accepted and mean no transition points; later calls replace both
			// arrays and the tag as a whole.
			this.previousPoints = previousPoints;
			this.nextPoints = nextPoints;
			this.tag = tag;
		}
	}
}

using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides access to the graphics properties the transition using the current
	/// transition style.
	/// </summary>
	public class DigitalStateTransitionStyleDrawArgs : DigitalTransitionStyleDrawArgs
	{
		// Read-only state
		private int signalIndex;
		private DigitalState previousState;
		private DigitalState nextState;

		/// <summary>
		/// Initializes the argument instance.
		/// </summary>
		/// <param name="graphics">Graphics to draw with.</param>
		/// <param name="lineColor">Color to render the style with.</param>
		/// <param name="lineWidth">Width in pixels to render the style with.</param>
		/// <param name="signalIndex">Index of the signal this style is drawing.</param>
		/// <param name="previousState">State of the signal during the previous sample.</param>
		/// <param name="nextState">State of the signal during the next sample.</param>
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
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException"/>
		public DigitalStateTransitionStyleDrawArgs(Graphics graphics, Color lineColor, float lineWidth, int signalIndex, DigitalState previousState, DigitalState nextState, DigitalWaveformSample previousSample, DigitalWaveformSample nextSample, object previousTag, object nextTag, PointF[] previousPoints, PointF[] nextPoints)
			: base(graphics, lineColor, lineWidth, previousSample, nextSample, previousTag, nextTag, previousPoints, nextPoints)
		{
			// Zero is a valid index; only negative values are rejected, and the base constructor
			// has already validated the graphics, samples and point arrays.
			if (signalIndex < 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("signalIndex");

			// Both states are checked with Enum.IsDefined so that a transition style can switch on
			// them without an undefined fallback case; an integer cast with no named member is
			// rejected.
			if (!Enum.IsDefined(typeof(DigitalState), previousState))
				throw ExceptionBuilderBase.InvalidEnumArgument("previousState", (int)previousState, typeof(DigitalState));

			if (!Enum.IsDefined(typeof(DigitalState), nextState))
				throw ExceptionBuilderBase.InvalidEnumArgument("nextState", (int)nextState, typeof(DigitalState));

			// Fields are stored only after all checks pass, so a failed construction exposes no
			// partial state.
			this.signalIndex = signalIndex;
			this.previousState = previousState;
			this.nextState = nextState;
		}

		/// <summary>
		/// Gets the index of the signal this style is rendering.
		/// </summary>
		public int SignalIndex
		{
			get
			{
				return this.signalIndex;
			}
		}

		/// <summary>
		/// Gets the state of the signal during the previous sample.
		/// </summary>
		public DigitalState PreviousState
		{
			get
			{
				return this.previousState;
			}
		}

		/// <summary>
		/// Gets the state of the signal during the next sample.
		/// </summary>
		public DigitalState NextState
		{
			get
			{
				return this.nextState;
			}
		}
	}
}

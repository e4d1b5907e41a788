using System;
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Provides access to the graphics properties of the current signal state during
	/// the rendering of a signal plot.
	/// </summary>
	public class DigitalStateStyleDrawArgs : DigitalStyleDrawArgs
	{
		// Read-only state
		private DigitalSignalPlot signalPlot;
		private DigitalState signalState;
		private int signalIndex;

		/// <summary>
		/// Initializes the argument instance.
		/// </summary>
		/// <param name="graphics">Graphics context to draw with.</param>
		/// <param name="stateBounds">Bounding rectangle of the state style.</param>
		/// <param name="labelBounds">Bounding rectangle of the label style.</param>
		/// <param name="sample">Sample for which this state style is being drawn.</param>
		/// <param name="sampleCount">Number of samples.</param>
		/// <param name="signalIndex">Index of the signal the state style is drawn for.</param>
		/// <param name="signalState">The state of the signal.</param>
		/// <param name="signalPlot">The signal plot being drawn.</param>
		/// <exception cref="ArgumentNullException"/>
		/// <exception cref="ArgumentOutOfRangeException"/>
		/// <exception cref="System.ComponentModel.InvalidEnumArgumentException"/>
		public DigitalStateStyleDrawArgs(Graphics graphics, Rectangle stateBounds, Rectangle labelBounds, DigitalWaveformSample sample, int sampleCount, int signalIndex, DigitalState signalState, DigitalSignalPlot signalPlot)
			: base(graphics, stateBounds, labelBounds, sample, sampleCount)
		{
			// The base constructor has already checked graphics, sample and sampleCount, so these
			// checks only cover the arguments this class adds.
			if (signalPlot == null)
				throw ExceptionBuilderBase.ArgumentNull("signalPlot");

			// Enum.IsDefined rejects any integer cast to DigitalState that names no member, so a
			// state style never receives an undefined state.
			if (!Enum.IsDefined(typeof(DigitalState), signalState))
				throw ExceptionBuilderBase.InvalidEnumArgument("signalState", (int)signalState, typeof(DigitalState));

			// Zero is a valid index; only negative values are rejected, and no upper bound against
			// the plot's signal count is checked here.
			if (signalIndex < 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("signalIndex");

			// The fields are assigned only after every check passes, so a thrown exception leaves
			// no partly built instance.
			this.signalPlot = signalPlot;
			this.signalState = signalState;
			this.signalIndex = signalIndex;
		}

		/// <summary>
		/// Gets the signal plot that is being drawn.
		/// </summary>
		public DigitalSignalPlot SignalPlot
		{
			get
			{
				return this.signalPlot;
			}
		}
		
		/// <summary>
		/// Gets the state of the signal.
		/// </summary>
		public DigitalState SignalState
		{
			get
			{
				return this.signalState;
			}
		}

		/// <summary>
		/// Gets the index of the signal that the state style is being drawn for.
		/// </summary>
		public int SignalIndex
		{
			get
			{
				return this.signalIndex;
			}
		}
	}
}

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Provides data for events that get raised when the contents of a <see cref="DigitalWaveform"/>
	/// change.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DigitalWaveformChangedEventArgs : EventArgs
	{
		private readonly DigitalWaveform _waveform;
		private readonly int _sampleIndex;
		private readonly int _signalIndex;
		private readonly DigitalChangeType _changeType;

		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalWaveformChangedEventArgs"/> class for an
		/// event modifying a waveform's samples or its signals rather than the waveform's metadata.
		/// </summary>
		/// <param name="waveform">The <see cref="DigitalWaveform"/> whose samples or signals have changed.</param>
		/// <param name="changeType">A <see cref="DigitalChangeType"/> value specifying what sort of data within <paramref name="waveform"/> has changed.</param>
		public DigitalWaveformChangedEventArgs(DigitalWaveform waveform, DigitalChangeType changeType)
			: this(waveform, -1, -1, changeType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalWaveformChangedEventArgs"/> class when the signal or sample changed.
		/// </summary>
		/// <param name="waveform">The <see cref="DigitalWaveform"/> whose samples or signals have changed.</param>
		/// <param name="sampleIndex">The index of the sample that has changed, or -1 if the sample index is
		/// not relevant.</param>
		/// <param name="signalIndex">The index of the signal that has changed, or -1 if the signal index is
		/// not relevant.</param>
		/// <param name="changeType">A <see cref="DigitalChangeType"/> value specifying what sort of data within <paramref name="waveform"/> has changed.</param>
		public DigitalWaveformChangedEventArgs(DigitalWaveform waveform, int sampleIndex, int signalIndex, DigitalChangeType changeType)
		{
			// Any bit outside the three known flags is rejected; combinations of the known flags
			// are allowed.
			if ((changeType & ~(DigitalChangeType.Metadata | DigitalChangeType.SignalData | DigitalChangeType.SampleData)) != 0)
			{
				throw ExceptionBuilderBase.InvalidEnumArgument("changeType", (int)changeType, typeof(DigitalChangeType));
			}

			// The enum argument is checked before the null waveform, so when both are invalid the
			// enum error is the one reported.
			if (waveform == null)
			{
				throw ExceptionBuilderBase.ArgumentNull("waveform");
			}
			_waveform = waveform;
			_sampleIndex = sampleIndex;
			_signalIndex = signalIndex;
			_changeType = changeType;
		}

		/// <summary>
		/// Gets the digital waveform that has changed.
		/// </summary>
		/// <value>A <see cref="DigitalWaveform"/> whose samples or signals have changed.</value>
		public DigitalWaveform Waveform
		{
			get { return _waveform; }
		}

		/// <summary>
		/// Gets the zero-based index of the sample that has changed.
		/// </summary>
		/// <value>An <see cref="Int32"/> containing the index of the changed sample, or
		/// -1 if it is not relevant.</value>
		public int SampleIndex
		{
			get { return _sampleIndex; }
		}

		/// <summary>
		/// Gets the zero-based index of the signal that has changed.
		/// </summary>
		/// <value>An <see cref="Int32"/> containing the index of the changed signal, or
		/// -1 if the signal index is not relevant.</value>
		public int SignalIndex
		{
			get { return _signalIndex; }
		}

		/// <summary>
		/// Gets the type of changes made to the digital waveform.
		/// </summary>
		/// <value>A bitwise combination of <see cref="DigitalChangeType"/> values specifying what sort of data has changed.</value>
		public DigitalChangeType ChangeType
		{
			get { return _changeType; }
		}
	}
}

/*
 * Holds an immutable choice of display, scale and timing modes for plotting analog waveforms. The
 * constructors validate each argument before storing it, and Equals and GetHashCode use all three
 * fields, so options built from equal modes act as one value.
 */
using System;
using System.ComponentModel;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a waveform plot plots analog waveforms: samples or time on X, raw or scaled data, and which timing
	/// (written new: declared nowhere in the tree; the members are those its converter and the plots call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(AnalogWaveformPlotOptionsConverter))]
	public class AnalogWaveformPlotOptions
	{
		private readonly AnalogWaveformPlotDisplayMode displayMode;
		private readonly AnalogWaveformPlotScaleMode scaleMode;
		private readonly AnalogWaveformPlotTimingMode timingMode;

		/// <summary>
		/// Timing defaults to Auto when not given.
		/// </summary>
		public AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode displayMode, AnalogWaveformPlotScaleMode scaleMode)
			: this(displayMode, scaleMode, AnalogWaveformPlotTimingMode.Auto)
		{
		}

		public AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode displayMode, AnalogWaveformPlotScaleMode scaleMode, AnalogWaveformPlotTimingMode timingMode)
		{
			// Enum.IsDefined rejects integers cast to the enum that match no member, e.g.
			// (AnalogWaveformPlotDisplayMode)99.
			if (!Enum.IsDefined(typeof(AnalogWaveformPlotDisplayMode), displayMode))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("displayMode", (int)displayMode, typeof(AnalogWaveformPlotDisplayMode));
			}
			// The scale mode is an object rather than an enum, so it is checked for null instead.
			if (scaleMode == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("scaleMode");
			}
			if (!Enum.IsDefined(typeof(AnalogWaveformPlotTimingMode), timingMode))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("timingMode", (int)timingMode, typeof(AnalogWaveformPlotTimingMode));
			}
			this.displayMode = displayMode;
			this.scaleMode = scaleMode;
			this.timingMode = timingMode;
		}

		public AnalogWaveformPlotDisplayMode DisplayMode
		{
			get { return displayMode; }
		}

		public AnalogWaveformPlotScaleMode ScaleMode
		{
			get { return scaleMode; }
		}

		public AnalogWaveformPlotTimingMode TimingMode
		{
			get { return timingMode; }
		}

		public override bool Equals(object obj)
		{
			AnalogWaveformPlotOptions other = obj as AnalogWaveformPlotOptions;
			// Scale modes compare through object.Equals, which defers to the scale mode's own
			// Equals when the references differ.
			return other != null && other.displayMode == displayMode && other.timingMode == timingMode && Equals(other.scaleMode, scaleMode);
		}

		public override int GetHashCode()
		{
			// Shifting the timing hash by 4 keeps equal display and timing values from cancelling:
			// for underlying values 1 and 1 it gives 1 ^ 16, not 0.
			return displayMode.GetHashCode() ^ (timingMode.GetHashCode() << 4) ^ scaleMode.GetHashCode();
		}
	}
}

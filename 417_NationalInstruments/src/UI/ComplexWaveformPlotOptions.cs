using System;
using System.ComponentModel;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a waveform plot plots complex waveforms: samples or time on X, raw or scaled data, and which part of
	/// the complex data (written new: declared nowhere in the tree; the members are those its converter and the
	/// plots call).
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ComplexWaveformPlotOptionsConverter))]
	public class ComplexWaveformPlotOptions
	{
		private readonly ComplexWaveformPlotDisplayMode displayMode;
		private readonly ComplexWaveformPlotScaleMode scaleMode;
		private readonly ComplexDataPart dataToPlot;

		public ComplexWaveformPlotOptions(ComplexWaveformPlotDisplayMode displayMode, ComplexWaveformPlotScaleMode scaleMode, ComplexDataPart dataToPlot)
		{
			if (!Enum.IsDefined(typeof(ComplexWaveformPlotDisplayMode), displayMode))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("displayMode", (int)displayMode, typeof(ComplexWaveformPlotDisplayMode));
			}
			if (scaleMode == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("scaleMode");
			}
			if (!Enum.IsDefined(typeof(ComplexDataPart), dataToPlot))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("dataToPlot", (int)dataToPlot, typeof(ComplexDataPart));
			}
			this.displayMode = displayMode;
			this.scaleMode = scaleMode;
			this.dataToPlot = dataToPlot;
		}

		public ComplexWaveformPlotDisplayMode DisplayMode
		{
			get { return displayMode; }
		}

		public ComplexWaveformPlotScaleMode ScaleMode
		{
			get { return scaleMode; }
		}

		public ComplexDataPart DataToPlot
		{
			get { return dataToPlot; }
		}

		public override bool Equals(object obj)
		{
			ComplexWaveformPlotOptions other = obj as ComplexWaveformPlotOptions;
			return other != null && other.displayMode == displayMode && other.dataToPlot == dataToPlot && Equals(other.scaleMode, scaleMode);
		}

		public override int GetHashCode()
		{
			return displayMode.GetHashCode() ^ (dataToPlot.GetHashCode() << 4) ^ scaleMode.GetHashCode();
		}
	}
}

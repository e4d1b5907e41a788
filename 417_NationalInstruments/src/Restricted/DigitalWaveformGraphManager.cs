using System.ComponentModel;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// The manager of a digital waveform graph (written new: declared nowhere in the tree): an XY graph whose plot
	/// area stacks digital waveform plots and their signal plots, labelled by its plot label mode from the
	/// plots' own labels.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class DigitalWaveformGraphManager : XYGraphManager
	{
		public static readonly PropertyKey PropertyPlotLabelMode = new PropertyKey("PlotLabelMode");

		private static readonly DigitalPlotLabelMode DefaultPlotLabelMode = DigitalPlotLabelMode.WaveformOrPlots;
		private DigitalPlotLabelMode plotLabelMode = DefaultPlotLabelMode;

		public DigitalWaveformGraphManager(ControlBroker broker)
			: base(broker)
		{
		}

		internal override GraphPlotAreaManager CreatePlotAreaManager()
		{
			return new DigitalGraphPlotAreaManager(Object);
		}

		internal DigitalGraphPlotAreaManager DigitalPlotAreaManager
		{
			get { return (DigitalGraphPlotAreaManager)PlotAreaManager; }
		}

		public DigitalPlotLabelMode PlotLabelMode
		{
			get { return plotLabelMode; }
			set
			{
				if (value == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("value");
				}
				if (plotLabelMode != value)
				{
					plotLabelMode = value;
					OnPropertyChanged(PropertyPlotLabelMode);
				}
			}
		}

		/// <summary>The label of the waveform plot at the index.</summary>
		public string GetWaveformPlotLabel(int waveformIndex)
		{
			DigitalPlotElement plot = Plots[waveformIndex] as DigitalPlotElement;
			return plot == null ? string.Empty : plot.Label;
		}

		/// <summary>The label of a signal plot of the waveform plot at the index.</summary>
		public string GetSignalPlotLabel(int waveformIndex, int signalIndex)
		{
			DigitalWaveformPlotElement plot = Plots[waveformIndex] as DigitalWaveformPlotElement;
			if (plot == null || signalIndex < 0 || signalIndex >= plot.SignalPlots.Count)
			{
				return string.Empty;
			}
			DigitalPlotElement signal = plot.SignalPlots[signalIndex] as DigitalPlotElement;
			return signal == null ? string.Empty : signal.Label;
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotLabelMode)
			{
				return plotLabelMode != DefaultPlotLabelMode;
			}
			return base.ShouldSerializeValue(propertyKey);
		}

		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyPlotLabelMode)
			{
				PlotLabelMode = DefaultPlotLabelMode;
			}
			else
			{
				base.ResetValue(propertyKey);
			}
		}
	}
}

using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using System.Collections.Generic;
using System.Windows.Controls;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	/// <summary>
	/// Factory for graphs used in both graph view and configuration pane.
	/// Converts the raw voltage data from a DAQmx NI-9205 or NI-9229 voltage card to a calibrated value (typically degrees C as an example)
	/// before updating the appropriate widgets.
	/// </summary>
	internal class DAQmxChannelGraphFactory : ChannelGraphFactory
	{
		/// <summary>
		/// Physical units drive the axis and live value shown by the base class, while electrical
		/// units only build a second formatter for the raw reading.
		/// </summary>
		public DAQmxChannelGraphFactory(InputChannelAdapter channelAdapter, IUnits physicalUnits,
			IUnits electricalUnits, Controls.Range<double> yAxisRange, IReadOnlyList<AlarmRange> alarmRanges)
			: base(channelAdapter.InputChannelModel.FullName, channelAdapter.Host, physicalUnits, yAxisRange, alarmRanges)
		{
			ChannelAdapter = channelAdapter;
			// The formatter is built once here, so a later change to the electrical units is not
			// reflected in an existing factory.
			RawValueFormatter = electricalUnits.CreateValueFormatter();
		}

		protected override ChannelGraphDataSink CreateChannelGraphDataSink(Graph graph, TextBlock liveValueTextBox, TextBlock reconfigurationTextBlock)
		{
			// The sink gets both formatters and the adapter, so it can show the raw electrical
			// value beside the calibrated one.
			return new DAQmxChannelGraphSink(Host, Channels, LiveValueFormatter, graph, liveValueTextBox, YAxisRange, RawValueFormatter, ChannelAdapter, AlarmRanges, reconfigurationTextBlock) { GraphConfigurationProvider = GraphConfigurationProvider };
		}

		private InputChannelAdapter ChannelAdapter { get; }

		private INumericValueFormatter RawValueFormatter { get; }
	}
}

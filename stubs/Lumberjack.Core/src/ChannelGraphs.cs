// Stand-in for the data-logging program's core: the live-value graph of the configuration pane (its data sink)
// and the engine's decimated value stream that feeds it, as the DAQmx provider's (371) graph sink names them, written
// from its calls only. The engine's stream service is the host's running acquisition, which is absent: only its
// contract is here, and a plain sink shows the channel's name until a provider's sink registers for values.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;

namespace NationalInstruments
{
    public partial class ChannelGraphFactory
    {
        /// <summary>The formatter of the live value in the graph's units (none where the graph has no units).</summary>
        public INumericValueFormatter LiveValueFormatter => Units?.CreateValueFormatter();

        /// <summary>Makes the sink that feeds the graph and its live value text.</summary>
        protected virtual ChannelGraphDataSink CreateChannelGraphDataSink(Graph graph, TextBlock liveValueTextBox, TextBlock reconfigurationTextBlock) =>
            new ChannelGraphDataSink(Host, Channels, LiveValueFormatter, graph, liveValueTextBox, YAxisRange, AlarmRanges, reconfigurationTextBlock)
            {
                GraphConfigurationProvider = GraphConfigurationProvider
            };

        /// <summary>
        /// The graph, its live value text and the text shown while the channels are being reconfigured (the channels'
        /// names); its sink registers for values while the graph is shown.
        /// </summary>
        private PlatformVisual CreateGraphVisual()
        {
            var graph = new Graph { Height = GraphHeight };
            var liveValue = new TextBlock { HorizontalAlignment = HorizontalAlignment.Left };
            var reconfiguration = new TextBlock { Text = string.Join(", ", Channels), HorizontalAlignment = HorizontalAlignment.Center };
            var panel = new StackPanel { Orientation = Orientation.Vertical };
            panel.Children.Add(graph);
            panel.Children.Add(liveValue);
            panel.Children.Add(reconfiguration);
            var sink = CreateChannelGraphDataSink(graph, liveValue, reconfiguration);
            panel.Loaded += (sender, e) => sink.StartAsync().IgnoreAwait();
            panel.Unloaded += (sender, e) => sink.StopAsync().IgnoreAwait();
            return panel;
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    using NationalInstruments.Lumberjack.Core.Services;

    /// <summary>
    /// Feeds a channel's graph: registers for the channel's values while the graph is shown, keeps the graph's units and
    /// range as its row tells them, and writes the live value text when values arrive.
    /// </summary>
    public class ChannelGraphDataSink
    {
        private readonly TextBlock _liveValueTextBox;
        private readonly TextBlock _reconfigurationTextBlock;
        private ConfigurableChannelViewModel _graphConfigurationProvider;

        public ChannelGraphDataSink(ICompositionHost host, IList<string> userAliases, INumericValueFormatter formatter, Graph graph,
            TextBlock liveValueTextBox, Range<double>? yAxisRange, IReadOnlyList<AlarmRange> alarmRanges, TextBlock reconfigurationTextBlock)
        {
            Host = host;
            UserAliases = userAliases;
            LiveValueFormatter = formatter;
            Graph = graph;
            _liveValueTextBox = liveValueTextBox;
            YAxisRange = yAxisRange;
            AlarmRanges = alarmRanges;
            _reconfigurationTextBlock = reconfigurationTextBlock;
        }

        public ICompositionHost Host { get; }

        /// <summary>The full names of the channels whose values the graph shows.</summary>
        public IList<string> UserAliases { get; }

        public Graph Graph { get; }

        public Range<double>? YAxisRange { get; private set; }

        public IReadOnlyList<AlarmRange> AlarmRanges { get; }

        /// <summary>The formatter of the live value (its units follow the row's).</summary>
        protected INumericValueFormatter LiveValueFormatter { get; private set; }

        /// <summary>Whether the sink is registered for values.</summary>
        protected bool Registered { get; set; }

        /// <summary>Whether values arrived since the sink registered.</summary>
        protected bool DataReceived { get; private set; }

        /// <summary>The row whose graph range and units the graph follows.</summary>
        public ConfigurableChannelViewModel GraphConfigurationProvider
        {
            get { return _graphConfigurationProvider; }
            set
            {
                if (_graphConfigurationProvider != null)
                {
                    _graphConfigurationProvider.GraphConfigurationUpdated -= GraphConfigurationUpdated;
                }
                _graphConfigurationProvider = value;
                if (_graphConfigurationProvider != null)
                {
                    _graphConfigurationProvider.GraphConfigurationUpdated += GraphConfigurationUpdated;
                }
            }
        }

        /// <summary>Registers for values (where it is not registered yet).</summary>
        public async Task StartAsync()
        {
            if (!Registered)
            {
                DataReceived = false;
                await RegisterAsync();
            }
        }

        /// <summary>Ends the registration for values.</summary>
        public async Task StopAsync()
        {
            if (Registered)
            {
                await UnregisterAsync();
            }
        }

        /// <summary>Registers for the channels' values; a provider's sink registers with the engine's stream.</summary>
        protected virtual Task RegisterAsync()
        {
            Registered = true;
            return Task.CompletedTask;
        }

        protected virtual Task UnregisterAsync()
        {
            Registered = false;
            return Task.CompletedTask;
        }

        /// <summary>The row's graph changed: the live value takes the new units, the graph the new range.</summary>
        protected virtual void GraphConfigurationUpdated(object sender, GraphConfigurationUpdatedEventArgs e)
        {
            if (e.Units != null)
            {
                LiveValueFormatter = e.Units.CreateValueFormatter();
            }
            if (e.Range.HasValue)
            {
                YAxisRange = e.Range;
            }
        }

        /// <summary>The live value text (none until a provider's sink has values).</summary>
        protected virtual string LiveValueText => string.Empty;

        /// <summary>Values arrived: the live value text is written (on the text's thread) and the reconfiguration text hidden.</summary>
        protected void SetDataReceived()
        {
            DataReceived = true;
            _liveValueTextBox?.Dispatcher.BeginInvoke(new Action(() =>
            {
                _liveValueTextBox.Text = LiveValueText;
                if (_reconfigurationTextBlock != null)
                {
                    _reconfigurationTextBlock.Visibility = Visibility.Collapsed;
                }
            }));
        }
    }

    public sealed partial class PefSystemManager
    {
        /// <summary>The identifier of a channel's value stream in the engine: the channel's full name (the host's value).</summary>
        public string GetStreamIdentifierForFullName(string fullName) => fullName;
    }
}

namespace NationalInstruments.Lumberjack.Core.Services
{
    /// <summary>How the engine fills a decimated stream between samples.</summary>
    public enum ResampleType
    {
        None,
        LastValueContinuous,
    }

    /// <summary>A stream a client registers for.</summary>
    public interface IStreamItemSpecification
    {
        string Name { get; }

        string StreamIdentifier { get; }
    }

    /// <summary>A channel's decimated value stream, by the channel's full name and its stream's identifier.</summary>
    public sealed class DecimatedStreamSpecification : IStreamItemSpecification
    {
        public DecimatedStreamSpecification(string name, string streamIdentifier)
        {
            Name = name;
            StreamIdentifier = streamIdentifier;
        }

        public string Name { get; }

        public string StreamIdentifier { get; }
    }

    /// <summary>The values the engine hands a client: one stream item's data per registered stream, in the order registered.</summary>
    public interface IStreamPacket
    {
        IList<string> StreamItemNames { get; }

        IList<IStreamItemData> StreamData { get; }
    }

    /// <summary>What a client registers for: its streams, where its values go and how they are decimated.</summary>
    public sealed class DecimatedStreamConfiguration
    {
        public IList<IStreamItemSpecification> StreamItems { get; set; }

        public Action<IStreamPacket> Callback { get; set; }

        public double StartTime { get; set; }

        public int HistoryLength { get; set; }

        public double MinMaxInterval { get; set; }

        /// <summary>Whether the client asks for values (<see cref="IDecimatedStreamService.RequestNewDataAsync"/>) rather than being sent them.</summary>
        public bool Polled { get; set; }

        public bool Raw { get; set; }

        public ResampleType ResampleType { get; set; }
    }

    /// <summary>A client's registration with the engine's decimated streams.</summary>
    public sealed class DecimatedStreamRegistrationSession
    {
        public DecimatedStreamRegistrationSession(DecimatedStreamConfiguration configuration)
        {
            Configuration = configuration;
        }

        public DecimatedStreamConfiguration Configuration { get; }
    }

    /// <summary>The engine's decimated value streams (a service of the running system).</summary>
    public interface IDecimatedStreamService
    {
        Task<DecimatedStreamRegistrationSession> RegisterStreamItemsAsync(DecimatedStreamConfiguration configuration);

        Task UnregisterStreamItemsAsync(DecimatedStreamRegistrationSession session);

        /// <summary>Asks for the values since the last request; they go to the session's callback.</summary>
        Task RequestNewDataAsync(DecimatedStreamRegistrationSession session);
    }
}

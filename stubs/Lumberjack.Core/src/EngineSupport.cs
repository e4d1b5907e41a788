// Stand-in for the data-logging program's core: the links, channel lists and diagnostics of its engine, the
// resampler's host values, the time-sensitive network synchronization, the project's load status and the calibration
// observer, written from the calls of the DAQmx provider (371) only. The resampler's block size, history length and
// type codes are the host's plain values (no file of the tree gives them).
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PefSupervisor;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Newtonsoft.Json;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// Where a channel's data enters or leaves a processing element: the element, its stream ("Input"/"Output") and the
    /// channels of the stream.
    /// </summary>
    public sealed class LinkNodeInfo : ILinkNodeInfo
    {
        public LinkNodeInfo(string channels, string terminal, IProcessingElement processingElement)
        {
            Channels = channels;
            Terminal = terminal;
            ProcessingElement = processingElement;
        }

        public string Channels { get; }

        public string Terminal { get; }

        public IProcessingElement ProcessingElement { get; }
    }

    /// <summary>
    /// The engine's channel expressions.
    /// </summary>
    public static class ChannelExpressionExtensions
    {
        /// <summary>The expression of the one channel at <paramref name="channelIndex"/> of a stream.</summary>
        public static string ToChannelExpression(this int channelIndex) => channelIndex.ToString(CultureInfo.InvariantCulture);
    }
}

namespace NationalInstruments.PefSupervisor
{
    /// <summary>
    /// The channels an element's streams carry after a reconfiguration: the stream names and, per stream, its channels.
    /// </summary>
    public sealed partial class ChannelReconfigurationData
    {
        public List<string> StreamNames { get; } = new List<string>();

        public List<ChannelNameCluster> ChannelNameClusters { get; } = new List<ChannelNameCluster>();
    }

    /// <summary>
    /// The channel names of one stream.
    /// </summary>
    public sealed class ChannelNameCluster
    {
        public ChannelNameCluster(IEnumerable<string> channelNames)
        {
            ChannelNames = channelNames.ToList();
        }

        public List<string> ChannelNames { get; }
    }

    /// <summary>
    /// Helpers of the engine's parameters.
    /// </summary>
    public static class PefHelper
    {
        /// <summary>The channel information parameter of an element: the streams and their channels as JSON.</summary>
        public static string ChannelInfoForChannelReconfigurationData(ChannelReconfigurationData data) =>
            JsonConvert.SerializeObject(data, Formatting.None);
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>
    /// The core's diagnostics (written to the trace).
    /// </summary>
    public sealed partial class LumberjackEventSource
    {
        public static LumberjackEventSource Log { get; } = new LumberjackEventSource();

        public void ControllerDiagnosticMessage(string message) => Trace.WriteLine(message, "Lumberjack");
    }

    /// <summary>
    /// The resampler's block size and history length: the host's plain values.
    /// </summary>
    public partial class SampleRateCalculator
    {
        /// <summary>The time the resampler works in one block, in seconds (the host's value).</summary>
        public const double ResamplerBlockSizeSeconds = 0.1;

        /// <summary>The shortest history the resampler keeps, in seconds (the host's value).</summary>
        public const double MinimumHistoryLengthSeconds = 1.0;

        /// <summary>The samples of the slower rate the history holds at least (the host's value).</summary>
        public const int HistoryLengthSamples = 10;

        /// <summary>The resampler's block size, in seconds, at any rate.</summary>
        public static double GetResamplerBlockSize(double resampleRate) => ResamplerBlockSizeSeconds;

        /// <summary>The history the resampler keeps at <paramref name="rate"/> (the slower of its rates), in seconds: the
        /// shortest history, or the time of the history's samples at a slow rate.</summary>
        public static double RequiredHistoryLength(double rate, ICompositionHost host) =>
            rate > 0 ? Math.Max(MinimumHistoryLengthSeconds, HistoryLengthSamples / rate) : MinimumHistoryLengthSeconds;
    }

    /// <summary>
    /// The type codes the resampler's outputs are given in: the host's plain values.
    /// </summary>
    public partial class ResamplerProducerConfiguration
    {
        private static readonly IReadOnlyList<KeyValuePair<ValriTor, string>> _typeCodes = new[]
        {
            new KeyValuePair<ValriTor, string>(SolvaNia.DoubleAnalogWaveform, "DoubleWaveform"),
            new KeyValuePair<ValriTor, string>(SolvaNia.Double, "Double"),
            new KeyValuePair<ValriTor, string>(SolvaNia.Boolean, "Boolean"),
            new KeyValuePair<ValriTor, string>(SolvaNia.BooleanArray1D, "BooleanArray"),
        };

        /// <summary>The code of a data type; a type with no code is refused.</summary>
        public static string ConsumerTypeToStringCode(ValriTor type)
        {
            var entry = _typeCodes.FirstOrDefault(t => t.Key.Equals(type));
            return entry.Value ?? throw new ArgumentOutOfRangeException(nameof(type), type, "The resampler takes no such type.");
        }
    }

}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// Watches a running calibration: whether one runs and its progress bar.
    /// </summary>
    public interface ICalibrationStateObserverEnvoyService
    {
        bool CalibrationInProgress { get; }

        void UpdateCalibrationProgressBar(int numberOfChannelsCalibrated);
    }

    /// <summary>
    /// The calibration observer the host exports (none where it exports none).
    /// </summary>
    public static class CalibrationStateObserverHostExtensions
    {
        public static ICalibrationStateObserverEnvoyService GetCalibrationStateObserverEnvoyService(this ICompositionHost host) =>
            host.GetSharedExportedValues<ICalibrationStateObserverEnvoyService>().FirstOrDefault();
    }
}

namespace NationalInstruments.Lumberjack.Core.Sync
{
    /// <summary>
    /// Synchronization of a chassis over a time-sensitive network: its domain and whether it is in the primary group.
    /// </summary>
    public class TimeSensitiveNetworkBasedSynchronizationModel : SynchronizationModel
    {
        private const string LocalName = "TimeSensitiveNetworkBasedSynchronizationModel";

        public static readonly PropertySymbol IsInPrimarySyncGroupSymbol =
            ExposePropertySymbol<TimeSensitiveNetworkBasedSynchronizationModel>(nameof(IsInPrimarySyncGroup), true);

        public static readonly PropertySymbol SyncDomainIdentifierSymbol =
            ExposePropertySymbol<TimeSensitiveNetworkBasedSynchronizationModel>(nameof(SyncDomainIdentifier), string.Empty);

        protected TimeSensitiveNetworkBasedSynchronizationModel()
        {
        }

        public override XName XmlElementName => XName.Get(LocalName, CoreNamespace);

        [XmlParserFactoryMethod(LocalName, CoreNamespace)]
        public static TimeSensitiveNetworkBasedSynchronizationModel Create(IElementCreateInfo info)
        {
            var model = new TimeSensitiveNetworkBasedSynchronizationModel();
            model.Initialize(info);
            return model;
        }

        public bool IsInPrimarySyncGroup
        {
            get { return ImmediateValueOrDefault<bool>(IsInPrimarySyncGroupSymbol); }
            set { SetOrReplaceImmediateValue(IsInPrimarySyncGroupSymbol, value); }
        }

        public string SyncDomainIdentifier
        {
            get { return ImmediateValueOrDefault<string>(SyncDomainIdentifierSymbol); }
            set { SetOrReplaceImmediateValue(SyncDomainIdentifierSymbol, value); }
        }
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// How the channel specification shows digital values: 0 is off, anything else on.
    /// </summary>
    public static class DigitalUtilities
    {
        /// <summary>The two digital values with their texts.</summary>
        public static IReadOnlyList<KeyValuePair<double, string>> DigitalValuePairs { get; } = new[]
        {
            new KeyValuePair<double, string>(0, ConvertDigitalValueToString(0)),
            new KeyValuePair<double, string>(1, ConvertDigitalValueToString(1)),
        };

        /// <summary>The text of a digital value.</summary>
        public static string ConvertDigitalValueToString(double value) => value != 0 ? "On" : "Off";
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The names the user sees of the system's full names.
    /// </summary>
    public static class FullNameExtensions
    {
        /// <summary>The name of a channel as the user sees it: its full name.</summary>
        public static string GetPublicName(this string fullName) => fullName;
    }
}

namespace NationalInstruments.Lumberjack.Core.Logging
{
    /// <summary>
    /// Whether the project has loaded and its first configuration reached the engine: the host marks it.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class LumberjackProjectLoadStatus
    {
        private readonly TaskCompletionSource<bool> _initialized = new TaskCompletionSource<bool>();
        private readonly TaskCompletionSource<bool> _initializedAndReconfigured = new TaskCompletionSource<bool>();
        private readonly List<Task> _initializeTasks = new List<Task>();

        /// <summary>Whether the project initialized (false: its load failed), once it has.</summary>
        public Task<bool> ProjectInitialized => _initialized.Task;

        public Task ProjectInitializedAndReconfigured => _initializedAndReconfigured.Task;

        /// <summary>A service's initialization, which the project's load waits for.</summary>
        public void RegisterInitializeTask(Task initializeTask)
        {
            lock (_initializeTasks)
            {
                _initializeTasks.Add(initializeTask);
            }
        }

        /// <summary>The host marks the project initialized; the registered initializations then end the load.</summary>
        public async Task SetProjectInitializedAsync(bool initialized)
        {
            _initialized.TrySetResult(initialized);
            Task[] tasks;
            lock (_initializeTasks)
            {
                tasks = _initializeTasks.ToArray();
            }

            await Task.WhenAll(tasks).ConfigureAwait(false);
        }

        public void SetProjectInitializedAndReconfigured() => _initializedAndReconfigured.TrySetResult(true);
    }
}

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    /// <summary>
    /// The I/O table's presentation of the channels.
    /// </summary>
    public interface IChannelPresentationContext
    {
        void RefreshIOTable();
    }

    /// <summary>
    /// The provider of the I/O table's channels: its presentation, which the host sets when the table shows.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ProcessingElementChannelProvider
    {
        public IChannelPresentationContext ChannelPresentationContext { get; set; }
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    /// <summary>
    /// Walks of the model and the tags of the user's transactions.
    /// </summary>
    public static class ModelWalkExtensions
    {
        /// <summary>The tag of a transaction in which the user pastes.</summary>
        public const string UserPasteTransactionTag = "UserPaste";

        /// <summary>Calls <paramref name="action"/> for the element and each element under it of type <typeparamref name="T"/>,
        /// breadth first; <paramref name="visitChildren"/> (null: all) says which elements' children are walked.</summary>
        public static void ForSelfAndEachDescendantOfType<T>(this Element element, Func<Element, bool> visitChildren, Action<T> action)
        {
            foreach (var item in element.GetSelfAndDescendantsBreadthFirst(visitChildren ?? (_ => true)).OfType<T>().ToList())
            {
                action(item);
            }
        }

    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// The user's paste in the channel specification.
    /// </summary>
    public static class PasteTransactionExtensions
    {
        /// <summary>Whether the user pastes in the transaction (it carries the paste tag).</summary>
        public static bool IsUserPasteTransaction(this NationalInstruments.Restricted.SourceModel.ITaggedTransactionInfo transaction) =>
            transaction != null && transaction.HasTag(NationalInstruments.Lumberjack.Core.ModelWalkExtensions.UserPasteTransactionTag);
    }
}

namespace NationalInstruments.Lumberjack.Core.ChannelSpecification
{
    /// <summary>
    /// The document of the channel specification (the host's editor of a test's channels): its edit site is where the
    /// providers show their dialogs.
    /// </summary>
    public class ChannelSpecificationDocument : NationalInstruments.Shell.Document
    {
    }
}

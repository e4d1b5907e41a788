// Stand-in for the data-logging program's core (D21): the parts the calculated-channel provider (372) calls on the
// processing-element models, channels, system manager and resampler, written from its calls only. The logging engine is
// absent: the resampler's configuration is handed to a processing element the host hands in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DataTypes;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.PefSupervisor;

namespace NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework
{
    public abstract partial class ProcessingElementModel
    {
        /// <summary>Whether the element's configuration can run (its provider sets it from its errors).</summary>
        public bool IsValidConfiguration { get; set; } = true;

        /// <summary>The id of the model type that created the element.</summary>
        public string TypeId { get; protected set; }

        /// <summary>The group the element's channels are listed under in the I/O table; none at this level.</summary>
        public virtual GroupPathData GroupPath => null;
    }

    public abstract partial class SubsystemChannel
    {
        private readonly List<IMetadataItem> _metadata = new List<IMetadataItem>();

        /// <summary>The channel's metadata item with the given name, or null.</summary>
        public IMetadataItem GetMetadata(string name) => GetAllMetadata().FirstOrDefault(m => m.Name == name);

        public void AddMetadata(IMetadataItem item) => _metadata.Add(item);

        public void RemoveMetadata(string name) => _metadata.RemoveAll(m => m.Name == name);
    }

    public sealed partial class PefSystemManager
    {
        /// <summary>The user-visible producer channel whose public name is <paramref name="publicName"/>, or null.</summary>
        public ProducerSubsystemChannel GetVisibleProducerWithPublicName(string publicName) =>
            AllChannels.OfType<ProducerSubsystemChannel>().FirstOrDefault(p => p.IsUserVisible && p.FullName.GetPublicName() == publicName);

        /// <summary>The data type of the user-visible producer channel with that public name; Unset when there is none.</summary>
        public ValriTor GetDataTypeForVisibleProducerWithPublicName(string publicName) =>
            GetVisibleProducerWithPublicName(publicName)?.DataType ?? ValriTor.Unset;
    }
}

namespace NationalInstruments.Lumberjack.Core
{
    public sealed partial class LumberjackEventSource
    {
        public void PeModelUpdateModelStart(string model) => ControllerDiagnosticMessage(model + ": update model started");

        public void PeModelUpdateModelStop(string model) => ControllerDiagnosticMessage(model + ": update model done");

        public void ControllerConfigureAsyncStart(string controller) => ControllerDiagnosticMessage(controller + ": configure started");

        public void ControllerConfigureAsyncStop(string controller, string reason = null) => ControllerDiagnosticMessage(controller + ": configure done " + reason);

        public void ControllerReconfigureAsyncStart(string controller) => ControllerDiagnosticMessage(controller + ": reconfigure started");

        public void ControllerReconfigureAsyncStop(string controller, string reason = null) => ControllerDiagnosticMessage(controller + ": reconfigure done " + reason);
    }

    public static partial class SampleRateCalculator
    {
        /// <summary>The rate a new calculated channel starts at, until its sources give it one (the host's value).</summary>
        public static SampleRate DefaultSampleRate => SampleRate.WithSameRate(1.0);
    }

    /// <summary>
    /// The channels the resampler puts out and their type codes; the default configuration has none (the resampler is off).
    /// </summary>
    public partial class ResamplerProducerConfiguration
    {
        private ResamplerProducerConfiguration(IReadOnlyList<string> producerChannels, IReadOnlyList<string> producerTypes)
        {
            ProducerChannels = producerChannels;
            ProducerTypes = producerTypes;
        }

        public static ResamplerProducerConfiguration DefaultConfiguration { get; } =
            new ResamplerProducerConfiguration(Array.Empty<string>(), Array.Empty<string>());

        /// <summary>The resampler's output channels, by their stream identifiers.</summary>
        public IReadOnlyList<string> ProducerChannels { get; }

        public IReadOnlyList<string> ProducerTypes { get; }

        /// <summary>One output for each channel, in the order given, of the channel's type.</summary>
        public static ResamplerProducerConfiguration CreateConfiguration(IList<string> fullNames, IDictionary<string, Tuple<double, ValriTor>> ratesAndTypes, PefSystemManager manager) =>
            new ResamplerProducerConfiguration(
                fullNames.Select(manager.GetStreamItemIdentifierForFullName).ToList(),
                fullNames.Select(n => ConsumerTypeToStringCode(ratesAndTypes[n].Item2)).ToList());
    }

    public static class ResamplerProcessingElementExtensions
    {
        /// <summary>Sets the resampler's output channels and their types, as its parameters.</summary>
        public static async Task SetResamplerProducerConfigurationAsync(this IProcessingElement resampler, ResamplerProducerConfiguration configuration, CancellationToken cancellationToken)
        {
            await resampler.SetParameterAsync("Output Channels", configuration.ProducerChannels.ToArray(), cancellationToken).ConfigureAwait(false);
            await resampler.SetParameterAsync("Output Types", configuration.ProducerTypes.ToArray(), cancellationToken).ConfigureAwait(false);
        }
    }
}

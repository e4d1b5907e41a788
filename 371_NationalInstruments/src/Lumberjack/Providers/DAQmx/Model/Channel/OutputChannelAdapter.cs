/*
 * Represents the channel adapter element that wraps one output channel model and is rebuilt from
 * saved XML by the registered factory method. Creation initializes the adapter from the create
 * info and only then attaches its inputs and outputs; the XML path passes an empty set. Accessors
 * expose the single OutputChannelModel component and the unscaled output that carries written
 * values.
 */
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal class OutputChannelAdapter : ChannelAdapter
    {
        private const string LocalName = "OutputChannelAdapter";

        private OutputChannelAdapter() { }

        public override XName XmlElementName => XName.Get(LocalName, ProcessingElementConstants.DAQmxNamespaceName);

        /// <summary>
        /// The attribute registers this method under the same local name and namespace that
        /// XmlElementName reports, so the element name that is saved matches the one that is
        /// parsed.
        /// </summary>
        [XmlParserFactoryMethod(LocalName, ProcessingElementConstants.DAQmxNamespaceName)]
        public static OutputChannelAdapter Create(IElementCreateInfo info) => Create(info, Enumerable.Empty<ProducerSubsystemChannel>());

        internal static OutputChannelAdapter Create(IElementCreateInfo info, IEnumerable<SubsystemChannel> inputsAndOutputs)
        {
            var channelAdapter = new OutputChannelAdapter();
            channelAdapter.Initialize(info);
            channelAdapter.InitializeInputsAndOutputs(inputsAndOutputs);
            return channelAdapter;
        }

        /// <summary>
        /// Single throws unless exactly one OutputChannelModel component is present.
        /// </summary>
        internal override IChannelModel PrimaryChannelModel => Components.OfType<OutputChannelModel>().Single();

        internal OutputChannelModel OutputChannelModel => PrimaryChannelModel as OutputChannelModel;

        /// <summary>
        /// SingleOrDefault throws when more than one matching output exists; when none exists, the
        /// null-object output info is returned instead of null.
        /// </summary>
        internal ProducerSubsystemChannel WrittenValueOutput => (ProducerSubsystemChannel)UnscaledOutputs.OfType<Plugin.DataManagement.OutputChannelProcessingElementOutputInfo>().SingleOrDefault() ?? Internal.NullProcessingElementOutputInfo.Instance;
    }
}

/*
 * Records the accessory attached to each module connector as ConnectorModel elements. For every
 * unidirectional or bidirectional DAQmx module, AddConnectorModelsToModule strips the
 * AccessoryIdentifier from each input and output channel adapter. It then looks up the slot number
 * of the adapter's first analog channel in that channel's datasheet and appends a ConnectorModel
 * holding the slot number and the identifier, unless the module already has one for that slot. The
 * shared ref flag lets every module report into one result.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Mutation;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Mutations
{
    internal class ConnectorModelMutation : ForwardMutation
    {
        private const string DAQmxNamespace = "http://www.ni.com/FlexLogger/DAQmx";

        public ConnectorModelMutation() : base("8.0.0f0", new System.DateTime(2019, 11, 13))
        {
        }

        public override bool MutateForward(ref XElement rootElement, out IDictionary<string, System.Version> addedNamespaces)
        {
            addedNamespaces = null;
            var mutated = false;

            XName uniModuleXName = XName.Get("UnidirectionalDAQmxModuleModel", DAQmxNamespace);
            XName biModuleXName = XName.Get("BidirectionalDAQmxModuleModel", DAQmxNamespace);
            var moduleElements =
                rootElement.Descendants(uniModuleXName).Concat(
                    rootElement.Descendants(biModuleXName));

            foreach (var moduleModel in moduleElements)
            {
                AddConnectorModelsToModule(moduleModel, ref mutated);
            }

            return mutated;
        }

        private void AddConnectorModelsToModule(XElement moduleModel, ref bool mutated)
        {
            XName analogInputAdapterXName = XName.Get("InputChannelAdapter", DAQmxNamespace);
            XName analogOutputAdapterXName = XName.Get("OutputChannelAdapter", DAQmxNamespace);
            var channelAdapters = moduleModel.Descendants(analogInputAdapterXName).Concat(moduleModel.Descendants(analogOutputAdapterXName));
            XName analogInputChannelXName = XName.Get("AnalogInputChannel", DAQmxNamespace);
            XName analogOutputChannelXName = XName.Get("AnalogOutputChannel", DAQmxNamespace);
            XName connectorModelXName = XName.Get("ConnectorModel", DAQmxNamespace);

            // A ProductIdentifier that does not parse as a "ulong" tag, or does not fit a uint,
            // leaves the whole module untouched, adapters and their identifiers included.
            if (!MutationHelpers.ParseTagString(moduleModel.Attribute("ProductIdentifier").Value, "ulong", out string productIdentifierString))
            {
                return;
            }
            if (!uint.TryParse(productIdentifierString, out uint productIdentifier))
            {
                return;
            }

            foreach (var adapter in channelAdapters)
            {
                var accessoryIdentifierAttribute = adapter.Attribute("AccessoryIdentifier");
                if (accessoryIdentifierAttribute != null)
                {
                    // The attribute is removed as soon as it is found, so an adapter without a
                    // matching analog channel loses its identifier and produces no connector. The
                    // removed attribute's Value stays readable for the connector built below.
                    accessoryIdentifierAttribute.Remove();

                    mutated = true;

                    // Input versus output is decided by the adapter element name, which picks both
                    // the channel element searched for and the kind of datasheet created.
                    var isInputChannel = adapter.Name == analogInputAdapterXName;
                    var channel = isInputChannel
                        ? adapter.Descendants(analogInputChannelXName).FirstOrDefault()
                        : adapter.Descendants(analogOutputChannelXName).FirstOrDefault();
                    if (channel != null)
                    {
                        var channelName = channel.Attribute("Source").Value.GetChannelNameFromSource();

                        NationalInstruments.DAQmx.Datasheet.Internal.HardwareIdentifier hardwareId = new NationalInstruments.DAQmx.Datasheet.Internal.HardwareIdentifier(
                            productIdentifier, channelName);
                        NationalInstruments.DAQmx.Datasheet.Internal.Datasheet datasheet = isInputChannel
                            ? (NationalInstruments.DAQmx.Datasheet.Internal.Datasheet)NationalInstruments.DAQmx.Datasheet.Internal.DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogInputDatasheet(hardwareId)
                            : (NationalInstruments.DAQmx.Datasheet.Internal.Datasheet)NationalInstruments.DAQmx.Datasheet.Internal.DatasheetFactoryManager.Instance.DatasheetFactory.CreateAnalogOutputDatasheet(hardwareId);

                        var slotNumber = datasheet.SlotNumber;

                        // Connectors are keyed by the invariant-culture slot text, so slot 3 gives
                        // "[uint]3". When two adapters share a slot, only the first adapter's
                        // identifier is kept.
                        if (!moduleModel.Descendants(connectorModelXName).Any(d => d.Attribute("ConnectorNumber").Value == "[uint]" + slotNumber.ToString(CultureInfo.InvariantCulture)))
                        {
                            XElement connector = new XElement(connectorModelXName);
                            connector.Add(new XAttribute("ConnectorNumber", "[uint]" + slotNumber.ToString(CultureInfo.InvariantCulture)));
                            connector.Add(new XAttribute("AccessoryIdentifier", accessoryIdentifierAttribute.Value));
                            // Appended as a direct child of the module, where the duplicate checks
                            // for later adapters find it.
                            moduleModel.Add(connector);
                        }
                    }
                }
            }
        }
    }
}

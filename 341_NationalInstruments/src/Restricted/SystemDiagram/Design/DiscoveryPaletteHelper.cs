/*
 * Turns discovered hardware into palette XML and back into diagram content.
 * GetPaletteXmlForHardware wraps each content's discovery address in a DiscoveredItem element and
 * merges these elements into one script. When that XML is parsed, the factory method
 * CreateContentForMergeItem reads the address back and looks the content up in the discovery
 * catalog. Channels are rebuilt as cables between ports already on the diagram, and other contents
 * are placed through the catalog. The placed content is returned as a document element, which is a
 * CableWire for channels.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// The static factory method finds this instance through the host's shared IDiscoveryPalette
    /// export, so it returns null if that export is some other class.
    /// </summary>
    [Export(typeof(IDiscoveryPalette))]
    public sealed class DiscoveryPaletteHelper : IDiscoveryPalette
    {
        /// <summary>
        /// Id prefixes are prepended to the address string, so an address string "X" gives the id
        /// "DISCOVERED_ITEM_X".
        /// </summary>
        public static readonly string DiscoveryPrefix = LocalizationHelpers.NotLocalized("DISCOVERED_ITEM_");
        public static readonly string DiscoverySystemPrefix = LocalizationHelpers.NotLocalized("DISCOVERED_SYSTEM_");
        /// <summary>
        /// This name is written in GetMergeItemForContent and read in
        /// CreateContentForMergeItemCore, so the two must stay in step.
        /// </summary>
        private const string _discoveryAddressAttributeName = "DiscoveryAddress";

        [Import]
        public ICompositionHost Host { get; set; }

        [Import]
        public IDiscoveryCatalog DiscoveryCatalog { get; set; }

        /// <inheritdoc cref="IDiscoveryPalette.GetPaletteXmlForHardware(ISystemModelContent)"/>
        public string GetPaletteXmlForHardware(ISystemModelContent content)
        {
            // A single content is handled as a one-element sequence.
            return GetPaletteXmlForHardware(content.ToEnumerable());
        }

        /// <inheritdoc cref="IDiscoveryPalette.GetPaletteXmlForHardware(IEnumerable{ISystemModelContent})"/>
        public string GetPaletteXmlForHardware(IEnumerable<ISystemModelContent> contents)
        {
            string paletteXml = null;

            // Empty input returns null rather than an empty script, and it never reaches the
            // First() call in the builder.
            if (contents.Any())
            {
                // Locking on the instance means only one merge script is built at a time per
                // helper.
                lock (this)
                {
                    paletteXml = GetMergeItemsForContents(contents).ToString();
                }
            }

            return paletteXml;
        }

        private MergeScriptBuilder GetMergeItemsForContents(IEnumerable<ISystemModelContent> contents)
        {
            // The host is taken from the first content only.
            var builder = new MergeScriptBuilder(contents.First().Curator.Host);

            // Need to process IChannels last because they refer to IProcesses (for port objectRefs)
            foreach (var content in contents.OrderBy(c => c is IChannel))
            {
                // OrderBy is stable and sorts false before true, so non-channels keep their input
                // order and channels follow in theirs.
                var info = GetMergeItemForContent(content);
                builder.AddItem(info);
            }

            return builder;
        }

        private MergeItemInfo GetMergeItemForContent(ISystemModelContent content)
        {
            // The name and namespace match the XmlParserFactoryMethod attribute below, so parsing
            // this element routes back to CreateContentForMergeItem.
            XName elementName = XName.Get("DiscoveredItem", "http://www.ni.com/SystemDesigner/SystemDiagram");
            XAttribute discoveryAddress = new XAttribute(
                _discoveryAddressAttributeName,
                GetAddressString(content));
            return new MergeItemInfo(new System.Xml.Linq.XElement(elementName, discoveryAddress).ToString());
        }

        /// <inheritdoc cref="IDiscoveryPalette.GetAddressString(ISystemModelContent)"/>
        public string GetAddressString(ISystemModelContent content)
        {
            var discoveryAddress = content.GetDiscoveryAddress();
            // This is null when the content has no discovery address.
            return discoveryAddress?.ToString();
        }

        /// <inheritdoc cref="IDiscoveryPalette.GetDiscoveredContentFromPaletteAddress"/>
        public ISystemModelContent GetDiscoveredContentFromPaletteAddress(string paletteAddress)
        {
            // Null or empty addresses return null without being parsed.
            if (string.IsNullOrEmpty(paletteAddress))
            {
                return null;
            }

            var discoveryAddress = DiscoveryAddress.Parse(paletteAddress);
            return DiscoveryCatalog.FindDiscoveredContent(discoveryAddress);
        }

        /// <inheritdoc cref="IDiscoveryPalette.GetUniqueId"/>
        public string GetUniqueId(ISystemModelContent content)
        {
            return DiscoveryPrefix + GetAddressString(content);
        }

        /// <inheritdoc cref="IDiscoveryPalette.GetUniqueSystemId"/>
        public string GetUniqueSystemId(ISystemModelContent systemController)
        {
            return DiscoverySystemPrefix + GetAddressString(systemController);
        }

        /// <summary>
        /// Factory method that is called when we need a palette element for a "DiscoveredItem" that is part of the palette xml.
        /// </summary>
        [XmlParserFactoryMethod("DiscoveredItem", "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static Element CreateContentForMergeItem(IElementCreateInfo elementCreateInfo)
        {
            var helper = elementCreateInfo.Host.GetSharedExportedValue<IDiscoveryPalette>() as DiscoveryPaletteHelper;
            return helper?.CreateContentForMergeItemCore(elementCreateInfo);
        }

        private Element CreateContentForMergeItemCore(IElementCreateInfo elementCreateInfo)
        {
            // The attribute is read before Skip, because Skip moves the reader past this element.
            var paletteAddress = elementCreateInfo.XmlReader.GetAttribute(_discoveryAddressAttributeName);

            if (paletteAddress == null)
            {
                throw new UserVisibleException(LocalizedStrings.SystemDiagramPalette_HardwareNotFound_Message);
            }

            // Skipping consumes the whole element so the parser resumes after it.
            elementCreateInfo.XmlReader.Skip();

            var facade = elementCreateInfo.NewOwner.FindSystemModelFacade<IFacade>();
            var discoveredContent = GetDiscoveredContentFromPaletteAddress(paletteAddress);

            ISystemModelContent newContent;
            // Discovered channels become cables between matched diagram ports, and everything else
            // is placed by the catalog.
            if (discoveredContent is IChannel discoveredChannel)
            {
                var createdChannel = CreateDiagramChannel(discoveredChannel, facade);
                newContent = createdChannel;
            }
            else
            {
                // The first placed content is used, or null if the catalog placed none.
                newContent = DiscoveryCatalog.PlaceDiscoveredContents(discoveredContent.ToEnumerable(), facade).FirstOrDefault();
            }

            return CreateRootDocumentContent(newContent, elementCreateInfo);
        }

        private IChannel CreateDiagramChannel(IChannel discoveredChannel, IFacade facade)
        {
            // Each endpoint maps to a matched diagram port, and endpoints with no match are
            // dropped.
            var ports = GetDiagramPortsForDiscoveredChannel(discoveredChannel, facade).ToList();
            // These are the distinct existing channels attached to the matched ports.
            var diagramContents = ports.Select(port => port.Channel).WhereNotNull().ToHashSet();
            // A cable needs two ports and at most one existing channel. If both ends are wired to
            // the same cable, the set has one entry and placement is allowed. If they are wired to
            // two cables, it is rejected, and the null leads CreateRootDocumentContent to return
            // null.
            if (ports.HasFewerThan(2) || diagramContents.HasMoreThan(1))
            {
                // Cannot wire this cable.
                return null;
            }
            // The existing cable is removed so the new root channel replaces it rather than
            // duplicating it.
            var endChannel = diagramContents.FirstOrDefault();
            if (endChannel != null)
            {
                // We already can place this cable; remove it from diagram.
                facade.RemoveContent(endChannel);
            }
            foreach (var port in ports)
            {
                var process = port.Process;
                // Each end's process is marked as shown in the diagram so the cable has visible
                // endpoints.
                facade.SetValue(process, SystemDocumentSymbols.ShowInDiagram, true);
            }
            var catalogName = discoveredChannel.GetValue(FacadeSymbols.CatalogItemName);
            // The new root channel reuses the catalog item name of the discovered channel.
            return facade.CreateRootChannel(catalogName, ports);
        }

        private IEnumerable<IPort> GetDiagramPortsForDiscoveredChannel(IChannel discoveredChannel, IFacade facade)
        {
            // Matching needs both a matchmaker for the root tree and a PlaceDiscoveredContentsTag
            // on the active composite transaction. Without either, no ports are found and
            // CreateDiagramChannel returns null.
            var matchmaker = HardwareMatchmaker.GetMatchmaker(facade.RootTree);
            var discoveryTag = TagCollectionHelpers.GetFirstTag<PlaceDiscoveredContentsTag>(facade.TransactionManager.ActiveCompositeTransaction);
            if (matchmaker == null || discoveryTag == null)
            {
                return Enumerable.Empty<IPort>();
            }

            var channelEnds = discoveredChannel.Endpoints;
            // This does one lookup per endpoint and runs lazily, so it is evaluated by the
            // caller's ToList.
            var ports = channelEnds.Select(p => GetFirstMatchForDiscoveredPort(p, matchmaker, discoveryTag));
            return ports.WhereNotNull();
        }

        private IPort GetFirstMatchForDiscoveredPort(IPort discoveredPort, IHardwareMatchmaker matchmaker, PlaceDiscoveredContentsTag discoveryTag)
        {
            // Partial or exact hardware matches are preferred. Otherwise the tag's map of contents
            // placed in this transaction is used to find the port at the same location in a
            // matching subtree.
            var port = matchmaker.GetMatchingSystemDiagramContents<IPort>(discoveredPort, HardwareMatchStates.PartiallyOrExactlyMatched).FirstOrDefault();
            return port
                ?? discoveredPort.GetContentsInSameLocationOfMatchingSubtrees<IPort>(discoveredContent
                    => GetMatchingPlacedDiagramContent(discoveredContent, discoveryTag)).Select(x => x.Content).FirstOrDefault();
        }

        private static IEnumerable<HardwareMatchQueryResult<ISystemModelContent>> GetMatchingPlacedDiagramContent(ISystemModelContent discoveryContent,
            PlaceDiscoveredContentsTag tag)
        {
            // A discovered content maps to at most one diagram content, reported as an Exact
            // match. The result is empty if the content was not placed in this transaction.
            return tag.DiscoveredToDiagramContents.TryGetValue(discoveryContent, out var dc) ?
                dc.ToEnumerable()
                    .Select(c => new HardwareMatchQueryResult<ISystemModelContent>(c, HardwareMatchType.Exact)) :
                Enumerable.Empty<HardwareMatchQueryResult<ISystemModelContent>>();
        }

        private Element CreateRootDocumentContent(ISystemModelContent systemModelContent, IElementCreateInfo elementCreateInfo)
        {
            if (systemModelContent is IChannel channel)
            {
                // The cast requires the new owner's definition to be a SystemDiagramDefinition,
                // whose wiring behavior makes the CableWire.
                var wire = (CableWire)((SystemDiagramDefinition)elementCreateInfo.NewOwner.Definition).WiringBehavior.CreateWire();
                wire.Channel = channel;
                return wire;
            }

            // A failed placement or rejected cable produces no element.
            if (systemModelContent == null)
            {
                return null;
            }

            // Other contents are converted into an element using their curator's host.
            return DocumentModelSerializationUtilities.CreateElementFromModelContent(systemModelContent, systemModelContent.Curator.Host);
        }
    }
}

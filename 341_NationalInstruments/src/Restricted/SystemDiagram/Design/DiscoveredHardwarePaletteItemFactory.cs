/*
 * Turns discovered hardware into palette model objects. Each system controller becomes a
 * PaletteTopLevelSystem whose connected components are the displayable processes in the unmatched
 * collection that are associated with that controller. Merge scripts come from the discovery
 * palette helper at three levels: all shown contents together, one system's contents, and each
 * process together with the unmatched devices and cables upstream of it. The constructor
 * subscribes to batch-update completion on both collections and re-raises it as
 * HardwareCollectionChanged, and dispose removes those subscriptions.
 * CreateTopLevelSystemPaletteItems reads the collections afresh on each call and keeps no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class DiscoveredHardwarePaletteItemFactory : Disposable
    {
        #region Construction

        public DiscoveredHardwarePaletteItemFactory(IDiscoveredHardwareCollection systemControllerCollection,
            IDiscoveredHardwareCollection unmatchedHardwareCollection,
            IDiscoveryPalette discoveryPaletteHelper,
            IMetadataRegistry metadataRegistry)
        {
            // All four dependencies are checked before any is stored or any event is subscribed,
            // so a failed check leaves no handler attached to either collection.
            Verifier.VerifyArgumentIsNotNull(systemControllerCollection, nameof(systemControllerCollection));
            Verifier.VerifyArgumentIsNotNull(unmatchedHardwareCollection, nameof(unmatchedHardwareCollection));
            Verifier.VerifyArgumentIsNotNull(discoveryPaletteHelper, nameof(discoveryPaletteHelper));
            Verifier.VerifyArgumentIsNotNull(metadataRegistry, nameof(metadataRegistry));

            _systemControllerCollection = systemControllerCollection;
            _unmatchedHardwareCollection = unmatchedHardwareCollection;
            _discoveryPaletteHelper = discoveryPaletteHelper;
            _metadataRegistry = metadataRegistry;

            SubscribeToEvents();
        }

        #endregion

        #region Events

        /// <summary>
        /// Carries no detail of what changed, so a listener has to call
        /// CreateTopLevelSystemPaletteItems again to see the new state.
        /// </summary>
        public event EventHandler HardwareCollectionChanged;

        private void SubscribeToEvents()
        {
            _unmatchedHardwareCollection.BatchHardwareUpdatesCompleted += HandleUnmatchedHardwareCollectionChanged;
            // Both collections share one handler, so a completed batch on either raises the same
            // single event.
            _systemControllerCollection.BatchHardwareUpdatesCompleted += HandleUnmatchedHardwareCollectionChanged;
        }
        
        private void HandleUnmatchedHardwareCollectionChanged(object sender, EventArgs e)
        {
            OnHardwareCollectionChanged(EventArgs.Empty);
        }

        private void OnHardwareCollectionChanged(EventArgs e)
        {
            HardwareCollectionChanged?.Invoke(this, e);
        }
        #endregion

        protected override void DisposeManagedResources()
        {
            // Mirrors SubscribeToEvents; both handlers must be removed so neither collection keeps
            // referencing this factory.
            _unmatchedHardwareCollection.BatchHardwareUpdatesCompleted -= HandleUnmatchedHardwareCollectionChanged;
            _systemControllerCollection.BatchHardwareUpdatesCompleted -= HandleUnmatchedHardwareCollectionChanged;
        }

        public PaletteTopLevelSystemCollection CreateTopLevelSystemPaletteItems()
        {
            var paletteItems = new List<PaletteTopLevelSystem>();
            var contents = new List<ISystemModelContent>();
            
            // A controller with no displayable contents yields no palette item and adds nothing to
            // the combined merge script.
            foreach (var systemController in _systemControllerCollection.Hardware)
            {
                // ToList runs the filtered query once, so the emptiness check, the top-level
                // system and the combined list all see the same contents.
                var systemContents = GetSystemContents(systemController).ToList();

                if (!systemContents.IsEmpty())
                {
                    var systemComponent = ToTopLevelSystem(systemController, systemContents);
                    paletteItems.Add(systemComponent);
                    contents.AddRange(systemContents);
                }
            }

            // The combined merge script is built from the contents of every kept system, including
            // contents such as channels that do not become connected components.
            var paletteMergeScript = _discoveryPaletteHelper.GetPaletteXmlForDevices(contents);
            return new PaletteTopLevelSystemCollection(paletteItems, paletteMergeScript);
        }

        private IEnumerable<ISystemModelContent> GetSystemContents(ISystemModelContent systemController)
        {
            // Contents are looked up by the controller's persistent system id and then filtered
            // down to top-level, non-restricted items.
            var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(systemController);
            return _unmatchedHardwareCollection.GetContentsOfAssociatedSystem(systemId)
                .Where(IsDisplayableContent);
        }

        private PaletteTopLevelSystem ToTopLevelSystem(
            ISystemModelContent systemController,
            IEnumerable<ISystemModelContent> systemContents)
        {
            var uniqueId = _discoveryPaletteHelper.GetUniqueSystemId(systemController);
            var rootCatalogName = GetRootCatalogNameFromContent(systemController);
            var metadata = systemController.GetMetadata();
            var templateName = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, rootCatalogName);
            var helpId = ContextHelpHelper.GetPaletteHelpId(
                ContextHelpMetadata.GetFrom(metadata),
                templateName.DisplayName,
                templateName.DisplayName);
            // Only IProcess contents become connected components; the other contents still feed
            // this system's merge script on the next line.
            var connectedComponents = systemContents.OfType<IProcess>().Select(ToConnectedComponent).ToList();
            var paletteMergeScript = _discoveryPaletteHelper.GetPaletteXmlForDevices(systemContents);

            return new PaletteTopLevelSystem(
                uniqueId,
                SystemDocumentContentUtilities.GetModelName(systemController),
                GetHardwareAlias(systemController),
                paletteMergeScript,
                GetParentPaletteCategoryIconPath(rootCatalogName),
                helpId,
                connectedComponents);
        }

        private XName GetRootCatalogNameFromContent(ISystemModelContent content)
        {
            // Unrooted content has no catalog item name, so the later metadata lookups receive
            // null.
            return content.IsRooted() ? content.GetValue(FacadeSymbols.CatalogItemName) : null;
        }

        private string GetHardwareAlias(ISystemModelContent systemController)
        {
            string hardwareAlias;
            // The TryGetValue result is ignored; when no alias is stored, the returned value is
            // whatever TryGetValue left in the out variable.
            systemController.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias);
            return hardwareAlias;
        }

        private string GetParentPaletteCategoryIconPath(XName catalogItemName)
        {
            var metadata = _metadataRegistry.GetMetadata(catalogItemName);
            var displayTemplateMetadata = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);

            // Resolution goes one level up: the item's first parent category is looked up, and if
            // that category has no parents of its own a fixed icon is returned; otherwise the
            // category's icon is used, falling back to the item's own icon.
            var firstCategory = displayTemplateMetadata?.ParentCategories.FirstOrDefault();
            var categoryDisplayTemplateMetadata = PaletteDisplayInfoMetadata.GetFromOrDefault(_metadataRegistry.GetMetadata(firstCategory), catalogItemName);
            if (categoryDisplayTemplateMetadata.ParentCategories.IsEmpty())
            {
                return "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/PCPaletteCategory_40x40.xml";
            }

            return categoryDisplayTemplateMetadata?.PaletteIconPath ?? displayTemplateMetadata?.PaletteIconPath;
        }

        private PaletteConnectedComponent ToConnectedComponent(IProcess discoveryContent)
        {
            var uniqueId = _discoveryPaletteHelper.GetUniqueId(discoveryContent);
            var paletteMergeScript = GetMergeScriptForSelfAndUpstreamContent(discoveryContent);
            var rootCatalogName = GetRootCatalogNameFromContent(discoveryContent);
            var paletteDisplayInfoMetadata =
                PaletteDisplayInfoMetadata.GetFromOrDefault(discoveryContent.GetMetadata(), rootCatalogName);
            var helpId = ContextHelpHelper.GetPaletteHelpId(
                ContextHelpMetadata.GetFrom(discoveryContent.GetMetadata()),
                paletteDisplayInfoMetadata.DisplayName,
                paletteDisplayInfoMetadata.DisplayName);
            var ipAddresses = DiscoveryUtilities.GetNetworkInterfaceAddresses(discoveryContent);
            
            return new PaletteConnectedComponent(
                uniqueId,
                SystemDocumentContentUtilities.GetModelName(discoveryContent),
                GetHardwareAlias(discoveryContent),
                paletteMergeScript,
                GetIconPath(discoveryContent, paletteDisplayInfoMetadata),
                helpId,
                DiscoveryUtilities.IsSystemController(discoveryContent),
                ipAddresses);
        }

        private string GetMergeScriptForSelfAndUpstreamContent(ISystemModelContent content)
        {
            var selfAndAllDependencies = GetSelfAndUpstreamDependencies(content);
            return _discoveryPaletteHelper.GetPaletteXmlForDevices(selfAndAllDependencies);
        }

        private IEnumerable<ISystemModelContent> GetSelfAndUpstreamDependencies(ISystemModelContent content)
        {
            // Walks upstream one cable at a time, yielding each device that is still in the
            // unmatched collection and, where allowed, the cable leading to the next one. For
            // example, with unmatched A cabled to unmatched B, which is cabled to C that is not
            // unmatched, the sequence is A, cable A-B, B, then cable B-C only if
            // ShouldIncludeUpstreamCable accepts it, and the walk stops at C.
            var currentRoot = content;
            while (currentRoot != null && _unmatchedHardwareCollection.Hardware.Contains(currentRoot))
            {
                yield return currentRoot;
                // Only the first upstream cable path is followed, so a device with several
                // upstream paths contributes just one branch.
                var upstreamPath = currentRoot.GetUpstreamCablePaths().FirstOrDefault();
                if (ShouldIncludeUpstreamCable(upstreamPath))
                {
                    yield return upstreamPath.Cable;
                }
                // A null path makes the loop test fail, which ends the walk.
                currentRoot = upstreamPath?.UpstreamRoot;
            }
        }
        
        private bool ShouldIncludeUpstreamCable(UpstreamCableConnection upstreamConnection)
        {
            if (upstreamConnection == null)
            {
                return false;
            }

            // A cable to another unmatched device is always included, since that device is yielded
            // next by the walk.
            if (_unmatchedHardwareCollection.Hardware.Contains(upstreamConnection.UpstreamRoot))
            {
                return true;
            }

            var upstreamRoot = upstreamConnection.UpstreamRoot;
            // Otherwise the endpoint's process and its ancestors are scanned up to, but not
            // including, the upstream root, and the cable is kept only when none of them is in the
            // unmatched collection.
            return !upstreamConnection.UpstreamEndpoint.Process.SelfAndAncestorProcesses
                .TakeWhile(x => x != upstreamRoot)
                .Any(x => _unmatchedHardwareCollection.Hardware.Contains(x));
        }

        private string GetIconPath(ISystemModelContent content, PaletteDisplayInfoMetadata displayInfo)
        {
            // Content flagged as not genuine gets the counterfeit hardware icon instead of its
            // catalog icon.
            return !content.CheckValueIsTrue(DiscoverySymbols.HardwareNotGenuine)
                ? displayInfo.PaletteIconPath
                : SystemDiagramCommandImages.CounterfeitHardwareIconMedium.Uri.OriginalString;
        }

        private bool IsDisplayableContent(ISystemModelContent discoveryContent)
        {
            // Content with a parent is excluded, so only top-level items of a system can appear.
            return discoveryContent.Parent == null && IsNotRestricted(discoveryContent);
        }

        private static bool IsNotRestricted(ISystemModelContent discoveryContent)
        {
            if (discoveryContent is IChannel channel)
            {
                // A channel counts as unrestricted only when at least two of its endpoints have
                // processes whose every ancestor passes this same check. For example, a channel
                // with three endpoints, one of which has a restricted ancestor, still qualifies.
                // Take(2) stops the scan as soon as two endpoints are found.
                return channel.Endpoints.Where(p => p.Process.AncestorProcesses.All(IsNotRestricted)).Take(2).Count() == 2;
            }
            // Any other content is excluded only when its catalog metadata is marked Restricted.
            return discoveryContent.GetMetadata().AccessModifier != CatalogAccessModifier.Restricted;
        }

        private readonly IDiscoveredHardwareCollection _systemControllerCollection;
        private readonly IDiscoveredHardwareCollection _unmatchedHardwareCollection;
        private readonly IDiscoveryPalette _discoveryPaletteHelper;
        private readonly IMetadataRegistry _metadataRegistry;
    }
}

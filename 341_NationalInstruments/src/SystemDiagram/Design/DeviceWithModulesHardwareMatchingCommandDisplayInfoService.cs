using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides display strings for attachment commands.
    /// </summary>
    /// Its attributes stand in DeviceWithModulesHardwareMatchingCommandDisplayInfoService.Legacy.cs.
    public partial class DeviceWithModulesHardwareMatchingCommandDisplayInfoService : IHardwareMatchingCommandDisplayInfoService
    {
        /// <summary>
        /// Gets the label for the update device modules button on the matching commands.
        /// </summary>
        public string LabelForUpdateModulesCommand
        {
            get
            {
                return LocalizedStrings.HardwareMatchingCommands_UpdateDeviceModulesButtonText;
            }
        }
    }
    /// <summary>
    /// Base palette element category.
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteCategory : PaletteElementCategory
    {
        public const string CategoryBackgroundImagePath = "/NationalInstruments.MocCommon;component/Resources/Palette/Backgrounds/PaletteCategory_40x40.xml";

        public DiscoveredHardwarePaletteCategory(string name, string image, string uniqueId, string elementId, double weight) : base(name, image, uniqueId, weight)
        {
            BackgroundImagePath = CategoryBackgroundImagePath;
            ElementId = elementId;
        }

        public override string Display
        {
            // Falls back to the "alias not found" text when no display name was given, for example
            // hardware with no alias.
            get { return base.Display ?? LocalizedStrings.SystemDiagramPalette_DeviceAliasNotFound; }
            set { base.Display = value; }
        }

        public override bool ParticipatesInMultiSelection
        {
            // Discovered hardware categories cannot take part in multi-selection in the palette.
            get { return false; }
        }
    }
    /// <summary>
    /// The root discovered hardware pallet category
    /// </summary>
    internal sealed class RootDiscoveredHardwarePaletteCategory : PaletteElementCategory
    {
        /// <summary>
        /// Icon used for hardware root palette category.
        /// </summary>
        public const string RootCategoryIcon =
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CategoryDiscoveredHardware_40x40.xml";

        /// <summary>
        /// Icon used for the hardware top shelf category.
        /// </summary>
        public const string RootCategoryTopShelfIcon =
            "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/UnplacedHardware_26x20.xml";

        /// <summary>
        /// Id of the discovered hardware category
        /// Also used for the top shelf
        /// </summary>
        public const string RootCategoryId = "SD_DISCOVERED_HARDWARE";

        /// <summary>
        /// Help Id of the discovered hardware category
        /// </summary>
        public const string RootCategoryHelpId = "DiscoveredHardware";

        /// <summary>
        /// Holds the number of discovered hardware items in the solution
        /// </summary>
        private int _numberOfElementsToDisplay;

        public const string RootDiscoveredHardwarePaletteCategoryKeyword = "RootDiscoveredHardwarePaletteCategory";

        /// <summary>
        /// Initializes a new instance of the RootDiscoveredHardwarePaletteCategory class with default values
        /// </summary>
        public RootDiscoveredHardwarePaletteCategory()
            : this(0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the RootDiscoveredHardwarePaletteCategory class
        /// </summary>
        /// <param name="numberOfElements">Number of discovered hardware items in the solution</param>
        public RootDiscoveredHardwarePaletteCategory(int numberOfElements)
            : base(LocalizedStrings.DiscoveredHardwareDisplayName, RootCategoryTopShelfIcon, RootCategoryId, 0.1)
        {
            ElementId = ContextHelpHelper.CategoryHelpId(RootCategoryHelpId);
            ShortName = LocalizedStrings.DiscoveredHardwareDisplayShortName;
            // The category stays visible even with no discovered hardware.
            ShowWhenEmpty = true;
            AddToFavorites = false;
            // Set directly rather than through SetNumberOfElementsToDisplay, so no change
            // notification is raised during construction.
            _numberOfElementsToDisplay = numberOfElements;
        }

        /// <summary>
        /// Keyword used to identify the root discovered hardware palette category in the solution file.
        /// </summary>
        public override string PaletteElementTypeIdentifier
        {
            get
            {
                // This is added as the category weight and collapsible property is preserved in the saved solution file.
                return RootDiscoveredHardwarePaletteCategoryKeyword;
            }
        }

        public override bool Collapsible
        {
            get { return true; }
            set
            {
                // Collapsible is fixed to true; setting it throws.
                throw new System.NotSupportedException();
            }
        }

        public override int NumberOfElementsToDisplay
        {
            get
            {
                return _numberOfElementsToDisplay;
            }
        }

        /// <summary>
        /// Sets the number of elements to be displayed in the category
        /// </summary>
        /// <param name="numberOfElementsToDisplay">number of elements to be displayed</param>
        public void SetNumberOfElementsToDisplay(int numberOfElementsToDisplay)
        {
            // Notifies only on a real change, so repeated rebuilds with the same count cause no UI
            // refresh.
            if (_numberOfElementsToDisplay != numberOfElementsToDisplay)
            {
                _numberOfElementsToDisplay = numberOfElementsToDisplay;
                // The count is announced, and so is DisplayNumberOfElements because that property
                // depends on the count.
                Notify("NumberOfElementsToDisplay");
                Notify("DisplayNumberOfElements");
            }
        }

        public override bool DisplayNumberOfElements
        {
            get
            {
                // Zero or a negative count hides the number.
                return NumberOfElementsToDisplay > 0;
            }

            set
            {
                throw new System.NotSupportedException();
            }
        }
    }
    /// <summary>
    /// Contains the DiscoveryPalette for a given ExecutionTarget
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteContentProvider : Core.Disposable
    {
        private readonly DiscoveredHardwarePaletteItemFactory _paletteItemFactory;
        /// <summary>
        /// Created once and returned on every build, so the same root instance keeps its collapse
        /// state and weight across rebuilds.
        /// </summary>
        private readonly RootDiscoveredHardwarePaletteCategory _rootCategory = new RootDiscoveredHardwarePaletteCategory();

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveredHardwarePaletteContentProvider"/> class.
        /// </summary>
        public DiscoveredHardwarePaletteContentProvider(
            SystemManagement.IDiscoveredHardwareCollection systemControllerCollection,
            SystemManagement.IDiscoveredHardwareCollection unmatchedHardwareCollection,
            IDiscoveryPalette discoveryPaletteHelper, IMetadataRegistry metadataRegistry)
        {
            _paletteItemFactory = new DiscoveredHardwarePaletteItemFactory(systemControllerCollection,
                                                                           unmatchedHardwareCollection,
                                                                           discoveryPaletteHelper, metadataRegistry);
            _paletteItemFactory.HardwareCollectionChanged += HandleHardwareCollectionChanged;
        }

        public RootDiscoveredHardwarePaletteCategory BuildPaletteContent()
        {
            UpdatePaletteContents();
            return _rootCategory;
        }

        private void HandleHardwareCollectionChanged(object sender,
                                                     EventArgs e)
        {
            UpdatePaletteContents();
        }

        protected override void DisposeManagedResources()
        {
            _paletteItemFactory.HardwareCollectionChanged -= HandleHardwareCollectionChanged;
            _paletteItemFactory.Dispose();
            base.DisposeManagedResources();
        }

        private void UpdatePaletteContents()
        {
            var paletteItems = _paletteItemFactory.CreateTopLevelSystemPaletteItems();
            // The palette order is set here, not by the factory. Controllers sort first, then the
            // rest by alias and model.
            List<PaletteTopLevelSystem> sortedPaletteItems = paletteItems.OrderBy(p => p, _paletteElementComparer).ToList();
            GeneratePalette(_rootCategory, sortedPaletteItems);
            // Receives the unsorted collection only for its merge script and count, so the sort
            // order does not affect them.
            DiscoveredPaletteElementCreationUtilities.AddAllLeafIfRequired(_rootCategory,
                                                                           paletteItems.PaletteMergeScript,
                                                                           paletteItems.ConnectedComponentCount);
            // The badge shows how many connected components exist across all controllers, not how
            // many controllers there are. Zero hides the count.
            _rootCategory.SetNumberOfElementsToDisplay(paletteItems.ConnectedComponentCount);
        }

        private static readonly DiscoveredHardwarePaletteElementComparer _paletteElementComparer =
            new DiscoveredHardwarePaletteElementComparer();

        /// <summary>
        /// Fills a category with all of the elements corresponding to a given work node
        /// </summary>
        private static void GeneratePalette(PaletteElementCategory category, IEnumerable<PaletteBaseComponent> components)
        {
            // The category is cleared and fully rebuilt on every change. Elements are not updated
            // in place.
            category.ClearElements();
            AddNewElements(category, components);
        }

        private static void GeneratePaletteForSubCategory(PaletteTopLevelSystem topLevelSystem, PaletteElementCategory elementCategory)
        {
            var sortedComponents = topLevelSystem.ConnectedComponents.OrderBy(p => p, _paletteElementComparer).ToList();
            GeneratePalette(elementCategory, sortedComponents);
            DiscoveredPaletteElementCreationUtilities.AddAllLeafIfRequired(elementCategory, topLevelSystem.PaletteMergeScript, sortedComponents.Count);
        }

        private static void AddNewElements(PaletteElementCategory category, IEnumerable<PaletteBaseComponent> components)
        {
            // Weights are 1-based and follow the sorted order, so the palette shows the comparer's
            // order.
            int weight = 1;
            foreach (PaletteBaseComponent component in components)
            {
                var element = DiscoveredPaletteElementCreationUtilities.CreateNewElement(component, weight);
                category.AddElement(element);
                // Only top-level systems produce a subcategory. The cast assumes that
                // CreateNewElement returns a category only for a PaletteTopLevelSystem.
                if (element is PaletteElementCategory subCategory)
                {
                    GeneratePaletteForSubCategory((PaletteTopLevelSystem)component, subCategory);
                }
                weight++;
            }
        }
    }
    /// <summary>
    /// Palette item comparer for discovered hardware.
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteElementComparer : IComparer<PaletteBaseComponent>
    {
        /// <summary>
        /// Compares given palette components - system controllers first, then by hardware alias.
        /// When the hardware aliases are the same it compares the model names.
        /// </summary>
        public int Compare(PaletteBaseComponent x, PaletteBaseComponent y)
        {
            // Negated so that system controllers, where true compares greater than false, sort
            // before other items.
            int compare = -1*IsSystemController(x).CompareTo(IsSystemController(y));
            if (compare != 0)
            {
                return compare;
            }
            // The alias is compared ignoring case with natural number ordering, so "Dev2" sorts
            // before "Dev10".
            compare = NaturalSort.Compare(x.HardwareAlias, y.HardwareAlias, StringComparison.CurrentCultureIgnoreCase);
            if (compare != 0)
            {
                return compare;
            }
            // The model name tie-break is case-sensitive, unlike the alias comparison.
            return NaturalSort.Compare(x.ModelName, y.ModelName, StringComparison.CurrentCulture);
        }

        private static bool IsSystemController(PaletteBaseComponent element)
        {
            var connectedComponent = element as PaletteConnectedComponent;
            return connectedComponent != null && connectedComponent.IsSystemController;
        }
    }
    /// <summary>
    /// Discovered Hardware Palette Helper
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteHelper : Core.Disposable
    {
        private SystemManagement.IDiscoveryCatalog _discoveryCatalog;
        private IMetadataRegistry _metadataRegistry;
        private IDiscoveryPalette _discoveryPalette;
        private DiscoveredHardwarePaletteContentProvider _paletteContentProvider;
        private SystemManagement.DiscoveredSystemControllerCollection _systemControllerCollection;
        private SystemManagement.UnmatchedDiscoveredHardwareCollection _unmatchedHardwareCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveredHardwarePaletteHelper"/> class.
        /// </summary>
        internal DiscoveredHardwarePaletteHelper(SystemManagement.IDiscoveryCatalog discoveryCatalog,
                                                IMetadataRegistry metadataRegistry, IDiscoveryPalette discoveryPalette)
        {
            _discoveryCatalog = discoveryCatalog;
            _metadataRegistry = metadataRegistry;
            _discoveryPalette = discoveryPalette;
        }

        /// <summary>
        /// Creates a discovered hardware palette category based on the discovered system contents. Returns <c>null</c> if the envoy does not reference a hardware matchmaker provider.
        /// </summary>
        /// <param name="envoyForPalette">The envoyForPalette from which the discovered hardware palette category content is created.</param>
        public PaletteElementCategory CreateDiscoveredHardwarePalette(Envoy envoyForPalette)
        {
            DiscoveredHardwarePaletteContentProvider discoveredHardwarePaletteContentProvider = InitializeDiscoveredHardwarePalette(envoyForPalette);
            if (discoveredHardwarePaletteContentProvider == null)
            {
                return null;
            }
             
            return discoveredHardwarePaletteContentProvider.BuildPaletteContent();
        }

        private DiscoveredHardwarePaletteContentProvider InitializeDiscoveredHardwarePalette(Envoy envoyForPalette)
        {
            // A null envoy or one whose definition has no matchmaker gives no palette.
            // CreateDiscoveredHardwarePalette then returns null.
            var hardwareMatchmakerProvider = envoyForPalette?.ReferenceDefinition as SystemManagement.IHardwareMatchmakerProvider;
            if (hardwareMatchmakerProvider == null)
            {
                return null;
            }

            // The provider is built once and reused. Later calls with a different matchmaker envoy
            // still use the collections from the first call.
            if (_paletteContentProvider == null)
            {
                SystemManagement.DiscoveredSystemControllerCollection systemControllerCollection = CreateSystemControllerCollection();
                SystemManagement.UnmatchedDiscoveredHardwareCollection unmatchedHardwareCollection = CreateUnmatchedHardwareCollection(hardwareMatchmakerProvider);
                _paletteContentProvider = CreateDiscoveredHardwarePaletteContentProvider(systemControllerCollection, unmatchedHardwareCollection);
            }

            return _paletteContentProvider;
        }

        private SystemManagement.DiscoveredSystemControllerCollection CreateSystemControllerCollection()
        {
            if(_systemControllerCollection == null)
            {
                _systemControllerCollection = new SystemManagement.DiscoveredSystemControllerCollection(_discoveryCatalog);
            }
            return _systemControllerCollection;
        }

        private SystemManagement.UnmatchedDiscoveredHardwareCollection CreateUnmatchedHardwareCollection(SystemManagement.IHardwareMatchmakerProvider matchmakerProvider)
        {
            if (_unmatchedHardwareCollection == null)
            {
                // The matchmaker is taken from the first provider seen. The collection is cached
                // afterwards, so later providers do not replace it.
                _unmatchedHardwareCollection = new SystemManagement.UnmatchedDiscoveredHardwareCollection(_discoveryCatalog, matchmakerProvider.Matchmaker);
            }
            return _unmatchedHardwareCollection;
        }

        private DiscoveredHardwarePaletteContentProvider CreateDiscoveredHardwarePaletteContentProvider(SystemManagement.IDiscoveredHardwareCollection systemControllerCollection, SystemManagement.IDiscoveredHardwareCollection unmatchedHardwareCollection)
        {
            return new DiscoveredHardwarePaletteContentProvider(systemControllerCollection, unmatchedHardwareCollection, _discoveryPalette, _metadataRegistry);
        }

        protected override void DisposeManagedResources()
        {
            // Disposes the provider first, which removes its event handlers, and then the
            // collections it listened to.
            _paletteContentProvider?.Dispose();
            _systemControllerCollection?.Dispose();
            _unmatchedHardwareCollection?.Dispose();

            _paletteContentProvider = null;
            _systemControllerCollection = null;
            _unmatchedHardwareCollection = null;

            _discoveryCatalog = null;
            _metadataRegistry = null;
            _discoveryPalette = null;

            base.DisposeManagedResources();
        }
    }

    /// <summary>
    /// Builds palette elements for discovered hardware.
    /// </summary>
    internal sealed class DiscoveredHardwarePaletteItemFactory : Core.Disposable
    {
        public event EventHandler HardwareCollectionChanged;

        /// <summary>
        /// The discovery catalog containing all the hardware.
        /// </summary>
        private readonly SystemManagement.IDiscoveredHardwareCollection _systemControllerCollection;

        /// <summary>
        /// Hardware which has not yet been merged into a system.
        /// </summary>
        private readonly SystemManagement.IDiscoveredHardwareCollection _unmatchedHardwareCollection;

        private readonly IDiscoveryPalette _discoveryPaletteHelper;

        private readonly IMetadataRegistry _metadataRegistry;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveredHardwarePaletteItemFactory"/> class.
        /// </summary>
        /// <param name="systemControllerCollection"></param>
        /// <param name="unmatchedHardwareCollection">Unmatched hardware</param>
        /// <param name="discoveryPaletteHelper"></param>
        /// <param name="metadataRegistry"></param>
        public DiscoveredHardwarePaletteItemFactory(SystemManagement.IDiscoveredHardwareCollection systemControllerCollection,
                                                    SystemManagement.IDiscoveredHardwareCollection unmatchedHardwareCollection,
                                                    IDiscoveryPalette discoveryPaletteHelper, IMetadataRegistry metadataRegistry)
        {
            Verifier.VerifyArgumentIsNotNull(systemControllerCollection, "systemControllerCollection");
            Verifier.VerifyArgumentIsNotNull(unmatchedHardwareCollection, "unmatchedHardwareCollection");
            Verifier.VerifyArgumentIsNotNull(discoveryPaletteHelper, "discoveryPaletteHelper");
            Verifier.VerifyArgumentIsNotNull(metadataRegistry, "metadataRegistry");

            _systemControllerCollection = systemControllerCollection;
            _unmatchedHardwareCollection = unmatchedHardwareCollection;
            _discoveryPaletteHelper = discoveryPaletteHelper;
            _metadataRegistry = metadataRegistry;
            SubscribeToEvents();
        }

        private void SubscribeToEvents()
        {
            // Both collections raise the same change event, so a batch update in either one
            // rebuilds the whole palette.
            _unmatchedHardwareCollection.BatchHardwareUpdatesCompleted += HandleUnmatchedHardwareCollectionChanged;
            _systemControllerCollection.BatchHardwareUpdatesCompleted += HandleUnmatchedHardwareCollectionChanged;
        }

        private void HandleUnmatchedHardwareCollectionChanged(object sender,
                                                              EventArgs e)
        {
            OnHardwareCollectionChanged(EventArgs.Empty);
        }

        private void OnHardwareCollectionChanged(EventArgs e)
        {
            HardwareCollectionChanged?.Invoke(this, e);
        }

        protected override void DisposeManagedResources()
        {
            // Only unsubscribes. The collections themselves are owned and disposed by
            // DiscoveredHardwarePaletteHelper.
            _unmatchedHardwareCollection.BatchHardwareUpdatesCompleted -= HandleUnmatchedHardwareCollectionChanged;
            _systemControllerCollection.BatchHardwareUpdatesCompleted -= HandleUnmatchedHardwareCollectionChanged;
        }

        public PaletteTopLevelSystemCollection CreateTopLevelSystemPaletteItems()
        {
            var paletteTopLevelSystems = new List<PaletteTopLevelSystem>();
            var allSystemContents = new List<ISystemModelContent>();
            foreach (ISystemModelContent systemController in _systemControllerCollection.Hardware)
            {
                // ToList materializes the filtered query once. The same list is then checked for
                // emptiness, turned into an item and added to the overall set.
                var systemContents = GetSystemContents(systemController).ToList();

                // Controllers with no displayable unmatched contents get no category at all.
                if (systemContents.IsEmpty())
                {
                    continue;
                }

                var topLevelSystem = ToTopLevelSystem(systemController, systemContents);
                paletteTopLevelSystems.Add(topLevelSystem);
                allSystemContents.AddRange(systemContents);
            }
           
            // The root merge script covers every placeable item from all controllers, for the "add
            // all" leaf on the root category.
            var visibleArtifacts = GetOnlyPlaceableContents(allSystemContents);
            string palette = _discoveryPaletteHelper.GetPaletteXmlForHardware(visibleArtifacts);
            return new PaletteTopLevelSystemCollection(paletteTopLevelSystems, palette);
        }

        private IEnumerable<ISystemModelContent> GetOnlyPlaceableContents(IEnumerable<ISystemModelContent> allContents)
        {
            // Only processes start a placeable set; channels found directly in the contents are
            // reached only as a process's upstream cable. Distinct removes a cable shared by two
            // processes so it is merged once.
            return allContents.OfType<IProcess>().SelectMany(GetSelfAndUpstreamCable).Distinct();
        }

        private IEnumerable<ISystemModelContent> GetSelfAndUpstreamCable(ISystemModelContent content)
        {
            yield return content;
            // Unlike GetSelfAndUpstreamDependencies, this takes a single hop and does not walk
            // further upstream.
            var upstreamConnection = CableTraversalUtilities.GetUpstreamCablePaths(content).FirstOrDefault();
            if (ShouldIncludeUpstreamCable(upstreamConnection))
            {
                yield return upstreamConnection.Cable;
            }
        }

        private IEnumerable<ISystemModelContent> GetSystemContents(ISystemModelContent systemController)
        {
            IEnumerable<ISystemModelContent> systemContents;
            var persistentSystemId = SystemManagement.DiscoveryUtilities.GetPersistentSystemIdForContent(systemController);
            systemContents = _unmatchedHardwareCollection.GetContentsOfAssociatedSystem(persistentSystemId).Where(IsDisplayableContent);
            return systemContents;
        }

        private PaletteTopLevelSystem ToTopLevelSystem(ISystemModelContent systemController, IEnumerable<ISystemModelContent> systemContents)
        {
            var paletteTopLevelSystemUniqueId = _discoveryPaletteHelper.GetUniqueSystemId(systemController);

            var catalogItemName = systemController.GetCatalogItemName();
            var metadata = systemController.GetMetadata();
            var displayInfoMetadata = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);
            var controllerHelpId = ContextHelpHelper.GetPaletteHelpId(ContextHelpMetadata.GetFrom(metadata), displayInfoMetadata.DisplayName, displayInfoMetadata.DisplayName);
            var connectedComponents = systemContents.OfType<IProcess>().Select(ToConnectedComponent).ToList();

            var visibleArtifacts = GetOnlyPlaceableContents(systemContents);

            string mergeFileContents = _discoveryPaletteHelper.GetPaletteXmlForHardware(visibleArtifacts);
            var parentIconPath = GetParentPaletteCategoryIconPath(catalogItemName);

            return new PaletteTopLevelSystem(paletteTopLevelSystemUniqueId, systemController.GetModelName(), GetHardwareAlias(systemController), mergeFileContents,
                parentIconPath, controllerHelpId, connectedComponents);
        }

        private string GetHardwareAlias(ISystemModelContent systemController)
        {
            string hardwareAlias;
            // The result of TryGetValue is ignored. A missing alias leaves hardwareAlias at its
            // default, and the comparer then sorts it through NaturalSort.
            systemController.TryGetValue(SystemManagement.DiscoverySymbols.HardwareAlias, out hardwareAlias);
            return hardwareAlias;
        }

        /// <summary>
        /// Discovered hardware doesn't expose pallette info metadata except for types where a customization module user
        /// has put this info into metadata. In that case the actual palette element still uses the generic icon, 
        /// but the parent category should use any customized icon for the parent category.
        /// </summary>
        private string GetParentPaletteCategoryIconPath(XName catalogItemName)
        {
            var topLevelSystemMetadata = _metadataRegistry.GetMetadata(catalogItemName);

            var topLevelPaletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(topLevelSystemMetadata, catalogItemName);
            var firstCategory = topLevelPaletteDisplayInfo?.ParentCategories.FirstOrDefault();

            // firstCategory may be null when the controller has no parent categories. The registry
            // call receives it as is.
            var paletteCategoryMetadata = _metadataRegistry.GetMetadata(firstCategory);
            var paletteCategoryPaletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(paletteCategoryMetadata, catalogItemName);
            // A first parent category that itself has no parent categories gets the fixed PC
            // category icon.
            if (paletteCategoryPaletteDisplayInfo.ParentCategories.IsEmpty())
            {
                return "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Categories/PCPaletteCategory_40x40.xml";
            }
            // Otherwise the first parent category's icon is preferred, falling back to the
            // controller's own icon.
            return paletteCategoryPaletteDisplayInfo?.PaletteIconPath
                ?? topLevelPaletteDisplayInfo?.PaletteIconPath;
        }

        private PaletteConnectedComponent ToConnectedComponent(ISystemModelContent discoveryContent)
        {
            var id = _discoveryPaletteHelper.GetUniqueId(discoveryContent);
            var mergeFileContents = GetMergeScriptForSelfAndUpstreamContent(discoveryContent);
            var catalogItemName = discoveryContent.GetCatalogItemName();
            var metadata = discoveryContent.GetMetadata();
            var displayInfoMetadata = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);
            var controllerHelpId = ContextHelpHelper.GetPaletteHelpId(ContextHelpMetadata.GetFrom(discoveryContent.GetMetadata()), displayInfoMetadata.DisplayName, displayInfoMetadata.DisplayName);
            var networkAddresses = discoveryContent.GetNetworkInterfaceAddresses();
            return new PaletteConnectedComponent(id, discoveryContent.GetModelName(), GetHardwareAlias(discoveryContent), mergeFileContents,
                                                 GetIconPath(discoveryContent, displayInfoMetadata), controllerHelpId, discoveryContent.IsSystemController(), networkAddresses);
        }

        private string GetMergeScriptForSelfAndUpstreamContent(ISystemModelContent content)
        {
            IEnumerable<ISystemModelContent> dependencies = GetSelfAndUpstreamDependencies(content);
            return _discoveryPaletteHelper.GetPaletteXmlForHardware(dependencies);
        }

        private IEnumerable<ISystemModelContent> GetSelfAndUpstreamDependencies(ISystemModelContent content)
        {
            ISystemModelContent currentRoot = content;
            // Keeps walking upstream only while the current root is still unmatched hardware. The
            // walk stops at the first placed or unknown process or at a null root, so already
            // placed hardware is never merged twice.
            while (currentRoot != null && _unmatchedHardwareCollection.Hardware.Contains(currentRoot))
            {
                yield return currentRoot;
                // Only the first upstream cable path is followed. Any other paths from the same
                // process are ignored for the merge script.
                var upstreamPath = CableTraversalUtilities.GetUpstreamCablePaths(currentRoot).FirstOrDefault();
                if (ShouldIncludeUpstreamCable(upstreamPath))
                {
                    yield return upstreamPath.Cable;
                }
                // A null upstream path ends the loop through the null check. A cycle among
                // unmatched roots is not stopped here, so termination relies on the discovered
                // cable graph.
                currentRoot = upstreamPath?.UpstreamRoot;
            }
        }

        //Check if the upstream cable should be included in the palette item.
        //If we have a cycle where there are 2 carriers with hardware alias, we don't want the second carrier to be included.
        //We choose not to include if its ascendant process is also the root of the palette item.
        //So if we have: carrier 1 (hw alias) -> carrier 2 (hw alias) -> back into carrier 1 
        //Carrier 2 will not be included in the palette item.
        //However, if we have carrier 1 (hw alias) -> carrier 2 (hw alias) -> carrier 3 (hw alias) -> back into carrier 1
        //Carrier 2 will be included because the root is not its ascendant and then carrier 3 will not be included.
        private bool ShouldIncludeUpstreamCable(UpstreamCableConnection upstreamConnection)
        {
            // A missing connection or a hidden cable ends the item here. A hidden cable is one
            // with a parent or one touching restricted hardware on all but one endpoint.
            if (upstreamConnection == null || !IsDisplayableContent(upstreamConnection.Cable)) //upstream Cable is invisible and out of scope of this palette item.
            {
                return false;
            }
            // An upstream root that is still unmatched belongs to the same palette item chain, so
            // its cable always goes with the item.
            if (_unmatchedHardwareCollection.Hardware.Contains(upstreamConnection.UpstreamRoot)) //We are at a clear hardware root
            {
                return true;
            }
            //We should have a cycle of discovered hardware. Need to check if the source (port the cable came from) is hitting another root.
            var upstreamRoot = upstreamConnection.UpstreamRoot;
            // Walks the source port's process and its ancestors up to, but not including, the
            // upstream root. If any of those is itself unmatched hardware, the cable closes a loop
            // through another root and is left out.
            bool sourceHasAnotherRoot = upstreamConnection.UpstreamEndpoint.Process.SelfAndAncestorProcesses.TakeWhile(x => x != upstreamRoot).Any(x => _unmatchedHardwareCollection.Hardware.Contains(x));
            // Example: carrier 1 -> carrier 2 -> carrier 1. From carrier 2's item the cable's
            // source walk reaches carrier 1, the root, before any other unmatched process, so the
            // cable is included. One step further it would meet carrier 2, so it is dropped.
            return !sourceHasAnotherRoot;
        }

        private string GetIconPath(ISystemModelContent content,
            PaletteDisplayInfoMetadata displayInfo)
        {
            // Hardware flagged as not genuine always shows the counterfeit icon, regardless of its
            // metadata icon.
            return content.CheckValueIsTrue(SystemManagement.DiscoverySymbols.HardwareNotGenuine) ? SystemDiagramCommandImages.CounterfeitHardwareIconMedium.Uri.OriginalString : displayInfo.PaletteIconPath;
        }

        private bool IsDisplayableContent(ISystemModelContent discoveryContent)
        {
            // Only top-level contents are shown; children such as modules travel with their
            // parent.
            return discoveryContent.Parent == null && IsNotRestricted(discoveryContent);
        }

        private static bool IsNotRestricted(ISystemModelContent discoveryContent)
        {
            var channel = discoveryContent as IChannel;
            if (channel != null)
            {
                //cables are shown only when more than one of their endpoints is on unrestricted hardware
                return
                    channel.Endpoints.Where(p => p.Process.AncestorProcesses.All(IsNotRestricted))
                           .HasMoreThan(1);
            }
            // Anything else is hidden only when its catalog metadata marks it as restricted.
            return discoveryContent.GetMetadata().AccessModifier != CatalogAccessModifier.Restricted;
        }
    }
}

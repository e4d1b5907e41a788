using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using ISystemModelContent = NationalInstruments.SourceModel.ISystemModelContent;
using PartsViewVerticalSize = NationalInstruments.SystemDiagram.SourceModel.PartsViewVerticalSize;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A SystemHardware in the Parts View.
    /// </summary>
    internal class SystemHardware : SystemDiagramStructure, ISystemDocumentContentContainer, ILayoutableFactory, IViewElementParent, IWiringEnd
    {
        /// <summary>
        /// Gets the name of a <see cref="SystemHardware"/> element in a System Source Model.
        /// </summary>
        private const string ElementName = "SystemHardware";

        private string _mainLabel;
        private string _subLabel;

        /// <summary>
        /// The anointed magician that creates the system hardware object
        /// </summary>
        public static SystemHardware CreateSystemHardware(ISystemModelContent systemModelContent)
        {
            var systemHardware = new SystemHardware(systemModelContent);
            systemHardware.Initialize(systemModelContent);
            return systemHardware;
        }

        /// <summary>Initializes a new instance of the <see cref="SystemHardware" /> class.</summary>
        public SystemHardware()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="T:NationalInstruments.SystemDiagram.SourceModel.SystemHardware" /> class.</summary>
        /// <param name="systemModelContent">The system model content.</param>
        public SystemHardware(ISystemModelContent systemModelContent)
            : base(systemModelContent)
        {
            AutoGrow = false;
        }

        /// <summary>
        /// Gets whether or not this system hardware will use stacked
        /// tree nodes.
        /// </summary>
        public bool IsStackedTreeNode => SystemDiagramDefinition?.UseStackedTreeNodes ?? false;

        /// <summary>
        /// Gets or sets the system hardware below the current one in the TPV
        /// </summary>
        public SystemHardware NextHardwareRowBelow { get; set; }

        /// <summary>Gets or sets the System Hardware's main label.</summary>
        /// <value>Returns the current System Hardware main label.</value>
        public string MainLabel
        {
            get
            {
                if (string.IsNullOrEmpty(_mainLabel))
                {
                    _mainLabel = this.GetDefaultDiagramLabel();
                }

                return _mainLabel;
            }

            set
            {
                if (_mainLabel != value)
                {
                    var old = _mainLabel;
                    _mainLabel = value;

                    this.TransactionRecruiter.EnlistPropertyItem(this, nameof(MainLabel), old, _mainLabel, (v, _) => _mainLabel = v,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Resets the label to the default hardware name.
        /// </summary>
        public void ResetMainLabel()
        {
            MainLabel = this.GetDefaultDiagramLabel();
        }

        private string GetDefaultDiagramLabel()
        {
            if (!SystemModelContent.IsRooted())
            {
                return string.Empty;
            }

            return LabelService.GetDefaultDiagramLabelValue(SystemModelContent);
        }

        /// <summary>Gets or sets the System Hardware's sublabel.</summary>
        /// <value>Returns the current System Hardware sublabel.</value>
        public string SubLabel
        {
            get
            {
                if (string.IsNullOrEmpty(_subLabel))
                {
                    _subLabel = GetDefaultSubLabel();
                }

                return _subLabel;
            }

            set
            {
                if (_subLabel != value)
                {
                    var old = _subLabel;
                    _subLabel = value;

                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SubLabel), old, _subLabel, (v, _) => _subLabel = v,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Resets the label to the default sublabel.
        /// </summary>
        public void ResetSubLabel()
        {
            SubLabel = GetDefaultSubLabel();
        }

        private string GetDefaultSubLabel()
        {
            if (!SystemModelContent.IsRooted())
            {
                return string.Empty;
            }

            return LabelService.GetDefaultSubLabelValue(SystemModelContent);
        }

        /// <summary>
        /// Sets diagram visibility based on parts view definition and available terminals.
        /// </summary>
        public void SetDiagramVisibility(SystemHardware hardware, PartsViewVerticalSize setting)
        {
            // Walks every nested hardware diagram of the given hardware and recurses into the
            // hardware inside each one. The setting is always the root's value, so a whole tree
            // shares one vertical size.
            foreach (var nestedDiagram in hardware.NestedDiagrams.OfType<SystemHardwareDiagram>())
            {
                // Port groups are never hidden by any setting, because cable wires must still be
                // routed to their terminals. Every non-default group from the port group up
                // through its ancestors is forced visible too.
                if (nestedDiagram.IsPortGroup)
                {
                    // Make sure the port terminals remain visible and the port groups visible
                    foreach (var isGroup in
                        nestedDiagram
                            .GetSelfAndAncestors()
                            .OfType<SystemHardwareDiagram>())
                    {
                        if (!isGroup.IsDefaultGroup)
                        {
                            isGroup.IsContentVisible = true;
                        }
                    }
                }
                else if (!nestedDiagram.IsSoftwareGroup && nestedDiagram.IsEmpty && setting != PartsViewVerticalSize.FullyExpanded)
                {
                    nestedDiagram.IsContentVisible = false;
                }
                else if (!nestedDiagram.IsDefaultGroup)
                {
                    // Default groups are left untouched by this branch; only named groups follow
                    // the setting. For example, Minimized hides a non-empty slot group, while
                    // FullyExpanded and EmptyHidden show it.
                    nestedDiagram.IsContentVisible = setting != PartsViewVerticalSize.Minimized;
                }

                // set visibility for all the hardware within this diagram to minimize the workload on the TSV side
                foreach (var childHardware in nestedDiagram.Components.OfType<SystemHardware>())
                {
                    // The visibility service may be absent, in which case the child's own
                    // visibility is left unchanged and only its nested diagrams are updated by the
                    // recursive call.
                    childHardware.SystemModelContent.QueryService<ISystemDiagramContentVisibilityService>()
                        .FirstOrDefault()
                        ?.SetContentVisibilityWithinDiagram(childHardware, nestedDiagram);
                    // call recursively for each hardware
                    SetDiagramVisibility(childHardware, setting);
                }
            }
        }

        /// <summary>
        /// Determines if the view state can be changed.
        /// </summary>
        public bool CanChangeVerticalSize()
        {
            // With the collapsed parts view off, this is always false.
            if (NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
            {
                foreach (var nestedDiagram in this.NestedDiagrams.OfType<SystemHardwareDiagram>())
                {
                    // One empty slot or any software group anywhere in the tree is enough to allow
                    // a size change, because those are what EmptyHidden and Minimized hide. The
                    // search stops at the first match.
                    if ((nestedDiagram.IsSlot && nestedDiagram.IsEmpty) || nestedDiagram.IsSoftwareGroup)
                    {
                        return true;
                    }

                    foreach (var softwareHardware in nestedDiagram.Components.OfType<SystemHardware>())
                    {
                        if (softwareHardware?.CanChangeVerticalSize() ?? false)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets or sets the parts view vertical size.
        /// </summary>
        public PartsViewVerticalSize PartsViewVerticalSize
        {
            get
            {
                // With the collapsed parts view off, every hardware reports FullyExpanded whatever
                // is stored in the model.
                if (NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
                {
                    return GetPartsViewVerticalSizeSymbolValue();
                }

                return PartsViewVerticalSize.FullyExpanded;
            }

            set
            {
                // Only root-level hardware (no enclosing hardware diagram) stores the size; on
                // nested hardware the setter does nothing, and the getter still reads the symbol,
                // falling back to FullyExpanded.
                if (NestLevel == 0 && SystemModelContent != null)
                {
                    // The symbol is written before visibility is recomputed, because
                    // SetDiagramVisibility recurses into child hardware with the value passed here
                    // rather than re-reading it.
                    SystemModelContent.SetValue(SystemHardwareSymbols.PartsViewVerticalSize, value);

                    // make sure the diagram visibility for the 'cable source' nodes are aligned with the parts view defintion
                    // so we can route the wires to/from them. This needs to be done once at the time when the system hardware is dropped
                    // on the system diagram.
                    SetDiagramVisibility(this, value);

                    // The nested diagrams may have been shown or hidden above, so the root bounds
                    // must be measured again.
                    LayoutManager?.OnBoundsChanged();
                }
            }
        }

        private PartsViewVerticalSize GetPartsViewVerticalSizeSymbolValue()
        {
            // Unrooted content has no stored symbol to read, so it falls back to FullyExpanded.
            if (SystemModelContent.IsRooted() && SystemModelContent.TryGetValue(SystemHardwareSymbols.PartsViewVerticalSize,
                out PartsViewVerticalSize val))
            {
                return val;
            }

            return PartsViewVerticalSize.FullyExpanded;
        }

        /// <summary>
        /// Called when the view facade changes and is useful for updating state and visibilities
        /// </summary>
        protected override void OnViewFacadeUpdated()
        {
            // Visibility is recomputed first so that the wired check that follows sees the final
            // IsContentVisible of each associated hardware.
            SetDiagramVisibility(this, PartsViewVerticalSize);
            MakeConnectorsVisibleIfWired();
        }

        private void MakeConnectorsVisibleIfWired()
        {
            foreach (MoveableTerminal cableTerminal in MyCableTerminals)
            {
                // A hidden hardware that still has a connected cable is shown again through the
                // model's ShowInDiagram value. Otherwise the cable would end at something
                // invisible.
                if (!cableTerminal.AssociatedSystemHardware.IsContentVisible && cableTerminal.Connected)
                {
                    cableTerminal.AssociatedSystemHardware.SystemModelContent.SetValue(
                        SystemDocumentSymbols.ShowInDiagram, true);
                }
            }
        }

        internal SystemHardwareDiagram PortsGroup =>
            NestedDiagrams.OfType<SystemHardwareDiagram>().FirstOrDefault(x => x.IsPortGroup);

        /// <summary>A value indicating whether or not this <see cref="T:NationalInstruments.SystemDiagram.SourceModel.SystemHardware" /> has resources with non-default group.</summary>
        public bool HasResourcesWithNonDefaultGroup
        {
            get
            {
                // Only root hardware that draws the root border can report this; nested hardware
                // always returns false.
                if (NestLevel == 0 && HasRootBorderTreatment)
                {
                    return this.Components.OfType<SystemHardwareDiagram>().Any(x => !x.IsSlot) &&
                           this.Components.OfType<SystemHardwareDiagram>().Any(x => !x.IsSlot && !x.IsDefaultGroup);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true if the system hardware is in Parts View and set to ShowEmptySlots
        /// </summary>
        public bool ShowEmptySlots => InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.FullyExpanded;

        /// <summary>
        /// Returns true if the system hardware is in Parts View and set to HideEmptySlots
        /// </summary>
        public bool HideEmptySlots => InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.EmptyHidden;

        /// <summary>
        /// Returns true if the system hardware is in Parts View and set to ShowWiredPortsOnly
        /// </summary>
        public bool ShowWiredPortsOnly => InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.Minimized;

        /// <summary>Determines whether wiring on this element is currently allowed.</summary>
        /// <returns>
        /// <see langword="true" /> if wiring is currently allowed; otherwise, <see langword="false" />.
        /// </returns>
        public override bool IsWiringAllowed => true;

        /// <summary>
        /// Returns true if the contents service is the accessory content service
        /// </summary>
        public bool IsAccessory =>
            SystemDocumentContentUtilities.GetSystemHardwareContentService(this) is
                SystemHardwareAccessoryDesignContentService;

        /// <summary>
        /// Returns true if the groups should be placed before the device or accessory resources, false if after (hidden when empty)
        /// </summary>
        public bool InherentResourcesTop =>
            SystemDocumentContentUtilities.GetSystemHardwareContentService(this).InherentResourcesTop;

        /// <summary>
        /// Returns true if the alias should be shown on the system hardware on the diagram
        /// </summary>
        private bool ShowAlias =>
            SystemDocumentContentUtilities.GetSystemHardwareContentService(this).ShowAlias;

        /// <summary>
        /// False when the content is unrooted, so unrooted hardware never blocks the leaf facade.
        /// </summary>
        private bool PreventPartsViewLeafFacade => SystemModelContent.IsRooted() &&
                                                   SystemModelContent.QueryService<ISystemHardwareFacadeService>()
                                                       .Any(s => s.PreventPartsViewLeafFacade);

        /// <summary>
        /// Returns true if the system hardware should show the add button in parts view
        /// </summary>
        public bool CanShowAddButton => InPartsView && this.PartsViewVerticalSize != PartsViewVerticalSize.Minimized;

        /// <summary>Determines whether wiring of the specified <see cref="T:NationalInstruments.SourceModel.Wire" /> is currently allowed.</summary>
        /// <param name="wire">There is only 1 wire that can be connected to at a time - the cable wire.</param>
        /// <returns><see langword="true" /> if all the terminals needed for the wire are not all currently allowed, i.e. one or more terminals are wired and not 1:n connections are not enabled; otherwise, <see langword="false" />.</returns>
        public override bool IsWiringAllowedForWire(Wire wire)
        {
            // Only cables should be attached to SystemHardware
            if (!(wire is CableWire cableWire))
            {
                throw new ArgumentException("Only Cables are allowed to connect to SystemHardware", nameof(wire));
            }

            // Calculate the existing terminals on the cable wire
            var connectedTerminals = cableWire.ConnectedWireableTerminals.Cast<MoveableTerminal>();

            // Wiring is allowed when at least one of this hardware's cable terminals is compatible
            // with the terminals the cable already reaches.
            return SystemDiagramWiringHelper.CalculateCompatibleTargetTerminals(connectedTerminals, MyCableTerminals).Any();
        }

        /// <summary>
        /// Finds or adds the diagram for the hardware's kind.
        /// </summary>
        private SystemHardwareGroupDiagram FindOrAddDiagramForKind(KindInfo kind)
        {
            // Kinds without a group service fall into the default group.
            var group = SystemHardwareConstants.DefaultSystemHardwareGroup;
            var groupService = kind.QueryService<SystemHardwareGroupService>().FirstOrDefault();
            if (groupService != null)
            {
                group = groupService.Group;
            }

            // At most one group diagram is created per group, so adding many items of the same
            // kind reuses a single diagram.
            var diagram = Components.OfType<SystemHardwareGroupDiagram>().FirstOrDefault(x => x.Group == group);
            if (diagram == null)
            {
                diagram = new SystemHardwareGroupDiagram(group);
                AddHardwareDiagram(diagram);

                // Add a cable terminal for the port group
                if (diagram.IsPortGroup)
                {
                    var terminal = new PlaceholderMoveableTerminal(this);
                    var targetObject = SystemHardwareUtilities.FindRootLevelHardware(this) ?? this;
                    targetObject.AddTerminal(terminal);
                }
            }

            return diagram;
        }

        /// <summary>Adds the specified component as a child of this element.</summary>
        /// <param name="child">The child element or diagram to add to this node.</param>
        /// <exception cref="T:System.ArgumentNullException">
        /// <paramref name="child" /> is <see langword="null" />.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="child" /> is not an <see cref="T:NationalInstruments.SourceModel.Element" /> or <see cref="T:NationalInstruments.SourceModel.Diagram" /> -or-
        /// <paramref name="child" /> denotes a slot with number less than or equal to existing slot.
        /// </exception>
        public override void AddChild(IViewElement child)
        {
            // Hardware diagrams bypass the base add so that they are ordered by weight.
            if (child is SystemHardwareDiagram diagram)
            {
                AddHardwareDiagram(diagram);
                return;
            }

            base.AddChild(child);
        }

        /// <summary>Adds a hardware diagram (a slot's) as a nested diagram of this hardware, ordered by weight (the chassis
        /// content services call it so: 405's diagrams are no view elements, so <see cref="AddChild(IViewElement)"/> can't take them).</summary>
        /// <param name="diagram">The hardware diagram.</param>
        public void AddChild(SystemHardwareDiagram diagram)
        {
            AddHardwareDiagram(diagram);
        }

        private void AddHardwareDiagram(SystemHardwareDiagram diagram)
        {
            // A leaf gains a nested diagram here, so it switches to the full parts view facade;
            // accessories keep their facade.
            if (IsPartsViewLeaf && !IsAccessory)
            {
                this.ViewFacade = SystemHardwareConstants.PartsViewFacade;
            }

            var diagrams = this.NestedDiagrams.OfType<SystemHardwareDiagram>();
            // The default insert position is after all existing hardware diagrams, unless an
            // earlier diagram has a greater weight. Equal weights keep insertion order, for
            // example a new weight 2 goes after an existing 2 and before a 3.
            var index = diagrams.Count();

            var diagramToInsertBefore = diagrams.FirstOrDefault(d => d.Weight > diagram.Weight);
            if (diagramToInsertBefore != null)
            {
                index = ListHelper.IndexOf(diagrams, diagramToInsertBefore);
            }

            // When inherent resources go on top, the default group is always inserted first,
            // ignoring its weight.
            if (diagram.IsDefaultGroup && InherentResourcesTop)
            {
                InsertComponentOfType<SystemHardwareDiagram>(0, diagram);
            }
            else
            {
                InsertComponentOfType<SystemHardwareDiagram>(index, diagram);
            }

            if (LayoutManager != null)
            {
                LayoutManager.OnBoundsChanged();
            }
        }

        /// <summary>Called after this element is added to the document.  This gives the element a chance to do work that is not possible during construction.</summary>
        /// <param name="systemModelContent">The system model content.</param>
        public void Initialize(ISystemModelContent systemModelContent)
        {
            // Unrooted content has no catalog or labels, so the facade, the width and the groups
            // are left untouched.
            if (!systemModelContent.IsRooted())
            {
                return;
            }

            ViewFacade = GetPartsViewFacade();
            Width = ViewFacade.InitialSize.Width;

            // Each adoptable catalog kind gets its group diagram up front, so groups exist before
            // any child is added. The catalog is looked up lazily, only when there is at least one
            // item, and items without metadata are skipped.
            if (systemModelContent.GetInternalsIfDefined() is IProcess parent && systemModelContent.CanAddChildProcess() &&
                parent.IsRooted())
            {
                ICatalog catalog = null;
                foreach (var adoptableProcessName in parent.ProcessFactory.AdoptableCatalogItems(parent))
                {
                    catalog ??= parent.FindCatalog();
                    var metadata = catalog.GetMetadata(adoptableProcessName);
                    if (metadata != null)
                    {
                        FindOrAddDiagramForKind(metadata.Kind);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the hardware's custom content: when its system model content declares custom content
        /// (<see cref="SystemHardwareSymbols.CustomContentCount"/> above 0), the group its
        /// <see cref="CustomSystemHardwareGroupService"/> gives replaces any group diagram of the same id; a group whose
        /// parsed contents don't number CustomContentCount gets as many "not available" rows instead.
        /// (Taken from the older copy, src/Restricted/SystemDiagram/SourceModel/SystemHardware.cs.)
        /// </summary>
        internal void RegenerateCustomContent()
        {
            if (SystemModelContent.IsRooted())
            {
                AddCustomDiagramContent(SystemModelContent);
            }
        }

        private void AddCustomDiagramContent(ISystemModelContent content)
        {
            var customContentCount = content == null ? 0 : content.GetValueOrProvidedSymbolDefault(SystemHardwareSymbols.CustomContentCount);
            if (customContentCount <= 0)
            {
                return;
            }
            var customGroup = content.QueryService<CustomSystemHardwareGroupService>().First().GetCustomGroup(content);
            if (customContentCount != customGroup.Contents.Count)
            {
                Log.ReportErrorInternal(0x26EF89DBu, "Number of custom content is not the same as the CustomContentCount symbol. These values are expected to be equal.");
                var defaultDiagram = AddOrReplaceCustomDiagram(customGroup.UniqueId, NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.SystemDiagramCommands_NotAvailable);
                for (var i = 0; i < customContentCount; i++)
                {
                    defaultDiagram.AddSystemDocumentContent(new LeafContent(string.Empty));
                }
            }
            else
            {
                var diagram = AddOrReplaceCustomDiagram(customGroup.UniqueId, customGroup.Header);
                foreach (var customContent in customGroup.Contents)
                {
                    diagram.AddSystemDocumentContent(new LeafContent(customContent.Name, customContent.IconPath));
                }
            }
        }

        private SystemHardwareGroupDiagram AddOrReplaceCustomDiagram(string groupUniqueId, string groupHeader)
        {
            var existingDiagram = Components.OfType<SystemHardwareGroupDiagram>().FirstOrDefault(x => x.Group.UniqueId == groupUniqueId);
            if (existingDiagram != null)
            {
                RemoveSystemDocumentContent(existingDiagram);
            }
            var group = SystemHardwareGroupProvider.CreateOrRetrieveSystemHardwareGroup(groupUniqueId, groupHeader);
            var diagram = new SystemHardwareGroupDiagram(group);
            AddHardwareDiagram(diagram);
            return diagram;
        }

        internal override SystemDiagramFacade GetPartsViewFacade()
        {
            if (PreventPartsViewLeafFacade)
            {
                return SystemHardwareConstants.PartsViewFacade;
            }

            return base.GetPartsViewFacade();
        }

        /// <summary>Gets the nest level for this element.</summary>
        /// <returns>The number of ancestors this element has.</returns>
        public int NestLevel => GetAncestors().OfType<SystemHardwareDiagram>().Count();

        /// <summary>Gets the height required to draw this node and all its nested components, including the additional height.</summary>
        public float ItemHeight
        {
            get
            {
                // Hidden hardware takes no vertical space in layout.
                if (!IsContentVisible)
                {
                    return 0;
                }

                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).ItemHeight;
            }
        }

        public float BottomSpacing
        {
            get
            {
                if (!IsContentVisible)
                {
                    return 0;
                }

                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).BottomSpacing;
            }
        }

        public override SMThickness OuterBorderThickness => new SMThickness(0, 0, 0, 0);

        public override SMSize MinimumSize
        {
            get
            {
                // Row views impose no minimum size, and the remaining branches are tried in order.
                if (InRowView)
                {
                    return new SMSize(0, 0);
                }
                if (!InPartsView)
                {
                    // Device frame or description frame
                    return new SMSize(64, 64);
                }

                if (!IsOnRootDiagram)
                {
                    // Slot inside of a device or group
                    return new SMSize(10, 10);
                }

                return IsPartsViewLeaf ? new SMSize(60, 10) : new SMSize(230, 10);
            }
        }

        private bool IsOnRootDiagram => Owner is RootDiagram;

        public bool HasRootBorderTreatment =>
            SystemDocumentContentUtilities.GetSystemHardwareContentService(this).RootBorderTreatment;

        internal static String ParseCompleteFixupName = "SystemHardwareParseCompleteFixupName";

        /// <summary>
        /// Initializes the specified information.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // The order constraints make this fixup run after the envoy facade fixup and before
            // the system diagram fixup, because it changes visibility and facade state that the
            // later fixup depends on.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this,
                    (element, services) => ParseCompleteFixup(this, info), ParseCompleteFixupName);
                info.FixupRegistrar.AddParseCompleteFixupOrder("EnvoyFacadeManagerParseCompleteFixup",
                    SystemHardware.ParseCompleteFixupName);
                info.FixupRegistrar.AddParseCompleteFixupOrder(SystemHardware.ParseCompleteFixupName,
                    "systemDiagramParseCompleteFixup");
            }
        }

        private static void ParseCompleteFixup(SystemHardware hardware, IElementCreateInfo info)
        {
            // Needed for fixing up existing projects after changing the expanded default from true to false
            foreach (var hardwareDiagram in hardware.NestedDiagrams.OfType<SystemHardwareDiagram>())
            {
                // Diagrams loaded from older documents may be collapsed; all of them are forced
                // expanded.
                if (!hardwareDiagram.Expanded)
                {
                    hardwareDiagram.Expanded = true;
                }

                // Content of an unknown kind keeps its nested diagrams hidden.
                if (hardware.IsUnknownContent)
                {
                    hardwareDiagram.IsContentVisible = false;
                }
            }

            if (hardware.SystemModelContent == null)
            {
                // This must have been a missing models. 
                LoadContext.RecordCatalogItemDefinitionIsChanged(info);
                return;
            }

            // If the last cached custom icon path differs from the current custom icon, update the cached property value then update the model.
            var systemModelFacade = hardware.SystemModelContent.FindSystemModelFacade();
            var relativeImagePath =
                ImagePersistenceManager.FixMergeScriptImagePath(hardware, SystemHardwareSymbols.CustomIconPath);
            // The facade is written only when the path differs, which avoids an unneeded model
            // change during load.
            SetCustomIconPathIfNotEqualToCurrentValue(hardware.SystemModelContent, systemModelFacade,
                relativeImagePath);

            if (NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled)
            {
                // Only root diagram hardware with a stored non-default size needs visibility
                // applied here; FullyExpanded needs no change, and nested hardware is covered by
                // its root's recursion.
                if (hardware.IsOnRootDiagram &&
                    hardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded) // PartsViewVerticalSize setter by default will handle visibility
                {
                    hardware.SetDiagramVisibility(hardware, hardware.PartsViewVerticalSize);
                }
            }
            else
            {
                // With the feature off, a stored non-default size is reset to FullyExpanded
                // through the setter. That setter also only acts on root hardware.
                if (hardware.GetPartsViewVerticalSizeSymbolValue() !=
                    PartsViewVerticalSize.FullyExpanded) // PartsViewVerticalSize setter by default will handle visibility
                {
                    hardware.PartsViewVerticalSize = NationalInstruments.SystemDiagram.SourceModel.PartsViewVerticalSize.FullyExpanded;
                }
            }
        }

        private static void SetCustomIconPathIfNotEqualToCurrentValue(ISystemModelContent content, IFacade facade, string relativeImagePath)
        {
            var oldRelativeImagePath = content.GetValueOrProvidedSymbolDefault(SystemHardwareSymbols.CustomIconPath);
            // The comparison is by string value, so an identical path is not written again.
            if (oldRelativeImagePath != relativeImagePath)
            {
                facade.SetValue(content, SystemHardwareSymbols.CustomIconPath, relativeImagePath);
            }
        }

        /// <summary>
        /// Returns true if the system model content for this system hardware is still unknown.
        /// </summary>
        public bool IsUnknownContent => SystemModelContent != null &&
                                        UnknownSystemModelContent.IsUnknown(SystemModelContent);

        /// <summary>Gets the XML element name.</summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramDefinition.SystemDiagramXmlNamespace);

        /// <summary>
        /// Creates a <see cref="SystemHardware" /> element when parsing a SystemXml file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, SystemDiagramDefinition.SystemDiagramXmlNamespace)]
        public static SystemHardware Create(IElementCreateInfo elementCreateInfo)
        {
            var cloneHardware = new SystemHardware();
            cloneHardware.Initialize(elementCreateInfo);
            return cloneHardware;
        }

        /// <summary>
        /// Adds the system document content.
        /// </summary>
        public void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            if (content is SystemHardwareDiagram)
            {
                var diagram = content as SystemHardwareDiagram;
                AddHardwareDiagram(diagram);
                return;
            }

            if (content is SystemHardware)
            {
                var child = content as SystemHardware;
                // Child hardware is routed into the group diagram for its kind, and that diagram
                // is created if needed.
                var diagram = FindOrAddDiagramForKind(content.SystemModelContent.Kind);
                if (diagram != null)
                {
                    var rootHardware = SystemHardwareUtilities.FindRootLevelHardware(diagram);
                    // The first child added to an empty software group makes the group visible,
                    // unless the root is Minimized or not in the parts view.
                    if (diagram.IsSoftwareGroup && !diagram.Components.Any() && rootHardware != null && rootHardware.InPartsView && rootHardware.PartsViewVerticalSize != PartsViewVerticalSize.Minimized)
                    {
                        diagram.IsContentVisible = true;
                    }

                    diagram.AddSystemDocumentContent(child);

                    return;
                }
            }

            else if (content is MoveableTerminal)
            {

                var terminal = (MoveableTerminal)content;
                // An existing association is kept; only an unassociated terminal is bound to this
                // hardware.
                if (terminal.AssociatedSystemHardware == null)
                {
                    terminal.AssociatedSystemHardware = this;
                }

                // Terminals always live on the root-level hardware. Without a root, the terminal
                // is not added anywhere.
                var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(this);
                if (rootLevelHardware != null)
                {
                    rootLevelHardware.AddTerminal(terminal);
                    terminal.EnsureView(EnsureViewHints.All);
                }
            }
        }

        /// <summary>
        /// Removes the system document content.
        /// </summary>
        public void RemoveSystemDocumentContent(ISystemDocumentContent content)
        {
            if (content is NationalInstruments.SourceModel.Node)
            {
                var diagram = ((Connectable)(Element)content).OwningDiagram;
                diagram.RemoveNode((NationalInstruments.SourceModel.Node)(Element)content);

                if (diagram is SystemHardwareGroupDiagram)
                {
                    // Check to make sure if it is group diagram, it is a software group diagram.
                    // If it is the software group diagram, and it is now empty (above condition), then set IsContentVisible to false because we can.
                    var groupDiagram = diagram as SystemHardwareGroupDiagram;
                    var rootHardware = SystemHardwareUtilities.FindRootLevelHardware(groupDiagram);
                    // Removing the last child of a software group hides the group unless the root
                    // is FullyExpanded. This mirrors the show rule in AddSystemDocumentContent.
                    if (groupDiagram.IsSoftwareGroup && !groupDiagram.Components.Any() && rootHardware != null && rootHardware.InPartsView && rootHardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded)
                    {
                        groupDiagram.IsContentVisible = false;
                    }
                }
            }
            else if (content is MoveableTerminal)
            {
                var terminal = (MoveableTerminal)content;
                ((Wireable)(Element)terminal.Owner).RemoveWireableTerminal(terminal);
            }
            else
            {
                base.RemoveComponent((Element)content);
            }
        }

        /// <summary>
        /// Removes the system model content.
        /// </summary>
        public void RemoveSystemModelContent(ISystemModelContent content)
        {
            foreach (var nestedComponent in this.Components)
            {
                if (nestedComponent is ISystemDiagramContent && (nestedComponent as ISystemDiagramContent).SystemModelContent == content)
                {
                    RemoveComponent(nestedComponent);
                    // Only the first component matching the content is removed. Stopping here also
                    // avoids changing Components while it is being enumerated.
                    break;
                }
            }
        } 

        /// <summary>
        /// Called when a child process is added to the SystemModelContent of this hardware.
        /// </summary>
        public void OnChildProcessAdded(IProcess childProcess)
        {
        }

        /// <summary>
        /// Called when a system model content is moved.
        /// </summary>
        public void OnSystemModelContentMoved(ISystemDocumentContent content,
            ISystemDocumentContentContainer oldContainer, ISystemDocumentContentContainer newContainer)
        {
            var systemModelContent = content.SystemModelContent;
            // Only rooted module content updates visibility. The property change notices below are
            // raised for every move.
            if (systemModelContent.IsRooted() && systemModelContent.IsKind<ModuleKind>())
            {
                IsContentVisible = !SystemDocumentContentUtilities.IsHidden(systemModelContent);

                var hardware = content as SystemHardware;
                if (hardware != null)
                {
                    var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(hardware);
                    // The moved hardware takes the vertical size of its new root, or FullyExpanded
                    // when it has none.
                    hardware.SetDiagramVisibility(hardware, rootLevelHardware?.PartsViewVerticalSize ?? PartsViewVerticalSize.FullyExpanded);
                    hardware.LayoutManager?.OnBoundsChanged();
                }
            }

            this.TransactionRecruiter.EnlistPropertyChanged(this, "ShowDropShadow");
            foreach (var nestedDiagram in NestedDiagrams)
            {
                this.TransactionRecruiter.EnlistPropertyChanged(nestedDiagram, "DocumentContentMoved");
            }
        }

        /// <summary>
        /// Customize parse behavior for multiple different container types.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);
            if (component is SystemHardwareDiagram childHardwareDiagram)
            {
                // Connect the terminals
                foreach (var cableTerminal in childHardwareDiagram.Components.OfType<SystemHardware>().SelectMany(hardware => hardware.Components).OfType<MoveableTerminal>().ToList())
                {
                    var nearestParent = SystemHardwareUtilities.FindRootLevelHardware(this) ?? this;
                    nearestParent.AddComponent(cableTerminal);
                }
            }
        }

        /// <summary>
        /// Delegate function to be used by node diagram when generating this node's components.
        /// </summary>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            if (options.GenerationReason == GenerationReason.MergeScript)
            {
                // Ensure the node thermometer displayed for hardware that is a container.
                // Note that the order here is important for the computation of the tree layout.

                // Connectors already contain their own terminals, so we don't want to add placeholder terminals for them.
                if (SystemModelContent.IsKind<ConnectorKind>())
                {
                    // Connectors already own real cable terminals. Other hardware contributes only
                    // the placeholder terminals associated with itself.
                    return base.ComponentsForGenerate(options).Concat(MyCableTerminals);
                }

                return base.ComponentsForGenerate(options).Concat(MyPlaceholderMoveableTerminals);
            }

            return Components;
        }

        /// <summary>
        /// Ensure that this hardware adopts its envoy or reverts it to the default device envoy.
        /// This is needed for rooted hardware so we can get proper default powerups etc on new parametrization overrides
        /// </summary>
        /// <param name="hints">The hints for ensure view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            // The visibility service is optional; with none registered, visibility is left as it
            // is.
            SystemModelContent.QueryService<ISystemDiagramContentVisibilityService>()
                .FirstOrDefault()
                ?.SetContentVisibilityOnEnsureView(this);

            // We need to call this so moveable terminals get their cabling terminal children EnsureView'ed
            foreach (var terminal in Terminals.OfType<MoveableTerminal>())
            {
                terminal.EnsureView(EnsureViewHints.All);
            }

            // If changes like move or resizing are causing us to recompute our data, we need to layout again
            if (hints == EnsureViewHints.All)
            {
                LayoutManager?.OnBoundsChanged();
            }
        }

        public override NestedDiagramLayout NestedDiagramLayout => NestedDiagramLayout.Stacked;

        // The hardware is the view parent of its moveable terminals (MoveableTerminalCanvasViewModel shows them on it):
        // its children are those terminals in component order; Bounds and RemoveChild are the structure's.

        /// <inheritdoc />
        IEnumerable<IViewElement> IViewElementParent.Children => Terminals.OfType<MoveableTerminal>();

        /// <inheritdoc />
        void IViewElementParent.MoveChild(int newIndex, IViewElement child) => ComponentsForModify.MoveTyped(newIndex, (MoveableTerminal)child);

        /// <inheritdoc />
        void IViewElementParent.InsertChild(int index, IViewElement child) => ComponentsForModify.InsertTyped(index, (MoveableTerminal)child);

        // A wire ended on the hardware itself (the system diagram's wiring tool, on its icon) ends on the first of the
        // hardware's free cable terminals the wire can join, its hotspot moved to the point; with none, the wire keeps a
        // loose end at the point, as on the diagram.

        /// <inheritdoc />
        public WireJoint PreviewEndWiring(WiringContext wiringContext, WireRouteHint userHint, DiagramPoint p) =>
            GetWiringEnd(wiringContext, p).PreviewEndWiring(wiringContext, userHint, p);

        /// <inheritdoc />
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint, DiagramPoint p) =>
            GetWiringEnd(context, p).EndWiring(context, userHint, p);

        /// <inheritdoc />
        public WiringResult EndWiring(WiringContext context, WireRouteHint userHint) =>
            (SystemDiagramWiringHelper.GetCompatibleTerminals(this, context).FirstOrDefault() as IWiringEnd)?.EndWiring(context, userHint) ?? WiringResult.Empty;

        private IWiringEnd GetWiringEnd(WiringContext context, DiagramPoint p) =>
            (IWiringEnd)SystemDiagramWiringHelper.GetCompatibleTerminals(this, context).FirstOrDefault() ?? p.Diagram;

        /// <summary>
        /// Gets the cable terminals for self.
        /// </summary>
        public IEnumerable<MoveableTerminal> MyCableTerminals =>
            SystemHardwareUtilities.FindRootLevelHardware(this)?.Terminals.OfType<MoveableTerminal>()
                .Where(IsAssociatedTerminal) ?? Enumerable.Empty<MoveableTerminal>();

        /// <summary>
        /// This includes terminals of any descendant hardware, because this hardware is an ancestor
        /// of that hardware.
        /// </summary>
        private bool IsAssociatedTerminal(MoveableTerminal terminal) =>
            terminal.AssociatedSystemHardware != null &&
            (terminal.AssociatedSystemHardware == this || IsAncestorOf(terminal.AssociatedSystemHardware));

        private IEnumerable<PlaceholderMoveableTerminal> MyPlaceholderMoveableTerminals =>
            SystemHardwareUtilities.FindRootLevelHardware(this)?.Terminals.OfType<PlaceholderMoveableTerminal>()
                .Where(x => x.AssociatedSystemHardware == this) ?? Enumerable.Empty<PlaceholderMoveableTerminal>();

        /// <summary>
        /// Creates a cabling terminal for a port under this node.
        /// </summary>
        /// <param name="terminalsAssociatedSystemHardware">The device or accessory that is associated with the terminal.</param>
        /// <param name="terminalsSystemModelContent">The port that the terminal will represent.</param>
        /// <returns>A newly created <see cref="MoveableCablingTerminal"/>.</returns>
        public MoveableCablingTerminal CreateCablingTerminalFor(SystemHardware terminalsAssociatedSystemHardware, IPort terminalsSystemModelContent)
        {
            var terminal = MoveableCablingTerminal.CreateSystemDiagramMovableCablingTerminal(terminalsSystemModelContent);
            terminal.AssociatedSystemHardware = terminalsAssociatedSystemHardware;
            AddTerminal(terminal);
            terminal.EnsureView(EnsureViewHints.All);
            return terminal;
        }

        public void UnwireConnectedTerminals()
        {
            // The null fallback never applies, because MyCableTerminals already returns an empty
            // sequence when there is no root.
            foreach (var terminal in MyCableTerminals ?? Enumerable.Empty<MoveableCablingTerminal>())
            {
                terminal.ConnectedTerminal = null;
            }
        }

        /// <summary>
        /// True when the view facade is set to the Parts View or Parts View Leaf
        /// </summary>
        public bool InPartsView => ViewFacade == SystemHardwareConstants.PartsViewFacade || IsPartsViewLeaf;

        private bool IsPartsViewLeaf => ViewFacade == SystemHardwareConstants.PartsViewLeafFacade;

        /// <summary>
        /// True when the view facade is set to the Row View or Row port View
        /// </summary>
        private bool InRowView => ViewFacade == SystemHardwareConstants.RowViewFacade ||
                                  ViewFacade == SystemHardwareConstants.RowPortViewFacade;

        /// <summary>
        /// Queries for a service.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            // Searchability follows ShowAlias. When no searchable service exists, a default one is
            // created on every query.
            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                searchable.Searchable = ShowAlias;
                if (searchable.Searchable)
                {
                    SystemModelSearchableConfigurator.Configure(searchable, SystemModelContent);
                }
                return new QueryResult<T>(searchable as T);
            }
            return base.QueryService<T>();
        }

        public override MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            if (ImagePersistenceManager.AddFullImagePathToMergeScript(SystemModelContent,
                    SystemHardwareSymbols.CustomIconPath, api) == MergeScriptAddResult.Handled)
            {
                return MergeScriptAddResult.Handled;
            }

            return base.AddElementToMergeScript(elementToAdd, api);
        }

        /// <summary>
        /// Creates a layoutable for this instance
        /// </summary>
        public ILayoutable Create(LayoutPolicy policy)
        {
            // Content without a model parent uses the root layoutable; this includes null content.
            return SystemModelContent?.Parent != null
                ? new SystemHardwareLayoutable(this, policy)
                : new SystemHardwareRootLayoutable(this, policy);
        }

        /// <summary>
        /// MainLabel property symbol.
        /// </summary>
        public static readonly PropertySymbol MainLabelPropertySymbol = Element.ExposeStaticProperty<SystemHardware>(nameof(SystemHardware.MainLabel),
            obj => obj.MainLabel ?? string.Empty,
            (obj, value) => obj.MainLabel = (string)value,
            PropertySerializers.StringSerializer, defaultValue: String.Empty);

        /// <summary> /// SubLabel property symbol.  /// </summary>
        public static readonly PropertySymbol SubLabelPropertySymbol = Element.ExposeStaticProperty<SystemHardware>(nameof(SystemHardware.SubLabel),
           obj => obj.SubLabel ?? string.Empty,
           (obj, value) => obj.SubLabel = (string)value,
           PropertySerializers.StringSerializer, defaultValue: String.Empty);

        /// <summary>
        /// This appropriately reflects SystemHardwareSymbols.OverridingModelDefinitionTypePropertySymbol throughout SystemHardware
        /// </summary>
        public static readonly PropertySymbol OverridingModelDefinitionTypePropertySymbol = Element.ExposeStaticProperty(
            Envoy.OverridingModelDefinitionTypePropertySymbol.Name,
            (SystemHardware x) => string.Empty,
            (x, y) => { },
            PropertySerializers.NullSerializer,
            null, PropertySymbolAttributes.UserInternal);

        /// <summary>
        /// This appropriately reflects SystemHardwareSymbols.ModelDefinitionTypePropertySymbol throughout SystemHardware
        /// </summary>
        public static readonly PropertySymbol ModelDefinitionTypePropertySymbol = Element.ExposeStaticProperty(
            Envoy.ModelDefinitionTypePropertySymbol.Name,
             (SystemHardware x) => string.Empty,
            (x, y) => { },
            PropertySerializers.NullSerializer,
            null, PropertySymbolAttributes.UserInternal);

        /// <summary>
        /// This appropriately reflects SystemHardwareSymbols.ProjectDataItemIdentifier throughout SystemHardware
        /// </summary>
        public static readonly PropertySymbol ProjectDataItemIdentifier = Element.ExposeStaticProperty(
            "ProjectDataItemIdentifier",
            (SystemHardware x) => string.Empty, (x, y) => { },
            PropertySerializers.NullSerializer,
            null, PropertySymbolAttributes.UserInternal);

        /// <summary>
        /// Gets the identifier for the Cabling Terminals property symbol
        /// </summary>
        public static readonly PropertySymbol CablingTerminalsIdentifier = Element.ExposeStaticProperty("Terminals",
            (SystemHardware element) => element.NodeTerminals,
            (element, value) => { },
            PropertySerializers.NodeTerminalsWhereTerminalsUseContentId, Enumerable.Empty<WireableTerminal>(), PropertySymbolAttributes.UserInternal);
    }
}

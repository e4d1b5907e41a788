using NationalInstruments.Core;
using NationalInstruments.DependencyAnalysis.Deployment.Deploy;
using NationalInstruments.DependencyAnalysis.Rendering;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel.Proxies;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Rendering;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel.Compiler;
using NationalInstruments.SystemDiagram.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Systems hardware part.
    /// </summary>
    internal class SystemHardware : SystemDiagramStructure, ISystemDiagramContentContainer, ISystemDocumentContentContainer, ILayoutableFactory
    {
        #region Member Data

        private const string ElementName = "SystemHardware";

        /// <summary>
        /// Default width of the System Hardware.
        /// </summary>
        private const float DefaultWidth = 315f;

        private string _mainLabel;
        private string _subLabel;
        #endregion // Member Data

        /// <summary>
        /// Creates a new <see cref="SystemHardware"/> and initializes it using the supplied system
        /// model content.
        /// </summary>
        /// <param name="systemModelContent">The system model content.</param>
        /// <returns>A new initialized <see cref="SystemHardware"/>.</returns>
        public static SystemHardware CreateSystemHardware(ISystemModelContent systemModelContent)
        {
            SystemHardware hardware = new SystemHardware(systemModelContent);
            hardware.Init(systemModelContent);
            return hardware;
        }

        /// <summary>
        /// Constructor for <see cref="SystemHardware"/>
        /// </summary>
        public SystemHardware()
        {
        }

        /// <summary>
        /// Constructor for <see cref="SystemHardware"/>. It uses the supplied
        /// system model content.
        /// </summary>
        /// <param name="systemModelContent">The system model content.</param>
        public SystemHardware(ISystemModelContent systemModelContent)
            : base(systemModelContent)
        {
            AutoGrow = false;
        }

        #region MainLabel
        /// <summary>
        /// Gets and sets the mainLabel. It is used by the label control.
        /// </summary>
        public string MainLabel
        {
            get
            {
                // An empty label is treated as unset and replaced by the default on read.
                // Assigning an empty string therefore shows the default again.
                if (string.IsNullOrEmpty(_mainLabel))
                {
                    // The getter caches the default in the field without enlisting a transaction,
                    // so this fill-in is not recorded for undo.
                    _mainLabel = GetDefaultMainLabel();
                }
                return _mainLabel;
            }
            set
            {
                if (_mainLabel == value)
                {
                    return;
                }

                string oldValue = _mainLabel;
                _mainLabel = value;

                // The value is enlisted after it is assigned. Undo and redo go through the lambda,
                // which writes the field directly and skips the equality check and the enlistment.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(MainLabel), oldValue, _mainLabel, (val, reason) => _mainLabel = val, TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Resets the value of MainLabel to the default value.
        /// </summary>
        public void ResetMainLabel()
        {
            MainLabel = GetDefaultMainLabel();
        }

        private string GetDefaultMainLabel()
        {
            // Proxy content that isn't rooted has no label service context, so the default is
            // empty. The getter then tries again on every read until the content is rooted.
            if (!SystemModelContent.IsRooted())
            {
                return string.Empty;
            }

            return LabelService.GetDefaultMainLabelValue(SystemModelContent);
        }
        #endregion // MainLabel.

        #region SubLabel.
        /// <summary>
        /// Gets and sets the SubLabel. It is used by the label control.
        /// </summary>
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
                if (_subLabel == value)
                {
                    return;
                }

                string oldValue = _subLabel;
                _subLabel = value;

                // Works like MainLabel: the field is assigned first, and undo restores it through
                // the lambda without enlisting again.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(SubLabel), oldValue, _subLabel, (val, reason) => _subLabel = val, TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Resets the value of SubLabel to the default value.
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
        #endregion // SubLabel

        /// <summary>
        /// Sets the visibility of all diagram children recursively.
        /// </summary>
        /// <param name="hardware">SystemHardware to set the diagram visibility on.</param>
        /// <param name="setting">PartsViewVerticalSize setting to use.</param>
        public void SetDiagramVisibility(SystemHardware hardware, PartsViewVerticalSize setting)
        {
            // First call SetContentVisibilityWithinDiagram for the NestedDiagram.
            foreach (var diagram in hardware.NestedDiagrams.OfType<SystemHardwareDiagram>())
            {
                // Ports Group should always be visible. If one of its components
                // is hidden by its visibility service cascade everything back so
                // that we are visible.
                if (diagram.IsPortGroup)
                {
                    // This walks from the ports group up through every enclosing hardware diagram
                    // and forces each one visible, so a ports group nested in a hidden slot still
                    // shows. The default group is skipped here and is never hidden by this method.
                    foreach (SystemHardwareDiagram ansestor in diagram.GetSelfAndAncestors().OfType<SystemHardwareDiagram>())
                    {
                        if (!ansestor.IsDefaultGroup)
                        {
                            ansestor.IsContentVisible = true;
                        }
                    }
                }
                // Hide empty slots unless we are in fully expanded.
                else if (!diagram.IsSoftwareGroup && diagram.IsEmpty && setting != PartsViewVerticalSize.FullyExpanded)
                {
                    diagram.IsContentVisible = false;
                }
                // Hardware group should be hidden if SetContentVisibilityOfDiagram says so.
                else if (!diagram.IsDefaultGroup)
                {
                    // Any non-default, non-port diagram is hidden only when Minimized. Under
                    // FullyExpanded, and for non-empty diagrams under EmptyHidden, it is shown.
                    diagram.IsContentVisible = setting != PartsViewVerticalSize.Minimized;
                }
                // The recursion passes the same setting down, so nested hardware follows the
                // root's vertical size rather than reading its own.
                foreach (SystemHardware childHardware in diagram.Components.OfType<SystemHardware>())
                {
                    // The child's own visibility service runs before recursing, so the recursive
                    // pass below can still override it, for example by re-showing a ports group.
                    childHardware.SystemModelContent.QueryService<ISystemDiagramContentVisibilityService>().FirstOrDefault()?.SetContentVisibilityWithinDiagram(childHardware, diagram);
                    SetDiagramVisibility(childHardware, setting);
                }
            }
        }

        /// <summary>
        /// Calculates whether the current SystemHardware is capable of changing it's vertical size.
        /// </summary>
        /// <returns>True if the current SystemHardware can change it's vertical size otherwise false.</returns>
        public bool CanChangeVerticalSize()
        {
            foreach (var diagram in NestedDiagrams.OfType<SystemHardwareDiagram>())
            {
                // If we find any slot groups that are empty, we can adjust the vertical size.
                if ((diagram.IsSlot && diagram.IsEmpty) || diagram.IsSoftwareGroup)
                {
                    return true;
                }
                foreach (SystemHardware childHardware in diagram.Components.OfType<SystemHardware>())
                {
                    if (childHardware?.CanChangeVerticalSize() == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// <p>Gets and sets PartsViewState.</p>
        /// </summary>
        public PartsViewVerticalSize PartsViewVerticalSize
        {
            get
            {
                if (SystemModelContent.IsRooted()
                    && SystemModelContent.TryGetValue(SystemHardwareSymbols.PartsViewVerticalSize,
                            out PartsViewVerticalSize result))
                {
                    return result;
                }
                // FullyExpanded is the fallback when the content is not rooted or has no stored
                // value, and it hides nothing.
                return PartsViewVerticalSize.FullyExpanded;
            }
            set
            {
                // The size is stored and applied only for root-level hardware. On nested hardware
                // the setter does nothing, and the getter reads that hardware's own symbol,
                // falling back to FullyExpanded.
                if (NestLevel == 0 && SystemModelContent != null)
                {
                    SystemModelContent.SetValue(
                        SystemHardwareSymbols.PartsViewVerticalSize,
                        value);
                    // The value is written before visibility is applied because
                    // SetDiagramVisibility and the dependent getters read the setting again
                    // through this property.
                    SetDiagramVisibility(this, value);
                    LayoutManager?.OnBoundsChanged();
                }
            }
        }

        /// <summary>
        /// Updates the diagram visibility after the view facade changed.
        /// </summary>
        protected override void OnViewFacadeUpdated()
        {
            SetDiagramVisibility(this, PartsViewVerticalSize);
            // This runs after visibility is applied so that it can undo hiding for wired devices.
            MakeConnectorsVisibleIfWired();
        }

        private void MakeConnectorsVisibleIfWired()
        {
            foreach (MoveableTerminal terminal in MyCableTerminals)
            {
                // A hidden device that still has a connected cable would leave its wire pointing
                // at nothing visible. Setting ShowInDiagram brings the device back even if the
                // size setting just hid it.
                if (!terminal.AssociatedSystemHardware.IsContentVisible && terminal.Connected)
                {
                    terminal.AssociatedSystemHardware.SystemModelContent.SetValue(SystemDocumentSymbols.ShowInDiagram, true);
                }
            }
        }

        /// <summary>
        /// Gets the ports group diagram of this hardware, if any.
        /// </summary>
        internal SystemHardwareDiagram PortsGroup
        {
            get
            {
                return NestedDiagrams.OfType<SystemHardwareDiagram>().FirstOrDefault(x => x.IsPortGroup);
            }
        }

        /// <summary>
        /// Gets whether the root level hardware has resources which are not in slots and not in the default group.
        /// </summary>
        public bool HasResourcesWithNonDefaultGroup
        {
            get
            {
                // Only root hardware with root border treatment can report true. Nested hardware
                // always returns false.
                if (NestLevel == 0 && HasRootBorderTreatment)
                {
                    // The first check requires at least one diagram that isn't a slot. The second
                    // then asks whether any such diagram is also outside the default group.
                    if (Components.OfType<SystemHardwareDiagram>().Any(x => !x.IsSlot))
                    {
                        return Components.OfType<SystemHardwareDiagram>().Any(x => !x.IsSlot && !x.IsDefaultGroup);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the parts view empty hardware should be shown.
        /// </summary>
        public bool ShowEmptySlots
        {
            get
            {
                return InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.FullyExpanded;
            }
        }

        /// <summary>
        /// Gets whether the parts view empty hardware should be hidden.
        /// </summary>
        public bool HideEmptySlots
        {
            get
            {
                return InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.EmptyHidden;
            }
        }

        /// <summary>
        /// Gets whether only wired parts view hardware should be shown.
        /// </summary>
        public bool ShowWiredPortsOnly
        {
            get
            {
                return InPartsView && this.PartsViewVerticalSize == PartsViewVerticalSize.Minimized;
            }
        }

        /// <summary>
        /// Gets whether wiring is allowed for this element.
        /// </summary>
        public override bool IsWiringAllowed
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets whether the underlying hardware is an accessory.
        /// </summary>
        public bool IsAccessory
        {
            get
            {
                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this) is SystemHardwareAccessoryContentService;
            }
        }

        /// <summary>
        /// Gets the value of the InherentResourcesTop property
        /// from the content service of the underlying hardware.
        /// </summary>
        public bool InherentResourcesTop
        {
            get
            {
                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).InherentResourcesTop;
            }
        }

        /// <summary>
        /// Gets the value of the ShowAlias property
        /// from the content service of the underlying hardware.
        /// </summary>
        private bool ShowAlias
        {
            get
            {
                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).ShowAlias;
            }
        }

        /// <summary>
        /// Gets whether the add button should be shown for the hardware.
        /// </summary>
        public bool CanShowAddButton
        {
            get
            {
                return InPartsView && !(PartsViewVerticalSize == PartsViewVerticalSize.Minimized);
            }
        }

        /// <inheritdoc />
        public override bool IsWiringAllowedForWire(Wire wire)
        {
            // Only cable wires can connect to hardware. Any other wire type throws instead of
            // returning false.
            if (!(wire is CableWire cableWire))
            {
                throw new System.ArgumentException("Only Cables are allowed to connect to SystemHardware", nameof(wire));
            }
            IEnumerable<MoveableTerminal> otherAvailableTerminals = cableWire.ConnectedWireableTerminals.Cast<MoveableTerminal>();

            // Wiring is allowed when at least one of the cable's connected terminals matches at
            // least one cable terminal on this hardware or its descendants.
            return SystemDiagramWiringHelper.CalculateCompatibleTargetTerminals(otherAvailableTerminals, MyCableTerminals).Any();
        }

        private SystemHardwareGroupDiagram FindOrAddDiagramForKind(KindInfo kind)
        {
            // Null here means "no group". AddSystemDocumentContent checks for null and drops the
            // child hardware without placing it anywhere.
            if (kind.IsKind<SharedResourceCollections.SystemModel.SharedResourceKind>())
            {
                // shared resources never show on system hardware because the device can never
                // actively use them
                return null;
            }

            // Kinds without an ISystemHardwareGroupService fall into the default group.
            var group = SystemHardwareConstants.DefaultSystemHardwareGroup;
            ISystemHardwareGroupService service = kind.QueryService<ISystemHardwareGroupService>().FirstOrDefault();
            if (service != null)
            {
                group = service.Group;
            }

            // Groups are matched by the group object itself, so each distinct group is created
            // only once per hardware. Later children of the same kind reuse the existing diagram.
            SystemHardwareGroupDiagram diagram = Components.OfType<SystemHardwareGroupDiagram>().FirstOrDefault(x => x.Group == group);
            if (diagram == null)
            {
                diagram = new SystemHardwareGroupDiagram(group);
                AddHardwareDiagram(diagram);

                if (diagram.IsPortGroup)
                {
                    // A ports group gets one placeholder terminal when it is first created. It is
                    // added to the root-level hardware so that cable terminals for nested devices
                    // all share one owner.
                    PlaceholderMoveableTerminal placeHolder = new PlaceholderMoveableTerminal(this);
                    // Need to find the SystemHardware which represents the device in the
                    // root diagram, all port terminals live at the root fragment level!
                    (SystemHardwareUtilities.FindRootLevelHardware(this) ?? this).AddTerminal(placeHolder);
                }
            }

            return diagram;
        }

        /// <summary>
        /// Adds child node to root diagram.
        /// </summary>
        /// <param name="child">The view element to add as child.</param>
        public override void AddChild(IViewElement child)
        {
            // This is only being called by the ParseChildDiagramAdapterList.
            if (child is SystemHardwareDiagram diagram)
            {
                AddHardwareDiagram(diagram);
            }
            else
            {
                base.AddChild(child);
            }
        }

        private void AddHardwareDiagram(SystemHardwareDiagram diagram)
        {
            // A leaf parts-view facade can't show nested groups. Adding the first hardware diagram
            // switches the facade to the full parts view. Accessories keep the leaf facade even
            // when they hold diagrams.
            if (ViewFacade == SystemHardwareConstants.PartsViewLeafFacade && !IsAccessory)
            {
                ViewFacade = SystemHardwareConstants.PartsViewFacade;
            }

            // 2 relevant group types for the purposes of deciding ordering:
            //  1.  non-default groups -> increasing weight
            //  2.  default group -> 0 weight
            IEnumerable<SystemHardwareDiagram> hardwareDiagrams = NestedDiagrams.OfType<SystemHardwareDiagram>();
            // Insertion defaults to the end. For example, with three hardware diagrams of weights
            // 0, 1 and 3, a new diagram of weight 2 goes at index 2, ahead of the weight-3
            // diagram, so nested diagrams stay in ascending weight order.
            int index = hardwareDiagrams.Count();
            // The comparison is strict, so a diagram whose weight equals an existing one goes
            // after all diagrams of that weight. Equal-weight groups therefore keep the order in
            // which they were added.
            SystemHardwareDiagram firstDiagramWithHigherWeight = hardwareDiagrams.FirstOrDefault(d => d.Weight > diagram.Weight); // Can be null
            if (firstDiagramWithHigherWeight != null)
            {
                index = hardwareDiagrams.IndexOf(firstDiagramWithHigherWeight); //Theoretically this can't return -1 since we've just checked to make sure firstDiagramWithHigherWeight!= null
            }

            // This branch ignores the weight ordering, so a default group added while
            // InherentResourcesTop is true always lands at position 0, even ahead of diagrams with
            // lower weight.
            if (diagram.IsDefaultGroup && InherentResourcesTop)
            {
                // The default group goes first when the hardware wants its inherent resources on top.
                InsertComponentOfType(0, diagram);
            }
            else
            {
                InsertComponentOfType(index, diagram);
            }

            // The new diagram changes the hardware's height, so layout has to recompute bounds
            // right after every insertion.
            LayoutManager?.OnBoundsChanged();
        }

        /// <summary>
        /// Does appropriate initialization for <see cref="SystemHardware"/>.
        /// </summary>
        /// <param name="systemModelContent">SystemModelContent of this systems hardware</param>
        public void Init(ISystemModelContent systemModelContent)
        {
            // Proxy content that isn't rooted gets no facade, width or diagrams. Such hardware
            // stays empty until something else fills it.
            if (!systemModelContent.IsRooted())
            {
                // Proxy case.
                return;
            }

            ViewFacade = GetPartsViewFacade();
            Width = DefaultWidth;

            // If this system hardware already has a child, generate diagrams for their kinds.
            var processModelContent =
                systemModelContent.GetInternalsIfDefined() as IProcess;

            // Ideally the CanAddChildProcess check will be enough to determine if it should
            // be initialized, but there are plugins that can break that check
            if (systemModelContent.CanAddChildProcess() && processModelContent.IsRooted())
            {
                if (SupportsCustomDiagramContent(systemModelContent))
                {
                    AddCustomDiagramContent(systemModelContent);
                }

                // The catalog is looked up lazily, on the first adoptable item, so hardware with
                // no adoptable items never searches for a catalog.
                ICatalog catalog = null;
                foreach (var xelementName in processModelContent.ProcessFactory.AdoptableCatalogItems(processModelContent))
                {
                    if (catalog == null)
                    {
                        catalog = processModelContent.FindCatalog();
                    }
                    var metadata = catalog.GetMetadata(xelementName);
                    // Catalog items without metadata are skipped, so unresolved items produce no
                    // group.
                    if (metadata != null)
                    {
                        // Only group diagrams are created here. Devices fill them in later through
                        // AddSystemDocumentContent.
                        FindOrAddDiagramForKind(metadata.Kind);
                    }
                }
            }
        }

        private void AddCustomDiagramContent(ISystemModelContent content)
        {
            var customContentCount = GetCustomContentCount(content);
            if (customContentCount > 0)
            {
                // First() throws when no CustomSystemHardwareGroupService exists. This point is
                // reached only when the count is positive.
                var customGroup = content.QueryService<CustomSystemHardwareGroupService>().First().GetCustomGroup(content);

                // Verify that scripted resource contents got parsed correctly.
                if (customContentCount != customGroup.Contents.Count)
                {
                    Core.Log.ReportErrorInternal(0x26EF89DBu, "Number of custom content is not the same as the CustomContentCount symbol. These values are expected to be equal.");
                    BuildDefaultCustomGroup(customContentCount, customGroup.UniqueId);
                }
                // If scripted resource contents got parsed correctly then we can use their value for Facet.
                else
                {
                    var aor = AddOrReplaceCustomDiagram(customGroup.UniqueId, customGroup.Header);
                    AddCustomDiagramContentToGroup(customGroup, aor);
                }
            }
        }

        private bool SupportsCustomDiagramContent(ISystemModelContent content)
        {
            return GetCustomContentCount(content) > 0;
        }

        private int GetCustomContentCount(ISystemModelContent content)
        {
            // Null content counts as having no custom content, so SupportsCustomDiagramContent
            // returns false for it.
            if (content == null)
            {
                return 0;
            }

            return content.GetValueOrProvidedSymbolDefault(SystemHardwareSymbols.CustomContentCount);
        }

        private void BuildDefaultCustomGroup(int customContentCount, string groupUniqueId)
        {
            var diagram = AddOrReplaceCustomDiagram(groupUniqueId, LocalizedStrings.SystemDiagramCommands_NotAvailable);
            for (var i = 0; i < customContentCount; i++)
            {
                var systemDocumentContent = new LeafContent(string.Empty);
                diagram.AddSystemDocumentContent(systemDocumentContent);
            }
        }

        private SystemHardwareGroupDiagram AddOrReplaceCustomDiagram(string groupUniqueId, string groupHeader)
        {
            // See if diagram already exists
            SystemHardwareGroupDiagram existingDiagram = Components.OfType<SystemHardwareGroupDiagram>().FirstOrDefault(x => x.Group.UniqueId == groupUniqueId);
            if (existingDiagram != null)
            {
                // An existing group with the same id is removed and rebuilt, not merged. Calling
                // RegenerateCustomContent again replaces the custom rows instead of duplicating
                // them.
                RemoveSystemDocumentContent(existingDiagram);
            }

            var group = SystemHardwareGroupProvider.CreateOrRetrieveSystemHardwareGroup(groupUniqueId, groupHeader);
            SystemHardwareGroupDiagram diagram = new SystemHardwareGroupDiagram(group);
            AddHardwareDiagram(diagram);
            return diagram;
        }

        private void AddCustomDiagramContentToGroup(SystemHardwareCustomGroup customGroup, ISystemDocumentContentContainer diagram)
        {
            foreach (SystemHardwareCustomLeafContent customContent in customGroup.Contents)
            {
                var content = new LeafContent(customContent.Name, customContent.IconPath);
                diagram.AddSystemDocumentContent(content);
            }
        }

        internal void RegenerateCustomContent()
        {
            if (SystemModelContent.IsRooted())
            {
                AddCustomDiagramContent(SystemModelContent);
            }
        }

        #region Layout Members
        /// <summary>
        /// The depth of this hardware in the system
        /// </summary>
        public int NestLevel => GetAncestors().OfType<SystemHardwareDiagram>().Count();

        /// <summary>
        /// The height of an item in the hardware view.
        /// </summary>
        public float ItemHeight
        {
            get
            {
                // Hidden hardware reports zero height and zero bottom spacing, so layout collapses
                // it instead of leaving a gap.
                if (!IsContentVisible)
                {
                    return 0;
                }

                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).ItemHeight;
            }
        }

        /// <summary>
        /// The height of the border at the bottom of the hardware
        /// </summary>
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

        /// <summary>
        /// The amount of padding outside the hardware's border
        /// </summary>
        public override SMThickness OuterBorderThickness
        {
            get
            {
                return new SMThickness(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// The minimum size of the divider is dependent on its nesting.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                if (!InPartsView)
                {
                    return new SMSize(64, 64);
                }
                // Root-bordered hardware in parts view needs a wider minimum, 230 instead of 90.
                // The height minimum of 10 lets hidden sections shrink the element almost to
                // nothing.
                return new SMSize(HasRootBorderTreatment ? 230 : 90, 10);
            }
        }

        /// <summary>
        /// Whether or not the hardware has root border treatment symbol in its content service.
        /// </summary>
        public bool HasRootBorderTreatment
        {
            get
            {
                return SystemDocumentContentUtilities.GetSystemHardwareContentService(this).RootBorderTreatment;
            }
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes diagram
        /// </summary>
        /// <param name="info">Element creation information.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // The children may reference this element uniqueId, so we need to postpone initialization
            if (info.ForParse)
            {
                string fixup = LocalizationHelpers.NotLocalized("SystemHardwarePostParseFixupName");
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) => ParseCompleteFixup(this, info), fixup);
                info.FixupRegistrar.AddParseCompleteFixupOrder("EnvoyFacadeManagerParseCompleteFixup", fixup);
            }
        }

        private static void ParseCompleteFixup(SystemHardware hardware, IElementCreateInfo info)
        {
            // Expand all diagrams initially
            foreach (var diagram in hardware.NestedDiagrams.OfType<SystemHardwareDiagram>())
            {
                if (!diagram.Expanded)
                {
                    diagram.Expanded = true;
                }
                // Hardware whose catalog item is unknown has all its sections hidden.
                if (hardware.IsUnknownContent)
                {
                    diagram.IsContentVisible = false;
                }
            }
            if (hardware.SystemModelContent == null)
            {
                Restricted.SourceModel.LoadContext.RecordCatalogItemDefinitionIsChanged(info);
                return;
            }
            var systemModelFacade = hardware.SystemModelContent.FindSystemModelFacade();
            var updatedCustomIconPath = ImagePersistenceManager.FixMergeScriptImagePath(hardware, SystemHardwareSymbols.CustomIconPath);
            SetCustomIconPathIfNotEqualToCurrentValue(hardware.SystemModelContent, systemModelFacade, updatedCustomIconPath);

            // Custom content is rebuilt on every load from the current symbols. Because
            // AddOrReplaceCustomDiagram replaces the group, stale rows are dropped.
            hardware.AddCustomDiagramContent(hardware.SystemModelContent);
            // Visibility is applied only to hardware owned directly by the root diagram. For
            // FullyExpanded it is skipped because that setting hides nothing beyond the defaults.
            if (hardware.Owner is NationalInstruments.SourceModel.RootDiagram
                && hardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded)
            {
                hardware.SetDiagramVisibility(hardware, hardware.PartsViewVerticalSize);
            }
        }

        // Make a write to the symbol file only if the symbol value actually changed.
        private static void SetCustomIconPathIfNotEqualToCurrentValue(ISystemModelContent content, IFacade facade, string relativeImagePath)
        {
            string currentCustomIconPath = content.GetValueOrProvidedSymbolDefault(SystemHardwareSymbols.CustomIconPath);
            // The write is skipped when the value is unchanged. Otherwise loading a file would
            // mark it modified even though nothing changed.
            if (currentCustomIconPath != relativeImagePath)
            {
                facade.SetValue(content, SystemHardwareSymbols.CustomIconPath, relativeImagePath);
            }
        }

        /// <summary>
        /// Unlike CanUpdateContentType, this indicates whether the central imported catalog
        /// contained the catalog item which corresponds to this metadata.  This generally comes into play
        /// when the catalog item has been actively removed from the central source file or the catalog file.
        /// </summary>
        public bool IsUnknownContent
        {
            get
            {
                if (SystemModelContent == null)
                {
                    return false;
                }
                return UnknownSystemModelContent.IsUnknown(SystemModelContent);
            }
        }
        #endregion // Protected Methods

        #region XML Member Data

        /// <summary>
        /// Gets the name of the XML element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram"); }
        }
        #endregion // XML Member Data.

        #region XML Factory

        /// <summary>
        /// Creates a new instance of <see cref="SystemHardware"/> using the information supplied in
        /// <paramref name="elementCreateInfo"/>. This is to create a <see cref="SystemHardware"/> part
        /// node from an <see cref="IExtraDataReader"/> containing the XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>A new <see cref="SystemHardware"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static SystemHardware Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new SystemHardware();
            element.Init(elementCreateInfo);
            return element;
        }
        #endregion // XML Factory.

        #region ISystemDocumentContentContainer Members

        /// <summary>
        /// Method for getting a diagram for a self contained system document.
        /// </summary>
        /// <param name="content">The system document.</param>
        public void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            if (content is SystemHardwareDiagram)
            {
                SystemHardwareDiagram diagram = content as SystemHardwareDiagram;
                AddHardwareDiagram(diagram);
            }
            else if (content is SystemHardware)
            {
                SystemHardware hardware = content as SystemHardware;
                SystemHardwareGroupDiagram groupDiagram = FindOrAddDiagramForKind(content.SystemModelContent.Kind);
                if (groupDiagram != null)
                {
                    var rootLevelHardware = groupDiagram.FindRootLevelHardware();
                    // If this is a software group, and there are no children, and this is in parts view, and the view is not minimized, make the content visible.
                    if (groupDiagram.IsSoftwareGroup && !groupDiagram.Components.Any())
                    {
                        if (rootLevelHardware != null && rootLevelHardware.InPartsView && rootLevelHardware.PartsViewVerticalSize != PartsViewVerticalSize.Minimized)
                        {
                            groupDiagram.IsContentVisible = true;
                        }
                    }
                    groupDiagram.AddSystemDocumentContent(hardware);
                }
            }
            else if (content is MoveableTerminal)
            {
                MoveableTerminal terminal = (MoveableTerminal)content;
                // An existing association is kept. Only unassociated terminals are bound to this
                // hardware.
                if (terminal.AssociatedSystemHardware == null)
                {
                    terminal.AssociatedSystemHardware = this;
                }
                SystemHardware rootLevelHardware = this.FindRootLevelHardware();
                if (rootLevelHardware != null)
                {
                    // Terminals always live on the root-level hardware. If there is none, the
                    // terminal is associated but never added.
                    rootLevelHardware.AddTerminal(terminal);
                    terminal.EnsureView(EnsureViewHints.Arrangement);
                }
            }
        }

        /// <summary>
        /// Method for removing the diagram for the given system document.
        /// </summary>
        /// <param name="content">The system document.</param>
        public void RemoveSystemDocumentContent(ISystemDocumentContent content)
        {
            if (content is Node node)
            {
                Diagram diagram = node.Diagram;
                diagram.RemoveNode(node);
                if (diagram is SystemHardwareGroupDiagram hardwareGroupDiagram)
                {
                    SystemHardware rootLevelHardware = hardwareGroupDiagram.FindRootLevelHardware();

                    // If we removed the last item from a software group, and we are in parts view, and the view is not fully expanded, we need to set the content visible to false.
                    if (hardwareGroupDiagram.IsSoftwareGroup && !hardwareGroupDiagram.Components.Any())
                    {
                        if (rootLevelHardware != null && rootLevelHardware.InPartsView && rootLevelHardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded)
                        {
                            hardwareGroupDiagram.IsContentVisible = false;
                        }
                    }
                }
            }
            else if (content is MoveableTerminal terminal)
            {
                // A terminal is removed from the node that owns it. That is usually the root-level
                // hardware, not this one.
                Wireable owner = (Wireable)((Node)terminal.Owner);
                owner.RemoveWireableTerminal(terminal);
            }
            else
            {
                RemoveComponent((Element)content);
            }
        }

        /// <summary>
        /// Removes the component which represents the given <see cref="ISystemModelContent"/>
        /// from the components of this hardware.
        /// </summary>
        /// <param name="content">The system model content to remove</param>
        public void RemoveSystemModelContent(ISystemModelContent content)
        {
            foreach (Element element in Components)
            {
                if (element is ISystemDiagramContent
                    && (element as ISystemDiagramContent).SystemModelContent == content)
                {
                    RemoveComponent(element);
                    // Only the first component with matching content is removed.
                    return;
                }
            }
        }

        /// <summary>
        /// Called when a child process is adding. It is used to cleanup child diagrams.
        /// </summary>
        public void OnChildProcessAdded(IProcess childProcess)
        {
            // Nothing to do. None of the current parts need to clean up their children.
        }

        /// <summary>
        /// Called after the moving of a system document contnet is completed.
        /// </summary>
        /// <param name="content">The document content which was just moved.</param>
        /// <param name="oldContainer">The old container of the content.</param>
        /// <param name="newContainer">The new container of the content.</param>
        public void OnSystemModelContentMoved(ISystemDocumentContent content, ISystemDocumentContentContainer oldContainer, ISystemDocumentContentContainer newContainer)
        {
            var systemModelContent = content.SystemModelContent;
            if (systemModelContent.IsRooted() && systemModelContent.IsKind<ModuleKind>())
            {
                // Moving module content syncs this hardware's visibility with the content's hidden
                // flag. It is applied to this container, not to the moved content.
                IsContentVisible = !systemModelContent.IsHidden();

                if (content is SystemHardware child)
                {
                    var rootLevelHardware = SystemHardwareUtilities.FindRootLevelHardware(child);
                    // A moved child takes the vertical size of its new root. Without a root it
                    // falls back to FullyExpanded and shows everything.
                    child.SetDiagramVisibility(child, rootLevelHardware?.PartsViewVerticalSize ?? PartsViewVerticalSize.FullyExpanded);
                    child.LayoutManager?.OnBoundsChanged();
                }
            }

            TransactionRecruiter.EnlistPropertyChanged(this, "ShowDropShadow");
            foreach (var nestedDiagram in NestedDiagrams)
            {
                TransactionRecruiter.EnlistPropertyChanged((Element)nestedDiagram, "DocumentContentMoved");
            }
        }
        #endregion ISystemDocumentContentContainer Methods.

        #region Overridden Methods.

        /// <summary>
        /// Calls the parent's AddParsedComponent, then repositions the <see cref="PlaceholderMoveableTerminal"/>s for fragments
        /// that are nested.
        /// </summary>
        /// <param name="component">Component</param>
        protected override void AddParsedComponent(Element component)
        {
            base.AddParsedComponent(component);

            if (component is SystemHardwareDiagram diagram)
            {
                // Parsed nested hardware carries its terminals as its own components. They are
                // re-added to the root-level hardware so all port terminals share the root
                // fragment.
                var placeholderTerminals = diagram.Components.OfType<SystemHardware>().SelectMany(hardware => hardware.Components).OfType<MoveableTerminal>().ToList();
                foreach (var terminal in placeholderTerminals)
                {
                    (SystemHardwareUtilities.FindRootLevelHardware(this) ?? this).AddComponent(terminal);
                }
            }
        }

        /// <summary>
        /// Gets children that can be generated
        /// </summary>
        /// <returns>All children that are valid for code generation</returns>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            if (options.GenerationReason == GenerationReason.Rebuild)
            {
                // On a rebuild, connectors generate every associated cable terminal, while other
                // hardware generates only its placeholder terminals. Other generation reasons use
                // the plain component list.
                if (SystemModelContent.IsKind<ConnectorKind>())
                {
                    return base.ComponentsForGenerate(options).Concat(MyCableTerminals);
                }
                else
                {
                    return base.ComponentsForGenerate(options).Concat(Terminals.OfType<PlaceholderMoveableTerminal>());
                }
            }

            return Components;
        }

        /// <summary>
        /// Ensure view
        /// </summary>
        /// <param name="hints">EnsureViewHints</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            SystemModelContent.QueryService<ISystemDiagramContentVisibilityService>().FirstOrDefault()?.SetContentVisibilityOnEnsureView(this);
            foreach (var myTerminal in Terminals.OfType<MoveableTerminal>())
            {
                myTerminal.EnsureView(EnsureViewHints.Arrangement);
            }
            if (hints == EnsureViewHints.Arrangement)
            {
                LayoutManager?.OnBoundsChanged();
            }
        }

        /// <summary>
        /// The required layout for diagrams in this hardware.
        /// </summary>
        public override NestedDiagramLayout NestedDiagramLayout
        {
            get
            {
                return NestedDiagramLayout.TwoDimensional;
            }
        }

        /// <summary>
        /// Retrieves all moveable cable terminals on this hardware or any of its children.
        /// </summary>
        public IEnumerable<MoveableTerminal> MyCableTerminals
        {
            get
            {
                // Terminals are always read from the root-level hardware and filtered to this
                // element's subtree. A descendant therefore sees only its own terminals, while the
                // root sees all of them.
                SystemHardware parent = this.FindRootLevelHardware();
                if (parent == null)
                {
                    return Enumerable.Empty<MoveableTerminal>();
                }

                return parent.Terminals.OfType<MoveableTerminal>().Where(IsAssociatedTerminal);
            }
        }

        private bool IsAssociatedTerminal(MoveableTerminal terminal)
        {
            // A terminal belongs to this hardware if it is associated with this element or with
            // any descendant.
            return terminal.AssociatedSystemHardware != null &&
                (terminal.AssociatedSystemHardware == this || this.IsAncestorOf(terminal.AssociatedSystemHardware));
        }

        /// <summary>
        /// Call to add a new cabling terminal to this <see cref="SystemHardware"/>.
        /// </summary>
        /// <param name="terminalsAssociatedSystemHardware">The system hardware the terminals system model content belongs to.</param>
        /// <param name="terminalsSystemModelContent">The system model content the new cabling terminal represents.</param>
        /// <returns>The new cabling terminal created.</returns>
        public MoveableCablingTerminal CreateCablingTerminalFor(SystemHardware terminalsAssociatedSystemHardware, IPort terminalsSystemModelContent)
        {
            MoveableCablingTerminal cablingTerminal = MoveableCablingTerminal.CreateSystemDiagramMovableCablingTerminal(terminalsSystemModelContent);
            cablingTerminal.AssociatedSystemHardware = terminalsAssociatedSystemHardware;
            AddTerminal(cablingTerminal);
            cablingTerminal.EnsureView(EnsureViewHints.Arrangement);
            return cablingTerminal;
        }

        /// <summary>
        /// Unwires all <see cref="MoveableTerminal"/>s on this <see cref="SystemHardware"/> and its children.
        /// </summary>
        public void UnwireConnectedTerminals()
        {
            var cableTerminals = MyCableTerminals ?? Enumerable.Empty<MoveableCablingTerminal>();
            foreach (var cablingTerminal in cableTerminals)
            {
                cablingTerminal.ConnectedTerminal = null;
            }
        }

        /// <summary>
        /// Returns true is this <see cref="SystemHardware"/> is in parts view mode.
        /// </summary>
        public bool InPartsView
        {
            get
            {
                return ViewFacade == SystemHardwareConstants.PartsViewFacade ||
                    ViewFacade == SystemHardwareConstants.PartsViewLeafFacade;
            }
        }

        /// <summary>
        /// Queries and returns the value of the service.
        /// </summary>
        /// <typeparam name="T">The type of the service request.</typeparam>
        /// <returns>
        /// The value of the service.
        /// </returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                var searchable = base.QueryService<ISearchable>().FirstOrDefault() ?? new DefaultSearchableService(this);
                // The searchable flag follows the content service's ShowAlias, and alias details
                // are configured only when searching is enabled. This replaces whatever value the
                // base service held.
                searchable.Searchable = this.ShowAlias;
                if (searchable.Searchable)
                {
                    Restricted.SourceModel.SystemModelSearchableConfigurer.Configure(searchable, SystemModelContent);
                }
                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// Override for adding the element to the merge script (whether the element is
        /// the current element or a child element).
        /// </summary>
        /// <param name="elementToAdd">The current element or a child element.</param>
        /// <param name="api">Merge script API used for adding the element.</param>
        /// <returns>
        /// Result indicating whether the element was added and how it was added.
        /// </returns>
        public override MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // If the image persistence manager handles the custom icon, the base merge script
            // handling is skipped entirely.
            if (ImagePersistenceManager.AddFullImagePathToMergeScript(
                this.SystemModelContent,
                SystemHardwareSymbols.CustomIconPath,
                api) == MergeScriptAddResult.NotHandled)
            {
                return base.AddElementToMergeScript(elementToAdd, api);
            }
            else
            {
                return MergeScriptAddResult.Handled;
            }
        }

        /// <inheritdoc />
        public ILayoutable Create(LayoutPolicy policy)
        {
            // Content with a parent gets the nested layoutable, and top-level content gets the
            // root layoutable.
            if (SystemModelContent?.Parent != null)
            {
                return new SystemHardwareLayoutable(this, policy);
            }

            return new SystemHardwareRootLayoutable(this, policy);
        }
#endregion // Overridden Members.

        #region Symbols

        /// <summary>
        /// The MainLabel symbol used for the label control.
        /// </summary>
        public static readonly PropertySymbol MainLabelPropertySymbol = ExposeStaticProperty<SystemHardware>(
            nameof(MainLabel),
            obj => obj.MainLabel ?? string.Empty,
            (obj, value) => obj.MainLabel = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// The SubLabel symbol used for the label control.
        /// </summary>
        public static readonly PropertySymbol SubLabelPropertySymbol = ExposeStaticProperty<SystemHardware>(
            nameof(SubLabel),
            obj => obj.SubLabel ?? string.Empty,
            (obj, value) => obj.SubLabel = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// PropertySymbol for OverridingModelDefinitionType
        /// </summary>
        public new static readonly PropertySymbol OverridingModelDefinitionTypePropertySymbol = ExposeStaticProperty<SystemHardware>(
            NationalInstruments.SourceModel.Envoys.Envoy.OverridingModelDefinitionTypePropertySymbol.Name,
            x => string.Empty,
            (x, y) => { },
            PropertySerializers.NullSerializer,
            null,
            ~(PropertySymbolAttributes.RenderElement | PropertySymbolAttributes.ExecutableElement));

        /// <summary>
        /// PropertySymbol for ModelDefinitionType
        /// </summary>
        public new static readonly PropertySymbol ModelDefinitionTypePropertySymbol = ExposeStaticProperty<SystemHardware>(
            NationalInstruments.SourceModel.Envoys.Envoy.ModelDefinitionTypePropertySymbol.Name,
            x => string.Empty,
            (x, y) => { },
            PropertySerializers.NullSerializer,
            null,
            ~(PropertySymbolAttributes.RenderElement | PropertySymbolAttributes.ExecutableElement));

        /// <summary>
        /// PropertySymbol for ProjectDataItemIdentifier
        /// </summary>
        public static readonly PropertySymbol ProjectDataItemIdentifier = ExposeStaticProperty<SystemHardware>(
            name: "ProjectDataItemIdentifier",
            getValue: x => string.Empty,
            setValue: (x, y) => { },
            serializer: PropertySerializers.NullSerializer,
            defaultValue: null,
            additionalAttributes:~( PropertySymbolAttributes.RenderElement | PropertySymbolAttributes.ExecutableElement));

        /// <summary>
        /// PropertySymbol for cabling terminals
        /// </summary>
        public static readonly PropertySymbol CablingTerminalsIdentifier = ExposeStaticProperty<SystemHardware>(
            name: nameof(Terminals),
            element => element.NodeTerminals,
            (element, value) => { },
            PropertySerializers.NodeTerminalsWhereTerminalsUseContentId,
            defaultValue: Enumerable.Empty<WireableTerminal>(),
            additionalAttributes: ~(PropertySymbolAttributes.RenderElement | PropertySymbolAttributes.ExecutableElement));
        #endregion // Symbols.
    }
}

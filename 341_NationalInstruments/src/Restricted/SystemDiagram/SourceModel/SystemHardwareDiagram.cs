using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// hardware view
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplayString,nq}")]
    public partial class SystemHardwareDiagram : SystemDiagramNestedDiagram, ISystemDiagramContent, ISystemDocumentContent, ISystemDocumentContentContainer, ILayoutableFactory
    {
        private const string ElementName = "SystemHardwareDiagram";

        private bool _expanded = true;
        bool _isContentVisible;
        private string DebuggerDisplayString => $"{GetType().Name}, Group={Group?.UniqueId}, Id={Identifier}, Bounds=[{Bounds.X}, {Bounds.Y}, {Bounds.Width}, {Bounds.Height}]";

        public static readonly PropertySymbol SystemModelContentPropertySymbol = ExposeStaticProperty<SystemHardwareDiagram>(
            "SystemModelContent",
            obj => obj.SystemModelContent,
            (obj, value) => obj.SystemModelContent = (ISystemModelContent)value,
            SystemModelContentSerializer.InstanceNoThrow);

        /// <summary>
        /// The setter writes the field directly rather than going through Expanded. Loading a value
        /// therefore enlists no transaction, does not push visibility to children and triggers no
        /// layout. The default is true.
        /// </summary>
        public static readonly PropertySymbol ExpandedPropertySymbol = ExposeStaticProperty<SystemHardwareDiagram>(
            "Expanded",
            owner => owner.Expanded,
            (owner, value) => owner._expanded = (bool)value,
            PropertySerializers.BooleanSerializer, true);

        #region Constructors

        /// <summary>
        /// hardware view
        /// </summary>
        public static SystemHardwareDiagram CreateSystemHardware(ISystemModelContent systemModelContent)
        {
            var diagram = new SystemHardwareDiagram(systemModelContent);
            diagram.Initialize();
            return diagram;
        }

        /// <summary>
        /// Expanded is set through its setter here, so the value is enlisted and pushed to any
        /// existing children.
        /// </summary>
        private void Initialize()
        {
            base.Height = 10f;
            Expanded = true;
            IsContentVisible = true;
        }

        /// <summary>
        /// For ag usage only.
        /// </summary>
        public SystemHardwareDiagram()
        {
            base.Height = 10f;
            IsContentVisible = true;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="systemModelContent"></param>
        public SystemHardwareDiagram(ISystemModelContent systemModelContent)
        {
            // This constructor alone leaves Height and IsContentVisible at their defaults.
            // CreateSystemHardware calls Initialize to set them.
            SystemModelContent = systemModelContent;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the nesting level of the hardware
        /// </summary>
        public int NestLevel => GetAncestors().OfType<SystemHardwareDiagram>().Count();
        /// <summary>
        /// gets the children
        /// </summary>
        public IEnumerable<ISystemDiagramContent> Contents
        {
            get
            {
                // Port groups take connector order from the port management service of the first
                // non-inlined hardware ancestor. Component order is kept when there is no such
                // ancestor, no service, or a null result.
                IEnumerable<ISystemDiagramContent> result = Components.OfType<ISystemDiagramContent>();
                if (IsPortGroup)
                {
                    result = FindFirstNonInlinedHardwareAncestor()
                        ?.QueryService<PortManagementService>().FirstOrDefault()?.OrderConnectors(result) ?? result;
                }
                return result;
            }
        }

        /// <summary>
        /// gets the comparer for children's layout
        /// </summary>
        public IComparer<ISystemDiagramContent> ContentsLayoutComparer
        {
            get
            {
                // A comparer is returned only for stacked-tree layout of a default group that is
                // not a slot. Null leaves children in their existing order.
                if (!(IsDiagramUsingStackedTreeLayout()
                      && IsDefaultGroup
                      && !IsSlot))
                {
                    return null;
                }

                return StackedTreeLayoutComparer.Instance;
            }
        }

        // The system diagram's auto-layout mapper answers this in SystemHardwareDiagram.Layout.cs, left out while the auto-layout
        // facade family waits; until it builds, the answer is false, as the mapper reports a query it cannot complete.
        partial void QueryStackedTreeLayout(ref bool isStackedTreeLayout);

        private bool IsDiagramUsingStackedTreeLayout()
        {
            bool isStackedTreeLayout = false;
            QueryStackedTreeLayout(ref isStackedTreeLayout);
            return isStackedTreeLayout;
        }

        internal SystemHardware OwningHardware => GetFirstAncestorOfType<SystemHardware>();

        /// <summary>
        /// gets if the group has ports (contains an option for the group)
        /// </summary>
        public bool HasPorts => GetSelfAndDescendantsBreadthFirst().OfType<SystemHardwareGroupDiagram>().Any(x => x.Group == SystemHardwareConstants.CableConnectorHardwareGroup);

        /// <summary>
        /// The minimum size
        /// </summary>
        public override SMSize MinimumSize => new SMSize(64f, 0);

        /// <summary>
        /// gets if the group is empty
        /// </summary>
        public bool IsEmpty => !Components.Any();

        /// <summary>
        /// gets if the group is the default group
        /// </summary>
        public bool IsDefaultGroup => Group == SystemHardwareConstants.DefaultSystemHardwareGroup;

        /// <summary>
        /// gets if the group is a port group
        /// </summary>
        public bool IsPortGroup => Group == SystemHardwareConstants.CableConnectorHardwareGroup;

        /// <summary>
        /// gets if the group is a software group
        /// </summary>
        public bool IsSoftwareGroup => Group == SystemHardwareConstants.SoftwareSystemHardwareGroup;

        /// <summary>
        /// returns true if the  diagram should be hidden
        /// </summary>
        public bool ShouldHideName => IsDefaultGroup ? true : Group?.ShouldHideName ?? false;

        /// <summary>
        /// Returns true if current hardware is a slot type
        /// </summary>
        public bool IsSlot => SystemModelContent.IsRooted() && SystemModelContent.IsKind<SlotKind>();

        /// <summary>
        /// True if this is a ChassisSlotKind.
        /// </summary>
        public bool IsChassisSlot => SystemModelContent.IsRooted() && SystemModelContent.IsKind<ChassisSlotKind>();

        /// <summary>
        /// True if this is an AccessorySlotKind.
        /// </summary>
        public bool IsAccessorySlot => SystemModelContent.IsRooted() && SystemModelContent.IsKind<AccessorySlotKind>();

        /// <summary>
        /// The height of the slot's content.
        /// </summary>
        public float SlotContentHeight
        {
            get
            {
                // This is the tallest hardware item in the slot, or 0 when this is not a slot or
                // has no components.
                var children = SelectableContent.OfType<SystemHardware>();
                //Return max item height in the slot
                return IsSlot && !IsEmpty ? children.Select(sh => sh.ItemHeight).MaxOrDefault(0) : 0;
            }
        }

        /// <summary>
        /// Gets the alias name of the wrapped system content for this diagram.
        /// </summary>
        public string AliasName => SystemModelContent.IsRooted() ? SystemModelContent.AliasName : string.Empty;

        /// <summary>
        /// gets a value indicating whether to show add button
        /// </summary>
        public bool ShouldShowAddButton => RootLevelHardwareSupportsAddButton && (CanAddModules || ShouldShowManagePortsButton);

        /// <summary>
        /// The add button needs an owning hardware whose root-level hardware allows it.
        /// </summary>
        private bool RootLevelHardwareSupportsAddButton => (Owner as SystemHardware)?.FindRootLevelHardware() is { } hardware && hardware.CanShowAddButton;

        private bool ShouldShowManagePortsButton
        {
            get
            {
                // The manage-ports button needs a port group whose contents are not auto-managed
                // and an owning process whose port manager allows it.
                return IsPortGroup
                       && !((SystemDiagramDefinition)Definition).HardwareContentsAutoManaged
                       && FindFirstNonInlinedHardwareAncestor() is IProcess owningProcess
                       && owningProcess.QueryService<PortManagementService>().FirstOrDefault() is { } manager
                       && manager.ShouldShowManagePortsButton(owningProcess);
            }
        }

        private ISystemModelContent FindFirstNonInlinedHardwareAncestor()
        {
            // The search covers the owner and its ancestors up to the closest node container. It
            // returns null when every hardware in that range is inlined.
            return Owner.GetSelfAndAncestors(StopAtAncestor.ClosestNodeContainer)
                .OfType<SystemHardware>()
                .FirstOrDefault(h => !h.GetSystemHardwareContentService().InlineModule)?.SystemModelContent;
        }

        /// <summary>
        /// Whether or not a divider should be displayed.
        /// </summary>
        public bool HasDivider
        {
            get
            {
                // Group diagrams other than the default group never show a divider. Otherwise only
                // top-level diagrams under a root with border treatment get one, and never the
                // owner's last nested diagram. With three nested diagrams, the first two show
                // dividers.
                if (this is SystemHardwareGroupDiagram defaultGroupDiagram && !defaultGroupDiagram.IsDefaultGroup)
                    return false;

                var owningHardware = Owner as SystemHardware;
                var rootHardware = owningHardware?.FindRootLevelHardware();
                return NestLevel == 0
                       && rootHardware != null
                       && rootHardware.HasRootBorderTreatment
                       && owningHardware.NestedDiagrams.IndexOf(x => x == this) != owningHardware.NestedDiagrams.Count() - 1;
            }
        }

        /// <summary>
        /// Determines whether there is a new module slot.
        /// </summary>
        public bool HasDynamicSlot => NestLevel == 0 && IsDefaultGroup && CanAddModules;

        /// <summary>
        /// gets a value indicating whether it can add modules
        /// </summary>
        public bool CanAddModules
        {
            get
            {
                // When this content has no internals, the owning hardware's internals decide. A
                // software group can add modules even with no addable catalog items.
                var aliasedType = SystemModelContent.GetInternalsIfDefined() ?? OwningHardware?.SystemModelContent.GetInternalsIfDefined();
                return aliasedType.IsRooted() && aliasedType.CanAddChildProcess() &&
                       (AddableCatalogItems.Any() || IsSoftwareGroup);
            }
        }

        /// <summary>
        /// gets width of aliasName plus left and right margins
        /// </summary>
        public float TotalAccessorySlotLabelWidth => AccessorySlotLabelWidth + 50f + 10f;

        /// <summary>
        /// gets accessory slot label width i.e. width of aliasName rendered on the screen
        /// </summary>
        public float AccessorySlotLabelWidth
        {
            get
            {
                // Available width is Width minus the 50 and 10 margins, the 60 image and 7
                // spacing, which is Width - 127. For example, with Width 300 the label is capped
                // at 173, and a 80.2 wide name gives 81 after ceiling. A Width below 127 yields a
                // negative result.
                const int curScreenImageWidth = 60;
                const int rightSpace = 7;
                var availableWidth = Width - 50f - 10f - curScreenImageWidth - rightSpace;
                var size = StockDiagramGeometries.Font.SetWpfFontSize(12);
                return Math.Min((float)Math.Ceiling(FontSettingHelpers.CalculateMinSize(AliasName, size).Width), availableWidth);
            }
        }

        public IEnumerable<XName> AddableCatalogItems
        {
            get
            {
                // This is evaluated lazily on each enumeration. Only items with metadata and
                // public access are listed. When Group is set, an item's kind must map to the same
                // group instance, with kinds that have no group service counting as the default
                // group. With Group null there is no group filter.
                var container = SystemModelContent.GetInternalsIfDefined() as IProcess ??
                                OwningHardware.SystemModelContent.GetInternalsIfDefined() as IProcess;
                if (container is not null && container.CanAddChildProcess())
                {
                    ICatalog catalog = container.FindCatalog();
                    foreach (var item in container.ProcessFactory.AdoptableCatalogItems(container))
                    {
                        var itemInfo = catalog.GetMetadata(item);

                        if (itemInfo is null || itemInfo.AccessModifier != CatalogAccessModifier.Public)
                            continue;

                        if (Group != null)
                        {
                            var hardwareGroup = itemInfo.Kind.QueryService<SystemHardwareGroupService>().FirstOrDefault()?.Group ??
                                                            SystemHardwareConstants.DefaultSystemHardwareGroup;
                            if (!ReferenceEquals(Group, hardwareGroup))
                            {
                                continue;
                            }
                        }

                        yield return item;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the Group that this node belongs to.
        /// We cannot guarantee the group type so make value virtual so that we can override in future if we want
        /// </summary>
        public virtual SystemHardwareGroup Group => null;
        #endregion

        #region Overrides

        /// <summary>
        /// Gets the element name of this element.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");

        #region XML I/O Methods

        /// <summary>
        /// for serialization
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static SystemHardwareDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            return new SystemHardwareDiagram();
        }
        #endregion

        /// <summary>
        /// public components of this element
        /// </summary>
        public override IEnumerable<Element> SelectableContent => Children.OfType<SystemHardware>();

        #endregion

        #region ISystemDiagramContent Members

        /// <summary>
        /// The name of the model used when generating a name for the
        /// model instance that is wrapped by the SystemDiagramContent being added
        /// For SystemHardware the ClassName is used (eg Tasks or Pins)
        /// </summary>
        public string ModelName => ElementName;

        /// <summary>
        /// gets the system diagram content
        /// </summary>
        public ISystemModelContent SystemModelContent { get; private set; }

        /// <summary>
        /// Called when a dynamic property symbol's value changes.
        /// This can be used to handle updates to non-element, ".NET" properties.
        /// </summary>
        /// <param name="symbol">The changed symbol.</param>
        public void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
        }

        #endregion

        #region ISystemDocumentContent Members
        /// <summary>
        /// Gets or sets a value indicating if the hardware contents are visible (the label is always visible)
        /// </summary>
        public bool IsContentVisible
        {
            get
            {
                return _isContentVisible;
            }
            set
            {
                // Undo and redo restore the old value through the enlisted setter. The equality
                // check keeps repeated identical sets out of the transaction.
                if (_isContentVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _isContentVisible, value,
                        (val, _) => _isContentVisible = val, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <summary>
        /// add content to hardware
        /// </summary>
        public void AddSystemDocumentContent(ISystemDocumentContent content)
        {
            // The slot's visibility follows the module only when this is a slot and the content is
            // a rooted module. The parts-view size falls back to FullyExpanded when there is no
            // root. This runs before AddComponent, so OnComponentInserted sees the updated
            // visibility.
            if (IsSlot && content?.SystemModelContent.IsRooted() == true &&
                content.SystemModelContent.IsKind<ModuleKind>())
            {
                IsContentVisible = !content.SystemModelContent.IsHidden();
                var contentHardware = content as SystemHardware;
                contentHardware?.SetDiagramVisibility(contentHardware, this.FindRootLevelHardware()?.PartsViewVerticalSize ?? PartsViewVerticalSize.FullyExpanded);
            }

            AddComponent((Element)content);
        }

        /// <summary>
        /// remove content from hardware
        /// </summary>
        public void RemoveSystemDocumentContent(ISystemDocumentContent content)
        {
            RemoveComponent((Element)content);
            // After removal, the root reapplies its current parts-view size so the remaining
            // diagrams refresh their visibility.
            var hardware = this.FindRootLevelHardware();
            hardware?.SetDiagramVisibility(hardware, hardware.PartsViewVerticalSize);
        }

        public void RemoveSystemModelContent(ISystemModelContent content)
        {
        }
        #endregion
        #region IHierarchicalDocumentContentContainer Members

        /// <summary>
        /// This method is asking the container the appropriate parent
        /// for the given(child) model content that is being moved into
        /// the container.
        /// </summary>
        /// <param name="childProcess">The content being moved.</param>
        /// <returns>The appropriate parent.</returns>
        public bool FindProcessThatCanAdopt(IProcess childProcess, out IProcess appropriateParent)
        {
            return DocumentModelUtilities.FindProcessThatCanAdopt(this, childProcess, out appropriateParent);
        }

        /// <summary>
        /// If this content was moved to another parent, notify the
        /// parent node that it was moved
        /// </summary>
        public void OnSystemModelContentMoved(ISystemDocumentContent content, ISystemDocumentContentContainer oldContainer, ISystemDocumentContentContainer newContainer)
        {
            (content as SystemHardware)?.OnSystemModelContentMoved(content as SystemHardware, oldContainer, newContainer);
            // Only the container the content left raises DocumentContentMoved, so a move notifies
            // once.
            if (ReferenceEquals(this, oldContainer))
            {
                TransactionRecruiter.EnlistPropertyChanged(this, "DocumentContentMoved");
            }
        }
        #endregion

        /// <summary>
        /// container calls this function after it adopts a new child.
        /// </summary>
        /// <param name="childProcess"></param>
        public void OnChildProcessAdded(IProcess childProcess)
        {
        }

        #region ILayoutable Members
        /// <summary>
        /// The Layout weight of this diagram.  The larger value the more space this element taken up.
        /// </summary>
        public virtual double Weight => IsSlot && !IsChassisSlot ? 0.01 : 0.5;

        /// <summary>
        /// Gets or sets a value indicating if the hardware is expanded (show contents) or collapsed (don't show contents, only label)
        /// </summary>
        public bool Expanded
        {
            get
            {
                return _expanded;
            }
            set
            {
                // Unlike IsContentVisible, this enlists an undo item even when the value is
                // unchanged. Every direct child content then gets the same visibility, and layout
                // is told the bounds changed.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(Expanded), _expanded, value,
                    (val, _) => _expanded = val, TransactionHints.Visual);
                _expanded = value;
                // although we are Expanded, our parent may still not be visible that the contents are now visible
                foreach (var content in Components.OfType<ISystemDiagramContent>())
                {
                    content.IsContentVisible = value;
                }
                LayoutManager?.OnBoundsChanged();
            }
        }
        #endregion

        #region Private Methods
        #region IHierarchicalDocumentContent Members

        /// <summary>
        /// Moves the root terminals that belong to the removed hardware onto the
        /// removed hardware's own root, or deletes them when it has none.
        /// </summary>
        protected override void OnComponentRemoved(Element component)
        {
            // Terminals tied to the removed hardware or any of its descendants are held on this
            // structure's root. Each one moves to the removed hardware's own root-level hardware,
            // or is deleted when it has none. The list is copied first because each move or delete
            // changes the root's terminal collection during the loop.
            var removeHardware = component as SystemHardware;
            if (removeHardware != null)
            {
                var rootHardware = ((ISystemDiagramContent)Structure).FindRootLevelHardware();
                if (rootHardware != null)
                {
                    var removeHardwareRoot = removeHardware.FindRootLevelHardware();
                    var selfAndDescendantHardware = removeHardware.GetSelfAndDescendantsBreadthFirst().OfType<SystemHardware>().ToHashSet();
                    foreach (var rootTerminal in rootHardware.Terminals
                                 .OfType<MoveableTerminal>()
                                 .Where(t => selfAndDescendantHardware.Contains(t.AssociatedSystemHardware)).ToList())
                    {
                        if (removeHardwareRoot != null)
                        {
                            rootTerminal.DeleteAndCreateCopyOnDifferentNode(removeHardwareRoot);
                        }
                        else
                        {
                            rootTerminal.Delete();
                        }
                    }
                }

                // When a software group becomes empty while its root is in the parts view and not
                // fully collapsed, its contents are hidden.
                if (IsSoftwareGroup)
                {
                    var rootHW = this.FindRootLevelHardware();
                    if (!Components.Any() && rootHW != null && rootHW.InPartsView && rootHW.PartsViewVerticalSize != PartsViewVerticalSize.FullyCollapsed)
                    {
                        IsContentVisible = false;
                    }
                }
            }

            base.OnComponentRemoved(component);
        }

        protected override void OnComponentInserted(Element component)
        {
            // Only the inserted hardware's own moveable terminals are moved up to the root-level
            // hardware, so terminals always live on the root. The list is copied because each move
            // removes the terminal from the inserted hardware while the loop runs. Nothing happens
            // when the component is not hardware or the diagram has no structure yet.
            var insertedHardware = component as SystemHardware;
            var structure = Structure;
            if (insertedHardware != null && structure != null)
            {
                var rootHardware = ((ISystemDiagramContent)structure).FindRootLevelHardware();
                if (rootHardware != null)
                    foreach (MoveableTerminal terminal in insertedHardware.Terminals.OfType<MoveableTerminal>().ToList())
                    {
                        terminal.DeleteAndCreateCopyOnDifferentNode(rootHardware);
                    }
            }

            base.OnComponentInserted(component);
        }
        #endregion
        #endregion

        ILayoutable ILayoutableFactory.Create(LayoutPolicy policy)
        {
            return new SystemHardwareDiagramLayoutable(this, policy);
        }
    }
}

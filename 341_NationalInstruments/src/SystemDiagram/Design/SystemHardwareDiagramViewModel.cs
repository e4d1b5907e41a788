/*
 * Presents one hardware diagram region of the system diagram to the designer: a group, slot,
 * accessory slot, port group or software group. It derives layout margins, brushes and a list of
 * nine-grid render data from the underlying SystemHardwareDiagram element and its system model
 * content. Observers registered in OnInitialized feed the ComponentAdded, ComponentRemoved and
 * ModelPropertyChanged callbacks, which turn model changes into batches of property-change
 * notifications, render invalidation and refreshes of sibling, child and root view models. The add
 * button's hover and opened state drives its text, brushes and highlight images. OpenContextPopup
 * opens either a port management popup or a palette whose items come from AdoptableItems and are
 * added through the process returned by GetProcessForAdopt. Geometry is recomputed on every read
 * rather than cached, so dependent properties must be re-notified whenever their inputs change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Implements IContextPopupOwner so the add button can open a context popup and track it.
    /// CurrentContextPopupContent stays set until that popup raises its closed event.
    /// </summary>
    internal sealed class SystemHardwareDiagramViewModel : SystemDiagramViewElementParentViewModel, IContextPopupOwner
    {
        /// <summary>
        /// Backing state for AddButtonHover, set from the view on mouse hover. Changing it
        /// invalidates rendering and re-notifies the add button brush, text and padding.
        /// </summary>
        private bool _addButtonHover;
        private bool _addButtonOpened;
        /// <summary>
        /// Cached result of IsAssociatedDiscoveryContentSimulated. It is computed once in
        /// OnInitialized and again whenever the diagram definition reports HardwareMatchesChanged.
        /// </summary>
        private bool _isHardwareSimulated;

        // There are situations where the add dialog would be useless since all the compatible options are to delete more software.
        private bool _addButtonHitTestVisible = true;

        public SystemHardwareDiagramViewModel(Diagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// Returns true only when the associated hardware has matching discovery content whose
        /// IsSimulated symbol is set. If this view model's own content exists but matches nothing,
        /// it returns false without looking further. A null SystemModelContent skips that check and
        /// goes straight to the associated hardware lookup.
        /// </summary>
        private bool IsAssociatedDiscoveryContentSimulated()
        {
            var hardwarecontent = SystemModelContent;
            if (hardwarecontent != null && !hardwarecontent.GetMatchState().IsMatchedAny())
            {
                return false;
            }

            var discoveryContent = GetAssociatedHardwareSystemModelContent().GetMatchingDiscoveryContent();
            return discoveryContent != null && discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated);
        }

        /// <summary>
        /// Resolves which hardware content this diagram stands for, taking the first rule that
        /// applies. A group diagram uses the nearest SystemHardware ancestor's content, or null
        /// when there is no such ancestor. A slot uses the hardware found inside it when it holds
        /// something, or its parent content when it is empty. Any other diagram returns its own
        /// content.
        /// </summary>
        internal ISystemModelContent GetAssociatedHardwareSystemModelContent()
        {
            if (IsGroupDiagram)
            {
                return ((NationalInstruments.SourceModel.Element)SystemHardwareDiagram).GetAncestors(StopAtAncestor.NeverStop).OfType<SystemHardware>().FirstOrDefault()?.SystemModelContent;
            }

            // Defect 1236292 - Special handling of Slot because we don't have a NA root
            if (SystemModelContent.IsKind<SlotKind>())
            {
                // For a filled slot, the search covers the slot's own content and its descendants,
                // so the module placed in it is found. FirstOrDefault gives null when none of them
                // is of hardware kind.
                if (!SystemHardwareDiagram.IsEmpty)
                {
                    return SystemModelContent.SelfAndDescendantContent.OfKind<HardwareKind>().FirstOrDefault();
                }

                // An empty slot has no hardware of its own, so the lookup falls back to the slot's
                // parent content.
                var slotParent = SystemModelContent.Parent;
                return slotParent;
            }

            return SystemModelContent;
        }

        protected override void OnInitialized()
        {
            // The base initialization runs first; observer registration below depends on the
            // element being set up.
            base.OnInitialized();
            if (IsSoftwareGroup)
            {
                // The process comes from this diagram's own content, or from the owning hardware's
                // content when the group's own content is not a process. It is observed only when
                // GetInternalsIfDefined yields an IProcess.
                var elementContent = SystemModelContent as IProcess ?? SystemHardwareDiagram.OwningHardware.SystemModelContent as IProcess;
                if (elementContent?.GetInternalsIfDefined() is IProcess publicContent)
                {
                    // observe all changes on the process, which includes things like added or removed software.
                    publicContent.AddObserver(this);
                }
            }
            // Subscribe to the notification for knowing if the hardware is simulated.
            SystemHardwareDiagram?.Definition?.AddObserver(this);

            // The initial simulated state is read after the definition observer is attached, so a
            // HardwareMatchesChanged raised after this point still updates it through
            // ModelPropertyChanged.
            IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
        }

        public override bool FavorChildSelection
        {
            get { return false; }
        }

        public int NestLevel => SystemHardwareDiagram.NestLevel;

        /// <summary>
        /// Both GroupTextColor and SlotNumberBrush depend on this value. SlotNumberBrush falls back
        /// to GroupTextColor for anything other than an empty slot, so both are re-notified on
        /// change.
        /// </summary>
        public bool IsHardwareSimulated
        {
            get
            {
                return _isHardwareSimulated;
            }
            set
            {
                if (_isHardwareSimulated != value)
                {
                    _isHardwareSimulated = value;
                    NotifyPropertyChanged(nameof(GroupTextColor));
                    NotifyPropertyChanged(nameof(SlotNumberBrush));
                }
            }
        }

        /// <summary>
        /// Typed view of the base Element. The cast throws if the element is not a
        /// SystemHardwareDiagram, and most members below go through this property.
        /// </summary>
        public Restricted.SystemDiagram.SourceModel.SystemHardwareDiagram SystemHardwareDiagram
        {
            get
            {
                return (Restricted.SystemDiagram.SourceModel.SystemHardwareDiagram)Element;
            }
        }

        public bool Expanded
        {
            get { return SystemHardwareDiagram.Expanded; }
            set { SystemHardwareDiagram.Expanded = value; }
        }

        /// <summary>
        /// Returns an empty string for anything that is not a group diagram. An empty name in turn
        /// makes ShowGroupName false.
        /// </summary>
        public string GroupName
        {
            get
            {
                if (Element is SystemHardwareGroupDiagram groupDiagram)
                {
                    return groupDiagram.Group.Name;
                }

                return string.Empty;
            }
        }

        public bool AddButtonHover
        {
            get { return _addButtonHover; }
            set
            {
                if (_addButtonHover != value)
                {
                    _addButtonHover = value;
                    // Rendering must be invalidated because RenderData yields different icon and
                    // highlight images while the button is hovered.
                    InvalidateRender();
                    NotifyPropertyChanged(nameof(AddButtonBrush));
                    NotifyPropertyChanged(nameof(AddButtonText));
                    NotifyPropertyChanged(nameof(AddButtonTextPadding));
                }
            }
        }

        public bool AddButtonOpened
        {
            get { return _addButtonOpened; }
            set
            {
                if (_addButtonOpened != value)
                {
                    _addButtonOpened = value;
                    // Opened keeps the label and highlight visible just as hover does. Only the
                    // opened state adds the inner selection rectangle in RenderData.
                    InvalidateRender();
                    NotifyPropertyChanged(nameof(AddButtonText));
                    NotifyPropertyChanged(nameof(AddButtonBrush));
                }
            }
        }

        public SystemHardwareGroup Group => (Element as SystemHardwareGroupDiagram)?.Group;

        public string AddButtonText
        {
            get
            {
                // The label is empty unless the button is hovered or its popup is open, so text
                // appears only while the user interacts with it.
                if (!AddButtonHover && !AddButtonOpened)
                {
                    return string.Empty;
                }

                return AddButtonTextCore;
            }
        }

        /// <summary>
        /// Chosen in priority order: software group, then port group, then accessory or embedded
        /// slot, then device. OpenContextPopup also passes this unconditional text as the palette
        /// title.
        /// </summary>
        private string AddButtonTextCore
        {
            get
            {
                if (IsSoftwareGroup)
                {
                    return LocalizedStrings.SystemHardwareConstants_AddSoftware;
                }
                else if (IsPortGroup)
                {
                    return LocalizedStrings.SystemHardware_ManagePortsCommand;
                }
                else if (IsAccessorySlot || IsEmbeddedSlot)
                {
                    return LocalizedStrings.SystemHardwareConstants_AddAccessory;
                }
                else
                {
                    return LocalizedStrings.SystemHardwareConstants_AddDevice;
                }
            }
        }

        public bool IsDefaultGroup
        {
            get { return SystemHardwareDiagram.IsDefaultGroup; }
        }

        public bool IsPortGroup
        {
            get { return SystemHardwareDiagram.IsPortGroup; }
        }

        public bool IsSoftwareGroup
        {
            get { return SystemHardwareDiagram.IsSoftwareGroup; }
        }

        /// <summary>
        /// Counts a diagram with a dynamic slot as a slot. IsEmbeddedSlot, by contrast, checks only
        /// SystemHardwareDiagram.IsSlot.
        /// </summary>
        public bool IsSlot => SystemHardwareDiagram.IsSlot || SystemHardwareDiagram.HasDynamicSlot;

        public bool IsAccessorySlot => SystemHardwareDiagram.IsAccessorySlot;

        public bool IsModuleAccessorySlot
        {
            get
            {
                // An accessory slot whose owning hardware lacks root border treatment. When such a
                // slot is filled, HardwareMargin and HardwareWidth narrow the hardware to the add
                // button area.
                return IsAccessorySlot && !SystemHardwareDiagram.OwningHardware.HasRootBorderTreatment;
            }
        }

        public bool ShowGroupName
        {
            get
            {
                // The name is hidden in any of these cases: content is not visible, the root
                // hardware shows wired ports only and this is not a port group, this is the
                // default group, the name is empty, or the group asks to hide its name. Group is
                // non-null once GroupName is non-empty, because both come from the same cast.
                if (!IsContentVisible)
                {
                    return false;
                }

                if (!IsPortGroup && RootLevelHardware != null && RootLevelHardware.ShowWiredPortsOnly)
                {
                    return false;
                }

                return !IsDefaultGroup && !string.IsNullOrEmpty(GroupName) && !Group.ShouldHideName;
            }
        }

        /// <summary>
        /// Walks from this element up through its ancestors and takes the first one owned by the
        /// root diagram. The as cast yields null when no such element exists or when it is not
        /// SystemHardware.
        /// </summary>
        public SystemHardware RootLevelHardware => Element.GetSelfAndAncestors().FirstOrDefault((element) => element.Owner is SystemDiagramRootDiagram) as SystemHardware;

        public Thickness GroupHeaderBackgroundMargin
        {
            get
            {
                // Setting the bottom margin to Height minus the header height leaves a 14-unit
                // band at the top. For example, a Height of 60 gives a bottom margin of 46.
                return new Thickness(5, 1, 5, Height - GroupDiagramHeaderHeight);
            }
        }

        public Thickness GroupHeaderTextMargin
        {
            get
            {
                return new Thickness(50, 1, 60, 1);
            }
        }

        public Thickness AddButtonTextPadding
        {
            get
            {
                // These calculations are coooopieeeed from AddButtonMargin and AddSlotMargint
                var left = ShowSlotName ? 30f : 50f;
                var right = ShowSlotName ? 7f : 50f;
                // Update left space if we buffer the Nested slot and it wouldn't be from a Dynamic slot
                if (!SystemHardwareDiagram.HasDynamicSlot && !ShowSlotName && (IsGroupDiagram || IsEmbeddedSlot))
                {
                    left = left - 7;
                }

                // The top padding is 5 for an embedded slot or an embedded accessory and 3
                // otherwise; the bottom is fixed at 8.
                return new Thickness(left, IsEmbeddedSlot || IsEmbeddedAccessory ? 5 : 3, right, 8);
            }
        }

        /// <summary>
        /// Describes an accessory slot at nest level 0 whose root hardware has root border
        /// treatment.
        /// </summary>
        private bool IsEmbeddedAccessory => RootLevelHardware?.HasRootBorderTreatment == true && IsAccessorySlot && NestLevel == 0;


        public Thickness SlotNameTextPadding
        {
            get
            {
                // The left padding is 50, plus 2 when native on root. The top comes from
                // AddSlotMargin, the right extends past AddButtonWidth, and the bottom is
                // AddSlotMargin.Bottom minus SlotNameBottomOffset. Example: a last nested slot
                // with zero spacing gets a bottom of 0 - 2 = -2.
                Thickness slotMargin = AddSlotMargin;
                float leftPadding = 50f + (NativeOnRoot ? 2f : 0f);
                return new Thickness(leftPadding, slotMargin.Top, slotMargin.Right + AddButtonWidth, slotMargin.Bottom - SlotNameBottomOffset);
            }
        }

        private double SlotNameBottomOffset => SystemHardwareDiagram.IsLastNestedDiagram ? 2 : 1;

        public Thickness HardwareMargin
        {
            get
            {
                // The margin is zero unless this is a filled module accessory slot, which reuses
                // AddButtonMargin so the hardware sits beside the slot label.
                if (!IsModuleAccessorySlot || IsEmpty)
                {
                    return new Thickness(0);
                }
                return AddButtonMargin;
            }
        }
        /// <summary>
        /// Gets the width of the hardware.
        /// </summary>
        public double HardwareWidth => !IsModuleAccessorySlot || IsEmpty ? Width : AddButtonWidth;

        /// <summary>
        /// Gets the width of the slot name.
        /// </summary>
        public double SlotNameWidth => SystemHardwareDiagram.AccessorySlotLabelWidth;

        /// <summary>
        /// Total label width taken from the diagram. It is the left offset for the add button, its
        /// highlight and the accessory border whenever the slot name is shown.
        /// </summary>
        private float AccessorySlotNameTotalWidth => SystemHardwareDiagram.TotalAccessorySlotLabelWidth;

        /// <summary>
        /// Used only by AddButtonSelectInnerData to shift the inner highlight vertically. A named
        /// slot that is not last nested gets -2, a last nested named slot gets -1, and an unnamed
        /// slot gets +1.
        /// </summary>
        private float SlotTopOffset
        {
            get
            {
                if (ShowSlotName)
                {
                    if (!SystemHardwareDiagram.IsLastNestedDiagram)
                    {
                        return -2;
                    }
                    return -1;
                }
                return 1;
            }
        }

        public double AddButtonWidth
        {
            get
            {
                // Without a slot name the button spans the full width. Otherwise the label width
                // is subtracted: for example, a Width of 200 with a total label width of 60 gives
                // 140.
                if (!ShowSlotName)
                {
                    return this.Width;
                }
                return this.Width - AccessorySlotNameTotalWidth;
            }
        }

        public Thickness AddButtonMargin
        {
            get
            {
                // Starts from AddSlotMargin. When the slot name is shown, the left side is
                // replaced by the label's total width so the button begins just right of the
                // label.
                Thickness thickness = AddSlotMargin;
                if (ShowSlotName)
                {
                    thickness.Left = AccessorySlotNameTotalWidth;
                }
                return thickness;
            }
        }

        public Thickness AddButtonMarginExtraBottom
        {
            get
            {
                var margin = AddButtonMargin;
                // Named slots get 4 extra units of bottom margin.
                margin.Bottom += ShowSlotName ? 4 : 0;
                return margin;
            }
        }

        private Thickness AddSlotMargin
        {
            get
            {
                // Both sides start at 2. When there is no dynamic slot, group diagrams and
                // embedded slots use 5, other diagrams that are not native on root add 5 to reach
                // 7, and native-on-root diagrams keep 2. The top is 0 and the bottom is
                // EmbeddedSlotBottomSpacing.
                var leftPadding = 2;
                var rightPadding = 2;

                if (!SystemHardwareDiagram.HasDynamicSlot)
                {
                    if (IsGroupDiagram || IsEmbeddedSlot)
                    {
                        leftPadding = 5;
                        rightPadding = 5;
                    }
                    else if (!NativeOnRoot)
                    {
                        leftPadding += 5;
                        rightPadding += 5;
                    }
                }

                return new Thickness(leftPadding, 0, rightPadding, EmbeddedSlotBottomSpacing);
            }
        }

        /// <summary>
        /// Leaves 5 units below an embedded, non-accessory slot that is not the last nested
        /// diagram, and 0 in every other case.
        /// </summary>
        private double EmbeddedSlotBottomSpacing => IsEmbeddedSlot && !SystemHardwareDiagram.IsLastNestedDiagram && !IsAccessorySlot ? 5 : 0;

        public bool AddButtonHitTestVisible
        {
            get { return _addButtonHitTestVisible; }
            set
            {
                if (_addButtonHitTestVisible != value)
                {
                    _addButtonHitTestVisible = value;

                    // The new value is pushed to each direct SystemHardwareViewModel child's
                    // AddButtonsHitTestVisible before this property is notified.
                    foreach (SystemHardwareViewModel child in ChildViewModels.OfType<SystemHardwareViewModel>())
                    {
                        child.AddButtonsHitTestVisible = value;
                    }

                    NotifyPropertyChanged(nameof(AddButtonHitTestVisible));
                }
            }
        }

        /// <summary>
        /// A slot showing its name also needs more width than MinimumAddButtonWidth. Example:
        /// margins of left 60 and right 2 require a Width above 82.
        /// </summary>
        public bool ShowAddButton => SystemHardwareDiagram.ShouldShowAddButton && (!ShowSlotName || Width > MinimumAddButtonWidth);

        private double MinimumAddButtonWidth => AddButtonMargin.Left + AddButtonMargin.Right + 20;

        /// <summary>
        /// Gets whether or not the Model's SlotName is visible.
        /// </summary>
        public bool ShowSlotName => IsAccessorySlot;

        public string SlotName => SystemHardwareDiagram.AliasName;

        /// <summary>
        /// Converts the diagram's addable catalog names into palette elements, then has the add
        /// command service aggregate them against the adopt process. The result is empty while the
        /// diagram is detaching or when the process is not rooted.
        /// </summary>
        public IEnumerable<AddRegionPopupElement> AdoptableItems
        {
            get
            {
                // Don't try to populate the compatible module list if we're being removed.
                if (SystemHardwareDiagram.IsDetachedOrDetaching())
                {
                    return Enumerable.Empty<AddRegionPopupElement>();
                }

                // Select is deferred, so no conversion runs when the rooted check below returns
                // the empty sequence.
                var adoptableItems = SystemHardwareDiagram.AddableCatalogItems.Select(xname => SystemDocumentViewModelUtilities.ConvertXNameToPaletteElement(xname, Host));

                var process = GetProcessForAdopt();
                if (!process.IsRooted())
                {
                    return Enumerable.Empty<AddRegionPopupElement>();
                }
                var result = SystemDiagramAddCommandService.AggregateAddRegionPopupElements(adoptableItems, process);

                // Special case for software, because we want to sort all software together.
                if (IsSoftwareGroup)
                {
                    // Software is ordered by palette weight first and then by text; all other
                    // groups are ordered by text alone.
                    return result.OrderBy(x => x.PaletteElement.Weight).ThenBy(x => x.Text);
                }
                else
                {
                    return result.OrderBy(x => x.Text);
                }
            }
        }

        /// <summary>
        /// Takes this diagram's content as a process, or the parent view model's content when the
        /// own content is not one, and returns its public internals. It returns null when neither
        /// is a process or when the internals are not an IProcess. AdoptableItems, the add methods,
        /// HasHiddenSoftware and the slot palette all use it.
        /// </summary>
        private IProcess GetProcessForAdopt()
        {
            var elementContent = SystemModelContent as IProcess ?? (ParentViewModel as IProvideSystemDocumentContent)?.SystemModelContent as IProcess;
            if (elementContent?.GetInternalsIfDefined() is IProcess publicContent)
            {
                return publicContent;
            }
            return null;
        }

        internal void AddHardware(ISystemDiagramAddCommand command)
        {
            // Runs the command immediately against the process's facade. Nothing happens when the
            // process is not rooted.
            var process = GetProcessForAdopt();
            if (process.IsRooted())
            {
                command.Execute(process.FindSystemModelFacade(), process, Host, EditSite);
            }
        }

        /// <summary>
        /// Passed as the add callback to the software drop palette. It starts
        /// ExecuteAddSoftwareAsync and returns without waiting for it to finish.
        /// </summary>
        private void AddSoftwareDelayed(ISystemDiagramAddCommand command)
        {
            var process = GetProcessForAdopt();
            if (process.IsRooted())
            {
                Core.AsyncHelpers.IgnoreAwait(ExecuteAddSoftwareAsync(process, command));
            }
        }

        private async Task ExecuteAddSoftwareAsync(IProcess process, ISystemDiagramAddCommand command)
        {
            // We get the selection at the end of the add command, if there is a whole system at a location that will fail (NO_MATCH).
            await ActivityHelpers.YieldToUI(Host);
            // The facade is looked up after the yield, so it reflects the state at the moment the
            // command executes.
            var facade = process.FindSystemModelFacade();
            command.Execute(facade, process, Host, EditSite);
        }

        /// <summary>
        /// True only when the diagram accepts modules and currently holds none. A diagram that
        /// cannot take modules never counts as empty here.
        /// </summary>
        public bool IsEmpty => SystemHardwareDiagram.CanAddModules && SystemHardwareDiagram.IsEmpty;

        public float GroupDiagramHeaderHeight => 14;

        public float AddButtonHeight
        {
            get
            {
                // Slots use 25 and everything else uses 22, and the height is 0 while content is
                // hidden. The same 25/22 choice is repeated in AddButtonImageDataHelper and
                // AddButtonSelectInnerData and must change together with this one.
                float addButtonHeight = this.IsSlot ? 25f : 22f;                
                return this.IsContentVisible ? addButtonHeight : 0f;
            }
        }

        public float SlotNameHeight
        {
            get
            {
                // A filled slot showing its name takes the diagram's slot content height; every
                // other case uses a fixed 25.
                return (ShowSlotName && !IsEmpty) ? SystemHardwareDiagram.SlotContentHeight : 25f;
            }
        }

        public bool IsContentVisible => SystemHardwareDiagram.IsContentVisible;

        public bool ShowSlotLabel
        {
            get
            {
                if (!IsContentVisible || string.IsNullOrEmpty(SlotLabel))
                {
                    return false;
                }

                // if we're not empty slot, just show the slot label
                if (!IsEmpty)
                {
                    return true;
                }

                // for empty slot, only show them if the parent wants to display them
                return RootLevelHardware != null && RootLevelHardware.ShowEmptySlots && IsEmpty;
            }
        }

        /// <summary>
        /// When root hardware exists at nest level 0, IsFloating and NativeOnRoot are exact
        /// opposites. Both are false without root hardware or below nest level 0.
        /// </summary>
        private bool IsFloating => NestLevel == 0 && RootLevelHardware != null && !RootLevelHardware.HasRootBorderTreatment;

        // If I am on the root level, and the parent is in a NativeBox container or stacked tree node (with a Root border), I am a top level card
        private bool NativeOnRoot => NestLevel == 0 && RootLevelHardware != null && RootLevelHardware.HasRootBorderTreatment;

        // If I am a slot and I am nested and/or floating card, I need to show slot borders so that the nestees are outlined
        private bool IsEmbeddedSlot => SystemHardwareDiagram.IsSlot && (NestLevel > 0 || IsFloating);

        // Whenever we detect we are a group diagram
        private bool IsGroupDiagram => SystemHardwareDiagram is SystemHardwareGroupDiagram;

        public Thickness ModuleSeparatorMargin
        {
            get
            {
                // Adds a 5-unit gap below a software or port group unless it is the last nested
                // diagram.
                bool shouldAddMargin = (IsSoftwareGroup || IsPortGroup) && !SystemHardwareDiagram.IsLastNestedDiagram;

                return new Thickness(0, 0, 0, shouldAddMargin ? 5 : 0);
            }
        }

        public string SlotLabel
        {
            get
            {
                // Only chassis-slot content that carries a SlotNumber produces a label, formatted
                // with the invariant culture so slot 3 becomes "3". Any other content gets an
                // empty string, which hides ShowSlotLabel.
                if (SystemModelContent != null && SystemModelContent.IsKind<ChassisSlotKind>() && SystemModelContent.TryGetValue(Symbols.SlotNumber, out int result))
                {
                    return result.ToString(CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }
        }

        internal void UpdatePartsViewSize()
        {
            // Re-notifies the size-related properties of this diagram first.
            NotifyPropertyChanged(nameof(ShowSlotLabel));
            NotifyPropertyChanged(nameof(ShowAddButton));
            NotifyPropertyChanged(nameof(ShowSlotName));
            NotifyPropertyChanged(nameof(AddButtonHeight));
            NotifyPropertyChanged(nameof(SlotNameHeight));
            NotifyPropertyChanged(nameof(ShowGroupName));
            NotifyPropertyChanged(nameof(IsContentVisible));
            NotifyPropertyChanged(nameof(ModuleSeparatorMargin));
            NotifyPropertyChanged(nameof(RenderData));

            // Then recurses through each hardware child's nested diagram view models, so the
            // refresh reaches every level of nesting below this one.
            foreach (var viewModel in ChildViewModels.OfType<SystemHardwareViewModel>())
            {
                viewModel.UpdatePartsView();
                foreach (var diagramViewModel in viewModel.NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
                {
                    diagramViewModel.UpdatePartsViewSize();
                }
            }
        }

        #region Custom Render Data

        private NineGridPathList GroupHeaderBackgroundImage
        {
            get
            {
                // Software groups use a separate header image from every other group.
                if (IsSoftwareGroup)
                {
                    return SystemDiagramDesignImages.SoftwarePortHeader.Value;
                }
                else
                {
                    return SystemDiagramDesignImages.NonSoftwarePortHeader.Value;
                }
            }
        }

        public NineGridData GroupHeaderBackground
        {
            get
            {
                // A new image data object is built on each read. The 35/8/60/0 slicing keeps the
                // header's ends intact while it stretches, with a fixed height and the margin
                // computed above.
                var renderData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(35, 8, 60, 0),
                    Height = GroupDiagramHeaderHeight,
                    Margin = GroupHeaderBackgroundMargin,

                    VectorSource = GroupHeaderBackgroundImage
                };

                return renderData;
            }
        }

        private Thickness ModuleBackgroundMargin
        {
            get
            {
                // The branches are checked in order. An embedded slot gets 5 on both sides plus
                // EmbeddedSlotBottomSpacing at the bottom; a module accessory slot gets left 0; a
                // dynamic slot gets bottom 25, which leaves room for DynamicAddButtonBackground.
                Thickness margin = new Thickness(2, 0, 2, 0);
                if (IsEmbeddedSlot)
                {
                    margin.Left = 5;
                    margin.Right = 5;
                    margin.Bottom = EmbeddedSlotBottomSpacing;
                }
                else if (IsModuleAccessorySlot)
                {
                    margin.Left = 0;
                }
                else if (SystemHardwareDiagram.HasDynamicSlot)
                {
                    margin.Bottom += 25;
                }
                return margin;
            }
        }

        public LazyVectorSource ModuleBackgroundImage
        {
            get
            {
                // Stacked tree nodes use white images. An embedded accessory there switches
                // between ModuleBackgroundWhite and a solid rectangle depending on whether it is
                // the last nested diagram.
                if (RootLevelHardware.IsStackedTreeNode)
                {
                    if (IsEmbeddedAccessory)
                    {
                        return SystemHardwareDiagram.IsLastNestedDiagram
                            ? SystemDiagramDesignImages.ModuleBackgroundWhite
                            : SystemDiagramDesignImages.SolidRectangle;
                    }
                    return SystemDiagramDesignImages.ModuleBackgroundWhite;
                }

                // Outside stacked tree nodes, an embedded accessory uses the light or no-divider
                // image, a non-embedded diagram uses the plain module background, and an embedded
                // slot uses its own image.
                if (IsEmbeddedAccessory)
                {
                    return SystemHardwareDiagram.IsLastNestedDiagram
                        ? SystemDiagramDesignImages.ModuleBackgroundLight
                        : SystemDiagramDesignImages.ModuleBackgroundNoDivider;
                }
                if (!IsEmbeddedSlot)
                {
                    return SystemDiagramDesignImages.ModuleBackground;
                }
                return SystemDiagramDesignImages.EmbeddedSlotBackground;
            }
        }

        private NineGridData DynamicAddButtonBackground
        {
            get
            {
                // Draws a 25-unit band at the bottom by setting the top margin to Height - 25; a
                // Height of 80 gives a top of 55. This band matches the extra 25-unit bottom
                // margin ModuleBackgroundMargin gives dynamic slots.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = IsEmbeddedSlot ? new Thickness(45, 10, 45, 10) : new Thickness(50, 6, 50, 9),

                    Margin = new Thickness(2f, Height - 25f, 2f, 0f),
                    // Set the Mask, and Image Source
                    VectorSource = ModuleBackgroundImage.Value,

                };

                return renderData;
            }
        }

        private NineGridData AccessoryBorderData
        {
            get
            {
                // Yielded only for empty accessory slots. It starts after the slot label, with 7
                // units on the right and 4 on the bottom.
                var renderData = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(22, 10, 22, 10),
                    Margin = new Thickness(AccessorySlotNameTotalWidth, 0, 7, 4)
                };

                if (RootLevelHardware.IsStackedTreeNode)
                {
                    renderData.VectorSource = SystemDiagramDesignImages.ConnectorWhite.Value;
                }
                else
                {
                    // Outside stacked tree nodes, a floating slot uses the undocked accessory
                    // image and all others use the connector image.
                    renderData.VectorSource = IsFloating ? SystemDiagramDesignImages.AccessoryUndockedSlot.Value : SystemDiagramDesignImages.Connector.Value;
                }

                return renderData;
            }
        }

        public NineGridData ModuleBackground
        {
            get
            {
                // Uses the embedded-slot slicing when embedded and the module slicing otherwise,
                // with the same image choice as ModuleBackgroundImage.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = IsEmbeddedSlot ? new Thickness(45, 10, 45, 10) : new Thickness(50, 6, 50, 9),

                    Margin = ModuleBackgroundMargin,
                    // Set the Mask, and Image Source
                    VectorSource = ModuleBackgroundImage.Value,
                };

                return renderData;
            }
        }

        public NineGridData MultipleSlotsBackground
        {
            get
            {
                // A solid rectangle tinted by MultipleSlotsBrush. RenderData uses it in place of
                // ModuleBackground for each slot of a multi-slot module except the last.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(2, 2, 2, 2),

                    Margin = ModuleBackgroundMargin,
                    // Set the Mask, and Image Source
                    MaskBrush = MultipleSlotsBrush,
                    VectorSource = SystemDiagramDesignImages.SolidRectangle.Value
                };

                return renderData;
            }
        }

        /// <summary>
        /// Selects which of a module's slot containers ContainsMultipleSlots leaves out of its
        /// match.
        /// </summary>
        private enum MultipleSlotsExclude
        {
            None,
            IgnoreFirst,
            IgnoreLast
        }

        /// <summary>
        /// Test whether or not this Visual is the Visual of the last Slot Model in the Module with no line drawn to the left scheme.
        /// This exclusion is necessary because only the FIRST Visual should draw a line on the Left, and only the LAST Visual should draw a line on the Right.
        /// </summary>
        private bool ContainsMultipleSlots(MultipleSlotsExclude exclusion)
        {
            // Unrooted content returns false at once. Otherwise, for each slot under the parent
            // content that holds a module, it collects the containers of every slot that module
            // spans. It returns true when this content is among them and is not the excluded
            // container. Example: a module filling a single slot yields false under both
            // IgnoreFirst and IgnoreLast, because its only container is the excluded one.
            if (!SystemModelContent.IsRooted())
            {
                return false;
            }
            foreach (var slotModel in SystemModelContent.Parent?.Subprocesses.OfKind<SlotKind>())
            {
                // Find the slot for the module in each slot (if one exists)
                var slotModules = slotModel.Subprocesses.OfKind<ModuleKind>().FirstOrDefault();

                if (slotModules != null)
                {
                    var containers = DocumentModelUtilities.FindContentForAllSlotsOfModule(slotModules, slotModel);

                    if (containers.Any())
                    {
                        ISystemModelContent ignoreContainer = null;

                        if (exclusion == MultipleSlotsExclude.IgnoreFirst)
                        {
                            ignoreContainer = containers.First();
                        }
                        else if (exclusion == MultipleSlotsExclude.IgnoreLast)
                        {
                            ignoreContainer = containers.Last();
                        }

                        // If the last slot within the same module is this slot, we exit to so that we do not draw the line in this slot.
                        // The middle slot will handle drawing the go-on-right line thus eliminating extra lines.
                        if (containers.Any(x => (x == SystemModelContent) && x != ignoreContainer))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the multi-resource module background and mask.
        /// </summary>
        public NineGridData ModuleResourceBackground
        {
            get
            {
                // Drawn when the group name shows. Its top margin skips the group header height
                // except in an embedded slot, and it is inset 5 units on each side.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(45, 10, 45, 12),

                    Margin = new Thickness(5f, IsEmbeddedSlot ? 0f : GroupDiagramHeaderHeight, 5f, 0f),
                    // Set the Mask, and Image Source
                    VectorSource = SystemDiagramDesignImages.EmbeddedSlotBackground.Value
                };

                return renderData;
            }
        }

        private Thickness SlotAddButtonMargin
        {
            get
            {
                // Both NativeOnRoot branches give 2, so the left margin is 17 for an embedded slot
                // and 19 otherwise. Nested slots get top 5 and bottom 4 plus spacing, while other
                // diagrams get top 3 and bottom 6 plus spacing. Example: a nested embedded slot
                // that is not last gets left 17, top 5 and bottom 9.
                var leftMargin = 17f + (IsEmbeddedSlot ? 0f : NativeOnRoot ? 2f : 2f);
                var topMargin = IsSlot && NestLevel > 0 ? 5f : 3f;
                double bottomPadding = (IsSlot && NestLevel > 0 ? 4 : 6) + EmbeddedSlotBottomSpacing;

                // A named slot overrides all three values, placing the icon 4 units past the label
                // with a top of 4 and a bottom of 8.
                if (ShowSlotName)
                {
                    leftMargin = AccessorySlotNameTotalWidth + 4f;
                    topMargin = 4f;
                    bottomPadding = 8;
                }

                return new Thickness(leftMargin, topMargin, 0, bottomPadding);
            }
        }

        private Thickness GroupAddButtonMargin
        {
            get
            {
                // A group without a dynamic slot uses left 17, top 2 and bottom 4.
                if (!SystemHardwareDiagram.HasDynamicSlot)
                {
                    return new Thickness(17f, 2f, 0, 4);
                }
                else
                {
                    // Match the extra indentation for the empty dynamic slot
                    return new Thickness(19f, 3, 0, 5);
                }
            }
        }

        public NineGridData AddButtonIconData
        {
            get
            {
                // The idle icon is masked with the light gray brush. Group diagrams take the group
                // margin and all others take the slot margin.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    VerticalAlignment = VerticalAlignment.Center,

                    Margin = IsGroupDiagram ? GroupAddButtonMargin : SlotAddButtonMargin,
                    // Set the Mask, and Image Source
                    MaskBrush = AddButtonIconBrush,
                    VectorSource = SystemDiagramDesignImages.AddButton.Value
                };

                return renderData;
            }
        }

        public NineGridData AddButtonHighlightedIconData
        {
            get
            {
                // Same placement as AddButtonIconData but masked with the hover brush. RenderData
                // yields this image instead of the idle one while hovered or opened.
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    VerticalAlignment = VerticalAlignment.Center,

                    Margin = IsGroupDiagram ? GroupAddButtonMargin : SlotAddButtonMargin,

                    // Set the Mask, and Image Source
                    MaskBrush = AddButtonIconHoverBrush,
                    VectorSource = SystemDiagramDesignImages.AddButton.Value
                };

                return renderData;
            }
        }

        public NineGridData AddButtonSelectData
        {
            get
            {
                // An outline around the button area, built from the shared helper and masked with
                // the selection brush.
                var renderData = AddButtonImageDataHelper();
                renderData.MaskBrush = AddButtonHighlightBrush;

                if (ShowSlotName)
                {
                    // A named slot keeps the helper's left and bottom but changes the top to 1 and
                    // the right to 7.
                    renderData.Margin = new Thickness(renderData.Margin.Left, 1, 7, renderData.Margin.Bottom);
                }
                renderData.VectorSource = SystemDiagramDesignImages.HollowRectangle.Value;

                return renderData;
            }
        }

        private ViewModelImageData AddButtonImageDataHelper()
        {
            // Places the button at the bottom of the diagram unless a slot name is shown. Example:
            // a slot with Height 60 and a zero top margin gets a top of 0 + (60 - 25) = 35.
            float addButtonHeight = IsSlot ? 25f : 22f;
            var renderData = new ViewModelImageData(this)
            {
                // Set Alignment
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Slicing = new Thickness(5f, 5f, 5f, 5f),

                Margin = new Thickness(AddButtonMargin.Left,
                    AddButtonMargin.Top + (ShowSlotName ? 0 : (Height - addButtonHeight)),
                    AddButtonMargin.Right,
                    AddButtonMarginExtraBottom.Bottom + EmbeddedSlotBottomSpacing),
                Height = addButtonHeight
            };
            return renderData;
        }

        public NineGridData AddButtonSelectInnerData
        {
            get
            {
                // Inset 1 unit inside the outer outline and 2 units shorter, shifted vertically by
                // SlotTopOffset. RenderData yields it only while the popup is opened.
                float addButtonHeight = IsSlot ? 25f : 22f;
                var renderData = new ViewModelImageData(this)
                {
                    // Set Alignment
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Slicing = new Thickness(5f, 5f, 5f, 5f),

                    Margin = new Thickness(AddButtonMargin.Left + 1f,
                    AddButtonMargin.Top + (Height - addButtonHeight + SlotTopOffset),
                    (ShowSlotName ? 8 : AddButtonMargin.Right + 1),
                    AddButtonMarginExtraBottom.Bottom + (ShowSlotName ? 2 : 1) + EmbeddedSlotBottomSpacing),
                    Height = addButtonHeight - 2f,

                    MaskBrush = AddButtonHighlightBrush,
                    VectorSource = SystemDiagramDesignImages.HollowRectangle.Value
                };

                return renderData;
            }
        }

        /// <summary>
        /// True for an embedded non-accessory slot. Under root-border hardware it is also true for
        /// the default group at nest level 0 and for a slot that is not embedded.
        /// </summary>
        public bool ShowModuleBackground => IsEmbeddedSlot && !IsAccessorySlot ||
            (RootLevelHardware?.HasRootBorderTreatment == true && (IsDefaultGroup && NestLevel == 0 || IsSlot && !IsEmbeddedSlot));

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // Base render data comes first, followed by this view model's items in a fixed
                // sequence. Every enumeration re-evaluates all conditions and calls
                // ContainsMultipleSlots twice.
                foreach (var data in base.RenderData)
                {
                    yield return data;
                }

                // The group-name resource background takes precedence over the module background.
                if (ShowGroupName)
                {
                    yield return ModuleResourceBackground;
                }
                else if (ShowModuleBackground)
                {
                    // IgnoreLast makes every slot of a multi-slot module except the last draw the
                    // multi-slot band.
                    yield return ContainsMultipleSlots(MultipleSlotsExclude.IgnoreLast) ? MultipleSlotsBackground : ModuleBackground;
                }

                if (SystemHardwareDiagram.HasDynamicSlot)
                {
                    yield return DynamicAddButtonBackground;
                }

                if (this.IsAccessorySlot && this.IsEmpty)
                {
                    yield return AccessoryBorderData;
                }

                if (ShowGroupName)
                {
                    yield return GroupHeaderBackground;
                }

                if (ShowAddButton)
                {
                    if (this.AddButtonHover || this.AddButtonOpened)
                    {
                        yield return AddButtonHighlightedIconData;
                    }
                    else
                    {
                        yield return AddButtonIconData;
                    }

                    if (this.AddButtonHover || this.AddButtonOpened)
                    {
                        yield return AddButtonSelectData;

                        if (this.AddButtonOpened)
                        {
                            yield return AddButtonSelectInnerData;
                        }
                    }
                }

                // IgnoreFirst puts divider ticks on every slot of a multi-slot module except the
                // first.
                if (ContainsMultipleSlots(MultipleSlotsExclude.IgnoreFirst))
                {
                    yield return DividerTickLeft;
                    yield return DividerTickRight;
                }
            }
        }

        /// <summary>
        /// Both images are overridden to null; this view model's visuals are supplied through
        /// RenderData.
        /// </summary>
        public override NineGridData ForegroundImageData => null;

        public override NineGridData BackgroundImageData => null;

        public NineGridData DividerTickLeft
        {
            get
            {
                // Anchored at the top-left, 2 units in from the edge and raised 1.5 units above
                // the top.
                var renderData = new ViewModelImageData(this)
                {
                    Margin = new Thickness(2, -1.5, 0, 0),
                    HorizontalAlignment = HorizontalAlignment.Left,
                    VerticalAlignment = VerticalAlignment.Top,
                    MaskBrush = DividerTickBrush,
                    VectorSource = SystemDiagramDesignImages.DividerTickLeft.Value
                };
                return renderData;
            }
        }

        public NineGridData DividerTickRight
        {
            get
            {
                // Mirror of the left tick, anchored at the top-right.
                var renderData = new ViewModelImageData(this)
                {
                    Margin = new Thickness(0, -1.5, 2, 0),
                    HorizontalAlignment = HorizontalAlignment.Right,
                    VerticalAlignment = VerticalAlignment.Top,
                    MaskBrush = DividerTickBrush,
                    VectorSource = SystemDiagramDesignImages.DividerTickRight.Value
                };
                return renderData;
            }
        }

        #endregion Custom Render Data

        private bool HasHiddenSoftware
        {
            get
            {
                // Without an adopt process the answer is false. Otherwise it is true when any
                // software subprocess has ShowInDiagram set to false.
                var process = GetProcessForAdopt();

                if (process == null)
                {
                    return false;
                }

                return process.Subprocesses.OfKind<SoftwareKind>().Any(x => x.CheckValue(SystemDocumentSymbols.ShowInDiagram, show => !show));
            }
        }

        #region Interface Membership

        /// <summary>
        /// Reads the content through ISystemDiagramContent, so the element must implement that
        /// interface.
        /// </summary>
        public override ISystemModelContent SystemModelContent => ((ISystemDiagramContent)Element).SystemModelContent;

        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Delegates to the shared handler, passing CanAddChild as the per-item filter.
            SystemDiagramViewModelUtilities.HandleAddChild(this.CanAddChild, infos, this);
        }

        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Removal of children is never refused at this level.
            return true;
        }

        private bool CanAddChild(ReparentingInformation info)
        {
            // Uses the same own-then-parent process lookup as GetProcessForAdopt, but keeps the
            // outer process for the checks that follow.
            var process = SystemModelContent as IProcess ?? (ParentViewModel as IProvideSystemDocumentContent)?.SystemModelContent as IProcess;
            if (process == null)
            {
                return false;
            }

            if (!(info.Element is ISystemDocumentContent systemContent
                && systemContent.SystemModelContent is IProcess elementProcess))
            {
                return false;
            }

            // An element already under this process is accepted at once, so the drag lock and
            // factory checks below do not apply to it.
            if (process.Subprocesses.Any(x => x == elementProcess))
            {
                return true;
            }

            if (info.ViewModel is ISystemDocumentContentViewModel)
            {
                // While the active composite transaction carries a locked drag status, drops
                // coming from system document view models are refused.
                var lockStatus = TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(TransactionManager.ActiveCompositeTransaction);
                if (lockStatus is { IsLocked: true })
                {
                    return false;
                }
            }

            // The factory check runs on the internals. This cast throws when GetInternalsIfDefined
            // does not return an IProcess.
            process = (IProcess)process.GetInternalsIfDefined();

            // Check the IProcessFactory to see if we can Adopt.
            return process.ProcessFactory.CanAdopt(process, elementProcess) &&
                   !SystemDocumentContentUtilities.ParentProcessContainsConflictingSoftware(process, elementProcess);
        }

        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Port groups refuse all drops; otherwise a single acceptable item is enough.
            return !IsPortGroup && infos.Any(CanAddChild);
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // A direct child triggers a full refresh without rebuilding the adoptable list. A
            // deeper addition under a software group only redraws when the added item is software.
            if (owner == Element)
            {
                NotifyPropertyChanged(nameof(IsContentVisible));
                RefreshComponentVisuals(newComponent, false);
            }
            else if (IsSoftwareGroup)
            {
                RefreshSoftwareVisuals(newComponent);
            }
        }

        private void RefreshRenderDataOnRootViewModel()
        {
            // unfortunately, our border management happens at the root level viewmodel, so we need to
            // manually kick that to tell it to recalculate the border
            SystemHardwarePartsViewModel rootViewModel = GetSelfAndAncestors().OfType<SystemHardwarePartsViewModel>().
                FirstOrDefault(x => x.HasRootBorderTreatment);
            rootViewModel?.RefreshRenderData();
        }

        private void RefreshDividersOnChildViewModels()
        {
            // update all the other viewmodel (new -> old) so that dividers will update
            foreach (ISystemHardwareViewModel viewModel in ChildViewModels.OfType<ISystemHardwareViewModel>())
            {
                viewModel.UpdateDividerTicks();
            }
        }

        /// <summary>
        /// The flag controls whether AdoptableItems is re-notified. Removals and moves pass true,
        /// while additions and expansion changes pass false.
        /// </summary>
        private void NotifyPropertyChangedForDiagramViewModel(bool refreshCompatibleModules)
        {
            if (refreshCompatibleModules)
            {
                NotifyPropertyChanged(nameof(AdoptableItems));
            }

            NotifyPropertyChanged(nameof(GroupHeaderBackgroundMargin));
            NotifyPropertyChanged(nameof(ShowAddButton));
            NotifyPropertyChanged(nameof(ShowSlotName));
            NotifyPropertyChanged(nameof(GroupName));
            NotifyPropertyChanged(nameof(ShowGroupName));
            NotifyPropertyChanged(nameof(Expanded));
            NotifyPropertyChanged(nameof(IsEmpty));
            NotifyPropertyChanged(nameof(SlotNumberBrush));
            NotifyPropertyChanged(nameof(AddButtonHeight));
            NotifyPropertyChanged(nameof(SlotNameHeight));
            NotifyPropertyChanged(nameof(SlotNameWidth));
            NotifyPropertyChanged(nameof(GroupDiagramHeaderHeight));
            NotifyPropertyChanged(nameof(ShowSlotLabel));
            NotifyPropertyChanged(nameof(ModuleSeparatorMargin));
            NotifyPropertyChanged(nameof(AddButtonTextPadding));
            NotifyPropertyChanged(nameof(AddButtonMarginExtraBottom));
            NotifyPropertyChanged(nameof(this.AddButtonHitTestVisible));
            NotifyPropertyChanged(nameof(AddButtonWidth));
            NotifyPropertyChanged(nameof(HardwareMargin));
            NotifyPropertyChanged(nameof(HardwareWidth));
            NotifyPropertyChanged(nameof(RenderData));
        }

        // Bug 935329 - ACPD: Changing slot bounds on one module/controller changes all modules/controllers contained in the system by the same amount
        private void NotifyAndUpdateAllAffectedSlotViewModels(SystemHardware component, bool refreshCompatibleModules)
        {
            // Finds the containers for every slot the module spans. It notifies and invalidates
            // each one that has a view model, except this one, which its caller invalidates
            // itself.
            foreach (ISystemDocumentContentContainer container in DocumentModelUtilities.FindContainersForAllSlotsOfMultiSlotModule(component, this.SystemHardwareDiagram))
            {
                var viewModel = EditControl.TryGetViewModelForModel((NationalInstruments.SourceModel.Element)container) as SystemHardwareDiagramViewModel;

                if (viewModel is not null && viewModel != this)
                {
                    viewModel.NotifyPropertyChangedForDiagramViewModel(refreshCompatibleModules);
                    viewModel.InvalidateRender();
                }
            }
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (owner == Element)
            {
                // Removals refresh the adoptable list, since freed room can change what may be
                // added.
                RefreshComponentVisuals(oldComponent, true);
            }
            else if (IsSoftwareGroup && SystemModelContent.IsRooted())
            {
                RefreshSoftwareVisuals(oldComponent);
            }
        }

        private void RefreshComponentVisuals(Element component, bool refreshCompatibleModules)
        {
            NotifyPropertyChangedForDiagramViewModel(refreshCompatibleModules);
            RefreshDividersOnChildViewModels();
            RefreshRenderDataOnRootViewModel();

            // For a slot receiving or losing hardware, the other slots of the multi-slot module
            // are refreshed and the method returns early, skipping the port-group command refresh
            // below.
            if (this.IsSlot)
            {
                // FogBugz 308414 and 285630:
                // If we are targeting a multislot module in a multislot chassis, we need to make sure that ALL other multislot modules in the chassis update when we
                // do the targeting so that they can draw their LED's correctly.
                if (component is SystemHardware)
                {
                    // find all the slots for all the modules in all slots and notify them that components have been added
                    NotifyAndUpdateAllAffectedSlotViewModels((SystemHardware)component, refreshCompatibleModules);

                    // and invalidate render of ourselves so we draw multiple slots band
                    InvalidateRender();
                    return;
                }
            }

            if (IsPortGroup)
            {
                this.EditSite.RefreshCommandContent(RefreshCommandOption.Source);
            }
        }

        private void RefreshSoftwareVisuals(Element component)
        {
            // The cast throws for components that are not IProcess; only software-kind processes
            // trigger a redraw.
            if (((IProcess)component).IsKind<SoftwareKind>())
            {
                // We need to redraw if software was added to refresh the avalibility of Add button.
                InvalidateRender();
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (modelElement == Element)
            {
                if (propertyName == nameof(Expanded))
                {
                    // Expanding or collapsing reuses the shared notification batch without
                    // rebuilding the adoptable list.
                    NotifyPropertyChangedForDiagramViewModel(false);
                }
                else if (propertyName == "DocumentContentMoved")
                {
                    // Whenever a drag or drop occurs we need to enable all add buttons, some may have had the "hide" flag set which causes them
                    // to not be hit testable whenever a drag/drop occurs.
                    var rootViewModel = GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
                    if (rootViewModel != null)
                    {
                        // Only the root's direct hardware children are reset to hit-test visible
                        // before this diagram refreshes itself.
                        foreach (var child in rootViewModel.ChildViewModels.OfType<SystemHardwareViewModel>())
                        {
                            child.AddButtonsHitTestVisible = true;
                        }
                    }

                    NotifyPropertyChangedForDiagramViewModel(true);
                    this.NotifyPropertyChanged(nameof(this.IsContentVisible));
                    this.InvalidateRender();
                }
                else if (propertyName == "Bounds")
                {
                    // A bounds change re-notifies only the width- and margin-dependent geometry.
                    NotifyPropertyChanged(nameof(AddButtonMargin));
                    NotifyPropertyChanged(nameof(AddButtonMarginExtraBottom));
                    NotifyPropertyChanged(nameof(HardwareMargin));
                    NotifyPropertyChanged(nameof(AddButtonWidth));
                    NotifyPropertyChanged(nameof(HardwareWidth));
                    NotifyPropertyChanged(nameof(SlotNameTextPadding));
                    NotifyPropertyChanged(nameof(SlotNameWidth));
                }
            }

            // Detect HardwareMatchesChanged for the associated hardware/software since it affects whether the SD is simulate or not.
            if (modelElement == SystemHardwareDiagram?.Definition)
            {
                if (propertyName == "HardwareMatchesChanged")
                {
                    IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
                }
            }
        }

        #endregion Interface Membership

        #region IContextPaletteOwner Members

        public override ContextPaletteType PaletteType => ContextPaletteType.None;

        // For a standalone slot, route the right-click context menu to the ParentViewModel instead
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // The rerouting applies only when this view model is the event source and has no
            // content.
            if (this == args.ViewModelSource && SystemModelContent == null)
            {
                args.ViewModelSource = ParentViewModel;
            }
        }

        #endregion IContextPaletteOwner Members

        public string DiagramFontFamily => StockDiagramGeometries.DiagramFontFamilyName;

        /// <summary>
        /// Simulated hardware draws its text in the simulation yellow brush; otherwise the text is
        /// black.
        /// </summary>
        public Brush GroupTextColor => IsHardwareSimulated ? SimulatedBrush : BlackBrush;

        public Brush AddButtonBrush => (AddButtonHover || AddButtonOpened) ? AddButtonHoverBrush : SystemDiagramBrushes.SDModuleBorder.Brush;

        public Brush AddButtonHoverBrush => SystemDiagramBrushes.SDNIBlack.Brush;

        public Brush AddButtonIconBrush => SystemDiagramBrushes.SDNILightGray.Brush;

        public Brush AddButtonIconHoverBrush => SystemDiagramBrushes.SDNITrueBlack.Brush;

        public Brush AddButtonHighlightBrush => SystemDiagramBrushes.SDSelection.Brush;

        public Brush BlackBrush => SystemDiagramBrushes.SDNIBlack.Brush;

        public Brush SimulatedBrush => SystemDiagramBrushes.SDSimulationYellow.Brush;

        /// <summary>
        /// An empty slot draws its number in the module border color whether or not the hardware is
        /// simulated.
        /// </summary>
        public Brush SlotNumberBrush => IsSlot && IsEmpty ? SystemDiagramBrushes.SDModuleBorder.Brush : GroupTextColor;

        public Brush DividerTickBrush => SystemDiagramBrushes.SDArrowHover.Brush;

        /// <summary>
        /// Stacked tree nodes tint the multi-slot band white; all others use the multi-slot brush.
        /// </summary>
        public Brush MultipleSlotsBrush => RootLevelHardware.IsStackedTreeNode
            ? PlatformBrushes.NITrueWhite.Brush : SystemDiagramBrushes.SDMultipleSlots.Brush;
            
        #region IContextPopupOwner Members

        /// <summary>
        /// Set when a popup window opens and cleared by OnCurrentContextPopupClosed.
        /// </summary>
        public PlatformVisual CurrentContextPopupContent { get; private set; }

        public PlatformVisual OpenContextPopup()
        {
            // Returns null when no selection tool is available.
            var tool = SelectionToolViewModel.GetSelectionTool(this);
            if (tool == null)
            {
                return null!;
            }

            if (!IsSingleSelected)
            {
                // Hard-selects this view model first when it is not the single selection.
                tool.SelectItem(this, true, DesignerSelectionMode.HardSelect);
            }

            PlatformVisual contextPopupContent;
            IPopupWindow popup;

            // Port groups get a command popup placed below the view. Other diagrams get a context
            // palette titled with AddButtonTextCore, whose popup window is taken from the
            // content's parent visual.
            if (IsPortGroup)
            {
                contextPopupContent = new PopupCommandContentControl(LocalizedStrings.SystemHardware_ManagePortsPopupTitle, EditSite);
                popup = EditSite.OpenPopup(contextPopupContent, View, Placement.Bottom);
            }
            else
            {
                var designer = tool.Designer;
                contextPopupContent = CreatePaletteContentProvider(designer).OpenContextPaletteForViewModel(this, this.AddButtonTextCore);
                popup = contextPopupContent.Parent!.Visual as IPopupWindow;
            }

            // The closed handler and CurrentContextPopupContent are set only when a popup window
            // was found; otherwise the content is returned untracked.
            if (popup != null)
            {
                popup.PopupClosed += OnCurrentContextPopupClosed;
                CurrentContextPopupContent = contextPopupContent;
            }

            return contextPopupContent;
        }

        /// <summary>
        /// Detaches itself from the popup before clearing the content, so a later popup starts with
        /// a fresh subscription.
        /// </summary>
        private void OnCurrentContextPopupClosed(object sender, EventArgs args)
        {
            ((IPopupWindow)sender).PopupClosed -= OnCurrentContextPopupClosed;
            CurrentContextPopupContent = null;
        }

        private IContextPaletteContentProvider CreatePaletteContentProvider(DesignerEditControlViewModel designer)
        {
            // Software groups get a drop palette built from AdoptableItems that adds through
            // AddSoftwareDelayed. Other diagrams get a slot palette bound to the adopt process and
            // the designer.
            if (IsSoftwareGroup)
            {
                return new DropCommandPaletteContentProvider(
                    AdoptableItems,
                    this,
                    AddSoftwareDelayed);
            }
            else
            {
                return new SlotContextPaletteContentProvider(GetProcessForAdopt(), this, designer);
            }
        }
        #endregion IContextPopupOwner Members
    }
}

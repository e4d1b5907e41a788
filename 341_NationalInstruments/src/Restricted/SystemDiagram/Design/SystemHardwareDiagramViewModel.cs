/*
 * Drives one hardware region on a system diagram, which can be a slot, accessory slot, embedded
 * slot, device group, port group or software group. It works out margins, widths, heights and
 * brushes from the diagram element's flags (slot kind, nest level, and whether the root hardware
 * has border treatment). RenderData then yields an ordered set of nine-grid images for drawing.
 * The model callbacks ComponentAdded, ComponentRemoved and ModelPropertyChanged raise
 * property-change notifications on this view model, on child view models and on sibling slot view
 * models, so that bindings and rendering recompute. The add button opens a command popup for port
 * groups; otherwise it opens a context palette whose items and add commands go through the process
 * returned by GetProcessForAdopt. OnInitialized registers this view model as an observer of the
 * internals process and the diagram definition, which lets the simulated-hardware state follow
 * HardwareMatchesChanged.
 */
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.AttachmentDesign;
using NationalInstruments.LabVIEW.AttachmentDesign.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Resources;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Design.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel.Predicates;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Implements IContextPopupOwner so the add button can open a popup and expose it through
    /// CurrentContextPopupContent until that popup's window closes.
    /// </summary>
    internal class SystemHardwareDiagramViewModel : SystemDiagramViewElementParentViewModel, IContextPopupOwner
    {
        /// <summary>
        /// Top inset used by both the group header background margin and the group header text
        /// margin.
        /// </summary>
        private const float _groupVerticalSpacing = 1;
        /// <summary>
        /// Gap left under an embedded, non-accessory slot that is not the last nested diagram, so
        /// stacked embedded slots do not touch; applied through EmbeddedSlotBottomSpacing.
        /// </summary>
        private const float _embeddedSlotBottomSpacing = 5;
        /// <summary>
        /// Height of the group header strip; it is also the top margin of ModuleResourceBackground
        /// for regions that are not embedded slots.
        /// </summary>
        private const float _groupDiagramHeaderHeight = 14;
        /// <summary>
        /// Add button strip heights for slots (25) and groups (22); AddButtonHeight,
        /// AddButtonImageDataHelper and AddButtonSelectInnerData choose between them with IsSlot.
        /// </summary>
        private const float _slotAddButtonHeight = 25;
        private const float _groupAddButtonHeight = 22;

        /// <summary>
        /// Pointer and popup state for the add button and the hidden-software button; RenderData
        /// reads these flags to pick the normal or highlighted images.
        /// </summary>
        private bool _hiddenSoftwareButtonHover;
        private bool _addButtonHover;
        private bool _addButtonOpened;
        private bool _isHardwareSimulated;
        /// <summary>
        /// Starts true; the setter pushes each change down to the child SystemHardwareViewModel
        /// instances.
        /// </summary>
        private bool _addButtonHitTestVisible = true;

        public SystemHardwareDiagramViewModel(Diagram diagram) : base(diagram)
        {
        }

        /// <summary>
        /// Returns false when this region has content that matches no hardware at all, or when the
        /// associated hardware has no matching discovery content. Otherwise it reads the
        /// IsSimulated symbol and falls back to that symbol's provided default. A null
        /// SystemModelContent skips the match check rather than failing it.
        /// </summary>
        private bool IsAssociatedDiscoveryContentSimulated()
        {
            if (SystemModelContent != null && !SystemModelContent.GetMatchState().IsMatchedAny())
            {
                return false;
            }
            var associateHardwareSystemModelContent = GetAssociatedHardwareSystemModelContent();
            var discoveryContent = associateHardwareSystemModelContent.GetMatchingDiscoveryContent<ISystemModelContent>();
            if (discoveryContent == null)
            {
                return false;
            }
            return discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated);
        }

        /// <summary>
        /// Decides which hardware content this region stands for. A group diagram uses the content
        /// of the nearest SystemHardware ancestor, or null when there is none. An empty slot uses
        /// the slot's parent. A filled slot uses the first hardware-kind item in its own subtree.
        /// Anything else uses its own content.
        /// </summary>
        internal ISystemModelContent GetAssociatedHardwareSystemModelContent()
        {
            if (IsGroupDiagram)
            {
                return SystemHardwareDiagram.GetAncestors(StopAtAncestor.NoSibling).OfType<SystemHardware>().FirstOrDefault()?.SystemModelContent;
            }

            if (SystemModelContent.IsKind<SlotKind>())
            {
                return SystemHardwareDiagram.IsEmpty ? SystemModelContent.Parent : SystemModelContent.SelfAndDescendantContent.OfKind<HardwareKind>().FirstOrDefault();
            }

            return SystemModelContent;
        }
        /// <summary>
        /// Subscribes this view model as an observer so that ModelPropertyChanged and the component
        /// callbacks see changes to a software group's internals process and to the diagram
        /// definition. It then seeds IsHardwareSimulated before any change arrives.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            if (IsSoftwareGroup)
            {
                // A software group with no process of its own falls back to its owning hardware's
                // process.
                var parentProcessInternals = (SystemModelContent as IProcess) ?? SystemHardwareDiagram.OwningHardware.SystemModelContent as IProcess;
                var internalsParentProcess = parentProcessInternals?.GetInternalsIfDefined() as IProcess;
                // Only if we successfully have an internals version of the parent, do we need to monitor changes to it
                if (internalsParentProcess != null)
                {
                    internalsParentProcess.AddObserver(this);
                }
            }

            // The property pattern binds definition only when the diagram and its definition are
            // both non-null; ModelPropertyChanged later compares against this same definition for
            // HardwareMatchesChanged.
            if (SystemHardwareDiagram?.Definition is { } definition)
            {
                definition.AddObserver(this);
            }

            // Seeded once here; afterwards it is only recomputed on HardwareMatchesChanged from
            // the definition.
            IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
        }

        public override bool FavorChildSelection => false;

        public int NestLevel => SystemHardwareDiagram.NestLevel;

        /// <summary>
        /// The setter notifies only on a real change; GroupTextColor and SlotNumberBrush both
        /// derive from this flag, so both must be re-read.
        /// </summary>
        public bool IsHardwareSimulated
        {
            get => _isHardwareSimulated;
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
        /// Explicit cast: if Element is not a SystemHardwareDiagram this throws, so every member
        /// that reads it assumes that element type.
        /// </summary>
        public SystemHardwareDiagram SystemHardwareDiagram => (SystemHardwareDiagram)Element;

        /// <summary>
        /// Passes straight through to the model element, so the expanded state is stored on the
        /// diagram rather than in this view model.
        /// </summary>
        public bool Expanded
        {
            get => SystemHardwareDiagram.Expanded;
            set => SystemHardwareDiagram.Expanded = value;
        }

        /// <summary>
        /// Empty for anything other than a group diagram, and an empty name keeps ShowGroupName
        /// false.
        /// </summary>
        public string GroupName => Element is SystemHardwareGroupDiagram systemHardwareGroupDiagram ? systemHardwareGroupDiagram.Group.Name : string.Empty;

        /// <summary>
        /// A change only invalidates rendering, because RenderData picks HiddenSoftwareHoverData or
        /// HiddenSoftwareData from this flag.
        /// </summary>
        public bool HiddenSoftwareButtonHover
        {
            get => _hiddenSoftwareButtonHover;
            set
            {
                if (_hiddenSoftwareButtonHover != value)
                {
                    _hiddenSoftwareButtonHover = value;
                    this.InvalidateRender();
                }
            }
        }

        /// <summary>
        /// Besides re-rendering, it notifies the brush and text bindings, because AddButtonText is
        /// empty unless the button is hovered or opened.
        /// </summary>
        public bool AddButtonHover
        {
            get => _addButtonHover;
            set
            {
                if (_addButtonHover != value)
                {
                    _addButtonHover = value;
                    this.InvalidateRender();
                    NotifyPropertyChanged(nameof(AddButtonBrush));
                    NotifyPropertyChanged(nameof(AddButtonText));
                    NotifyPropertyChanged(nameof(AddButtonTextPadding));
                }
            }
        }

        /// <summary>
        /// Kept true while the popup is open, so the button stays highlighted and labelled even
        /// after the pointer leaves.
        /// </summary>
        public bool AddButtonOpened
        {
            get => _addButtonOpened;
            set
            {
                if (_addButtonOpened != value)
                {
                    _addButtonOpened = value;
                    this.InvalidateRender();
                    NotifyPropertyChanged(nameof(AddButtonText));
                    NotifyPropertyChanged(nameof(AddButtonBrush));
                }
            }
        }

        public SystemHardwareGroup Group => (Element as SystemHardwareGroupDiagram)?.Group;

        /// <summary>
        /// When the button is neither hovered nor opened the text is empty, so the label appears
        /// only while the pointer is over it or its popup is open.
        /// </summary>
        public string AddButtonText => AddButtonHover || AddButtonOpened ? AddButtonTextCore : string.Empty;

        /// <summary>
        /// Picks the label in priority order: software group, then port group, then accessory or
        /// embedded slot, otherwise device. OpenContextPopup also uses this text as the popup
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
                if (IsPortGroup)
                {
                    return LocalizedStrings.SystemHardwareConstants_ManagePorts;
                }

                return IsAccessorySlot || IsEmbeddedSlot ? LocalizedStrings.SystemHardwareConstants_AddAccessory : LocalizedStrings.SystemHardwareConstants_AddDevice;
            }
        }

        public bool IsDefaultGroup => SystemHardwareDiagram.IsDefaultGroup;

        public bool IsPortGroup => SystemHardwareDiagram.IsPortGroup;

        public bool IsSoftwareGroup => SystemHardwareDiagram.IsSoftwareGroup;

        /// <summary>
        /// A diagram with a dynamic slot counts as a slot here, even when the model's IsSlot is
        /// false; this changes button heights, margins and the slot number brush.
        /// </summary>
        public bool IsSlot => SystemHardwareDiagram.IsSlot || SystemHardwareDiagram.HasDynamicSlot;

        public bool IsAccessorySlot => SystemHardwareDiagram.IsAccessorySlot;

        /// <summary>
        /// Accessory slot that lives on a module rather than a production device
        /// </summary>
        public bool IsModuleAccessorySlot => IsAccessorySlot && !SystemHardwareDiagram.OwningHardware.HasRootBorderTreatment;

        /// <summary>
        /// The name is hidden in four cases: collapsed content; a root hardware that shows wired
        /// ports only (the port group is exempt); the default group; and an empty name. When it
        /// shows, RenderData draws the header and resource background instead of the module
        /// background.
        /// </summary>
        public bool ShowGroupName
        {
            get
            {
                if (!IsContentVisible)
                {
                    return false;
                }

                // always show the port group
                if (!IsPortGroup && RootLevelHardware != null && RootLevelHardware.ShowWiredPortsOnly)
                {
                    return false;
                }

                return !IsDefaultGroup && !string.IsNullOrEmpty(GroupName);
            }
        }

        /// <summary>
        /// Walks up from the element to the first element whose owner is the root diagram, and
        /// gives null when there is none; the explicit cast throws if that element is not a
        /// SystemHardware.
        /// </summary>
        public SystemHardware RootLevelHardware => (SystemHardware)Element.GetSelfAndAncestors().FirstOrDefault(element => element.Owner is SystemDiagramRootDiagram);

        /// <summary>
        /// The bottom margin is Height minus the header height, so the stretched header image fills
        /// only the top strip; for example, Height 80 gives a bottom margin of 66 and a 14-unit
        /// header.
        /// </summary>
        public Thickness GroupHeaderBackgroundMargin => new Thickness(5, _groupVerticalSpacing, 5, Height - GroupDiagramHeaderHeight);

        public Thickness GroupHeaderTextMargin => new Thickness(50, _groupVerticalSpacing, 60, _groupVerticalSpacing);

        /// <summary>
        /// Example: a group diagram with no slot name and no dynamic slot gets left 50-7=43, top 3,
        /// right 50, bottom 8. An accessory slot shows its name, so it gets left 30 and right 7.
        /// The top is 5 instead of 3 for embedded slots and embedded accessories.
        /// </summary>
        public Thickness AddButtonTextPadding
        {
            get
            {
                var leftPadding = ShowSlotName ? 30 : 50;
                var rightPadding = ShowSlotName ? 7 : 50;
                if (!SystemHardwareDiagram.HasDynamicSlot && !ShowSlotName)
                {
                    if (IsGroupDiagram || IsEmbeddedSlot)
                    {
                        leftPadding -= 7;
                    }
                }

                return new Thickness(leftPadding, IsEmbeddedSlot || IsEmbeddedAccessory ? 5 : 3, rightPadding, 8);
            }
        }

        /// <summary>
        /// An accessory slot sitting directly (nest level 0) on root hardware that has border
        /// treatment; a missing root gives false.
        /// </summary>
        private bool IsEmbeddedAccessory => (RootLevelHardware?.HasRootBorderTreatment ?? false) && IsAccessorySlot && NestLevel == 0;

        /// <summary>
        /// The right inset skips past the add button area, and the bottom subtracts
        /// SlotNameBottomOffset from the slot margin bottom. For example, the last nested diagram
        /// with a zero slot bottom gets -2. A slot native on the root shifts its left inset from 50
        /// to 52.
        /// </summary>
        public Thickness SlotNameTextPadding
        {
            get
            {
                var slotButtonMargin = AddSlotMargin;
                return new Thickness(50 + (NativeOnRoot ? 2 : 0), slotButtonMargin.Top, slotButtonMargin.Right + AddButtonWidth, slotButtonMargin.Bottom - SlotNameBottomOffset);
            }
        }

        private double SlotNameBottomOffset => SystemHardwareDiagram.IsLastNestedDiagram ? 2 : 1;


        /// <summary>
        /// Only a filled accessory slot on a module narrows its hosted hardware to the add button's
        /// area and margins; every other case uses zero margin and the full width.
        /// </summary>
        public Thickness HardwareMargin => !IsModuleAccessorySlot || IsEmpty ? new Thickness(0) : AddButtonMargin;

        public double HardwareWidth => !IsModuleAccessorySlot || IsEmpty ? Width : AddButtonWidth;
        /// <summary>
        /// Takes 50 on the left and 10 on the right out of the slot name column; with
        /// AccessoryExtraWidth 0 this gives 140-60=80.
        /// </summary>
        public double SlotNameWidth => AccessorySlotNameTotalWidth - 50 - 10;
        /// <summary>
        /// Width of the slot name column: the model's extra accessory width plus 140. Add button
        /// margins, the accessory border and the select outline all start at this offset.
        /// </summary>
        private float AccessorySlotNameTotalWidth => SystemHardwareDiagram.AccessoryExtraWidth + 140;

        /// <summary>
        /// Used only for the inner select outline's top. When a slot name is shown it moves the
        /// outline up by 1 (last nested diagram) or by 2 (other slots); otherwise it moves it down
        /// by 1.
        /// </summary>
        private float SlotTopOffset
        {
            get
            {
                if (ShowSlotName)
                {
                    return SystemHardwareDiagram.IsLastNestedDiagram ? -1 : -2;
                }

                return 1.0f;
            }
        }

        /// <summary>
        /// With a slot name, the button gets whatever width is left after the name column. For
        /// example, Width 300 and AccessoryExtraWidth 20 give 300-160=140. Without a name it spans
        /// the full width.
        /// </summary>
        public double AddButtonWidth
        {
            get
            {
                if (!ShowSlotName)
                {
                    return Width;
                }

                return Width - AccessorySlotNameTotalWidth;
            }
        }

        /// <summary>
        /// Starts from AddSlotMargin and, when a slot name is shown, moves the left edge past the
        /// name column. Thickness is a struct, so the change applies to the local copy only.
        /// </summary>
        public Thickness AddButtonMargin
        {
            get
            {
                var result = AddSlotMargin;
                if (ShowSlotName)
                {
                    result.Left = AccessorySlotNameTotalWidth;
                }

                return result;
            }
        }

        /// <summary>
        /// Adds 4 to the bottom only when a slot name is shown; the image helpers build their
        /// bottom margins from this value.
        /// </summary>
        public Thickness AddButtonMarginExtraBottom
        {
            get
            {
                var margin = AddButtonMargin;
                margin.Bottom += ShowSlotName ? 4 : 0;

                return margin;
            }
        }

        /// <summary>
        /// Dynamic-slot diagrams keep 2 on each side. Group diagrams and embedded slots use 5.
        /// Other diagrams that are not native on the root get 2+5=7. Native-on-root diagrams keep
        /// 2. The bottom is EmbeddedSlotBottomSpacing, which is zero unless the slot is embedded.
        /// </summary>
        private Thickness AddSlotMargin
        {
            get
            {
                double leftPadding = 2;
                double rightPadding = 2;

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
        /// Gives 5 only for a non-accessory embedded slot that is not the last nested diagram, and
        /// 0 otherwise. Several margins add it, so all of them shrink together for the last slot.
        /// </summary>
        private double EmbeddedSlotBottomSpacing => IsEmbeddedSlot && !SystemHardwareDiagram.IsLastNestedDiagram && !IsAccessorySlot ? _embeddedSlotBottomSpacing : 0;

        /// <summary>
        /// Setting the value mirrors it onto each child hardware view model's add buttons before
        /// notifying the binding.
        /// </summary>
        public bool AddButtonHitTestVisible
        {
            get
            {
                return _addButtonHitTestVisible;
            }
            set
            {
                if (_addButtonHitTestVisible != value)
                {
                    _addButtonHitTestVisible = value;
                    foreach (var childViewModel in ChildViewModels.OfType<SystemHardwareViewModel>())
                    {
                        childViewModel.AddButtonsHitTestVisible = value; 
                    }
                    NotifyPropertyChanged(nameof(AddButtonHitTestVisible));
                }
            }
        }

        /// <summary>
        /// After base placement, each placed SystemHardware whose view model can move, and which
        /// has a view model in the edit control, gets FinishMove. Any info that fails one of these
        /// checks is skipped. HandleDrop then runs once for the whole drop, after every move has
        /// finished.
        /// </summary>
        public override void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            base.FinishPlacement(infos);

            foreach (var info in infos)
            {
                if ((info.ViewModel as ISystemDocumentContentViewModel)?.CanMove() == true && (info.Element as SystemHardware) is { } systemHardware && EditControl != null && EditControl.TryGetViewModelForModel(systemHardware) as ISystemHardwareViewModel is { } systemHardwareViewModel)
                {
                    systemHardwareViewModel.FinishMove();
                }
            }

            this.HandleDrop();
        }
        /// <summary>
        /// With a slot name, the button is shown only if Width is greater than its left and right
        /// margins plus 20. For example, a left margin of 160 and a right margin of 2 need a Width
        /// above 182. Without a name, only the model flag decides.
        /// </summary>
        public bool ShowAddButton => SystemHardwareDiagram.ShouldShowAddButton && (!ShowSlotName || Width > MinimumAddButtonWidth);

        private double MinimumAddButtonWidth => AddButtonMargin.Left + AddButtonMargin.Right + 20;

        /// <summary>
        /// Slot names are shown for accessory slots and nothing else; many layout values branch on
        /// this one flag.
        /// </summary>
        public bool ShowSlotName => IsAccessorySlot;

        public string SlotName => SystemHardwareDiagram.AliasName;

        /// <summary>
        /// Returns empty when the diagram is detached or detaching, or when the adopt process is
        /// not rooted. Otherwise it merges the diagram's addable catalog items with the process's
        /// own entries. Software groups sort by palette weight and then by text; other regions sort
        /// by text only. The catalog Select is deferred, so items are converted only when the
        /// merged result is enumerated.
        /// </summary>
        public IEnumerable<AddRegionPopupElement> AdoptableItems
        {
            get
            {
                if (SystemHardwareDiagram.IsDetachedOrDetaching())
                {
                    return Enumerable.Empty<AddRegionPopupElement>();
                }

                var catalogItemsAddRegionPopupElements = SystemHardwareDiagram.AddableCatalogItems.Select(xname => xname.ConvertXNameToPaletteElement(Host));
                var process = GetProcessForAdopt();
                if (!process.IsRooted())
                {
                    return Enumerable.Empty<AddRegionPopupElement>();
                }
                var allAddRegionPopupElements = SystemDiagramAddCommandService.AggregateAddRegionPopupElements(catalogItemsAddRegionPopupElements, process);

                if (IsSoftwareGroup)
                {
                    return allAddRegionPopupElements.OrderBy(x => x.PaletteElement.Weight).ThenBy(x => x.Text);
                }

                return allAddRegionPopupElements.OrderBy(x => x.Text);
            }
        }

        /// <summary>
        /// Takes this region's own process, or the parent view model's process when this region has
        /// none (for example a software port), and then switches it to its internals form through
        /// GetInternalsIfDefined. The result may be null, which callers handle through IsRooted or
        /// a null check.
        /// </summary>
        private IProcess GetProcessForAdopt()
        {
            var internalsProcess = (SystemModelContent as IProcess) ?? (ParentViewModel as ISystemDocumentContentViewModel)?.SystemModelContent as IProcess;
            return internalsProcess?.GetInternalsIfDefined() as IProcess;
        }

        /// <summary>
        /// Runs the command synchronously against the adopt process and its model facade; it does
        /// nothing when that process is not rooted.
        /// </summary>
        internal void AddHardware(ISystemDiagramAddCommand command)
        {
            var process = GetProcessForAdopt();
            if (process.IsRooted())
            {
                command.Execute(process.FindSystemModelFacade(), process, Host, EditSite);
            }
        }

        /// <summary>
        /// Used as the software palette's add callback; the command is started without awaiting it,
        /// so the palette call returns before the command runs.
        /// </summary>
        private void AddSoftwareDelayed(ISystemDiagramAddCommand command)
        {
            var process = GetProcessForAdopt();
            if (process.IsRooted())
            {
                AsyncHelpers.IgnoreAwait(ExecuteAddSoftwareAsync(process, command));
            }
        }

        /// <summary>
        /// Yields to the UI dispatcher first, so the command executes after the current UI work
        /// completes; the facade is looked up after the yield.
        /// </summary>
        private async Task ExecuteAddSoftwareAsync(IProcess process, ISystemDiagramAddCommand command)
        {
            await Host.YieldToUI(nameof(ExecuteAddSoftwareAsync));

            var facade = process.FindSystemModelFacade();
            command.Execute(facade, process, Host, EditSite);
        }

        /// <summary>
        /// True only when modules can be added and the diagram has none; a diagram that cannot take
        /// modules never counts as empty, however few children it has.
        /// </summary>
        public bool IsEmpty => SystemHardwareDiagram.CanAddModules && SystemHardwareDiagram.IsEmpty;
        public float GroupDiagramHeaderHeight => _groupDiagramHeaderHeight;

        /// <summary>
        /// Zero when the content is collapsed; otherwise 25 for slots and 22 for groups.
        /// </summary>
        public float AddButtonHeight
        {
            get
            {
                var height = IsSlot ? _slotAddButtonHeight : _groupAddButtonHeight;
                return IsContentVisible ? height : 0;
            }
        }

        /// <summary>
        /// Non-accessory slots and empty slots use the 25-unit button height; a filled accessory
        /// slot matches the height of its content.
        /// </summary>
        public float SlotNameHeight => !ShowSlotName || IsEmpty ? _slotAddButtonHeight : SystemHardwareDiagram.SlotContentHeight;

        public bool IsContentVisible => SystemHardwareDiagram.IsContentVisible;

        /// <summary>
        /// Requires visible content and a slot number. A filled slot always shows its label; an
        /// empty slot shows it only when the root hardware has ShowEmptySlots set.
        /// </summary>
        public bool ShowSlotLabel
        {
            get
            {
                if (!IsContentVisible || string.IsNullOrEmpty(SlotLabel))
                {
                    return false;
                }

                var showEmptySlotNumbers = RootLevelHardware != null && RootLevelHardware.ShowEmptySlots && IsEmpty;

                return showEmptySlotNumbers || !IsEmpty;
            }
        }

        /// <summary>
        /// At nest level 0 the root's border treatment decides: a root without it makes the region
        /// floating, and a root with it makes the region native on the root. With no root hardware,
        /// both are false.
        /// </summary>
        private bool IsFloating => NestLevel == 0 && RootLevelHardware != null && !RootLevelHardware.HasRootBorderTreatment;
        private bool NativeOnRoot => NestLevel == 0 && RootLevelHardware != null && RootLevelHardware.HasRootBorderTreatment;
        /// <summary>
        /// Embedded means a model slot that is nested or floating; a dynamic slot alone does not
        /// make a region embedded.
        /// </summary>
        private bool IsEmbeddedSlot => SystemHardwareDiagram.IsSlot && (NestLevel > 0 || IsFloating);
        private bool IsGroupDiagram => SystemHardwareDiagram is SystemHardwareGroupDiagram;

        /// <summary>
        /// Software and port groups get a 5-unit gap below them unless they are the last nested
        /// diagram; all other regions get none.
        /// </summary>
        public Thickness ModuleSeparatorMargin
        {
            get
            {
                var hasSeparator = (IsSoftwareGroup || IsPortGroup) && !SystemHardwareDiagram.IsLastNestedDiagram;
                return new Thickness(0, 0, 0, hasSeparator ? 5 : 0);
            }
        }

        /// <summary>
        /// Only chassis-slot content that carries a slot number produces a label, and the number is
        /// formatted with the invariant culture. Everything else gives an empty string, which keeps
        /// ShowSlotLabel false.
        /// </summary>
        public string SlotLabel
        {
            get
            {
                // software ports do not have SystemModelContent
                if (SystemModelContent != null && SystemModelContent.IsKind<ChassisSlotKind>() &&
                    SystemModelContent.TryGetValue(Symbols.SlotNumber, out int label))
                {
                    return label.ToString(CultureInfo.InvariantCulture);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Notifies the size-related bindings and render data here, then calls the same refresh on
        /// each child hardware view model and recursively on their nested diagram view models, so a
        /// size change reaches the whole subtree.
        /// </summary>
        internal void UpdatePartsViewSize()
        {
            NotifyPropertyChanged(nameof(ShowSlotLabel));
            NotifyPropertyChanged(nameof(ShowAddButton));
            NotifyPropertyChanged(nameof(ShowSlotName));
            NotifyPropertyChanged(nameof(AddButtonHeight));
            NotifyPropertyChanged(nameof(SlotNameHeight));
            NotifyPropertyChanged(nameof(ShowGroupName));
            NotifyPropertyChanged(nameof(IsContentVisible));
            NotifyPropertyChanged(nameof(ModuleSeparatorMargin));
            NotifyPropertyChanged(nameof(RenderData));
            foreach (var childViewModel in ChildViewModels.OfType<SystemHardwareViewModel>())
            {
                childViewModel.UpdatePartsView();
                foreach (var nestedDiagram in childViewModel.NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
                {
                    nestedDiagram.UpdatePartsViewSize();
                }
            }
        }

        /// <summary>
        /// Software groups use their own header image; every other group uses the non-software
        /// header.
        /// </summary>
        private NineGridPathList GroupHeaderBackgroundImage => IsSoftwareGroup ? SystemDiagramDesignImages.SoftwarePortHeader.Value : SystemDiagramDesignImages.NonSoftwarePortHeader.Value;

        /// <summary>
        /// A new image descriptor is built on each read; the slicing keeps 35 on the left, 8 on top
        /// and 60 on the right unstretched while the middle stretches to the width.
        /// </summary>
        public NineGridData GroupHeaderBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = new Thickness(35, 8, 60, 0),
            Height = GroupDiagramHeaderHeight,
            Margin = GroupHeaderBackgroundMargin,
            VectorSource = GroupHeaderBackgroundImage
        };

        /// <summary>
        /// Embedded slots inset 5 on each side and add the embedded bottom gap. Module accessory
        /// slots drop the left inset to 0. Dynamic-slot diagrams reserve 25 at the bottom for the
        /// add strip. Everything else uses 2 on the left and right. The branches are checked in
        /// that order.
        /// </summary>
        private Thickness ModuleBackgroundMargin
        {
            get
            {
                var margin = new Thickness(2, 0, 2, 0);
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
                    margin.Bottom += _slotAddButtonHeight;
                }

                return margin;
            }
        }
        /// <summary>
        /// An embedded accessory uses the light image when it is the last nested diagram and the
        /// no-divider image otherwise. Other regions choose between the embedded-slot image and the
        /// module image.
        /// </summary>
        public LazyVectorSource ModuleBackgroundImage
        {
            get
            {
                if (IsEmbeddedAccessory)
                {
                    // add an extra "thick" border on the last accessory that lives on a module with border treatment
                    return SystemHardwareDiagram.IsLastNestedDiagram ? SystemDiagramDesignImages.ModuleBackgroundLight : SystemDiagramDesignImages.ModuleBackgroundNoDivider;
                }

                return IsEmbeddedSlot ? SystemDiagramDesignImages.EmbeddedSlotBackground : SystemDiagramDesignImages.ModuleBackground;
            }
        }

        /// <summary>
        /// The top margin of Height minus 25 pins this image to the bottom 25 units; for example,
        /// Height 100 gives a top margin of 75.
        /// </summary>
        private NineGridData DynamicAddButtonBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = IsEmbeddedSlot ? new Thickness(45, 10, 45, 10) : new Thickness(50, 6, 50, 9),
            Margin = new Thickness(2, Height - _slotAddButtonHeight, 2, 0),
            VectorSource = ModuleBackgroundImage.Value
        };

        /// <summary>
        /// Drawn for empty accessory slots, starting after the slot name column. Floating slots use
        /// the undocked image and all others use the connector image.
        /// </summary>
        private NineGridData AccessoryBorderData => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = new Thickness(22, 10, 22, 10),
            Margin = new Thickness(AccessorySlotNameTotalWidth, 0, 7, 4),
            VectorSource = IsFloating ? SystemDiagramDesignImages.AccessoryUndockedSlot.Value : SystemDiagramDesignImages.Connector.Value
        };

        /// <summary>
        /// Right- and bottom-aligned within the slot margins; RenderData adds it only for software
        /// groups that contain hidden software.
        /// </summary>
        private NineGridData HiddenSoftwareData => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
            Margin = AddSlotMargin,
            VectorSource = SystemDiagramDesignImages.SoftwareLaunch.Value
        };

        private NineGridData HiddenSoftwareHoverData => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Bottom,
            Margin = AddSlotMargin,
            VectorSource = SystemDiagramDesignImages.SoftwareLaunchRollover.Value
        };

        /// <summary>
        /// Embedded slots use wider horizontal slicing (45) than other regions (50 with uneven top
        /// and bottom), which matches the different background images chosen by
        /// ModuleBackgroundImage.
        /// </summary>
        public NineGridData ModuleBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = IsEmbeddedSlot ? new Thickness(45, 10, 45, 10) : new Thickness(50, 6, 50, 9),
            Margin = ModuleBackgroundMargin,
            VectorSource = ModuleBackgroundImage.Value
        };

        /// <summary>
        /// Uses the same margins as ModuleBackground but draws a solid rectangle tinted with
        /// MultipleSlotsBrush; RenderData uses it when this slot is one of several slots held by
        /// one module.
        /// </summary>
        public NineGridData MultipleSlotsBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = new Thickness(2, 2, 2, 2),
            Margin = ModuleBackgroundMargin,
            MaskBrush = MultipleSlotsBrush,
            VectorSource = SystemDiagramDesignImages.SolidRectangle.Value
        };

        /// <summary>
        /// Scans the slots under this content's parent. For each slot that holds a module, it gets
        /// every slot that module spans and returns true if this content is among them and is not
        /// the excluded one. For example, if a module spans slots A, B and C in the returned order,
        /// IgnoreLast matches A and B, and IgnoreFirst matches B and C. Unrooted content gives
        /// false.
        /// </summary>
        private bool ContainsMultipleSlots(MultipleSlotsExclude exclusion)
        {
            if (!SystemModelContent.IsRooted())
            {
                return false;
            }

            foreach (var slot in SystemModelContent.Parent?.Subprocesses.OfKind<SlotKind>())
            {
                var module = slot.Subprocesses.OfKind<ModuleKind>().FirstOrDefault();
                if (module == null)
                {
                    continue;
                }

                var slotsForThisModule = module.FindContentForAllSlotsOfModule(slot);
                if (!slotsForThisModule.Any())
                {
                    continue;
                }

                // With None, exclude stays null and no slot is left out.
                ISystemModelContent exclude = null;
                if (exclusion == MultipleSlotsExclude.IgnoreFirst)
                {
                    exclude = slotsForThisModule.First();
                }
                else if (exclusion == MultipleSlotsExclude.IgnoreLast)
                {
                    exclude = slotsForThisModule.Last();
                }

                if (slotsForThisModule.Any(x => x == SystemModelContent && x != exclude))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Drawn when the group name shows; regions that are not embedded slots start below the
        /// 14-unit header so the header image is not covered.
        /// </summary>
        public NineGridData ModuleResourceBackground => new ViewModelImageData(this)
        {
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Slicing = new Thickness(45, 10, 45, 12),
            Margin = new Thickness(5, IsEmbeddedSlot ? 0 : GroupDiagramHeaderHeight, 5, 0),
            VectorSource = SystemDiagramDesignImages.EmbeddedSlotBackground.Value
        };

        /// <summary>
        /// Example: an embedded nested slot that is neither last nor an accessory gets left 17, top
        /// 5 and bottom 4+5=9. A slot native on the root gets left 19, top 3 and bottom 6. With a
        /// slot name these become the name column width plus 4, 4 and 8.
        /// </summary>
        private Thickness SlotAddButtonMargin
        {
            get
            {
                float leftMargin = 17 + (IsEmbeddedSlot ? 0 : 2);
                var topMargin = IsSlot && NestLevel > 0 ? 5 : 3;
                var bottomMargin = (IsSlot && NestLevel > 0 ? 4 : 6) + EmbeddedSlotBottomSpacing;

                if (ShowSlotName)
                {
                    leftMargin = AccessorySlotNameTotalWidth + 4;
                    topMargin = 4;
                    bottomMargin = 8;
                }

                return new Thickness(leftMargin, topMargin, 0, bottomMargin);
            }
        }

        /// <summary>
        /// Compared with other groups, dynamic-slot groups move the icon 2 units right and 1 unit
        /// down, and use a bottom of 5 instead of 4.
        /// </summary>
        private Thickness GroupAddButtonMargin => SystemHardwareDiagram.HasDynamicSlot ? new Thickness(19, 3, 0, 5) : new Thickness(17, 2, 0, 4);

        /// <summary>
        /// The normal and highlighted icons differ only in their mask brush; RenderData picks one
        /// from the hover and opened flags.
        /// </summary>
        public NineGridData AddButtonIconData => new ViewModelImageData(this)
        {
            MaskBrush = AddButtonIconBrush,
            VerticalAlignment = VerticalAlignment.Bottom,
            Margin = IsGroupDiagram ? GroupAddButtonMargin : SlotAddButtonMargin,
            VectorSource = SystemDiagramDesignImages.AddButton.Value
        };

        public NineGridData AddButtonHighlightedIconData => new ViewModelImageData(this)
        {
            MaskBrush = AddButtonIconHoverBrush,
            VerticalAlignment = VerticalAlignment.Bottom,
            Margin = IsGroupDiagram ? GroupAddButtonMargin : SlotAddButtonMargin,
            VectorSource = SystemDiagramDesignImages.AddButton.Value
        };
        /// <summary>
        /// The outer selection outline uses the shared button geometry. With a slot name it
        /// overrides the top to 1 and the right to 7, so the outline fits the button area beside
        /// the name column.
        /// </summary>
        public NineGridData AddButtonSelectData
        {
            get
            {
                var addButtonHighlight = AddButtonImageDataHelper();
                addButtonHighlight.MaskBrush = AddButtonHighlightBrush;
                if (ShowSlotName)
                {
                    addButtonHighlight.Margin = new Thickness(addButtonHighlight.Margin.Left, 1, 7, addButtonHighlight.Margin.Bottom);
                }
                addButtonHighlight.VectorSource = SystemDiagramDesignImages.HollowRectangle.Value;

                return addButtonHighlight;
            }
        }

        /// <summary>
        /// Without a slot name, the top margin adds Height minus the button height, which pushes
        /// the button to the bottom; for example, a slot of Height 60 gets 60-25=35. The bottom
        /// adds EmbeddedSlotBottomSpacing to AddButtonMarginExtraBottom, which already includes it,
        /// so an embedded non-last slot without a name gets 5+5=10.
        /// </summary>
        private ViewModelImageData AddButtonImageDataHelper()
        {
            var buttonHeight = IsSlot ? _slotAddButtonHeight : _groupAddButtonHeight;
            var newAddButton = new ViewModelImageData(this)
            {
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Height = buttonHeight,
                Slicing = new Thickness(5, 5, 5, 5),
                Margin = new Thickness(
                    AddButtonMargin.Left,
                    AddButtonMargin.Top + (ShowSlotName ? 0 : (Height - buttonHeight)),
                    AddButtonMargin.Right,
                    AddButtonMarginExtraBottom.Bottom + EmbeddedSlotBottomSpacing)
            };
            return newAddButton;
        }

        /// <summary>
        /// The inner outline is drawn only while the popup is open. It is inset 1 on each side and
        /// is 2 shorter than the button. For example, a slot of Height 60 with no name gets a top
        /// of 60-25+1=36 and a right of AddButtonMargin.Right+1.
        /// </summary>
        public NineGridData AddButtonSelectInnerData
        {
            get
            {
                var height = IsSlot ? _slotAddButtonHeight : _groupAddButtonHeight;
                var innerAddButtonHighlight = new ViewModelImageData(this)
                {
                    MaskBrush = AddButtonHighlightBrush,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Height = height - 2,
                    Slicing = new Thickness(5, 5, 5, 5),
                    Margin = new Thickness(
                        AddButtonMargin.Left + 1,
                        AddButtonMargin.Top + Height - height + SlotTopOffset,
                        ShowSlotName ? 8 : AddButtonMargin.Right + 1,
                        AddButtonMarginExtraBottom.Bottom + (ShowSlotName? 2 : 1) + EmbeddedSlotBottomSpacing),
                    VectorSource = SystemDiagramDesignImages.HollowRectangle.Value
                };
                return innerAddButtonHighlight;
            }
        }

        /// <summary>
        /// Handles the hidden-software button. It switches the split editor to its last view and
        /// filters the table to software. It then looks for the row of the parent content, moving
        /// up through parents until a row is found. If that row is a container, it scrolls to and
        /// selects the container's Software category row. Each missing prerequisite returns early
        /// and changes nothing.
        /// </summary>
        internal void OnTableButtonClick()
        {
            if (!IsSoftwareGroup || !HasHiddenSoftware)
            {
                return;
            }

            var editSite = DocumentEditSite.GetEditSite(View);
            if (editSite == null)
            {
                return;
            }

            if (Element == null || Element.IsDetachedOrDetaching())
            {
                return; 
            }

            if (!(editSite.EditControl is SplitEditControl splitEditControl))
            {
                return;
            }

            // The split view is switched before the table edit control is looked up among the
            // contained controls.
            splitEditControl.SetLastSplitView();

            var sctEditControl = splitEditControl.ContainedEditControls.OfType<SystemDocumentSctEditControl>()
                                                 .FirstOrDefault();
            if (sctEditControl == null)
            {
                return;
            }

            var tableViewModel = sctEditControl.SctTableViewModel;
            var dataSource = tableViewModel.SystemDocumentSctDataSource;
            tableViewModel.SelectedFilter = dataSource.SoftwareFilterOption;

            // find and scroll to the category row that contains this software
            ISystemModelContent systemModelContentToFind = ((ISystemDocumentContentViewModel)ParentViewModel).SystemModelContent;

            SystemDocumentSctRowContent foundRow = null;
            const int notFoundRowIndex = -1;
            var rowIndex = notFoundRowIndex;

            // Example: if the parent content has no row but its own parent does, the second pass
            // finds it. Reaching a null parent ends the loop with rowIndex still -1 and foundRow
            // unchanged.
            while (rowIndex < 0 && systemModelContentToFind != null)
            {
                rowIndex = dataSource.FindRowForSystemModelContent(systemModelContentToFind, out foundRow);
                systemModelContentToFind = systemModelContentToFind.Parent;
            }

            // hidden software is under the category "Software", the Container before the hidden ports
            if (foundRow is ContainerSctRowContent containerSctRowContent)
            {
                foundRow = containerSctRowContent.Children
                                                  .OfType<CategorySctRowContent>()
                                                  .FirstOrDefault(x => x.Path.ElementNames.Contains(LocalizedStrings.CategoryName_Software));

                rowIndex = dataSource.IndexOf(foundRow);
                
                // A missing Software category row gives a negative index, so nothing is scrolled
                // or selected.
                if (rowIndex < 0)
                {
                    return;
                }

                sctEditControl.ScrollToRows(new List<DataRowRange>() { DataRowRange.CreateSingleRange(rowIndex) });
                tableViewModel.SelectIndexOnly(rowIndex);
            }
        }

        /// <summary>
        /// Non-accessory embedded slots always get a module background. Otherwise, a region gets
        /// one only under a root with border treatment, and only if it is the top-level default
        /// group or a slot that is not embedded.
        /// </summary>
        public bool ShowModuleBackground
        {
            get
            {
                if (IsEmbeddedSlot && !IsAccessorySlot)
                {
                    return true;
                }
                return (RootLevelHardware?.HasRootBorderTreatment ?? false) && ((IsDefaultGroup && NestLevel == 0) || (IsSlot && !IsEmbeddedSlot));
            }
        }

        /// <summary>
        /// The yield order is the draw order: base data, then one background, the dynamic add
        /// strip, the empty-accessory border, the group header, the add icon, the hidden-software
        /// button, the selection outlines, and last the divider ticks. The group name branch wins
        /// over the module background. ContainsMultipleSlots is evaluated again on every
        /// enumeration.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                foreach (var renderDatum in base.RenderData)
                {
                    yield return renderDatum;
                }

                if (ShowGroupName)
                {
                    yield return ModuleResourceBackground;
                }
                else if (ShowModuleBackground)
                {
                    // IgnoreLast: every slot of a multi-slot module except the last gets the
                    // joined background in place of the regular module image.
                    yield return ContainsMultipleSlots(MultipleSlotsExclude.IgnoreLast) ? MultipleSlotsBackground : ModuleBackground;
                }

                if (SystemHardwareDiagram.HasDynamicSlot)
                {
                    yield return DynamicAddButtonBackground;
                }

                if (IsAccessorySlot && IsEmpty)
                {
                    yield return AccessoryBorderData;
                }

                if (ShowGroupName)
                {
                    yield return GroupHeaderBackground;
                }

                if (ShowAddButton)
                {
                    yield return AddButtonHover || AddButtonOpened ? AddButtonHighlightedIconData : AddButtonIconData;

                    if (IsSoftwareGroup && HasHiddenSoftware)
                    {
                        yield return HiddenSoftwareButtonHover ? HiddenSoftwareHoverData : HiddenSoftwareData;
                    }

                    if (AddButtonHover || AddButtonOpened)
                    {
                        yield return AddButtonSelectData;
                        if (AddButtonOpened)
                        {
                            yield return AddButtonSelectInnerData;
                        }
                    }
                }

                // IgnoreFirst: every slot of a multi-slot module except the first gets left and
                // right ticks at its top edge.
                if (ContainsMultipleSlots(MultipleSlotsExclude.IgnoreFirst))
                {
                    yield return DividerTickLeft;
                    yield return DividerTickRight;
                }
            }
        }

        public override NineGridData ForegroundImageData => null;

        public override NineGridData BackgroundImageData => null;

        /// <summary>
        /// Raised 1.5 above the top edge and inset 2 from its side; the right tick mirrors this on
        /// the opposite side.
        /// </summary>
        public NineGridData DividerTickLeft => new ViewModelImageData(this)
        {
            Margin = new Thickness(2, -1.5, 0, 0),
            HorizontalAlignment = HorizontalAlignment.Left,
            VerticalAlignment = VerticalAlignment.Top,
            MaskBrush = DividerTickBrush,
            VectorSource = SystemDiagramDesignImages.DividerTickLeft.Value
        };

        public NineGridData DividerTickRight => new ViewModelImageData(this)
        {
            Margin = new Thickness(0, -1.5, 2, 0),
            HorizontalAlignment = HorizontalAlignment.Right,
            VerticalAlignment = VerticalAlignment.Top,
            MaskBrush = DividerTickBrush,
            VectorSource = SystemDiagramDesignImages.DividerTickRight.Value
        };

        /// <summary>
        /// True when any software-kind subprocess of the adopt process has a ShowInDiagram value
        /// that passes the predicate !show, that is, false. A null adopt process gives false.
        /// </summary>
        private bool HasHiddenSoftware
        {
            get
            {
                var process = GetProcessForAdopt();
                if (process == null)
                {
                    return false;
                }
                return process.Subprocesses.OfKind<SoftwareKind>().Any(x => x.CheckValue<bool>(SystemDocumentSymbols.ShowInDiagram, show => !show));
            }
        }

        /// <summary>
        /// Cast from Element: it throws if the element does not implement ISystemDiagramContent.
        /// Many members read this property, and it may be null for software ports.
        /// </summary>
        public override ISystemModelContent SystemModelContent => ((ISystemDiagramContent)this.Element).SystemModelContent;

        /// <summary>
        /// Delegates to the shared handler, with CanAddChild as the per-item filter.
        /// </summary>
        public override void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            SystemDiagramViewModelUtilities.HandleAddChild(CanAddChild, infos, this);
        }

        /// <summary>
        /// Removal is always allowed here; any restriction has to come from elsewhere.
        /// </summary>
        public override bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            return true;
        }

        /// <summary>
        /// Rejects an item if the parent process or the item's own process is missing. It accepts
        /// at once when the item is already a direct subprocess of the parent. Otherwise it refuses
        /// document content view models while the active composite transaction carries a locked
        /// drag-lock tag. Last, it asks the internals process's factory whether it can adopt the
        /// item and checks that the parent holds no conflicting software.
        /// </summary>
        private bool CanAddChild(ReparentingInformation info)
        {
            var parentProcess = (SystemModelContent as IProcess) ?? (ParentViewModel as ISystemDocumentContentViewModel)?.SystemModelContent as IProcess;
            if (parentProcess == null)
            {
                return false;
            }

            var element = info.Element as ISystemDocumentContent;
            var elementProcess = element?.SystemModelContent as IProcess;
            if (elementProcess == null)
            {
                return false;
            }

            // always allow moving software around in the context of the same non-default root.
            if (parentProcess.Subprocesses.Any(x => x == elementProcess))
            {
                return true;
            }

            switch (info.ViewModel)
            {
                case ISystemDocumentContentViewModel _:
                    var lockStatusTransactionTag = TransactionManager.ActiveCompositeTransaction.GetFirstTag<DragLockStatusTransactionTag>();
                    if (lockStatusTransactionTag != null && lockStatusTransactionTag.IsLocked)
                    {
                        return false;
                    }
                    break;
            }

            // Switches to the internals process only for the adopt and conflict checks; the
            // same-parent test above used the outer process.
            parentProcess = (IProcess)parentProcess.GetInternalsIfDefined();

            return parentProcess.ProcessFactory.CanAdopt(parentProcess, elementProcess) && !parentProcess.ParentProcessContainsConflictingSoftware(elementProcess);
        }

        /// <summary>
        /// One acceptable item is enough to accept the drop; AddChildren then filters the items one
        /// by one with the same predicate.
        /// </summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            return infos.Any(CanAddChild);
        }

        /// <summary>
        /// For a child added directly to this diagram, it refreshes this view model's bindings, the
        /// children's divider ticks and the bordered root's render data. If this is a slot and the
        /// child is hardware, it also updates every other slot that the hardware's module spans. If
        /// this is a port group, it refreshes the command content. A software-kind process added
        /// under another owner, such as the observed internals process, only re-renders a software
        /// group.
        /// </summary>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (owner == Element)
            {
                // Passes false, so AdoptableItems is not re-notified when a child is added, only
                // when one is removed or moved.
                NotifyPropertyChangedForDiagramViewModel(false);
                NotifyPropertyChanged(nameof(IsContentVisible));
                RefreshDividersOnChildViewModels();
                RefreshRenderDataOnRootViewModel();
                if (IsSlot && newComponent is SystemHardware addedHardware)
                {
                    NotifyAndUpdateAllAffectedSlotViewModels(addedHardware, false);
                    this.InvalidateRender();
                    return;
                }

                if (IsPortGroup)
                {
                    EditSite.RefreshCommandContent();
                    return;
                }
            }
            else if (IsSoftwareGroup &&
                newComponent is IProcess process &&
                process.IsKind<SoftwareKind>())
            {
                this.InvalidateRender();
            }
        }

        /// <summary>
        /// Finds the nearest view model in the chain, including this one, that is a parts view
        /// model with root border treatment, and refreshes its render data; without one nothing
        /// happens.
        /// </summary>
        private void RefreshRenderDataOnRootViewModel()
        {
            var rootViewModel = GetSelfAndAncestors().OfType<SystemHardwarePartsViewModel>().FirstOrDefault(x => x.HasRootBorderTreatment);
            rootViewModel?.RefreshRenderData();
        }

        /// <summary>
        /// After the set of children changes, each child hardware view model recomputes its divider
        /// ticks.
        /// </summary>
        private void RefreshDividersOnChildViewModels()
        {
            foreach (var childViewModel in ChildViewModels.OfType<ISystemHardwareViewModel>())
            {
                childViewModel.UpdateDividerTicks();
            }
        }

        /// <summary>
        /// Raises notifications for every binding that depends on content, expansion or emptiness,
        /// render data included. refreshCompatibleModules also re-queries AdoptableItems; callers
        /// pass true on removal and on document content moves.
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
            NotifyPropertyChanged(nameof(AddButtonHitTestVisible));
            NotifyPropertyChanged(nameof(AddButtonWidth));
            NotifyPropertyChanged(nameof(HardwareMargin));
            NotifyPropertyChanged(nameof(HardwareWidth));
            NotifyPropertyChanged(nameof(RenderData));
        }

        /// <summary>
        /// For a module that occupies several slots, gives each other slot container's view model
        /// the same notifications and a render invalidation. This view model is skipped because the
        /// caller has already notified it.
        /// </summary>
        private void NotifyAndUpdateAllAffectedSlotViewModels(SystemHardware component, bool refreshCompatibleModules)
        {
            var systemHardwareDiagram = SystemHardwareDiagram;
            foreach (var container in component.FindContainersForAllSlotsOfMultiSlotModule(systemHardwareDiagram))
            {
                // fix up all related viewmodels
                if (EditControl.TryGetViewModelForModel(container) is SystemHardwareDiagramViewModel vm)
                {
                    if (vm == this)
                    {
                        continue;
                    }

                    vm.NotifyPropertyChangedForDiagramViewModel(refreshCompatibleModules);
                    vm.InvalidateRender();
                }
            }
        }

        /// <summary>
        /// Mirrors ComponentAdded, but passes true so AdoptableItems recomputes, and the slot
        /// branch does not invalidate this view model's own render. The software-group branch also
        /// requires rooted content.
        /// </summary>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            if (owner == Element)
            {
                NotifyPropertyChangedForDiagramViewModel(true);
                RefreshDividersOnChildViewModels();
                RefreshRenderDataOnRootViewModel();
                if (IsSlot && oldComponent is SystemHardware removedHardware)
                {
                    NotifyAndUpdateAllAffectedSlotViewModels(removedHardware, true);
                    return;
                }

                if (IsPortGroup)
                {
                    EditSite.RefreshCommandContent();
                    return;
                }
            }
            else if (IsSoftwareGroup &&
                    SystemModelContent.IsRooted() &&
                    oldComponent is IProcess process &&
                    process.IsKind<SoftwareKind>())
            {
                this.InvalidateRender();
            }
        }

        /// <summary>
        /// Only changes on this element are switched on by property name; the hardware match check
        /// applies to the definition observed since OnInitialized.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == Element)
            {
                switch (propertyName)
                {
                    case "Expanded":
                        NotifyPropertyChangedForDiagramViewModel(false);
                        break;
                    // After a move, every hardware view model directly under the root diagram gets
                    // its add buttons hit-testable again. Then all diagram bindings, adoptable
                    // items included, are refreshed and the view re-renders.
                    case "DocumentContentMoved":
                        var rootLevelViewModel = GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
                        if (rootLevelViewModel != null)
                        {
                            foreach (var viewModel in GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().First().ChildViewModels.OfType<SystemHardwareViewModel>())
                            {
                                viewModel.AddButtonsHitTestVisible = true;
                            }
                        }
                        NotifyPropertyChangedForDiagramViewModel(true);
                        NotifyPropertyChanged(nameof(IsContentVisible));
                        this.InvalidateRender();
                        break;
                    // A size change affects only width- and margin-derived layout values, so only
                    // those bindings are notified.
                    case "Bounds":
                        NotifyPropertyChanged(nameof(AddButtonMargin));
                        NotifyPropertyChanged(nameof(AddButtonMarginExtraBottom));
                        NotifyPropertyChanged(nameof(HardwareMargin));
                        NotifyPropertyChanged(nameof(AddButtonWidth));
                        NotifyPropertyChanged(nameof(HardwareWidth));
                        NotifyPropertyChanged(nameof(SlotNameTextPadding));
                        NotifyPropertyChanged(nameof(SlotNameWidth));
                        break;
                }
            }

            // Recomputes the simulated flag when hardware matches change; its setter in turn
            // re-notifies the text and slot number brushes.
            if (modelElement == SystemHardwareDiagram?.Definition && propertyName == "HardwareMatchesChanged")
            {
                IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
            }
        }

        public override ContextPaletteType PaletteType => ContextPaletteType.None;

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Change the view model source for the palette content provider if necessary
            if (args.ViewModelSource == this && SystemModelContent == null)
            {
                // Context palettes for something like a software port actually show their parents items for placement.
                args.ViewModelSource = ParentViewModel;
            }
        }

        #region properties

        public string DiagramFontFamily => LocalizedResources.DiagramFontFamily;

        /// <summary>
        /// Uses the simulation brush when the matched hardware is simulated, and the black brush
        /// otherwise.
        /// </summary>
        public Brush GroupTextColor => IsHardwareSimulated ? SimulatedBrush : BlackBrush;

        /// <summary>
        /// Switches to the hover brush while the button is hovered or its popup is open, and uses
        /// the module border brush otherwise.
        /// </summary>
        public Brush AddButtonBrush => AddButtonHover || AddButtonOpened ? AddButtonHoverBrush : SystemDiagramBrushes.SDModuleBorder.Brush;

        public Brush AddButtonHoverBrush => SystemDiagramBrushes.SDNIBlack.Brush;
        public Brush AddButtonIconBrush => SystemDiagramBrushes.SDNILightGray.Brush;
        public Brush AddButtonIconHoverBrush => SystemDiagramBrushes.SDNITrueBlack.Brush;
        public Brush AddButtonHighlightBrush => SystemDiagramBrushes.SDSelection.Brush;
        public Brush BlackBrush => SystemDiagramBrushes.SDNIBlack.Brush;
        public Brush SimulatedBrush => SystemDiagramBrushes.SDSimulationYellow.Brush;
        /// <summary>
        /// Empty slots draw their number in the module border brush; filled slots follow
        /// GroupTextColor, so they also show the simulation state.
        /// </summary>
        public Brush SlotNumberBrush => IsSlot && IsEmpty ? SystemDiagramBrushes.SDModuleBorder.Brush : GroupTextColor;
        public Brush DividerTickBrush => SystemDiagramBrushes.SDArrowHover.Brush;
        public Brush MultipleSlotsBrush => SystemDiagramBrushes.SDMultipleSlots.Brush;

        #endregion 

        #region IContextPopupOwner

        /// <summary>
        /// Set only when a popup window is found for the opened popup, and cleared again when that
        /// window closes.
        /// </summary>
        public PlatformVisual CurrentContextPopupContent { get; private set; }

        /// <summary>
        /// Hard-selects this view model unless it is already the single selection. For port groups
        /// it opens a command popup anchored at the view's left-bottom; for other regions it opens
        /// a context palette. When the popup's window is found, it subscribes to the window's close
        /// event and records the popup. The popup is returned either way.
        /// </summary>
        public PlatformVisual OpenContextPopup()
        {
            if (!IsSingleSelected)
            {
                // group should always be selected
                SelectionToolViewModel.GetSelectionTool(this)
                    .SelectItem(this, true, DesignerSelectionMode.HardSelect);
            }

            PlatformVisual popup;
            IPopupWindow popupWindow;
            if (IsPortGroup)
            {
                popup = new PopupCommandContentControl(AddButtonTextCore, EditSite);
                popupWindow = EditSite.OpenPopup(popup, View, Placement.LeftBottom);
            }
            else
            {
                popup = SystemDocumentViewModelUtilities.OpenContextPaletteForViewModel(CreatePaletteContentProvider(), this, AddButtonTextCore);
                popupWindow = popup.Parent.Visual as IPopupWindow;
            }

            // On popups that are not modal, clicking away will close our popup, and we need to reset the Open flag to allow the add button to be clickable again
            if (popupWindow != null)
            {
                popupWindow.PopupClosed += OnCurrentContextPopupClosed;
                CurrentContextPopupContent = popup;
            }

            return popup;
        }

        /// <summary>
        /// Unsubscribes from the window that raised the event, so the handler is not left attached,
        /// and clears the recorded popup.
        /// </summary>
        private void OnCurrentContextPopupClosed(object sender, EventArgs args)
        {
            var closedPopup = sender as IPopupWindow;
            closedPopup.PopupClosed -= OnCurrentContextPopupClosed;
            CurrentContextPopupContent = null;
        }

        /// <summary>
        /// Software groups get a drop-command palette over AdoptableItems that adds the choice
        /// through AddSoftwareDelayed; all other regions get a slot palette over the adopt process.
        /// </summary>
        private IContextPaletteContentProvider CreatePaletteContentProvider()
        {
            if (IsSoftwareGroup)
            {
                return new DropCommandPaletteContentProvider(AdoptableItems, this, AddSoftwareDelayed);
            }

            return new SlotContextPaletteContentProvider(GetProcessForAdopt(), this);
        }

        #endregion IContextPopupOwner

        /// <summary>
        /// Tells ContainsMultipleSlots which slot of a multi-slot module to leave out of the match:
        /// none, the first or the last.
        /// </summary>
        private enum MultipleSlotsExclude
        {
            None = 0,
            IgnoreFirst = 1,
            IgnoreLast = 2,
        }
    }
}

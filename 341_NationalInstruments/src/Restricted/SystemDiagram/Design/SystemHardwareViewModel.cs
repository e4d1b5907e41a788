using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Resources;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using DragDrop = NationalInstruments.Core.DragDrop;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents the main ViewModel of the system hardware.
    /// </summary>
    internal class SystemHardwareViewModel : SystemDiagramStructureViewModel, ISystemHardwareViewModel,
        ISystemDocumentContentViewModel, ISupportDropShadow, ICustomizeTerminalAdornerProvider, IEditTrackingState,
        IDesignerParent, IDesignerParentAdornerProvider, ISearchablePresentation, IDataTypeGalleryEditor,
        ICustomizeTerminalVisuals, ISelectableSubItems, IMoveSelected, ICustomizeSoftSelectionRect
    {
        private Brush _rootHeaderHardwareNameTextColor;
        private Brush _rootHeaderBackgroundColor;
        private bool _beginMove;
        private bool _intelliglyphsInitialized;
        private bool _sizeButtonHover;
        private bool _isHardwareSimulated;
        private bool _isHardwareNotGenuine;
        private MoveableTerminalCanvasViewModel _terminalCanvasViewModel;
        private bool _addButtonsHitTestVisible;

        public SystemHardwareViewModel(Structure structure) : base(structure)
        {
            _addButtonsHitTestVisible = true;
            // Both flags are read before the observer is added, and their setters run here as
            // well.
            IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
            IsHardwareNotGenuine = IsContentNotGenuineHardware();
            // This view model is added as an observer of the definition, which is why
            // ModelPropertyChanged can react to "HardwareMatchesChanged".
            Hardware.Definition.AddObserver(this);
        }

        /// <summary>
        /// Returns true if the hardware system model content has a discovery content counterpart that is simulated.
        /// </summary>
        private bool IsAssociatedDiscoveryContentSimulated()
        {
            var discoveryContent = HardwareMatchmaker.GetMatchingDiscoveryContent<ISystemModelContent>(Hardware.SystemModelContent);
            return discoveryContent != null && discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.IsSimulated);
        }

        /// <summary>
        /// Returns true if the hardware system model content's symbol tracking whether the hardware is genuine is true.
        /// </summary>
        private bool IsContentNotGenuineHardware()
        {
            return Hardware.SystemModelContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareNotGenuine);
        }

        /// <summary>
        /// Gets or sets whether or not this system hardware VM represents simulated hardware.
        /// </summary>
        internal bool IsHardwareSimulated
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
                    // The cached header brush is reset to the new default, so a simulated card
                    // turns to the simulated brush and overwrites any custom color set earlier.
                    _rootHeaderHardwareNameTextColor = DefaultHeaderTextColor;
                    NotifyPropertyChanged(nameof(IconImage));
                    NotifyPropertyChanged(nameof(RootHeaderHardwareNameTextColor));
                    NotifyPropertyChanged(nameof(RootHeaderTextColor));
                    NotifyPropertyChanged(nameof(SubLabel));
                    NotifyPropertyChanged(nameof(DefaultHeaderTextColor));
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not this system hardware VM represents counterfeit hardware.
        /// </summary>
        public bool IsHardwareNotGenuine
        {
            get { return _isHardwareNotGenuine; }
            set
            {
                if (_isHardwareNotGenuine != value)
                {
                    _isHardwareNotGenuine = value;
                    NotifyPropertyChanged(nameof(IconImage));
                    NotifyPropertyChanged(nameof(SubLabel));
                }
            }
        }

        /// <summary>
        /// Gets the corresponding system hardware model element for this system hardware VM.
        /// </summary>
        public SystemHardware Hardware => Element as SystemHardware;

        /// <summary>
        /// Gets the alias for this system hardware VM.
        /// </summary>
        public string HardwareName
        {
            get
            {
                // An unrooted content has no usable alias, so the name is empty.
                if (Hardware == null ||
                    !Hardware.SystemModelContent.IsRooted())
                {
                    return string.Empty;
                }
                return Hardware.SystemModelContent.AliasName;
            }
        }

        /// <summary>
        /// Gets whether or not this is static system hardware at the root level of the system.
        /// </summary>
        public bool RootLevel => Hardware.Owner is SystemDiagramRootDiagram;

        /// <summary>
        /// Gets the nest level of the hardware.
        /// </summary>
        public int NestLevel
        {
            get
            {
                return Hardware.NestLevel;
            }
        }

        /// <summary>
        /// Gets the font weight used for the alias based on the nest level.
        /// </summary>
        public FontWeight AliasFontWeight
        {
            get
            {
                // Only cards at nest level 0 or 1 show the alias in bold.
                return NestLevel > 1 ? FontWeights.Regular : FontWeights.Bold;
            }
        }

        /// <summary>
        /// Gets the top offset of the title bar.
        /// </summary>
        public Thickness TopOffset
        {
            // The title bar moves down by 5 when any resource is in a non-default group.
            get { return new Thickness(0, Hardware.HasResourcesWithNonDefaultGroup ? 5 : 0, 0, 0); }
        }

        /// <summary>
        /// Gets if this component is selectable by left click.
        /// </summary>
        /// <param name="source">The PlatformVisual tested for hit.</param>
        /// <returns>Whether this item is selectable.</returns>
        public override bool IsSelectable(PlatformVisual source)
        {
            // Chassis that are configured to use inline modules are not selectable.
            if (Hardware.GetSystemHardwareContentService().InlineModule)
            {
                return false;
            }
            return base.IsSelectable(source);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the user is hovering
        /// the mouse over the size button.
        /// </summary>
        public bool SizeButtonHover
        {
            get
            {
                return _sizeButtonHover;
            }
            set
            {
                if (_sizeButtonHover != value)
                {
                    _sizeButtonHover = value;
                    InvalidateRender();
                }
            }
        }

        /// <summary>
        /// The margin padding on the hardware cards text grid.
        /// </summary>
        public virtual Thickness TextMargin => new Thickness(3, 3, IntelliglyphMargin.Right + 22, 3);

        /// <summary>
        /// The margin applied to Intelliglyphs panel container.
        /// </summary>
        public Thickness IntelliglyphMargin
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return new Thickness(0, 16, 26, 0);
                }
                SMThickness customMargin = Hardware.GetSystemHardwareContentService().IntelliglyphMargin;
                // An empty service margin means "not set", so in that case the default depends on
                // whether the card has the root border.
                if (customMargin != SMThickness.Empty)
                {
                    // A non-empty IntelliglyphMargin was specified on the ISystemHardwareContentService
                    return customMargin;
                }

                // Default IntelliglyphMargin
                return HasRootBorderTreatment ? new Thickness(0, 33, 9, 0) : new Thickness(0, 7, 14, 0);
            }
        }

        /// <summary>
        /// Gets the margin for the alias on the hardware control.
        /// </summary>
        public Thickness AliasMargin
        {
            get
            {
                return new Thickness(0);
            }
        }

        /// <summary>
        /// Gets the margin for the sublabel on the hardware control.
        /// </summary>
        public Thickness SubLabelMargin
        {
            get
            {
                if (NestLevel == 0 && HasRootBorderTreatment)
                {
                    return new Thickness(0, 1, 0, 0);
                }
                return new Thickness(0, 0, 0, 0);
            }
        }

        /// <inheritdoc />
        public override string Name => HardwareName;

        /// <summary>
        /// Toggles whether or not the hardware is in Parts View.
        /// </summary>
        public void ToggleVerticalSize()
        {
            using (IActiveTransaction trans = Element.TransactionManager.BeginTransaction("Switch view facade", TransactionPurpose.User))
            {
                // Any size other than Full becomes Full, and Full becomes Minimized. The change is
                // made in one user transaction, so it can be undone.
                Hardware.PartsViewVerticalSize = Hardware.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded ? PartsViewVerticalSize.FullyExpanded : PartsViewVerticalSize.Minimized;
                trans.Commit();
            }
        }

        /// <summary>
        /// Gets the default text color to be used for the header of the hardware.
        /// </summary>
        public Brush DefaultHeaderTextColor => IsHardwareSimulated ? SimulatedBrush : BlackBrush;

        /// <summary>
        /// Gets the color of the header text.
        /// </summary>
        public Brush RootHeaderTextColor => _rootHeaderHardwareNameTextColor;

        /// <summary>
        /// Gets or sets the color of the header text in Project Explorer.
        /// </summary>
        public Brush RootHeaderHardwareNameTextColor
        {
            get
            {
                // The default brush is cached on first read, so it stays fixed until
                // IsHardwareSimulated or the setter replaces it.
                if (_rootHeaderHardwareNameTextColor == null)
                {
                    _rootHeaderHardwareNameTextColor = DefaultHeaderTextColor;
                }
                return _rootHeaderHardwareNameTextColor;
            }
            set
            {
                _rootHeaderHardwareNameTextColor = value;
                NotifyPropertyChanged(nameof(RootHeaderHardwareNameTextColor));
            }
        }

        /// <summary>
        /// Gets or sets the color of the header background in Project Explorer.
        /// </summary>
        public Brush RootHeaderBackgroundColor
        {
            get
            {
                return _rootHeaderBackgroundColor;
            }
            set
            {
                _rootHeaderBackgroundColor = value;
                NotifyPropertyChanged(nameof(RootHeaderBackgroundColor));
            }
        }

        /// <summary>
        /// Gets the background of the hardware control.
        /// </summary>
        public virtual NineGridData HardwareBackground => new ViewModelImageData(this);

        /// <summary>
        /// Gets the size of the icon visual.
        /// </summary>
        public float IconSize => Hardware.GetSystemHardwareContentService().IconSize;

        /// <summary>
        /// Gets the icon image of the hardware.
        /// </summary>
        public virtual ImageSource IconImage
        {
            get
            {
                // When there is no icon service URI, a placeholder image is used instead.
                return NineGridParsing.LoadToImage(IconServiceUri ?? SystemDiagramDesignImages.Placeholder.Uri,
                    new Size(IconSize, IconSize),
                    BlackBrush,
                    SMStretch.UniformToFill);
            }
        }

        /// <summary>
        /// Gets URI of the icon if the model content defines an icon service.
        /// </summary>
        public Uri IconServiceUri
        {
            get { return ((IQueryService)SystemModelContent).QueryService<ISystemDocumentIconService>().FirstOrDefault()?.GetIconUri(SystemModelContent); }
        }

        /// <summary>
        /// Gets the margin of the icon.
        /// </summary>
        public virtual Thickness IconMargin
        {
            get
            {
                return new Thickness(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Gets whether to show the alias or not.
        /// </summary>
        public bool ShowAlias
        {
            get { return Hardware.IsContentVisible && Hardware.GetSystemHardwareContentService().ShowAlias; }
        }

        /// <summary>
        /// Gets whether to show the model name or not.
        /// </summary>
        public bool ShowModelName
        {
            get { return Hardware.IsContentVisible && Hardware.GetSystemHardwareContentService().ShowModelName; }
        }

        /// <summary>
        /// Gets the string for the main label.
        /// </summary>
        public virtual string MainLabel
        {
            get
            {
                if (!SystemModelContent.IsRooted())
                {
                    return Hardware.MainLabel;
                }

                return LabelService.GetLabelString(Hardware.MainLabel, SystemModelContent);
            }
        }

        /// <summary>
        /// Sets the hardware's main label in one user transaction (what the label's text box commits).
        /// </summary>
        /// <param name="mainLabel">The new main label.</param>
        /// <returns>A task that completes when the label is set.</returns>
        public System.Threading.Tasks.Task SetMainLabelAsync(string mainLabel)
        {
            using (var transaction = TransactionManager.BeginTransaction("Update label name", TransactionPurpose.User))
            {
                Hardware.MainLabel = mainLabel;
                transaction.Commit();
            }

            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>
        /// Gets the string for the sub label.
        /// </summary>
        public virtual string SubLabel
        {
            get
            {
                // The counterfeit label replaces the whole sublabel and takes priority over the
                // simulated tag.
                if (IsHardwareNotGenuine)
                {
                    return LocalizedStrings.CounterfeitHardware_Label;
                }

                // Label service templates can only be resolved when the content is rooted.
                // Otherwise the raw label is returned.
                string subLabel = SystemModelContent.IsRooted() ? LabelService.GetLabelString(Hardware.SubLabel, SystemModelContent) : Hardware.SubLabel;
                if (IsHardwareSimulated)
                {
                    // The simulated tag is added using the culture's list separator plus a space.
                    var listSeparator = CultureInfo.CurrentCulture.GetListSeparatorWithSpace();
                    return subLabel + listSeparator + LocalizedStrings.SimulatedDeviceTag;
                }

                return subLabel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether we should show a text editing cursor when the mouse hovers over the main label (alias).
        /// </summary>
        public virtual bool CanEditMainLabel => ((Element)SystemModelContent).Definition.ModelDefinitionType != LiveSystemDefinition.ModelDefinitionTypeKeyword;

        /// <summary>
        /// Gets the mouse cursor to use when the mouse hovers over the main label (alias).
        /// </summary>
        public Cursor MainLabelCursor => !CanEditMainLabel ? DragDrop.MoveCursor : Cursors.IBeam;

        /// <summary>
        /// Gets the font size for the sub label.
        /// </summary>
        public float SubLabelFontSize => Hardware.GetSystemHardwareContentService().SublabelFontSize;

        /// <summary>
        /// Gets the font size for the alias.
        /// </summary>
        public float AliasFontSize => Hardware.GetSystemHardwareContentService().AliasFontSize;

        /// <summary>
        /// Gets or sets the value determining whether hardware nested diagram add buttons should participate in the hit-testing process.
        /// </summary>
        public bool AddButtonsHitTestVisible
        {
            get { return _addButtonsHitTestVisible; }
            set
            {
                if (_addButtonsHitTestVisible != value)
                {
                    _addButtonsHitTestVisible = value;
                    // Propagate the value down to the nested diagram view models.
                    foreach (SystemHardwareDiagramViewModel viewModel in NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
                    {
                        viewModel.AddButtonHitTestVisible = value;
                    }
                    NotifyPropertyChanged(nameof(AddButtonsHitTestVisible));
                }
            }
        }

        /// <summary>
        /// Gets the FundamentalReparentionStyle that this ViewModel wants to support.
        /// </summary>
        public ReparentingStyle ReparentingStyle => ReparentingStyle.DropOnHardware;

        /// <summary>
        /// Gets the information types and their respective indexes to be added to this element.
        /// </summary>
        /// <param name="infos">The information identifiers to add</param>
        public virtual bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // A drop is accepted when at least one item can be added. AddChildren passes
            // CanAddChild along again so each item can be filtered.
            return infos.Any(CanAddChild);
        }

        /// <summary>
        /// Gets whether or not the child can be added based on the given information.
        /// </summary>
        /// <param name="info">The information about the child to be added.</param>
        private bool CanAddChild(ReparentingInformation info)
        {
            var parentProcess = SystemModelContent as IProcess;

            // Only allow drops of hardware nodes
            if (parentProcess == null)
            {
                return false;
            }

            // We only want to allow to drop hardware nodes not other ProcessMapping.Nodes
            var elementProcess = (info.Element as ISystemDocumentContent)?.SystemModelContent as IProcess;
            if (elementProcess == null)
            {
                return false;
            }

            // We allow dragging of items within the same parent
            if (parentProcess.Subprocesses.Any(x => x == elementProcess))
            {
                return true;
            }

            // We allow dragging of hardware onto itself
            if (Hardware != null && Hardware.Components.Contains(info.Element))
            {
                return true;
            }

            if (info.ViewModel is ISystemDocumentContentViewModel)
            {
                var lockStatus = TagCollectionHelpers.GetFirstTag<DragLockStatusTransactionTag>(TransactionManager.ActiveCompositeTransaction);
                if (lockStatus != null && lockStatus.IsLocked)
                {
                    return false; // Don't allow parenting if this is part of a dragging operation and the target is locked.
                }
            }

            // Adoption and the software-conflict check run on the internals of the parent process
            // when they are defined, and not on the wrapper.
            parentProcess = (IProcess)parentProcess.GetInternalsIfDefined();
            return parentProcess.ProcessFactory.CanAdopt(parentProcess, elementProcess)
                && !parentProcess.ParentProcessContainsConflictingSoftware(elementProcess);
        }

        /// <summary>
        /// Removes the information types and their respective indexes from this element.  Any information types that this FundamentalCompositeDiagramElement allows
        /// to be added (determined by CanAddChildren), MUST be able to be removed by this method.
        /// </summary>
        /// <param name="infos">The information identifiers with indexes to remove</param>
        public virtual bool CanRemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Removal always succeeds, which keeps it consistent with the rule that anything
            // CanAddChildren allows must be removable.
            return true;
        }

        /// <summary>
        /// Adds the information to this element.
        /// </summary>
        /// <param name="infos">The information to add</param>
        public void AddChildren(IEnumerable<ReparentingInformation> infos)
        {
            SystemDiagramViewModelUtilities.HandleAddChild(CanAddChild, infos, this);
        }

        /// <summary>
        /// Removes the information form this element.
        /// </summary>
        /// <param name="infos">The information to remove</param>
        public void RemoveChildren(IEnumerable<ReparentingInformation> infos)
        {
        }

        /// <summary>
        /// Called when the children are moved from one element to this one
        /// </summary>
        /// <param name="infos">The information of the children for this parent to own</param>
        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            DesignerSurfaceProperties.MoveElementsOnPanel(infos);
        }

        /// <summary>
        /// Called to do any post DragDrop work on the target
        /// </summary>
        /// <param name="infos"> The information </param>
        public void FinishPlacement(IEnumerable<ReparentingInformation> infos)
        {
            // Only items that can move and are SystemHardware get FinishMove, which restores their
            // selection visuals and add-button hit testing, before the drop is handled.
            foreach (ReparentingInformation info in infos)
            {
                var viewModel = info.ViewModel as ISystemDocumentContentViewModel;
                if (viewModel != null && viewModel.CanMove())
                {
                    var hardwareContent = info.Element as SystemHardware;
                    if (hardwareContent != null && EditControl != null)
                    {
                        var childViewModel = EditControl.TryGetViewModelForModel(hardwareContent) as ISystemHardwareViewModel;
                        childViewModel?.FinishMove();
                    }
                }
            }

            SystemDiagramViewModelUtilities.HandleDrop(this);
        }

        /// <summary>
        /// Gets the offset of where pasted content should appear relative to the original copied elements.
        /// </summary>
        public SMPoint PastePositionOffset => default(SMPoint);

        /// <summary>
        /// Gets whether this hardware is resizable.
        /// </summary>
        public override bool Resizable => RootLevel;

        /// <summary>
        /// Gets ItemHeight.
        /// </summary>
        public float ItemHeight => Hardware.ItemHeight;

        /// <summary>
        /// Gets ItemWidth.
        /// </summary>
        public float ItemWidth
        {
            get
            {
                // For nested cards, the left offset is taken away from the width, and the result
                // is clamped at 0 so a narrow card never gets a negative width.
                float width = (float)Width;
                if (!RootLevel)
                {
                    width -= Hardware.GetSystemHardwareContentService().LeftOffset;
                }
                return Math.Max(0, width);
            }
        }

        /// <summary>
        /// Gets ItemMargin.
        /// </summary>
        public Thickness ItemMargin
        {
            get
            {
                // Nested cards are shifted right by LeftOffset, which keeps ItemMargin in step
                // with the width taken away in ItemWidth.
                return new Thickness(RootLevel ? 0 : Hardware.GetSystemHardwareContentService().LeftOffset, 0, 0, 0);
            }
        }

        /// <summary>
        /// Gets whether to allow copying of this element.
        /// </summary>
        public override bool CanCopy => SystemModelContent.IsRooted() && !UnknownSystemModelContent.IsSelfAncestorOrDescendantUnknown(SystemModelContent);

        /// <summary>
        /// Gets the current data type on the hardware.
        /// </summary>
        public ValriTor DataType => SystemModelContent.GetValue(Symbols.DataType);

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);

            if (kind == InteractiveOperationKind.Move)
            {
                BeginMove();

                if (!HasRootBorderTreatment)
                {
                    // Prevent hidden add buttons from being hit test visible underneath this hardware while dragging
                    foreach (SystemHardwareViewModel hardware in this.GetSelfAndAncestors()
                        .OfType<SystemDiagramRootDiagramViewModel>()
                        .First()
                        .ChildViewModels
                        .OfType<SystemHardwareViewModel>())
                    {
                        if (hardware != this)
                        {
                            hardware.AddButtonsHitTestVisible = false;
                        }
                    }
                }
            }
            else if (kind == InteractiveOperationKind.Resize && !HasRootBorderTreatment)
            {
                foreach (SystemHardwareViewModel hardware in this.GetSelfAndAncestors()
                    .OfType<SystemDiagramRootDiagramViewModel>()
                    .First()
                    .ChildViewModels
                    .OfType<SystemHardwareViewModel>())
                {
                    if (!this.GetSelfAndAncestors().Any(x => x == hardware))
                    {
                        hardware.AddButtonsHitTestVisible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the parts view of this viewModel.
        /// </summary>
        public void UpdatePartsView()
        {
            NotifyPropertyChanged(nameof(ShowModelName));
            NotifyPropertyChanged(nameof(SystemHardwarePartsViewModel.ShowPartsViewIcon));
            NotifyPropertyChanged(nameof(ShowAlias));
            NotifyPropertyChanged(nameof(ItemHeight));
            NotifyPropertyChanged(nameof(SystemHardware.BottomSpacing));
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (modelElement == Element)
            {
                if (propertyName == nameof(SystemHardware.IsContentVisible))
                {
                    UpdatePartsView();
                }
                else if (propertyName == nameof(SystemHardware.ViewFacade))
                {
                    if (Hardware.ViewFacade == SystemHardwareConstants.PartsViewFacade)
                    {
                        UpdatePartsViewSizeForNestedDiagrams();
                    }
                }
                else if (propertyName == SystemHardwareConstants.ShowDropShadow)
                {
                    InvalidateRender();
                }
                else if (propertyName == nameof(Bounds))
                {
                    NotifyPropertyChanged(nameof(ItemWidth));
                }
            }

            if (modelElement == SystemModelContent)
            {
                // SystemModelContent changes come in with prefixed names such as
                // "Process.AliasName", and these literal strings must match those names exactly.
                if (propertyName == "DocumentModel.PartsViewVerticalSize")
                {
                    UpdatePartsViewSizeForNestedDiagrams();
                }
                else if (propertyName == "Process.AliasName")
                {
                    NotifyPropertyChanged(nameof(HardwareName));
                    NotifyPropertyChanged(nameof(RootHeaderTextColor));
                    NotifyPropertyChanged(nameof(MainLabel));
                    NotifyPropertyChanged(nameof(SubLabel));
                }
                else if (propertyName == "Process.SerialNumber" || propertyName == "Process.HardwareAlias")
                {
                    NotifyPropertyChanged(nameof(SubLabel));
                    NotifyPropertyChanged(nameof(MainLabel));
                }
                else if (propertyName == DiscoverySymbols.HardwareNotGenuine.Name)
                {
                    // The flag goes through its setter, so the icon and sublabel are only notified
                    // when the value really changes.
                    IsHardwareNotGenuine = IsContentNotGenuineHardware();
                }
            }

            if (modelElement == Hardware)
            {
                if (propertyName == nameof(SystemHardware.SubLabel))
                {
                    NotifyPropertyChanged(nameof(SubLabel));
                }

                // The same property names are tested against Hardware as well as
                // SystemModelContent, so a change reported on either one refreshes the sublabel.
                if (propertyName == "Process.SerialNumber" || propertyName == "Process.HardwareAlias")
                {
                    NotifyPropertyChanged(nameof(SubLabel));
                }

                if (propertyName == nameof(MainLabel))
                {
                    NotifyPropertyChanged(nameof(MainLabel));
                }
            }

            // A change in hardware matches can add or remove a simulated discovery counterpart, so
            // the simulated flag is worked out again here.
            if (modelElement == Hardware.SystemDiagramDefinition && propertyName == "HardwareMatchesChanged")
            {
                IsHardwareSimulated = IsAssociatedDiscoveryContentSimulated();
            }
        }

        private void UpdatePartsViewSizeForNestedDiagrams()
        {
            foreach (SystemHardwareDiagramViewModel nestedDiagram in NestedDiagrams.OfType<SystemHardwareDiagramViewModel>())
            {
                nestedDiagram.UpdatePartsViewSize();
            }
        }

        /// <inheritdoc/>
        public override void Removed()
        {
            // The virtual children of the terminal canvas are cleared only if the canvas was
            // already created, because reading the property would otherwise create it.
            if (_terminalCanvasViewModel != null && default(PlatformVisual) != MoveableTerminalCanvasViewModel.View)
            {
                MoveableTerminalCanvasViewModel.View.AsType<VirtualCanvas>()?.ClearVirtualChildren();
            }

            base.Removed();
        }

        /// <summary>
        /// Gets the terminal canvas view model. Could be null if create is not possible at the time
        /// of the query.
        /// </summary>
        public MoveableTerminalCanvasViewModel MoveableTerminalCanvasViewModel
        {
            get
            {
                // The canvas is created lazily, and only for a single view model whose Hardware is
                // not null, so the property can still be null.
                if (IsSingleViewModel
                    && _terminalCanvasViewModel == null
                    && Hardware != null)
                {
                    // Only create a single instance for this resource.
                    _terminalCanvasViewModel = new MoveableTerminalCanvasViewModel(Hardware) { EditControl = EditControl, ParentViewModel = this };
                }
                return _terminalCanvasViewModel;
            }
        }

        /// <inheritdoc/>
        protected override void Rebind(Element oldElement, Element newElement)
        {
            base.Rebind(oldElement, newElement);

            // Rebind the terminal Canvas
            if (MoveableTerminalCanvasViewModel != null)
            {
                MoveableTerminalCanvasViewModel.Rebind(newElement);
            }

            // After a rebind, the z-order is updated only when the parent is the root diagram.
            UpdateZIndex();
        }

        private void UpdateZIndex()
        {
            var canvas = ParentViewModel as SystemDiagramRootDiagramViewModel;
            if (canvas != null)
            {
                SystemDiagramZIndexHelper.UpdateZIndexIfLastComponent(this, canvas);
            }
        }

        /// <inheritdoc/>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();

            if (!_intelliglyphsInitialized)
            {
                // The template may not be applied, make sure it is
                if (((SystemHardwareControl)View).IntelliglyphPanel == null)
                {
                    View.AsFrameworkElement.ApplyTemplate();
                }

                // Initialize intelliglyphs
                if (!TrySetUpIntelliglyphVisualRecycler())
                {
                    // Wait until CommandContentManager toolbar refresh before trying initialization again
                    EditSite.PropertyChanged += EditSite_PropertyChanged;
                }
            }

            if (!RootLevel)
            {
                SelectionToolViewModel.SetSelectionStrokeThickness(View, 2);
                SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(-Hardware.GetSystemHardwareContentService().LeftOffset - 2, -2, -2, -2));
            }
            else
            {
                UpdateZIndex();
            }
        }

        /// <inheritdoc/>
        protected override void OnViewUnloaded()
        {
            // The handler is removed on unload so that a view that is no longer loaded does not
            // try to set up intelliglyphs.
            EditSite.PropertyChanged -= EditSite_PropertyChanged;
            base.OnViewUnloaded();
        }

        private void EditSite_PropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            if (propertyChangedEventArgs.PropertyName != nameof(EditSite.ActiveDocumentEditor))
            {
                return;
            }
            // The handler is removed only once setup has worked, so later ActiveDocumentEditor
            // changes retry it.
            if (!_intelliglyphsInitialized && !TrySetUpIntelliglyphVisualRecycler())
            {
                return;
            }
            // Don't need to react to toolbar changes anymore, intelliglyphs are initialized.
            EditSite.PropertyChanged -= EditSite_PropertyChanged;
        }

        private bool TrySetUpIntelliglyphVisualRecycler()
        {
            //Set up as intelliglyphs as grandchildren(children of control child content) to set the proper data context
            Panel iconPanel = ((SystemHardwareControl)View).IntelliglyphPanel;

            RootCommandContent showErrorsRoot = EditSite.CommandContentManager.ActiveEditControlContext.CommandContents.
                OfType<RootCommandContent>().FirstOrDefault(i => i.Command == IntelliglyphCommandContentBuilder.IdentifierCommand);

            // Both the panel and the command root have to be present. Without either one the
            // method returns false and leaves the flag unset.
            if (iconPanel == null || showErrorsRoot == null)
            {
                return false;
            }

            var recycler = new VisualRecycler()
            {
                InitialCreateLabel = true
            };
            recycler.PopulateVisuals(new CollectionOrderVisualCollectionProvider(iconPanel.Children),
                showErrorsRoot.Content,
                new CommandVisualFactoryContext(DocumentEditor.Document, new[] { this }, this.Host, this.EditSite, showErrorsRoot.Content, false));
            // The flag is only set after the visuals have been filled in.
            _intelliglyphsInitialized = true;
            return true;
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            var viewModel = args.ViewModelSource as ISystemDocumentContentViewModel;
            // When the menu was raised on an element outside this card's content, or on selectable
            // content inside the card, that element's own menu is left as it is.
            var contextSelectedOutsideOfCurrentSelection = viewModel == null
                                                           || !SystemModelContent.SelfAndDescendantContent.Contains(viewModel.SystemModelContent);

            // If the chassis itself is selected or the context menu was launched on an element that is
            // actually part of the selection, then no special processing is necessary.
            var onlyChassisIsSelected = viewModel != null
                                        && viewModel != this
                                        && SystemModelContent.SelfAndDescendantContent.Contains(viewModel.SystemModelContent)
                                        && ((ISelectableItem)viewModel).IsSelectable(viewModel.View);

            if (contextSelectedOutsideOfCurrentSelection || onlyChassisIsSelected)
            {
                return;
            }

            // Otherwise the source is swapped for this card in the selection, so the commands work
            // on the chassis and not on an inner element that cannot be selected.
            args.Selection = args.Selection.Select(vm => vm.Equals(args.ViewModelSource) ? this : vm).ToList();
            args.ViewModelSource = this;

            var selectTool = SelectionToolViewModel.GetSelectionTool(args.Selection.FirstOrDefault() as IElementViewModel);
            // Visual-style commands are only offered when no module is selected, and they only
            // take root-border SystemHardware into account.
            if (selectTool != null && !AreAnyModulesSelected(selectTool))
            {
                // Show visual style commands only if non-Module hardware is selected
                var hardware = selectTool.SelectedItems.OfType<SystemHardwareViewModel>()
                    .Where(vm => vm.HasRootBorderTreatment && vm.Model is SystemHardware)
                    .Select(vm => vm.Hardware).ToList();

                bool anyInPartsView = hardware.Any(x => x.InPartsView);
                AddCommandOnce(args, VisualStyleCommands.SwitchToIconViewFacade, anyInPartsView);

                AddCommandOnce(args, VisualStyleCommands.SwitchToPartsViewFacade,
                    hardware.Any(x => !x.InPartsView));

                bool anyPartsViewNotMaximized = hardware.Any(x => x.InPartsView && x.PartsViewVerticalSize != PartsViewVerticalSize.FullyExpanded);
                // Maximize appears only when some card in Parts View is not already Full, and
                // Minimize only when some card is not already Minimized.
                AddCommandOnce(args, VisualStyleCommands.PartsViewMaximizeParts, anyInPartsView && anyPartsViewNotMaximized);

                bool anyPartsViewNotMinimized = hardware.Any(x => x.InPartsView && x.PartsViewVerticalSize != PartsViewVerticalSize.Minimized);
                AddCommandOnce(args, VisualStyleCommands.PartsViewMinimizeParts, anyInPartsView && anyPartsViewNotMinimized);
            }

            // Add non-default commands like in Explorer
            args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.5f
                });

            AddCommandOnce(args, CommonContextMenuCommands.FindInTable);
            AddCommandOnce(args, AdvancedCommands.FindInSystemExplorer);

            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(HardwareMatchingCommands.UpdateChassisModulesContextMenu, false)));
            if (SystemModelContent.IsKind<ModuleKind>())
            {
                AddCommandOnce(args, HardwareMatchingCommands.UpdateModuleContextMenu);
            }
            if (SystemModelContent.GetRootAncestorOrSelf().IsKind<ChassisKind>())
            {
                AddCommandOnce(args, HardwareMatchingCommands.UpdateChassisModulesContextMenu);
            }

            args.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
                Weight = 0.7f
            });

            AddCommandOnce(args, CommonContextMenuCommands.RenameToCustomLabel, SystemDocumentViewModelUtilities.CanRename(this));

            // Add a visual separator, and then the Properties command.
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.ShowSelectionPropertiesCommand, false)));
            AddCommandOnce(args, DocumentCommands.ShowSelectionPropertiesCommand);
        }

        /// <summary>
        /// Returns true if any modules (including chassis with inline modules) are selected.
        /// </summary>
        private bool AreAnyModulesSelected(SelectionToolViewModel tool)
        {
            return tool.SelectedItems.OfType<SystemHardwareViewModel>().Any(x => x.SystemModelContent.IsKind<ModuleKind>());
        }

        private static void AddCommandOnce(CreateContextMenuRoutedEventArgs args, ICommandEx command)
        {
            // Commands are matched by UniqueId, so a command that a base or nested handler already
            // added is not added a second time.
            if (!args.CurrentCommands.Any(cmd => cmd.UniqueId.Equals(command.UniqueId)))
            {
                args.Add(command);
            }
        }

        private static void AddCommandOnce(CreateContextMenuRoutedEventArgs args, ICommandEx command, bool shouldAdd)
        {
            if (shouldAdd)
            {
                AddCommandOnce(args, command);
            }
        }

        /// <inheritdoc/>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();
            // A reparent rebuilds the parent, so the move visuals reset here with finish false:
            // RootLevel, ItemMargin and RenderData are re-notified for the new parent, but the
            // selection stroke is left alone.
            if (_beginMove)
            {
                UpdateMoveVisuals(false);
                _beginMove = false;
            }
        }

        /// <summary>
        /// Begin move the particular hardware, ensuring that all the partsview layout parts get updated.
        /// </summary>
        protected void BeginMove()
        {
            _beginMove = true;
        }

        /// <summary>
        /// Updates move visuals using the finish flag to differentiate beginning and completing a move.
        /// </summary>
        private void UpdateMoveVisuals(bool finish)
        {
            if (finish)
            {
                // Nested hardware gets a 2-pixel stroke with its margin pushed left by LeftOffset
                // plus 2, and root hardware gets a 1-pixel stroke with a 2-pixel margin. Each
                // branch only writes when the current thickness is on the other side of its limit.
                if (!RootLevel)
                {
                    if (SelectionToolViewModel.GetSelectionStrokeThickness(View) < 2)
                    {
                        SelectionToolViewModel.SetSelectionStrokeThickness(View, 2);
                        SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(-Hardware.GetSystemHardwareContentService().LeftOffset - 2, -2, -2, -2));
                    }
                }
                else
                {
                    if (SelectionToolViewModel.GetSelectionStrokeThickness(View) > 1)
                    {
                        SelectionToolViewModel.SetSelectionStrokeThickness(View, 1);
                        SelectionToolViewModel.SetSelectionMargin(View, new SMThickness(2));
                    }
                }
            }
            NotifyPropertyChanged(nameof(RootLevel));
            NotifyPropertyChanged(nameof(ItemMargin));
            NotifyPropertyChanged(nameof(RenderData));
            InvalidateRender();
        }

        #region Hit Test Searching

        /// <inheritdoc />
        public bool ShowHighlightRect => true;

        /// <inheritdoc />
        public IEnumerable<System.Windows.Documents.Adorner> GetDragOverAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return null;
        }

        /// <inheritdoc />
        public IEnumerable<System.Windows.Documents.Adorner> GetBoundsChangeAdorners(IEnumerable<ReparentingInformation> infos)
        {
            return null;
        }

        /// <inheritdoc/>
        public bool EditsModelElement(Element modelElement)
        {
            return false;
        }

        /// <inheritdoc/>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
        }

        #endregion

        #region DataTypeHandlingViewModel Members

        /// <inheritdoc cref="DataTypeHandlingViewModel.SelectedDataType" />
        public ValriTor SelectedDataType
        {
            get
            {
                ValriTor dataType = DataType;
                // The type is dereferenced once for each array level, so that for example an array
                // of arrays of double gives the double type. Stops on unset.
                while (!dataType.IsUnset() && dataType.IsArray())
                {
                    dataType = dataType.GetDereferenceType();
                }
                return dataType;
            }
        }

        /// <summary>
        /// Gets how compatible the given data type option is with the hardware.
        /// </summary>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // When the content is not rooted, or no data type service is present, the result is
            // Warning and never a rejection.
            if (!SystemModelContent.IsRooted())
            {
                return PropertyTypeCompatibility.Warning;
            }

            IDataTypeService dataTypeService = SystemModelContent.QueryService<IDataTypeService>().FirstOrDefault();
            if (dataTypeService != null)
            {
                return dataTypeService.IsCompatibleDataType(dataTypeOption.DataType);
            }

            return PropertyTypeCompatibility.Warning;
        }

        /// <inheritdoc cref="DataTypeHandlingViewModel.RegisteredOptions" />
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <inheritdoc cref="DataTypeHandlingViewModel.SelectedDataOption" />
        public DataTypeOption SelectedDataOption
        {
            get
            {
                // This returns the first registered option that is compatible with the element
                // type, and null when none is. RegisteredOptions has to be set before it is read.
                return RegisteredOptions.FirstOrDefault(o => o.IsCompatibleType(SelectedDataType));
            }
        }

        /// <inheritdoc cref="DataTypeHandlingViewModel.SetDataType" />
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            // The chosen type is shaped to fit the current DataType before it is set in a single
            // user transaction. Command content is refreshed after the commit.
            var requestedType = SystemDocumentViewModelUtilities.MatchShape(dataTypeOption.DataType, DataType);
            using (var transaction = TransactionManager.BeginTransaction("Change data type", TransactionPurpose.User))
            {
                ((IPropertyValueSetter)SystemModelContent.FindSystemModelFacade()).SetValue(SystemModelContent, Symbols.DataType, requestedType);
                transaction.Commit();
            }
            EditSite?.RefreshCommandContent();
        }
        #endregion

        /// <inheritdoc/>
        public Terminal TerminalToConfigure => null;

        /// <inheritdoc/>
        public IViewModel ViewModel
        {
            get { return this; }
        }

        /// <inheritdoc/>
        public bool ShouldShowTerminalNames => false;

        /// <inheritdoc/>
        public bool ShouldShowDefaultValue(Terminal terminal)
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual PlatformVisual CreateTerminalVisual(Terminal terminal)
        {
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc/>
        public PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Gets the reference to the well-known white SystemDiagram brush.
        /// </summary>
        public Brush WhiteBrush => SystemDiagramBrushes.SDNIWhite.Brush;

        /// <summary>
        /// Gets the reference to the well-known black SystemDiagram brush.
        /// </summary>
        public Brush BlackBrush => SystemDiagramBrushes.SDNIBlack.Brush;

        /// <summary>
        /// Gets the reference to the well-known Gray Node Fill SystemDiagram brush.<br/>
        /// This brush is used for the fill color of an SDNode whose IsGrayNode property is true.
        /// </summary>
        public Brush GrayNodeFillBrush => SystemDiagramBrushes.SDGrayNodeFill.Brush;

        /// <summary>
        /// Gets the reference to the well-known Simulated SystemDiagram brush.
        /// </summary>
        public Brush SimulatedBrush => SystemDiagramBrushes.SDSimulationYellow.Brush;

        /// <inheritdoc/>
        public virtual WiringTerminalAdorner GetWiringTerminalAdorner(PlatformVisual adornedElement, WiringTool tool, UIPosition mousePosition)
        {
            return null; // Default is no adorner.  Override to create your own.
        }

        /// <summary>
        /// Updates annotation tick rendering.
        /// </summary>
        public void UpdateDividerTicks()
        {
            NotifyPropertyChanged(nameof(LeafContentViewModel.ShowDividerTicks));
        }

        /// <summary>
        /// Perform the completion of the drag and drop move.
        /// </summary>
        public void FinishMove()
        {
            UpdateMoveVisuals(true);
            SystemDiagramRootDiagramViewModel canvas = this.GetSelfAndAncestors().OfType<SystemDiagramRootDiagramViewModel>().FirstOrDefault();
            if (canvas != null)
            {
                // Restore add button hit testing in nested diagrams
                foreach (SystemHardwareViewModel hardware in canvas.ChildViewModels.OfType<SystemHardwareViewModel>())
                {
                    hardware.AddButtonsHitTestVisible = true;
                }
            }
        }

        /// <summary>
        /// Gets whether the hardware has a root border treatment and should have the "hardware" style border.
        /// </summary>
        public bool HasRootBorderTreatment => Hardware.HasRootBorderTreatment;

        /// <inheritdoc/>
        public bool RubberBandSelect(SMRect testRect)
        {
            // Any overlap with the rubber band counts as selected, so the card does not have to be
            // fully inside it.
            return testRect.IntersectsWith(Bounds);
        }

        /// <inheritdoc/>
        public SMRect SoftSelectionRectangle
        {
            get { return Bounds; }
        }

        /// <inheritdoc/>
        public virtual bool MoveSelectedUp()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool MoveSelectedDown()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool MoveSelectedLeft()
        {
            return false;
        }

        /// <inheritdoc/>
        public virtual bool MoveSelectedRight()
        {
            return false;
        }

        /// <inheritdoc/>
        public void MoveDelta(float deltaX, float deltaY, bool round, bool snapToGrid)
        {
            if (snapToGrid)
            {
                Size snap = EditControl.EditPanel.GetSnapToGridSize();

                // Each axis is snapped on its own, using the current position as the base, so the
                // moved edge falls on the grid and not just a multiple of the delta.
                deltaX = DesignerSurfaceProperties.CoerceDeltaToGrid(Bounds.X, deltaX, Convert.ToSingle(snap.Width));
                deltaY = DesignerSurfaceProperties.CoerceDeltaToGrid(Bounds.Y, deltaY, Convert.ToSingle(snap.Height));
            }

            // Bounds is copied, shifted and assigned back as a new SMRect, so the setter runs once
            // with the combined X and Y delta.
            SMRect temp = Bounds;
            temp.X += deltaX;
            temp.Y += deltaY;
            Bounds = new SMRect(temp);
        }

        /// <inheritdoc/>
        public virtual void BeginMovement(IEnumerable<IElementViewModel> elementsToMove)
        {
            BeginMove();
        }

        /// <inheritdoc/>
        public virtual void EndMovement()
        {
            // EndMovement only does work when BeginMove ran first, so a stray EndMovement call
            // never redraws the selection.
            if (!_beginMove)
            {
                return;
            }
            UpdateMoveVisuals(true);
            // The flag is cleared after the visuals update, so a later parent change does not
            // repeat the update.
            _beginMove = false;
        }
        #region EditTrackingHandlingViewModel Members

        /// <inheritdoc/>
        public ICommandEx EditTrackedCommand { get; set; }

        /// <inheritdoc/>
        public BlockingEditStates BlockingEditState { get; set; }

        /// <inheritdoc/>
        public void Edit(Type editorType)
        {
        }

        #endregion

        /// <inheritdoc/>
        public void EditText(TextToolViewModel textTool)
        {
            textTool.EditText(Element);
        }

        /// <inheritdoc/>
        public string Text
        {
            get { return HardwareName; }
        }

        /// <inheritdoc/>
        public string DiagramFontFamily
        {
            get { return LocalizedResources.DiagramFontFamily; }
        }

    }

}

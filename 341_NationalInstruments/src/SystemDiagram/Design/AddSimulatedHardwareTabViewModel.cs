/*
 * View model for a dialog tab that creates simulated hardware on a chosen system. The constructor
 * gathers every public catalog model whose kind offers a simulated creation service, then picks
 * the first host and the first model. Each change of target system or model re-derives the
 * candidate parent chassis, the device name choices and the requirement checks, and those checks
 * enable the create command. Executing the command builds a change descriptor marked as simulated,
 * nested under a slot and parent when a chassis is chosen, deploys it through the dialog model,
 * logs the outcome and closes on success. The helper classes wrap catalog entries and chassis for
 * display, and cache a per-target check of installed driver packages.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Xml.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.SystemDesigner.Resources;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.SystemModel;
    using NationalInstruments.UsageDataLogging;

    internal sealed class AddSimulatedHardwareTabViewModel : AddHardwareTabViewModelBase
    {
        /// <summary>
        /// Resolved once in the constructor from the dialog's composition host and reused by every
        /// lookup and deployment below.
        /// </summary>
        private readonly ICompositionHost _host;
        private readonly ICatalog _catalog;
        private readonly IDiscoveryCatalog _discoveryCatalog;

        private SelectableHost? _system;
        private SelectableHardware? _model;
        private SelectableParent? _parent;
        private IReadOnlyList<string>? _restrictedNameChoices;
        private IReadOnlyList<SelectableParent>? _availableParents;
        private string? _deviceName = null;
        private string? _slotNumber = null;
        /// <summary>
        /// Last name filled in automatically; when DeviceName later differs from it, the user has
        /// typed a name and suggestions stop overwriting it.
        /// </summary>
        private string? _lastSuggestedDeviceName = null;
        private bool _packageInstalledOnTargetFilter;
        /// <summary>
        /// Only CheckSelectedModelRequirements and DeployCreationAsync write this; the command's
        /// can-execute predicate returns it.
        /// </summary>
        private bool _canCreateHardware = false;
        /// <summary>
        /// Recomputed on every SelectedParent assignment; decides whether a slot must be resolved
        /// and whether the slot field is shown.
        /// </summary>
        private bool _selectedParentHasNumberedSlots;
        private bool _warningGlyphVisible = false;
        private string _warningMessage = string.Empty;
        private string _modelFilter = string.Empty;

        public AddSimulatedHardwareTabViewModel(AddHardwareDialogViewModel addHardwareDialogViewModel)
            : base(addHardwareDialogViewModel)
        {
            _host = this.DialogModel.QueryService<ICompositionHost>().First();
            _catalog = _host.GetSharedExportedValue<ICatalog>();
            _discoveryCatalog = _host.GetSharedExportedValue<IDiscoveryCatalog>();

            // Hosts must be loaded first because LocalSystem indexes SelectableHosts[0]. Setting
            // TargetSystem here runs with no model selected, so parents are cleared and the
            // warning emptied; oldSystem is null, so the model filter is not applied while
            // AvailableModels is still unset.
            UpdateSelectableHosts();
            TargetSystem = LocalSystem;
            AvailableModels = FindSupportedModels();

            // AvailableModels must exist before this line, since a null first item makes the
            // SelectedModel setter fall back to the collection view of AvailableModels.
            SelectedModel = AvailableModels.FirstOrDefault();

            CreateHardwareCommand = new RelayCommand(ExecuteCreateHardware, CanCreateHardware);
        }

        /// <summary>
        /// Keeps only catalog entries whose kind exposes a SimulatedCreationSupportService that
        /// supports creating that name, and that are public. Each model gets a closure over
        /// TargetSystem rather than its current value, so its PackageInfo always checks against the
        /// live selection. The list is sorted with SelectableHardware.CompareTo.
        /// </summary>
        private IReadOnlyList<SelectableHardware> FindSupportedModels()
        {
            var models = new List<SelectableHardware>();

            var registry = _host.GetSharedExportedValue<IMetadataRegistry>();

            foreach ((XName catalogName, CatalogMetadata catalogMetadata) in _catalog.GetMetadata())
            {
                var kind = catalogMetadata.Kind;
                var creationSupportService = kind?.QueryService<SimulatedCreationSupportService>().FirstOrDefault();
                if (creationSupportService is not null && creationSupportService.SupportsCreate(catalogName) && catalogMetadata.AccessModifier == CatalogAccessModifier.Public)
                {
                    PaletteDisplayInfoMetadata paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(catalogMetadata, catalogName);

                    // The category text joins all parent category display names with the culture's
                    // list separator plus a space, so two categories yield one combined string
                    // shown and searched as a unit.
                    var model = new SelectableHardware(_host, catalogName, paletteDisplayInfo.DisplayName,
                            string.Join(LocalizationHelpers.GetListSeparatorWithSpace(CultureInfo.CurrentCulture), GetParentCategoryNames(registry, paletteDisplayInfo)),
                            catalogMetadata, creationSupportService, () => TargetSystem);

                    models.Add(model);
                }
            }

            models.Sort();
            return models;
        }

        /// <summary>
        /// Lazy iterator: each parent category name is looked up in the metadata registry only when
        /// the join in FindSupportedModels enumerates it.
        /// </summary>
        private IEnumerable<string> GetParentCategoryNames(IMetadataRegistry registry, PaletteDisplayInfoMetadata displayMetadata)
        {
            foreach (XName parent in displayMetadata.ParentCategories)
            {
                PaletteDisplayInfoMetadata parentDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(registry.GetMetadata(parent), parent);

                yield return parentDisplayInfo.DisplayName;
            }
        }

        /// <summary>
        /// A module that needs a parent chassis but has none selected is blocked with a warning;
        /// every other case returns the flag set by the requirement checks.
        /// </summary>
        private bool CanCreateHardware(object obj)
        {
            if (ParentChassisVisible && SelectedParent is null)
            {
                WarningMessage = LocalizedStrings.AddHardwareSimulated_RequiredParentTypeMissing;
                return false;
            }

            return _canCreateHardware;
        }

        private void ExecuteCreateHardware(object obj)
        {
            // The new device is always marked simulated; the alias is added only for a non-empty
            // name, otherwise whatever default creation applies is left in place.
            var builder = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.Create)
                .WithCatalogInfo(SelectedModel!.CatalogName, _catalog)
                .WithSymbolValueChange(DiscoverySymbols.IsSimulated, true);

            if (!string.IsNullOrEmpty(DeviceName))
            {
                builder.WithSymbolValueChange(DiscoverySymbols.HardwareAlias, DeviceName);
            }

            // Parent content that is not an IProcess is treated as no parent, so the device
            // descriptor then gets no parent builder.
            var parent = SelectedParent?.Content as IProcess;
            if (parent is not null)
            {
                // build a change on the parent system model to set up its slot configurations
                var parentBuilder = ResourceChangeDescriptor.CreateBuilder()
                    .WithMode(ResourceChangeMode.None)
                    .WithContent(parent);

                IProcess? chassisSlot = null;
                // The slot text must parse as an integer; it is matched against the SlotNumber
                // symbol of SlotKind processes in the parent and its descendants, so "3" selects
                // the slot whose number is 3.
                if (int.TryParse(SlotNumber, out int specifiedSlot))
                {
                    chassisSlot = parent.SelfAndDescendantProcesses.OfKind<SlotKind>().FirstOrDefault(s => s.CheckValue(Symbols.SlotNumber, n => n == specifiedSlot));
                }

                // With a matching slot the chain is device, then slot, then parent; each outer
                // builder uses mode None so only the new device is created.
                if (chassisSlot is not null)
                {
                    var slotBuilder = ResourceChangeDescriptor.CreateBuilder()
                        .WithMode(ResourceChangeMode.None)
                        .WithContent(chassisSlot)
                        .WithParent(parentBuilder);
                    builder.WithParent(slotBuilder);
                }
                else
                {
                    // No slot matched: a chassis with numbered slots cannot accept the device, so
                    // a warning is shown and nothing is deployed; a chassis without numbered slots
                    // takes the device directly.
                    if (_selectedParentHasNumberedSlots)
                    {
                        WarningMessage = LocalizedStrings.AddHardwareSimulated_InvalidSlot;
                        // Must follow the WarningMessage assignment, because changing the message
                        // resets the glyph to hidden.
                        WarningGlyphVisible = true;
                        return;
                    }

                    builder.WithParent(parentBuilder);
                }
            }

            // Not awaited here; DeployCreationAsync reports its own outcome through the warning
            // properties or by closing the dialog.
            AsyncHelpers.IgnoreAwait(DeployCreationAsync(builder, _host));
        }

        /// <summary>
        /// Any change of text hides the glyph and refreshes WarningMessageVisible, so callers
        /// wanting the glyph set it after the message.
        /// </summary>
        public string WarningMessage
        {
            get
            {
                return _warningMessage;
            }
            set
            {
                if (SetProperty(ref _warningMessage, value))
                {
                    WarningGlyphVisible = false;
                    NotifyPropertyChanged(nameof(WarningMessageVisible));
                }
            }
        }

        public bool WarningMessageVisible
        {
            get
            {
                return !string.IsNullOrEmpty(WarningMessage);
            }
        }

        public bool WarningGlyphVisible
        {
            get
            {
                return _warningGlyphVisible;
            }
            set
            {
                if (SetProperty(ref _warningGlyphVisible, value))
                {
                    NotifyPropertyChanged();
                }
            }
        }

        /// <summary>
        /// The flag is cleared before awaiting so the command stays disabled during deployment, and
        /// IsBusy brackets the await. A failure shows the returned message with the glyph and
        /// re-enables creation; success closes the dialog.
        /// </summary>
        private async Task DeployCreationAsync(ResourceChangeDescriptorBuilder builder, ICompositionHost host)
        {
            this._canCreateHardware = false;
            // Clear warning message when retrying
            WarningMessage = string.Empty;
            this.IsBusy = true;
            var result = await this.DialogModel.AddSimulatedHardwareToSystemAsync(builder.Build(), TargetSystem.PersistentSystemId!);
            // DeviceName and SelectedModel are dereferenced with the null-forgiving operator; the
            // command only reaches this point after a model was selected.
            LogAddResultToCeip(result, this.DeviceName!, this.SelectedModel!.DisplayName);
            this.IsBusy = false;
            if (result.Failed)
            {
                WarningMessage = result.Message;
                WarningGlyphVisible = true;
                this._canCreateHardware = true; // Adding hardware can happen again when status failed
            }
            else
            {
                RequestClose();
            }
        }

        /// <summary>
        /// Records one usage event per deployment attempt; the error message is attached only for
        /// failures, and the remote flag is true for any target whose persistent id is not
        /// "localhost".
        /// </summary>
        private void LogAddResultToCeip(ResourceChangeDeploymentResult result, string deviceName, string modelName)
        {
            var userActionMetadata = UserActionMetadataHelper.Create("AddSimulatedHardware:DeployCreation", NationalInstruments.Core.CommandSourceType.Other, "AddHardwareDialog");

            if (result.Failed)
            {
                userActionMetadata.AddCustomMetadata("ErrorMessage", result.Message);
            }

            bool addSimulatedHardwareToRemoteSystem = this.TargetSystem.PersistentSystemId != "localhost";
            userActionMetadata.AddCustomMetadata("StatusCode", result.StatusCode);
            userActionMetadata.AddCustomMetadata("Name", deviceName);
            userActionMetadata.AddCustomMetadata(ModelKey, modelName);
            userActionMetadata.AddCustomMetadata(IsAddedInRemoteSystemKey, addSimulatedHardwareToRemoteSystem);

            UserActionUsageEvent.LogUserAction(userActionMetadata);
        }

        public string? DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                SetProperty(ref _deviceName, value);
            }
        }

        /// <summary>
        /// A new slot text re-suggests the device name and clears only the invalid-slot warning;
        /// other warnings, such as a missing driver, stay visible.
        /// </summary>
        public string? SlotNumber
        {
            get
            {
                return _slotNumber;
            }
            set
            {
                if (SetProperty(ref _slotNumber, value))
                {
                    UpdateSuggestedDeviceName();
                    if (WarningMessage == LocalizedStrings.AddHardwareSimulated_InvalidSlot)
                    {
                        WarningMessage = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// A change recomputes parents and name choices. The model filter is re-applied only when a
        /// previous system existed, because the installed-package filter depends on the target and,
        /// during construction, AvailableModels is not yet assigned.
        /// </summary>
        public SelectableHost? TargetSystem
        {
            get { return _system; }
            set
            {
                var oldSystem = _system;
                if (SetProperty(ref _system, value))
                {
                    UpdateParentsAndNameChoicesOnSystem();
                    if (oldSystem != null)
                    {
                        UpdateModelFilter();
                    }
                }
            }
        }

        public IReadOnlyList<SelectableHost> AvailableSystems
        {
            get
            {
                return SelectableHosts;
            }
        }

        /// <summary>
        /// Precondition: SelectableHosts holds at least one host, since this indexes its first
        /// entry.
        /// </summary>
        private SelectableHost LocalSystem
        {
            get
            {
                return SelectableHosts[0];
            }
        }

        /// <summary>
        /// AvailableSystems only returns SelectableHosts, so a change of SelectableHosts also
        /// raises a notification for AvailableSystems.
        /// </summary>
        protected override void NotifyPropertyChanged([CallerMemberName] string? name = null)
        {
            base.NotifyPropertyChanged(name);
            if (name == nameof(SelectableHosts))
            {
                NotifyPropertyChanged(nameof(AvailableSystems));
            }
        }

        public SelectableHardware? SelectedModel
        {
            get { return _model; }
            set
            {
                // Assigning null selects the view's current or first visible model instead; the
                // result is still null when the filtered view is empty.
                var newValue = value ?? GetFirstAvailableModel();
                if (SetProperty(ref _model, newValue))
                {
                    UpdateParentsAndNameChoicesOnSystem();
                }
            }
        }

        private void UpdateParentsAndNameChoicesOnSystem()
        {
            UpdateParentsOnSystem();
            UpdateNameChoicesOnSystem();
        }

        /// <summary>
        /// A model without a parent chassis kind clears the parents, the selected parent and the
        /// slot text. Otherwise the candidates are discovered hardware of that chassis kind that
        /// lies in the target system and that the creation service accepts as a parent for this
        /// model.
        /// </summary>
        private void UpdateParentsOnSystem()
        {
            if (SelectedModel?.CreationSupportService.ParentChassisKind is null)
            {
                AvailableParents = Array.Empty<SelectableParent>();
                SelectedParent = null;
                SlotNumber = string.Empty;
            }
            else
            {
                var oldParent = SelectedParent?.Content;
                AvailableParents = _discoveryCatalog.Hardware.OfKind(SelectedModel.CreationSupportService.ParentChassisKind)
                    .Where(c => DiscoveryUtilities.IsContentInSystem(c, TargetSystem!.PersistentSystemId!))
                    .Where(c => SelectedModel!.CreationSupportService.SupportsCreateUnderParent(SelectedModel.CatalogName, c))
                    .Select(c => new SelectableParent { Content = c })
                    .ToList();

                // The wrappers are rebuilt each time, so the previous choice is found by its
                // content reference; if it is no longer available the first candidate is used, or
                // null when there are none.
                var restoredParent = (oldParent is null)
                    ? null
                    : AvailableParents.FirstOrDefault(p => p.Content == oldParent);
                SelectedParent = restoredParent ?? AvailableParents.FirstOrDefault();
            }
        }

        /// <summary>
        /// When the service supplies fixed name choices, the name is forced to the first choice
        /// unless the current name is already one of them; with no choices a free-text name is
        /// suggested. The requirement check runs last in both cases.
        /// </summary>
        private void UpdateNameChoicesOnSystem()
        {
            RestrictedNameChoices = _model?.CreationSupportService.GetHardwareNameChoices(TargetSystem!.PersistentSystemId!, _model.CatalogName) ?? Array.Empty<string>();

            if (RestrictedNameChoices.Count == 0)
            {
                UpdateSuggestedDeviceName();
            }
            else if (!RestrictedNameChoices.Contains(DeviceName))
            {
                DeviceName = RestrictedNameChoices[0];
                _lastSuggestedDeviceName = DeviceName;
            }

            CheckSelectedModelRequirements();
        }

        /// <summary>
        /// Checks run in order, platform support then missing drivers; the first failure sets a
        /// warning without the glyph and leaves creation disabled. Passing both clears the warning
        /// and enables creation. No model also clears the warning but keeps creation disabled.
        /// </summary>
        private void CheckSelectedModelRequirements()
        {
            _canCreateHardware = false;
            if (SelectedModel is null)
            {
                WarningMessage = string.Empty;
                return;
            }

            var platformSupport = PlatformSupportMetadata.GetFrom(SelectedModel.CatalogMetadata);

            // Models without platform metadata skip this check and count as supported on every
            // platform.
            if (platformSupport is not null && !platformSupport.SupportedPlatforms.HasFlag(TargetSystem!.PlatformType))
            {
                WarningMessage = LocalizedStrings.AddHardwareSimulated_PlatformNotSupported;
                return;
            }

            var requiredSoftware = SelectedModel.CatalogMetadata.Kind.QueryService<RequiredSoftwareService>().FirstOrDefault();
            if (requiredSoftware is not null)
            {
                var missingPackages = requiredSoftware.GetAssociatedPackages(SelectedModel.CatalogMetadata)
                        .Where(IsMissingRequiredPackage);

                // A non-empty message means at least one required package is missing on the target
                // and blocks creation.
                var warning = FormatMissingDriversMessage(TargetSystem!.PersistentSystemId!, missingPackages);
                if (!string.IsNullOrEmpty(warning))
                {
                    WarningMessage = warning;
                    return;
                }
            }

            WarningMessage = string.Empty;
            _canCreateHardware = true;
        }

        /// <summary>
        /// A package counts as missing only when it is required, applies to the target's platform
        /// and is not installed on that system.
        /// </summary>
        private bool IsMissingRequiredPackage(HardwareDriverPackageInfo packageInfo)
        {
            return packageInfo.Required &&
                packageInfo.SupportedPlatforms.HasFlag(TargetSystem!.PlatformType) &&
                !DiscoveryUtilities.IsDriverPackageInstalled(_host, packageInfo, TargetSystem.PersistentSystemId!);
        }

        public IReadOnlyList<string>? RestrictedNameChoices
        {
            get
            {
                return _restrictedNameChoices;
            }
            set
            {
                if (SetProperty(ref _restrictedNameChoices, value))
                {
                    NotifyPropertyChanged(nameof(ShowDeviceNameComboBox));
                }
            }
        }

        /// <summary>
        /// Fixed name choices switch the view to a combo box; null or an empty list keeps free text
        /// entry.
        /// </summary>
        public bool ShowDeviceNameComboBox
        {
            get
            {
                return RestrictedNameChoices != null && RestrictedNameChoices.Count > 0;
            }
        }

        /// <summary>
        /// Does nothing when names come from fixed choices or no model is selected. Example: after
        /// suggesting a name, a user edit leaves DeviceName different from the last suggestion, so
        /// later slot or parent changes keep the edit; clearing the text empties DeviceName and
        /// suggestions resume.
        /// </summary>
        private void UpdateSuggestedDeviceName()
        {
            if (ShowDeviceNameComboBox || SelectedModel is null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(_lastSuggestedDeviceName) && !string.IsNullOrEmpty(DeviceName) && _lastSuggestedDeviceName != DeviceName)
            {
                // User manually changed the text
                return;
            }

            var tree = _catalog.GetItem(SelectedModel.CatalogName);
            var model = tree.Roots.First();
            // Slot text that is empty or not an integer is passed to the alias services as slot 0.
            if (!int.TryParse(SlotNumber, out var specifiedSlot))
            {
                specifiedSlot = 0;
            }

            // Find the first service that returns a value
            foreach (var service in model.QueryService<HardwareAliasService>())
            {
                var alias = service.GetDefaultHardwareAlias(TargetSystem!.PersistentSystemId!, model, SelectedParent?.Content, specifiedSlot);
                if (!string.IsNullOrEmpty(alias))
                {
                    // If no service returns a non-empty alias, DeviceName keeps its previous
                    // value.
                    DeviceName = alias;
                    _lastSuggestedDeviceName = DeviceName;
                    return;
                }
            }
        }

        public IReadOnlyList<SelectableHardware> AvailableModels { get; }

        public string ModelFilter
        {
            get { return _modelFilter; }
            set
            {
                if (SetProperty(ref _modelFilter, value))
                {
                    UpdateModelFilter();
                }
            }
        }

        public bool PackageInstalledOnTargetFilter
        {
            get { return _packageInstalledOnTargetFilter; }
            set
            {
                if (SetProperty(ref _packageInstalledOnTargetFilter, value))
                {
                    UpdateModelFilter();
                }
            }
        }

        /// <summary>
        /// Text is split on whitespace and every token must occur, ignoring case, in the model's
        /// FilterData, which is display name plus category, so "alpha meter" matches a model named
        /// "Alpha" in category "Meters". The installed-package option is ANDed with the text
        /// filter.
        /// </summary>
        private void UpdateModelFilter()
        {
            Predicate<SelectableHardware>? filter = null;
            if (!string.IsNullOrEmpty(ModelFilter))
            {
                var parts = ModelFilter.Split();
                filter = m => parts.All(p => m.FilterData.Contains(p, StringComparison.InvariantCultureIgnoreCase));
            }

            if (PackageInstalledOnTargetFilter)
            {
                var partsFilter = filter ?? (_ => true);
                filter = m => m.PackageInfo.CanCreateHardwareOnTarget && partsFilter(m);
            }

            // The filter goes on the default collection view of AvailableModels, the same view
            // GetFirstAvailableModel reads, and a selection the filter hides is replaced.
            var view = CollectionViewSource.GetDefaultView(AvailableModels);
            view.Filter = (filter is not null) ? o => filter((SelectableHardware)o) : null;

            if (SelectedModel is null || (view.Filter is not null && !view.Filter(SelectedModel)))
            {
                SelectedModel = GetFirstAvailableModel();
            }
        }

        /// <summary>
        /// Returns the view's current item and moves to the first item only when nothing is
        /// current, so the result is not always the first model; it is null for an empty view.
        /// </summary>
        private SelectableHardware? GetFirstAvailableModel()
        {
            var view = CollectionViewSource.GetDefaultView(AvailableModels);
            if (view.CurrentItem is null)
            {
                view.MoveCurrentToFirst();
            }

            return (SelectableHardware?)view.CurrentItem;
        }

        public bool TargetSystemVisible
        {
            // The target picker is shown only when there is more than one host to choose from.
            get { return SelectableHosts.Count > 1; }
        }

        public bool ParentChassisVisible
        {
            get
            {
                return SelectedModel?.IsModule ?? false;
            }
        }

        public bool ChassisSlotVisible
        {
            get
            {
                // The slot field appears only for a module whose selected parent has
                // ChassisSlotKind content.
                return ParentChassisVisible && _selectedParentHasNumberedSlots;
            }
        }

        public IReadOnlyList<SelectableParent>? AvailableParents
        {
            get { return _availableParents; }
            private set
            {
                SetProperty(ref _availableParents, value);
            }
        }

        public SelectableParent? SelectedParent
        {
            get { return _parent; }
            set
            {
                // The follow-up steps run even when the value is unchanged. The slot is chosen
                // before the name is suggested, because the suggestion takes the slot number into
                // account.
                SetProperty(ref _parent, value);
                _selectedParentHasNumberedSlots = SelectedParent?.Content.SelfAndDescendantContent.OfKind<ChassisSlotKind>().Any() ?? false;
                NotifyPropertyChanged(nameof(ParentChassisVisible));
                NotifyPropertyChanged(nameof(ChassisSlotVisible));
                SelectSlotNumber();
                UpdateSuggestedDeviceName();
            }
        }

        public ICommand CreateHardwareCommand { get; }

        /// <summary>
        /// Among the parent's direct ChassisSlotKind subprocesses that accept the model, an empty
        /// slot is preferred, otherwise the first compatible one; with none compatible, or a parent
        /// that is not an IProcess, SlotNumber keeps its previous text.
        /// </summary>
        private void SelectSlotNumber()
        {
            if (_selectedParentHasNumberedSlots && SelectedParent?.Content is IProcess parent)
            {
                var subprocesses = parent.Subprocesses.OfKind<ChassisSlotKind>().Where(IsCompatibleSlot);
                var slot = subprocesses.FirstOrDefault(IsEmptySlot) ?? subprocesses.FirstOrDefault();

                if (slot != null)
                {
                    SlotNumber = slot.GetSlotNumberText();
                }
            }
        }

        /// <summary>
        /// A slot is compatible when no filter of its process factory services refuses to adopt the
        /// selected model; a slot with no filters is always compatible.
        /// </summary>
        private bool IsCompatibleSlot(IProcess slot)
        {
            return slot.QueryService<IProcessFactoryService>()
                .SelectMany(f => f.Filters)
                .All(f => !f.ShouldNotAdopt(slot, SelectedModel!.CatalogName, SelectedModel.CatalogMetadata));
        }

        /// <summary>
        /// A slot is empty when it holds no ModuleKind subprocess.
        /// </summary>
        private bool IsEmptySlot(IProcess slot)
        {
            return !slot.Subprocesses.OfKind<ModuleKind>().Any();
        }
    }

    /// <summary>
    /// Immutable description of one catalog model offered for simulated creation; its PackageInfo
    /// reads the target through the supplied closure each time it is queried.
    /// </summary>
    internal sealed class SelectableHardware : IComparable<SelectableHardware>
    {
        public SelectableHardware(ICompositionHost host, XName catalogName, string displayName, string parentCategory, CatalogMetadata catalogMetadata, SimulatedCreationSupportService creationSupportService, Func<SelectableHost> targetSystem)
        {
            CatalogName = catalogName;
            DisplayName = displayName;
            Category = parentCategory;
            CatalogMetadata = catalogMetadata;
            CreationSupportService = creationSupportService;
            // Display name and category joined by a space, so the text filter can match tokens
            // from either.
            FilterData = string.Join(" ", DisplayName, Category);
            PackageInfo = new PackageInfo(host, this, targetSystem);
        }

        public XName CatalogName { get; }

        public SimulatedCreationSupportService CreationSupportService { get; }

        /// <summary>
        /// A model counts as a module exactly when its creation service names a parent chassis
        /// kind.
        /// </summary>
        public bool IsModule => CreationSupportService.ParentChassisKind is not null;

        public CatalogMetadata CatalogMetadata { get; }

        public string DisplayName { get; }

        public string Category { get; }

        public PackageInfo PackageInfo { get; }

        public string FilterData { get; set; }

        /// <summary>
        /// Orders models by display name with NaturalSort, ignoring case in the current culture;
        /// used by the sort in FindSupportedModels.
        /// </summary>
        public int CompareTo(SelectableHardware other)
        {
            return NaturalSort.Compare(DisplayName, other.DisplayName, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }

    /// <summary>
    /// Wraps a candidate chassis; ToString supplies its display text, and Content must be set
    /// before that is called.
    /// </summary>
    internal sealed class SelectableParent
    {
        public ISystemModelContent? Content { get; set; }

        public override string ToString()
        {
            // With alias name "Chassis1" and hardware alias "Lab" the text is "Chassis1 (Lab)"; an
            // empty alias shows only "Chassis1".
            string alias = Content!.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);
            if (!string.IsNullOrEmpty(alias))
            {
                return Content.AliasName + $" ({alias})";
            }
            return Content.AliasName;
        }
    }

    /// <summary>
    /// Caches whether every driver package the model associates with the target's platform is
    /// installed there. The check reruns only when the selector returns a different host instance
    /// by reference, so repeated filter passes on one target reuse the cached answer.
    /// </summary>
    internal sealed class PackageInfo : ViewModelBase
    {
        private readonly ICompositionHost _host;
        private readonly SelectableHardware _model;
        private readonly Func<SelectableHost> _targetSystemSelector;
        private SelectableHost? _lastTarget;
        private bool _canCreateHardwareOnTarget;

        public PackageInfo(ICompositionHost host, SelectableHardware model, Func<SelectableHost> targetSystemSelector)
        {
            _host = host;
            _model = model;
            _targetSystemSelector = targetSystemSelector;
        }

        public bool CanCreateHardwareOnTarget
        {
            get
            {
                // Evaluated lazily from the filter predicate; the first call always computes
                // because _lastTarget starts null.
                var newTarget = this._targetSystemSelector();
                if (!ReferenceEquals(_lastTarget, newTarget))
                {
                    _lastTarget = newTarget;
                    CheckModelPackageRequirements();
                }
                return _canCreateHardwareOnTarget;
            }
            private set
            {
                _canCreateHardwareOnTarget = value;
            }
        }

        private void CheckModelPackageRequirements()
        {
            var requiredSoftware = _model.CatalogMetadata.Kind.QueryService<RequiredSoftwareService>().FirstOrDefault();
            if (requiredSoftware is not null)
            {
                // Unlike IsMissingRequiredPackage, this keeps every package for the target's
                // platform, not only required ones; when none apply, All returns true and the
                // model counts as creatable.
                var packages = requiredSoftware.GetAssociatedPackages(_model.CatalogMetadata)
                    .Where(p => p.SupportedPlatforms.HasFlag(_lastTarget!.PlatformType));

                CanCreateHardwareOnTarget = packages.All(IsPackageInstalled);
                return;
            }
            // Models with no required-software service need no packages, so they are treated as
            // creatable on the target and the installed-package filter keeps them.
            CanCreateHardwareOnTarget = true;
        }

        private bool IsPackageInstalled(HardwareDriverPackageInfo package)
        {
            return DiscoveryUtilities.IsDriverPackageInstalled(_host, package, _lastTarget!.PersistentSystemId!);
        }
    }
}

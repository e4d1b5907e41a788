/*
 * Backs a dialog that adds simulated hardware to a chosen host system: it lists the public catalog
 * models that support simulated creation, lets the user pick a target host, a model, an optional
 * parent chassis and slot, and a device name, and then sends a create request. Property setters
 * chain into one another: changing the target system or model rebuilds the parent list, the
 * restricted name choices and the suggested name, then reruns the requirement checks that set
 * `_canCreateHardware` and `WarningMessage`. The create command reads those results, builds a
 * hardware, slot and chassis descriptor chain, and deploys it asynchronously. On success the
 * dialog closes; on failure the error is shown and creating is allowed again.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.UsageDataLogging;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Linq;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
	internal class AddSimulatedHardwareViewModel : AddChosenHardwareViewModel
	{
		/// <summary>
		/// The order matters here: the host list must be filled before `LocalSystem` reads index 0,
		/// and `AvailableModels` must exist before `SelectedModel` is set. Setting `TargetSystem`
		/// first, while `_system` is still null, skips the setter's filter and name-choice work
		/// because no model exists yet; setting `SelectedModel` afterwards performs that work.
		/// </summary>
		public AddSimulatedHardwareViewModel(AddHardwareDialogModel addHardwareDialogModel) : base(addHardwareDialogModel)
		{
			_host = addHardwareDialogModel.QueryService<ICompositionHost>().First();
			_catalog = _host.GetSharedExportedValue<ICatalog>();
			_discoveryCatalog = _host.GetSharedExportedValue<IDiscoveryCatalog>();
			UpdateSelectableHosts();
			TargetSystem = LocalSystem;
			AvailableModels = FindSupportedModels();
			SelectedModel = AvailableModels.FirstOrDefault();
			CreateHardwareCommand = new RelayCommand(ExecuteCreateHardware, CanCreateHardware);
		}
		/// <summary>
		/// Keeps only catalog entries whose kind offers a `SimulatedCreationSupportService` and
		/// whose access is public, then sorts them using `SelectableHardware`'s own ordering. Each
		/// entry gets a `() =&gt; TargetSystem` delegate, so it reads the host selected at that
		/// moment rather than the host in effect when the list was built.
		/// </summary>
		private IReadOnlyList<SelectableHardware> FindSupportedModels()
		{
			var models = new List<SelectableHardware>();

			var registry = _host.GetSharedExportedValue<IMetadataRegistry>();
			foreach ((var catalogName, var catalogMetadata) in _catalog.GetMetadata())
			{
				if (catalogMetadata.Kind?.QueryService<SimulatedCreationSupportService>().FirstOrDefault() is { } creationSupportService and not null
					&& catalogMetadata.AccessModifier == NationalInstruments.MocCommon.SourceModel.AccessModifiers.Public)
				{
					var displayMetadata = PaletteDisplayInfoMetadata.GetFromOrDefault(catalogMetadata, catalogName);
					var model = new SelectableHardware(
						_host,
						catalogName,
						displayMetadata.DisplayName,
						string.Join(LocalizationHelpers.GetListSeparatorWithSpace(System.Globalization.CultureInfo.CurrentCulture), GetParentCategoryNames(registry, displayMetadata)),
						catalogMetadata, creationSupportService,
						() => TargetSystem);
					models.Add(model);
				}
			}

			models.Sort();
			return models;
		}
		/// <summary>
		/// Yields names lazily; a category that has no display metadata falls back to a default
		/// built from its own name.
		/// </summary>
		private IEnumerable<string> GetParentCategoryNames(IMetadataRegistry registry, PaletteDisplayInfoMetadata displayMetadata)
		{
			foreach (XName parentCategoryName in displayMetadata.ParentCategories)
			{
				var displayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(registry.GetMetadata(parentCategoryName), parentCategoryName);
				yield return displayInfo.DisplayName;
			}
		}
		
		/// <summary>
		/// This is the command's can-execute check. It also sets a warning as a side effect when a
		/// module has no chassis selected. In every other case it returns the result stored by the
		/// last `CheckSelectedModelRequirements` run or by the deploy flow.
		/// </summary>
		private bool CanCreateHardware(object obj)
		{
			if (ParentChassisVisible && SelectedParent == null)
			{
				WarningMessage = Restricted.SystemDesigner.Resources.LocalizedStrings.AddHardwareSimulated_RequiredChassisTypeMissing;
				return false;
			}
			return _canCreateHardware;
		}
		
		/// <summary>
		/// The checks run in order: no model, then platform support, then required drivers. The
		/// first check that fails sets its warning and returns, leaving creation disabled; only
		/// when all of them pass is the warning cleared and creation enabled.
		/// </summary>
		private void CheckSelectedModelRequirements()
		{
			_canCreateHardware = false; // must recheck all requirements because the SelectedModel changed
			// Defensive: validation may run before the _selectedModel is set
			if (SelectedModel is null)
			{
				WarningMessage = string.Empty;
				return;
			}

			// platform support
			if (PlatformSupportMetadata.GetFrom(SelectedModel.CatalogMetadata) is { } supportedPlatforms
				&& !supportedPlatforms.SupportedPlatforms.HasFlag(TargetPlatformSupportType))
			{
				WarningMessage = Restricted.SystemDesigner.Resources.LocalizedStrings.AddHardwareSimulated_PlatformNotSupported;
				return;
			}

			// drivers
			if (SelectedModel.CatalogMetadata.Kind.QueryService<RequiredSoftwareService>().FirstOrDefault() is { } requiredSoftwareService)
			{
				var missingPackages = requiredSoftwareService.GetAssociatedPackages(SelectedModel.CatalogMetadata)
					.Where(IsMissingRequiredPackage);
				// The message formatter is given only the packages that are required, apply to the
				// target platform, and are not installed; any non-empty message blocks creation.
				if(FormatMissingDriversMessage(TargetSystem.PersistentSystemId, missingPackages) is { Length: > 0 } message)
				{
					WarningMessage = message;
					return;
				}
			}

			WarningMessage = string.Empty;
			_canCreateHardware = true;
		}
		private bool IsMissingRequiredPackage(HardwareDriverPackageInfo packageInfo)
		{
			return packageInfo.Required
				&& packageInfo.SupportedPlatforms.HasFlag(TargetPlatformSupportType)
				&& !DiscoveryUtilities.IsDriverPackageInstalled(_host, packageInfo, TargetSystem.PersistentSystemId);
		}
		
		/// <summary>
		/// A host whose id is "localhost" maps to the platform of the running machine; any other
		/// host is treated as Linux real-time.
		/// </summary>
		private PlatformSupportType TargetPlatformSupportType =>
			TargetSystem.PersistentSystemId == "localhost" 
				? PlatformSupportTypeUtilities.Current 
				: PlatformSupportType.LinuxRealTime;
		
		/// <summary>
		/// The descriptor chain is built from the new hardware upward: the hardware gets a slot as
		/// its parent, and the slot gets the chassis. Both the slot and chassis builders use mode
		/// None, so they only locate existing content.
		/// </summary>
		private void ExecuteCreateHardware(object obj)
		{
			var hw = ResourceChangeDescriptor.CreateBuilder()
				.WithMode(ResourceChangeMode.Create)
				.WithCatalogInfo(SelectedModel.CatalogName, _catalog)
				.WithSymbolValueChange(DiscoverySymbols.IsSimulated, true);

			if (!string.IsNullOrEmpty(DeviceName))
			{
				hw.WithSymbolValueChange(DiscoverySymbols.HardwareAlias, DeviceName);
			}
			
			// parent model
			if (SelectedParent?.Content as IProcess is { } parentProcess)
			{
				var parentBuilder = ResourceChangeDescriptor.CreateBuilder()
					.WithMode(ResourceChangeMode.None)
					.WithContent(parentProcess);

				// slot 
				IProcess slot = null;
				// For example, a `SlotNumber` of "3" matches the `SlotKind` process anywhere under
				// the chassis whose `SlotNumber` symbol equals 3. Non-numeric text leaves `slot`
				// null.
				if (int.TryParse(SlotNumber, out var specifiedSlot))
				{
					slot = parentProcess.SelfAndDescendantProcesses.OfKind<SlotKind>()
						.FirstOrDefault(s => s.CheckValue(Symbols.SlotNumber, n => n == specifiedSlot));
				}

				if (slot != null)
				{
					var slotBuilder = ResourceChangeDescriptor.CreateBuilder()
						.WithMode(ResourceChangeMode.None)
						.WithContent(slot)						
						.WithParent(parentBuilder);

					hw.WithParent(slotBuilder);
				}
				else
				{
					// A chassis with numbered slots requires a valid slot, so creation stops here.
					// The glyph is set after the message because the `WarningMessage` setter hides
					// the glyph whenever the text changes.
					if (_selectedParentHasNumberedSlots)
					{
						WarningMessage = Restricted.SystemDesigner.Resources.LocalizedStrings.AddHardwareSimulated_InvalidSlot;
						WarningGlyphVisible = true;
						return;
					}
					// Chassis without numbered slots take the hardware directly as a child.
					hw.WithParent(parentBuilder);
				}
			}

			// can't bubble up async to property setter.
			AsyncHelpers.IgnoreAwait(DeployCreationAsync(hw, _host));
			return;
		}
		
		#region BINDING PROPERTIES

		public string WarningMessage
		{
			get => _warningMessage;
			set
			{
				// Any change of text hides the glyph, so callers that want the glyph shown must
				// set it after the message.
				if (SetProperty(ref _warningMessage, value))
				{
					WarningGlyphVisible = false;
					NotifyPropertyChanged(nameof(WarningMessageVisible));
				}
			}
		}
		
		public bool WarningMessageVisible => !string.IsNullOrEmpty(WarningMessage);

		public bool WarningGlyphVisible
		{
			get => _warningGlyphVisible;
			set
			{
				if (SetProperty(ref _warningGlyphVisible, value))
				{
					NotifyPropertyChanged();
				}
			}
		}

		private async Task DeployCreationAsync(ResourceChangeDescriptorBuilder builder, ICompositionHost host)
		{
			// Cleared before awaiting so the command cannot start a second create while this one
			// is pending.
			_canCreateHardware = false; // disable creating again while waiting

			// Cancel any stale error messages from previous attempts.
			WarningMessage = string.Empty;
			AddChosenHardwareDialogState = AddChosenHardwareDialogState.Adding;
			var result = await AddHardwareDialogModel.AddSimulatedHardwareToSystemAsync(builder.Build(), TargetSystem.PersistentSystemId);
			// Log result to CEIP
			LogAddResultToCeip(result, DeviceName, SelectedModel.DisplayName);
			// On failure the dialog stays open in the `AddFailed` state with the result message
			// and glyph shown, and creation is enabled again for a retry. On success the dialog
			// closes.
			if (result.Failed)
			{
				Debug.Assert(AddChosenHardwareDialogState == AddChosenHardwareDialogState.Adding);
				AddChosenHardwareDialogState = AddChosenHardwareDialogState.AddFailed;
				WarningMessage = result.Message;
				WarningGlyphVisible = true;
				_canCreateHardware = true;
			}
			else
			{
				CloseAddHardwareDialog();
			}
		}

		/// <summary>
		/// Records the action with the result status code, the device name and the model display
		/// name. An error message is attached only when the deployment failed.
		/// </summary>
		private void LogAddResultToCeip(ResourceChangeDeploymentResult result, string deviceName, string modelName)
		{
			var usageInfo = UserActionMetadataHelper.Create("AddSimulatedHardware:DeployCreation", CommandSourceType.Button, "AddHardwareDialog");
			if (result.Failed)
			{
				usageInfo.AddCustomMetadata("ErrorMessage", result.Message);
			}
			usageInfo.AddCustomMetadata("StatusCode", result.StatusCode);
			usageInfo.AddCustomMetadata("Name", deviceName);
			usageInfo.AddCustomMetadata("Model", modelName);
			UserActionUsageEvent.LogUserAction(usageInfo);
		}

		public string DeviceName
		{
			get { return _deviceName; }
			set
			{
				SetProperty(ref _deviceName, value);
			}
		}

		public string SlotNumber
		{
			get { return _slotNumber; }
			set
			{
				// The suggested alias can depend on the slot, so it is recomputed. Only the
				// invalid-slot warning is cleared here; other warnings remain.
				if (SetProperty(ref _slotNumber, value))
				{
					UpdateSuggestedDeviceName();
					if (WarningMessage == Restricted.SystemDesigner.Resources.LocalizedStrings.AddHardwareSimulated_InvalidSlot)
					{
						WarningMessage = string.Empty;
					}
				}
			}
		}
		
		public SelectableHost TargetSystem
		{
			get { return _system; }
			set
			{
				// System changed
				var old = _system;
				// While `old` is null, as during construction, only the parent list and the
				// suggested name are refreshed. The model filter, the name choices and the
				// requirement checks wait until a model exists.
				if (SetProperty(ref _system, value))
				{
					// Update dependent variables.
					UpdateParentsOnSystem();
					UpdateSuggestedDeviceName();
					if (old != null)
					{
						UpdateModelFilter();
						// When the creation service offers fixed names, a current name that is not
						// in the list is replaced by the first choice. That choice is also
						// recorded as the last suggestion, so later suggestions may overwrite it.
						RestrictedNameChoices = _model?.CreationSupportService.GetHardwareNameChoices(TargetSystem.PersistentSystemId, _model.CatalogName) ?? Array.Empty<string>();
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
				}
			}
		}
		public IReadOnlyList<SelectableHost> AvailableSystems => SelectableHosts;
		private SelectableHost LocalSystem => SelectableHosts[0];

		/// <summary>
		/// `AvailableSystems` mirrors `SelectableHosts`, so a change notification for the hosts is
		/// forwarded under the other name as well.
		/// </summary>
		protected override void NotifyPropertyChanged([CallerMemberName] string name = null)
		{
			base.NotifyPropertyChanged(name);
			if (name == nameof(SelectableHosts))
			{
				NotifyPropertyChanged(nameof(AvailableSystems));
			}
		}

		public SelectableHardware SelectedModel
		{
			get { return _model; }
			set
			{
				
				// coalesce response to null with something that's valid for typical use-case (first item in the ordered collection)
				var item = value ?? GetFirstAvailableModel();
				
				if (SetProperty(ref _model, item))
				{
					// update Parents; if the model selection changes, the available parent set may.
					UpdateParentsOnSystem();

					RestrictedNameChoices = _model?.CreationSupportService.GetHardwareNameChoices(TargetSystem.PersistentSystemId, _model.CatalogName) ?? Array.Empty<string>();

					// defensive, undo any selections that were invalid due to adjusting restricted name choices.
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
			}
		}
		/// <summary>
		/// A non-empty list switches the name entry to a combo box and stops free-text name
		/// suggestions.
		/// </summary>
		public IReadOnlyList<string> RestrictedNameChoices
		{
			get => _restrictedNameChoices;
			set
			{
				if (SetProperty(ref _restrictedNameChoices, value))
				{
					NotifyPropertyChanged(nameof(ShowDeviceNameComboBox));
				}
			}
		}
		public bool ShowDeviceNameComboBox => RestrictedNameChoices is not null && RestrictedNameChoices.Count > 0;

		/// <summary>
		/// A suggestion is applied only when the name is empty or still equals the last suggestion.
		/// For example, if the last suggestion was "A1" and the user typed "B2", the name is left
		/// alone. An unparsable slot counts as 0, and the first alias service that returns a
		/// non-empty alias wins.
		/// </summary>
		private void UpdateSuggestedDeviceName()
		{
			if (ShowDeviceNameComboBox || SelectedModel == null)
			{
				// Name is unused.
				return;
			}
			if (!string.IsNullOrEmpty(_lastSuggestedDeviceName) && !string.IsNullOrEmpty(DeviceName) && _lastSuggestedDeviceName != DeviceName)
			{
				// Device name is not the last default (someone typed into the Device Name control).  Don't stomp their work.
				return;
			}

			var tree = _catalog.GetItem(SelectedModel.CatalogName);
			var root = tree.Roots.First();

			if (!int.TryParse(SlotNumber, out var slotNumber))
			{
				slotNumber = 0;
			}

			foreach (var hardwareAliasFactory in root.QueryService<HardwareAliasService>())
			{
				string alias = hardwareAliasFactory.GetDefaultHardwareAlias(TargetSystem.PersistentSystemId, root, SelectedParent?.Content, slotNumber);
				
				if (!string.IsNullOrEmpty(alias))
				{
					DeviceName = alias;
					_lastSuggestedDeviceName = DeviceName;
					return;
				}
			}
		}
		
		/// <summary>
		/// When the model needs no chassis, the parent and slot are cleared. Otherwise the parents
		/// are the discovered hardware of the chassis kind that is on the target host and accepts
		/// this model. The previous parent is kept if it is still listed, matched by content
		/// reference, and otherwise the first parent is chosen.
		/// </summary>
		private void UpdateParentsOnSystem()
		{
			if (SelectedModel?.CreationSupportService.ParentChassisKind is null)
			{
				// Type of chassis is not used.
				AvailableParents = Array.Empty<SelectableParent>();
				SelectedParent = null;
				SlotNumber = string.Empty;
				return;
			}
			
			var oldParent = SelectedParent?.Content;
			AvailableParents = _discoveryCatalog.Hardware
				.OfKind<ISystemModelContent>(SelectedModel.CreationSupportService.ParentChassisKind)
				.Where(c => DiscoveryUtilities.IsContentInSystem(c, TargetSystem.PersistentSystemId))
				.Where(c => SelectedModel.CreationSupportService.SupportsCreateUnderParent(SelectedModel.CatalogName, c))
				.Select(c => new SelectableParent() { Content = c })
				.ToList();
			var p = oldParent is not null ? AvailableParents.FirstOrDefault(p => p.Content == oldParent) : null;
			// p may still be null, but was a valid measure. Either the previous parent chassis isn't in the collection or oldParent is null.
			SelectedParent = p ?? AvailableParents.FirstOrDefault();
			// post condition; SelectedParent = selection favoring the prior parent, or null if no available ones
		}
		
		#endregion BINDING PROPERTIES


		#region FILTERING OPTIONS

		/// <summary>
		/// Selectable hardware items that can be discovered and included in the configuration.  For example, chassis, controllers, modules, etc.
		/// </summary>
		public IReadOnlyList<SelectableHardware> AvailableModels { get; }

		public string ModelFilter
		{
			get => _modelFilter;
			set
			{
				if (SetProperty(ref _modelFilter, value))
				{
					UpdateModelFilter();
				}
			}
		}
		
		/// <summary>
		/// Filter model showing applicable for the target platform/os
		/// </summary>
		public bool PackageInstalledOnTargetFilter
		{
			get => _packageInstalledOnTargetFilter;
			set
			{
				if (SetProperty(ref _packageInstalledOnTargetFilter, value))
				{
					UpdateModelFilter();
				}
			}
		}
		
		private string _modelFilter = string.Empty;
		
		/// <summary>
		/// For example, a filter of "pxi 4" keeps only models whose `FilterData` contains both
		/// "pxi" and "4", ignoring case. Repeated spaces produce empty tokens, which every string
		/// contains, so they filter nothing.
		/// </summary>
		private void UpdateModelFilter()
		{
			// this method combines two rules into one filter:
			// a) search terms define a filter predicate, by means of splitting whitespace separated tokens, each of which must match the data.
			// b) toggle to solely show drivers on the target platform vs possibly incompatible items.

			Predicate<SelectableHardware> filter = null;

			// parse search terms
			if (!string.IsNullOrEmpty(ModelFilter))
			{
				var parts = ModelFilter.Split();
				filter = (m) => parts.All(p => m.FilterData.Contains(p, StringComparison.InvariantCultureIgnoreCase));
			}

			// exclusions
			if (PackageInstalledOnTargetFilter)
			{
				// This wraps the search predicate, or an always-true one, so that the
				// installed-on-target rule is added to the search rather than replacing it.
				Predicate<SelectableHardware> partsFilter = filter ?? ((m) => true);
				filter = (m) => m.PackageInfo.CanCreateHardwareOnTarget && partsFilter(m);
			}

			// attempt to keep the same item selected
			var view = CollectionViewSource.GetDefaultView(AvailableModels);
			view.Filter = filter is null ? null : new Predicate<object>(o => filter((SelectableHardware)o));
			
			// If the current model is hidden by the new filter, the selection moves to the first
			// visible model, which may be null.
			if (SelectedModel is null || (view.Filter is not null && !view.Filter(SelectedModel)))
			{
				SelectedModel = GetFirstAvailableModel(); // not guaranteed to be non-null for an arbitrary bizzare/empty filter
			}
		}
		
		/// <summary>
		/// Relies on the view's current item, moving to the first item only when there is none. The
		/// result is null when the view shows nothing.
		/// </summary>
		private SelectableHardware GetFirstAvailableModel()
		{
			var view = CollectionViewSource.GetDefaultView(AvailableModels);
			if (view.CurrentItem is null)
			{
				view.MoveCurrentToFirst();
			}

			return (SelectableHardware)view.CurrentItem;
		}

		#endregion

		#region DIALOG OPTIONS

		/// <summary>
		/// Define settings for setting target system and parent properties
		/// </summary>
		public bool TargetSystemVisible => SelectableHosts.Count > 1;
		
		/// <summary>
		/// True if the selected hardware is a module and needs a parent chassis, otherwise false.
		/// </summary>
		public bool ParentChassisVisible => SelectedModel?.IsModule ?? false;
		public bool ChassisSlotVisible => ParentChassisVisible && _selectedParentHasNumberedSlots;

		/// <summary>
		/// Valid chassis available on the target system for add simulated chasis
		/// </summary>
		public IReadOnlyList<SelectableParent> AvailableParents
		{
			get => _availableParents;
			private set => SetProperty(ref _availableParents, value);
		}

		public SelectableParent SelectedParent
		{
			get => _parent;
			set
			{
				SetProperty(ref _parent, value);
				// This is recomputed and announced on every set, even when the value is unchanged.
				// The flag is true when any chassis slot content lies under the parent. The slot
				// choice then follows the new parent.
				_selectedParentHasNumberedSlots = SelectedParent?.Content.SelfAndDescendantContent.OfKind<ChassisSlotKind>().Any() ?? false;
				NotifyPropertyChanged(nameof(ParentChassisVisible));
				NotifyPropertyChanged(nameof(ChassisSlotVisible));
				SelectSlotNumber();
			}
		}
		public ICommand CreateHardwareCommand { get; }
		#endregion DIALOG OPTIONS
		
		#region SLOT SELECTION

		/// <summary>
		/// Picks the first compatible slot that has no module, and falls back to the first
		/// compatible slot of any kind. When no compatible slot exists, the current `SlotNumber`
		/// text is left unchanged.
		/// </summary>
		private void SelectSlotNumber()
		{
			if (_selectedParentHasNumberedSlots)
			{
				var parentProcess = SelectedParent?.Content as IProcess;
				if (parentProcess is not null)
				{
					var compatibleSlots = parentProcess.Subprocesses.OfKind<ChassisSlotKind>()
						.Where(IsCompatibleSlot);

					var slot = compatibleSlots.FirstOrDefault(IsEmptySlot) ?? compatibleSlots.FirstOrDefault();
					if (slot != null)
					{
						SlotNumber = slot.GetSlotNumberText();
					}
				}
				
			}
		}

		/// <summary>
		/// A slot is compatible unless a filter from one of its factory services refuses to adopt
		/// the selected model. A slot with no filters is always compatible.
		/// </summary>
		private bool IsCompatibleSlot(IProcess slot)
		{
			return slot.QueryService<IProcessFactoryService>()
				.SelectMany(f => f.Filters)
				.All(f => !f.ShouldNotAdopt(slot, SelectedModel.CatalogName, SelectedModel.CatalogMetadata));
		}

		private bool IsEmptySlot(IProcess slot)
		{
			return !slot.Subprocesses.OfKind<ModuleKind>().Any();
		}
		#endregion SLOT SELECTION

		#region PRIVATE MEMBERS
		
		private readonly ICompositionHost _host;
		private readonly ICatalog _catalog;
		private readonly IDiscoveryCatalog _discoveryCatalog;

		// rebind state
		private SelectableHost _system;
		private SelectableHardware _model;
		private SelectableParent _parent;
		private IReadOnlyList<string> _restrictedNameChoices;
		private IReadOnlyList<SelectableParent> _availableParents;
		private string _deviceName;
		private string _slotNumber;
		/// <summary>
		/// Holds the name this class last filled in, so that a name the user typed can be told
		/// apart from a default and is not overwritten.
		/// </summary>
		private string _lastSuggestedDeviceName;

		// private options state
		private bool _packageInstalledOnTargetFilter;
		
		// private certification state
		private bool _canCreateHardware;
		private string _warningMessage = string.Empty;
		
		// private ui state
		private bool _selectedParentHasNumberedSlots;
		private bool _warningGlyphVisible;
		#endregion
	}
}

/*
 * Builds the shell commands that show and edit a system-diagram element's identity: its alias, its
 * network names, its vendor and model, its hardware numbers, a warning for hardware that is not
 * genuine, and its hostname. Read-only values are declared as builder chains that read discovery
 * or system-model symbols, some with fallbacks that read catalog metadata. Each editable command
 * pairs a Can handler with an On handler. The Can handler fills the command parameter (text,
 * choices, chosen value, visibility) from the first selected content, and the On handler reads
 * that parameter back and applies the change in a transaction or through a deployment. Model swap
 * and accessory selection share the helpers that build choice lists and check which software the
 * new model can adopt. A hostname change runs a dialog, deploys the new value and restarts the
 * device only if that deployment succeeds.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using System.Windows;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Design;
using NationalInstruments.SystemManagement;
using System.Windows.Controls;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System;
using System.Windows.Interactivity;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.EventTracing;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
	/// <summary>
	/// Defines commands related to (Host) Identity for system diagrams.
	/// </summary>
	public static class IdentityCommands
	{
		/// <summary>
		/// Prefix passed to ContextHelpHelper.CreateCommandHelpId, so each command's help id is
		/// scoped under this domain plus its own suffix.
		/// </summary>
		private const string DomainId = "IdentityCommands";
		/// <summary>
		/// Accessory name recorded by LogCeipData when the user clears a slot instead of choosing a
		/// model.
		/// </summary>
		private const string SelectedAccessoryAsNone = "None";

		/// <summary>
		/// Bus type codes compared with HardwareIdentifier.BusType in GetVendorFromMetadata. A
		/// vendor id counts as native only when it is paired with the matching bus.
		/// </summary>
		private const int PciBusType = 1;
		private const int UsbBusType = 2;
		/// <summary>
		/// Vendor ids checked against HardwareIdentifier.VendorId when firmware has not supplied a
		/// vendor name. The USB id is tested only with the USB bus type and the PCI id only with
		/// the PCI bus type.
		/// </summary>
		private const int NativeUsbVendorId = 0x3923;
		private const int NativePciVendorId = 0x1093;
		/// <summary>
		/// Returned by GetVendorFromMetadata as the vendor name when one of the native
		/// bus/vendor-id pairs matches.
		/// </summary>
		private const string NativeVendorDisplayName = "National Instruments";

		/// <summary>
		/// Weight values handed to the commands below as their relative ordering keys. Several are
		/// shared: the alias group and the device name both use 0.1, and ModelName and ModelSwap
		/// both use 0.3. The rest rise in small steps up to the counterfeit subgroup at 0.42.
		/// </summary>
		public const double HardwareAliasGroupWeight = 0.1;
		public const double HardwareAliasWeight = 0.1;
		public const double DeviceNameWeight = 0.1;
		public const double FullDnsNameWeight = 0.15;
		public const double IpAddressHeaderWeight = 0.16;
		public const double IpAddressWeight = 0.17;
		public const double ProductFamilyWeight = 0.18;
		public const double VendorNameWeight = 0.2;
		public const double ModelNameWeight = 0.3;
		public const double ModelSwapWeight = 0.3;
		public const double SerialNumberWeight = 0.4;
		public const double SlotNumberWeight = 0.41;
		public const double AssemblyPartNumberWeight = 0.417;
		public const double HardwareRevisionWeight = 0.418;
		public const double CounterfeitHardwareWeight = 0.42;

		/// <summary>
		/// Display string for "no value available for this device type."
		/// </summary>
		public static readonly string ValueNotAvailable = LocalizedStrings.SystemDiagramCommands_NotAvailable;

		#region Group

		/// <summary>
		/// A process is identified by its FQ 2.x name, its model name, and potentially a serial number. If discovered, these values
		/// will appear on the Hardware Identity command group, otherwise (for simulated devices) only the FQ 2.x name will appear.
		/// </summary>
		public static readonly ICommandEx Group = new ShellRelayCommand()
		{
			LabelTitle = LocalizedStrings.SystemDiagramCommands_IdentityGroupLabelTitle,
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "Group"),
			Weight = 0.12
		};

		#endregion Group

		#region HardwareAliasGroup

		/// <summary>
		/// Sub-Group that contains the ConnectionHostname and HardwareAlias commands
		/// </summary>
		public static readonly ICommandEx HardwareAliasGroup = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			LabelTitle = LocalizedStrings.SystemDiagramCommands_Hostname,
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "HardwareAliasGroup"),
			MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
			Weight = HardwareAliasGroupWeight
		};

		#endregion HardwareAliasGroup

		#region HostnameLayoutFactory

		/// <summary>
		/// The <see cref="NColumnLayoutFactory"/> for the hostname group and its children.
		/// </summary>
		public static readonly NColumnLayoutFactory HostnameLayoutFactory = new NColumnLayoutFactory
		{
			CreateLabel = true,
			ColumnDefinitions = new[]
			{
				new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
				new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
			}
		};

		#endregion HostnameLayoutFactory

		#region HardwareAlias

		/// <summary>
		/// Identifies a unique name for a managed device connected on the network. Defaults to the full DNS name but can be changed.
		/// Value is saved to the XPROP file.
		/// </summary>
		public static readonly ICommandEx DeviceName = new ShellSelectionRelayCommand(OnEditDeviceName, CanEditDeviceName)
		{
			LabelTitle = LocalizedStrings.SystemDiagramCommands_DeviceName,
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "DeviceName"),
			MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
			Weight = HardwareAliasWeight
		};

		/// <summary>
		/// Fills the parameter with the value to display and also decides whether the device-name
		/// command is enabled. Filling happens as a side effect of every query, so the shown value
		/// follows the current selection.
		/// </summary>
		private static bool CanEditDeviceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			// Only the first selected system-model content is considered. When there is none, the
			// command is disabled and the parameter is left untouched.
			var selectedContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
			if (selectedContent == null)
				return false;

			// If the driver is not installed or the alias is read-only, the alias reported by
			// discovery is shown as plain text, and an empty alias becomes ValueNotAvailable. The
			// editable value is not set in this branch.
			if (DiagramDiscoveryUtilities.IsDiscoveryContentDriverNotInstalled(selectedContent) || DiscoveryUtilities.IsHardwareAliasReadOnly(selectedContent))
			{
				var discoveredAlias = DiagramDiscoveryUtilities.GetDiscoveryContentHardwareAlias(selectedContent);
				discoveredAlias = string.IsNullOrEmpty(discoveredAlias) ? ValueNotAvailable : discoveredAlias;
				TextCommandParameter.SetText(parameter, discoveredAlias);
			}
			else if (!MetaDiagramCommandUtilities.IsEditBlockingCommand(selection, DeviceName))
			{
				// The editable path reads the stored HardwareAlias. When it is missing, a system
				// controller shows ValueNotAvailable and any other content shows an empty box.
				if (!selectedContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string alias))
					alias = DiscoveryUtilities.IsSystemController(selectedContent) ? ValueNotAvailable : string.Empty;

				// The alias is written only when the parameter is a ValueCommandParameter; other
				// parameter kinds get just the text-box limit below.
				if (parameter is ValueCommandParameter)
					ValueCommandParameter.SetValue(parameter, alias);

				// Caps typing at the length the alias service allows for this content, so overlong
				// names are stopped while typing rather than at validation.
				if (parameter.AssociatedVisual is ShellTextBox textBox)
					textBox.MaxLength = HardwareAliasService.GetMaximumAliasLength(selectedContent);
			}

			// Enabled when the content is not matched to any hardware, or when a deployment
			// operation is allowed on it. This also applies to the read-only branch above, which
			// can still return true.
			return !HardwareMatchmaker.GetMatchState(selectedContent).IsMatchedAny()
				|| DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(selectedContent);
		}

		/// <summary>
		/// Resolves the same first selected content as CanEditDeviceName. The save is started
		/// without waiting, so the handler returns at once.
		/// </summary>
		private static void OnEditDeviceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var selectedContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
			AsyncHelpers.IgnoreAwait(OnEditHardwareAliasAsync(parameter, selectedContent, site), "OnEditDeviceName");
		}

		/// <summary>
		/// Writes the new alias only if it passes validation. A null content or a rejected alias
		/// ends with an already completed task, so nothing is changed.
		/// </summary>
		private static Task OnEditHardwareAliasAsync(ICommandParameter parameter, ISystemModelContent content, DocumentEditSite site)
		{
			if (content == null)
				return AsyncHelpers.CompletedTask;

			// Text parameters take priority; when GetText yields null, the chosen value of a
			// choice parameter is cast to string instead.
			var newAlias = TextCommandParameter.GetText(parameter) ?? (string)ChoiceCommandParameter.GetChosen(parameter);
			if (AliasIsValid(newAlias, content))
				return SystemDiagramCommandHelpers.SetValueOnContentAsync(content, DiscoverySymbols.HardwareAlias, newAlias, site);

			return AsyncHelpers.CompletedTask;
		}

		/// <summary>
		/// Content without a HardwareAliasService accepts any alias. When validation fails, the
		/// service's error message is shown (or a generic invalid-name text when it gives none),
		/// and false stops the write.
		/// </summary>
		private static bool AliasIsValid(string newAlias, ISystemModelContent content)
		{
			var aliasService = content.QueryService<HardwareAliasService>().FirstOrDefault();
			if (aliasService != null && !aliasService.ValidateHardwareAlias(newAlias, content, out string errorMessage))
			{
				NIMessageBox.Show(
					string.IsNullOrEmpty(errorMessage) ? LocalizedStrings.IdentityCommands_HardwareAlias_InvalidName : errorMessage,
					LocalizedStrings.IdentityCommands_HardwareAlias_UpdateName);
				return false;
			}

			return true;
		}

		#endregion HardwareAlias

		#region FullDnsName

		/// <summary>
		/// The name given to the device on the network. ONLY available for system controllers.
		/// </summary>
		public static readonly ICommandEx FullDnsName = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_DnsLabelTitle)
			.WithUniqueId(DomainId, "FullDnsName")
			.WithWeight(FullDnsNameWeight)
			.WithContentSelector(s => SystemDiagramCommandHelpers.FindSelectedDiscoverySystemControllers(s).FirstOrDefault())
			.WithReadOnlySymbol(DiscoverySymbols.FullDnsName)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		#endregion FullDnsName

		#region ProductFamily

		/// <summary>
		/// The product family name to display in the UI.
		/// Value is provided by the FUSE deployment firmware assets when a device is connected.
		/// </summary>
		public static readonly ICommandEx ProductFamily = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SymbolDisplayName_ProductFamilyName)
			.WithUniqueId(DomainId, "ProductFamily")
			.WithWeight(ProductFamilyWeight)
			.WithReadOnlySymbol(SystemModel.Symbols.ProductFamily)
			.WithGetValueFallback(SystemDocumentContentUtilities.GetProductFamilyLabel)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		#endregion ProductFamily

		#region VendorName

		/// <summary>
		/// Provider of the device, regardless of which firmware it has flashed
		/// </summary>
		public static readonly ICommandEx VendorName = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_VendorNameLabelTitle)
			.WithUniqueId(DomainId, "VendorName")
			.WithWeight(VendorNameWeight)
			.WithDiscoveryContentPreferred()
			.WithReadOnlySymbol(DiscoverySymbols.VendorName)
			.WithGetValueFallback(GetVendorFromMetadata)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		/// <summary>
		/// Fallback used by VendorName when the discovery symbol gives nothing. It returns null
		/// when the metadata has no hardware identifier. Example: an empty firmware vendor name,
		/// BusType 2 and VendorId equal to NativeUsbVendorId returns the native display name. The
		/// same USB id with BusType 1 reaches the final null.
		/// </summary>
		private static string GetVendorFromMetadata(ISystemModelContent content)
		{
			var hardwareIdentifier = HardwareIdentifierMetadata.GetFrom(content.GetMetadata())?.HardwareIdentifier;
			if (hardwareIdentifier == null)
				return null;

			// First use the name given by firmware
			if (!string.IsNullOrEmpty(hardwareIdentifier.VendorName))
				return hardwareIdentifier.VendorName;

			// For devices not yet deployed the following vendor IDs are assumed as the native vendor:
			if ((hardwareIdentifier.BusType == UsbBusType) && (hardwareIdentifier.VendorId == NativeUsbVendorId))
				return NativeVendorDisplayName;
			// The PCI pairing, checked only after the USB pairing has failed.
			if ((hardwareIdentifier.BusType == PciBusType) && (hardwareIdentifier.VendorId == NativePciVendorId))
				return NativeVendorDisplayName;

			// Unknown bus/vendor combinations leave the vendor unresolved.
			return null;
		}

		#endregion VendorName

		#region ModelName

		/// <summary>
		/// The full name, identified by the ModelId in firmware assets, of the device.
		/// </summary>
		public static readonly ICommandEx ModelName = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SymbolDisplayName_ModelName)
			.WithUniqueId(DomainId, "ModelName")
			.WithWeight(ModelNameWeight)
			.WithDiscoveryContentPreferred()
			.WithReadOnlySymbol(SystemModel.Symbols.ModelName)
			.WithGetValueFallback(GetModelNameFromMetadata)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		/// <summary>
		/// The firmware model name from the hardware identifier wins. If it is null or empty, the
		/// palette display name from the same metadata is used, and null is returned when neither
		/// exists.
		/// </summary>
		private static string GetModelNameFromMetadata(ISystemModelContent content)
		{
			var metadata = content.GetMetadata();

			// First use the name given by firmware
			string modelName = HardwareIdentifierMetadata.GetFrom(metadata)?.HardwareIdentifier.ModelName;
			if (string.IsNullOrEmpty(modelName))
				modelName = PaletteDisplayInfoMetadata.GetFrom(metadata)?.DisplayName;

			return modelName;
		}

		#endregion ModelName

		#region ModelSwap

		/// <summary>
		/// Allows to change the model type and thus the content of a software node.
		/// </summary>
		public static readonly ICommandEx ModelSwap = new ShellSelectionRelayCommand(OnModelSwap, CanModelSwap)
		{
			LabelTitle = LocalizedStrings.SystemDiagramCommands_Model,
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "ModelSwap"),
			MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
			Weight = ModelSwapWeight
		};

		/// <summary>
		/// Enabled only for rooted, non-discovered content, because the model of discovered
		/// hardware comes from the device itself. The parameter must be a ChoiceCommandParameter,
		/// since the cast has no fallback.
		/// </summary>
		private static bool CanModelSwap(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var selectedSystemModelContent = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
			if (selectedSystemModelContent == null
				|| !selectedSystemModelContent.IsRooted()
				|| DiscoveryExtensions.IsDiscoveredContent(selectedSystemModelContent))
			{
				return false;
			}

			// Choices are built once and kept while the parameter holds them. Chosen is reset on
			// every query so the list always shows the current catalog item.
			var choiceParameter = (ChoiceCommandParameter)parameter;
			if (choiceParameter.Choices == null)
				choiceParameter.Choices = GetAccessoryModelChoices(selectedSystemModelContent);

			var catalogName = selectedSystemModelContent.GetCatalogItemName();
			choiceParameter.Chosen = catalogName;
			// An empty choice list hides the command as well as disabling it.
			var visible = choiceParameter.Choices.Any();
			parameter.Visible = visible;
			return visible;
		}

		/// <summary>
		/// Same guards as CanModelSwap, but it works on a slot. The slot is the first selected
		/// content without alternates. selectedModel is the first accessory-kind content in the
		/// full selection, and it is null when the slot is empty.
		/// </summary>
		private static bool CanSelectAccessoryModel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var soleSystemModelContent = SystemDiagramCommandHelpers.GetSelectedSystemModelContentsWithoutAlternates(selection).FirstOrDefault();
			if (soleSystemModelContent == null
				|| !soleSystemModelContent.IsRooted()
				|| DiscoveryExtensions.IsDiscoveredContent(soleSystemModelContent))
			{
				return false;
			}

			var choiceParameter = (ChoiceCommandParameter)parameter;
			var selectedModel = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)
					.OfKind<AccessoryKind>()
					.FirstOrDefault();
			if (choiceParameter.Choices == null)
			{
				// An occupied slot offers the swap choices of its current accessory. An empty slot
				// offers the catalog items its process factory can adopt.
				var availableChoices = selectedModel != null
					? GetAccessoryModelChoices(selectedModel)
					: GetAccessoryModelChoicesWithAdoption(soleSystemModelContent);

				// If no modules are installed, don't offer the option to remove a module. Nothing since the FLIP to redeploy an existing model won't run.
				if (availableChoices.Count > 0 && DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(soleSystemModelContent))
				{
					// Add "Select None" option for installing a model
					var noneLabel = LocalizedStrings.ModelSelectNone;

					// The None entry is placed first and carries a null value.
					// OnSelectAccessoryModel treats a null chosen value as a request to remove the
					// module.
					availableChoices.Insert(0, new ChoiceCommandParameterChoice(null, PlatformImage.NullImage, noneLabel));
				}

				choiceParameter.Choices = availableChoices;
			}

			// With an empty slot, Chosen is null, which selects the None entry when that entry was
			// added.
			var catalogName = selectedModel?.GetCatalogItemName();
			choiceParameter.Chosen = catalogName;
			var visible = choiceParameter.Choices.Any();
			parameter.Visible = visible;
			return visible;
		}

		/// <summary>
		/// Produces the swap list for a rooted process: customization choices plus its current
		/// catalog item, sorted by label in the current culture ignoring case. Non-process or
		/// unrooted content yields an empty list.
		/// </summary>
		private static IList<ChoiceCommandParameterChoice> GetAccessoryModelChoices(ISystemModelContent diagramContent)
		{
			var choices = new List<ChoiceCommandParameterChoice>();

			if (diagramContent is IProcess modelProcess && modelProcess.IsRooted())
			{
				choices.AddRange(GetModelSwapCatalogItemChoices(modelProcess));

				var catalogName = modelProcess.GetCatalogItemName();
				// The current model is added when the customization list lacks it, so the list can
				// always show what is selected. AddChoiceParameterChoice may still skip it when it
				// has no palette display info.
				if (catalogName != null && !choices.Any(x => catalogName.Equals(x.Value)))
					AddChoiceParameterChoice(choices, catalogName, modelProcess.Curator.Catalog.GetMetadata(catalogName));
			}

			choices.Sort((x, y) => string.Compare(x.Label, y.Label, StringComparison.CurrentCultureIgnoreCase));

			return choices;
		}

		/// <summary>
		/// Returns a sorted List for rooted processes and otherwise Array.Empty. The caller inserts
		/// None only when Count &gt; 0, so Insert is never tried on the fixed-size empty array.
		/// </summary>
		private static IList<ChoiceCommandParameterChoice> GetAccessoryModelChoicesWithAdoption(ISystemModelContent diagramContent)
		{
			if (diagramContent is IProcess modelProcess && modelProcess.IsRooted())
			{
				var catalog = modelProcess.FindCatalog();
				return GetCatalogItemChoices(modelProcess.ProcessFactory.AdoptableCatalogItems(modelProcess), catalog)
					.OrderBy(i => i.Label, StringComparer.CurrentCultureIgnoreCase).ToList();
			}

			return Array.Empty<ChoiceCommandParameterChoice>();
		}

		/// <summary>
		/// Without a ModelSwapCustomizationService the process offers no swap targets.
		/// GetAccessoryModelChoices then falls back to just the current item.
		/// </summary>
		internal static IEnumerable<ChoiceCommandParameterChoice> GetModelSwapCatalogItemChoices(IProcess process)
		{
			var customization = process.QueryService<ModelSwapCustomizationService>().FirstOrDefault();
			if (customization == null)
				return Enumerable.Empty<ChoiceCommandParameterChoice>();

			var catalog = process.FindCatalog();
			return GetCatalogItemChoices(customization.GetModelSwapCatalogItemChoices(process), catalog);
		}

		/// <summary>
		/// Keeps only catalog items whose metadata access modifier is Public. Order follows the
		/// input sequence; callers sort afterwards.
		/// </summary>
		private static IEnumerable<ChoiceCommandParameterChoice> GetCatalogItemChoices(IEnumerable<XName> catalogItems, ICatalog catalog)
		{
			var choices = new List<ChoiceCommandParameterChoice>();

			foreach (var itemXName in catalogItems)
			{
				var metadata = catalog.GetMetadata(itemXName);
				if (metadata.AccessModifier == CatalogAccessModifier.Public)
					AddChoiceParameterChoice(choices, itemXName, metadata);
			}

			return choices;
		}

		/// <summary>
		/// Each choice's value is the catalog XName and its label is the palette display name.
		/// Items with no display info are dropped silently.
		/// </summary>
		private static void AddChoiceParameterChoice(List<ChoiceCommandParameterChoice> choices, XName itemXName, CatalogMetadata metadata)
		{
			var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, itemXName);
			if (paletteDisplayInfo != null)
				choices.Add(new ChoiceCommandParameterChoice(itemXName, PlatformImage.NullImage, paletteDisplayInfo.DisplayName));
		}

		/// <summary>
		/// A locked document rejects the swap with an error message. Refreshing command content
		/// makes the choice control re-query and show the unchanged model.
		/// </summary>
		private static void OnModelSwap(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var lockStatus = LockStatus.Query(selection.OfType<IProvideSystemDocumentContent>());
			if (lockStatus.IsLocked)
			{
				SystemDiagramCommandHelpers.ShowLockedTargetErrorMessage(lockStatus);
				site.RefreshCommandContent(RefreshCommandOption.Default);
				return;
			}

			// A chosen value that is not an XName, or a selection without an IProcess, makes the
			// command do nothing.
			var newModel = ChoiceCommandParameter.GetChosen(parameter) as XName;
			var process = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).OfType<IProcess>().FirstOrDefault();
			if (process != null && newModel != null)
				SwapModelOfProcess(process, newModel, site);
		}

		/// <summary>
		/// The start and stop trace events bracket both outcomes. If any child software cannot be
		/// moved under the new model, the user is told which, the command content is refreshed, and
		/// no swap happens.
		/// </summary>
		private static void SwapModelOfProcess(IProcess process, XName newModel, DocumentEditSite site)
		{
			SystemDesignEventSource.Log.ModelSwapStart(process.Name, newModel.LocalName);

			var nonReparentableSoftware = GetNonReparentableSoftware(process, newModel).ToList();
			if (nonReparentableSoftware.Any())
			{
				PromptUnableToModelSwapDueToUnsupportedSoftware(nonReparentableSoftware);
				site.RefreshCommandContent(RefreshCommandOption.Default);
			}
			else
			{
				SwapModelAndEnqueueDeploymentIfNeeded(newModel, process);
			}

			SystemDesignEventSource.Log.ModelSwapStop(process.Name, newModel.LocalName);
		}

		#endregion ModelSwap

		#region SelectAccessoryModel

		/// <summary>
		/// Allows to change the model type and thus the content of a software node, or clear a software node.
		/// </summary>
		public static readonly ICommandEx SelectAccessoryModel = new ShellSelectionRelayCommand(OnSelectAccessoryModel, CanSelectAccessoryModel)
		{
			LabelTitle = LocalizedStrings.SystemDiagramCommands_Model,
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "SelectAccessoryModel"),
			MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
			Weight = 0.01
		};

		/// <summary>
		/// Handles three outcomes for an accessory slot: swap the existing accessory, add one to an
		/// empty slot, or remove it when None is chosen. A locked document is rejected first, as in
		/// OnModelSwap.
		/// </summary>
		private static void OnSelectAccessoryModel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var lockStatus = LockStatus.Query(selection.OfType<IProvideSystemDocumentContent>());
			if (lockStatus.IsLocked)
			{
				SystemDiagramCommandHelpers.ShowLockedTargetErrorMessage(lockStatus);
				site.RefreshCommandContent(RefreshCommandOption.Default);
				return;
			}

			var selectedContent = SystemDiagramCommandHelpers.GetSelectedSystemModelContentsWithoutAlternates(selection);

			// Nothing happens unless the first selected content is a rooted IProcess acting as the
			// slot.
			if (selectedContent.FirstOrDefault() is IProcess accessorySlotProcess
				&& accessorySlotProcess.IsRooted())
			{
				var newModel = ChoiceCommandParameter.GetChosen(parameter) as XName;
				if (newModel != null)
				{
					// The usage event is logged before the change, using the new model's local
					// name.
					LogCeipData(accessorySlotProcess, newModel.LocalName);

					// An accessory-kind process already in the selection means the slot is
					// occupied, so its model is swapped. Otherwise a new accessory is created in
					// the slot.
					var replacementProcess = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection)
						.OfKind<AccessoryKind>()
						.FirstOrDefault() as IProcess;
					if (replacementProcess != null)
						SwapModelOfProcess(replacementProcess, newModel, site);
					else
						AddAccessoryProcess(accessorySlotProcess, newModel);
				}
				else
				{
					// If newModel is null, that means the new value is none. Trigger the flip removal of the module.
					LogCeipData(accessorySlotProcess, SelectedAccessoryAsNone);
					// Removal covers every selected content without alternates. promptMessage is
					// false, so no confirmation is asked for a choice the user just made. The
					// handler does not wait for it to finish.
					AsyncHelpers.IgnoreAwait(AdvancedCommands.RemoveHardwareAsync(selectedContent, host, site, promptMessage: false), "OnSelectAccessoryModel");
				}
			}
		}

		/// <summary>
		/// Adds the new accessory inside a user-action transaction tagged with
		/// CreateSlotContentTag. Commit is reached only when the add returns normally.
		/// </summary>
		private static void AddAccessoryProcess(IProcess accessorySlotProcess, XName newModel)
		{
			using (var transaction = accessorySlotProcess.FindSystemModelFacade().TransactionManager.BeginTransaction("Add Accessory", TransactionPurpose.UserAction))
			{
				transaction.AddTag(new CreateSlotContentTag());
				SystemDiagramUpdateDeploymentUtilities.AddContentAndEnqueueDeploymentIfNeeded(newModel, accessorySlotProcess);
				transaction.Commit();
			}
		}

		#endregion SelectAccessoryModel

		/// <summary>
		/// Lists the software-kind subprocesses of the current parent's internals (or desktop host)
		/// that the new model's target cannot adopt. If the new model has no target process at all,
		/// every software subprocess is returned. Example: three software items of which the target
		/// adopts two returns one, and that blocks the swap. The result is a lazy query, so the
		/// caller materializes it once with ToList.
		/// </summary>
		private static IEnumerable<IProcess> GetNonReparentableSoftware(ISystemModelContent currentParent, XName newParentModel)
		{
			var subprocesses = ((IProcess)currentParent.GetInternalsIfDefinedOrDesktopHost()).Subprocesses.OfKind<SoftwareKind>().ToList();

			if (!subprocesses.Any())
				return Enumerable.Empty<IProcess>();

			var catalog = currentParent.Curator.Catalog;

			var newTarget = GetTargetForModelName(newParentModel, catalog);

			return newTarget != null ? subprocesses.Where(sw => (!newTarget.ProcessFactory.CanAdopt(newTarget, sw))) : subprocesses;
		}

		/// <summary>
		/// Looks in the first root process of the catalog item for the first target-kind process in
		/// itself or its descendants. It returns null when there is none.
		/// </summary>
		private static IProcess GetTargetForModelName(XName newModel, ICatalog catalog)
		{
			return catalog
				.GetItem(newModel)
				.RootProcesses()
				.First()
				.SelfAndDescendantProcesses
				.OfKind<TargetKind>()
				.FirstOrDefault();
		}

		/// <summary>
		/// Joins alias names into one sentence. For A then B the loop gives ", A" and then ", A,
		/// B". TrimStart removes the leading comma and space, and the period is appended, giving
		/// "A, B.". The dialog reuses the close-document title as its caption.
		/// </summary>
		private static void PromptUnableToModelSwapDueToUnsupportedSoftware(IEnumerable<ISystemModelContent> unsupportedSoftware)
		{
			NIMessageBox messageBox = new NIMessageBox();
			string softwareNames = string.Empty;

			foreach (var software in unsupportedSoftware)
			{
				softwareNames = string.Join(", ", softwareNames, software.AliasName);
			}

			softwareNames = $"{softwareNames.TrimStart(',', ' ')}.";

			messageBox.MessageBoxText = string.Format(
				System.Globalization.CultureInfo.CurrentCulture,
				LocalizedStrings.UnableToCompleteOperationDueToUnsupportedSoftware_MessageFormat,
				softwareNames);

			messageBox.Caption = LocalizedStrings.CloseDocument_DialogTitle;
			messageBox.Show();
		}

		/// <summary>
		/// The replacement runs inside a project batch, inside linker updates, inside a model
		/// transaction. The scopes close in reverse order, so the transaction commits before linker
		/// updates and the batch end.
		/// </summary>
		private static void SwapModelAndEnqueueDeploymentIfNeeded(XName newModel, IProcess process)
		{
			var systemModelFacade = process.FindSystemModelFacade();
			var project = process.FindSystemDiagramEnvoy().Project;
			using (project.BeginBatchOperation())
			using (project.Linker.BeginLinkerUpdates())
			using (var transaction = systemModelFacade.TransactionManager.BeginTransaction("Model swap"))
			{
				SystemDiagramUpdateDeploymentUtilities.ReplaceContentAndEnqueueDeploymentIfNeeded(process, newModel, out var newProcess);
				transaction.Commit();
			}
		}

		#region SerialNumber

		/// <summary>
		/// The serial number of a discovered device.
		/// </summary>
		public static readonly ICommandEx SerialNumber = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_SerialNumberLabelTitle)
			.WithUniqueId(DomainId, "SerialNumber")
			.WithWeight(SerialNumberWeight)
			.WithDiscoveryContentRequired()
			.WithReadOnlySymbol(DiscoverySymbols.SerialNumber)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		#endregion SerialNumber

		#region SlotNumber

		/// <summary>
		/// The slot number of the device.
		/// </summary>
		public static readonly ICommandEx SlotNumber = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_SlotNumberLabelTitle)
			.WithUniqueId(DomainId, "SlotNumber")
			.WithWeight(SlotNumberWeight)
			.WithDiscoveryContentPreferred()
			.WithCustomGetValue(SystemDocumentContentUtilities.GetSlotNumberText)
			.WithNullOrEmptyStringAsNotFound()
			.ToCommand();

		#endregion SlotNumber

		#region AssemblyPartNumber

		/// <summary>
		/// The assembly part number of a discovered device.
		/// </summary>
		public static readonly ICommandEx AssemblyPartNumber = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_AssemblyPartNumberLabelTitle)
			.WithUniqueId(DomainId, "AssemblyPartNumber")
			.WithWeight(AssemblyPartNumberWeight)
			.WithDiscoveryContentRequired()
			.WithReadOnlySymbol(DiscoverySymbols.AssemblyPartNumber)
			.ToCommand();

		#endregion AssemblyPartNumber

		#region HardwareRevision

		/// <summary>
		/// The hardware revision of a discovered device.
		/// </summary>
		public static readonly ICommandEx HardwareRevision = new TextCommandBuilder()
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_HardwareRevisionLabelTitle)
			.WithUniqueId(DomainId, "HardwareRevision")
			.WithWeight(HardwareRevisionWeight)
			.WithDiscoveryContentRequired()
			.WithReadOnlySymbol(DiscoverySymbols.HardwareRevision)
			.ToCommand();

		#endregion HardwareRevision

		#region CounterfeitHardwareSubgroup

		/// <summary>
		/// Subgroup shown when a not genuine device has been detected
		/// </summary>
		public static readonly ICommandEx CounterfeitHardwareSubgroup = new ValueCommandBuilder<bool>()
			.WithUniqueId(DomainId, "CounterfeitHardwareSubgroup")
			.WithWeight(CounterfeitHardwareWeight)
			.WithReadOnlySymbol(DiscoverySymbols.HardwareNotGenuine)
			.AsHiddenWhen(s => !s.ValueFound || !s.Value)
			.ToCommand();

		#endregion CounterfeitHardwareSubgroup

		#region CounterfeitHardwareLayoutFactory

		/// <summary>
		/// The layout factory for the counterfeit hardware group and its children.
		/// </summary>
		public static readonly NColumnLayoutFactory CounterfeitHardwareLayoutFactory = new NColumnLayoutFactory
		{
			CreateLabel = false,
			ColumnDefinitions = new List<ColumnDefinition> { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Auto } },
			ColumnSpacing = 0.0d,
			LabelVerticalAlignment = VerticalAlignment.Center,
			Margin = MetaDiagram.Design.SystemDocumentCommands.HeaderChildrenStandardMargin,
			InnerGridMargin = new SMThickness(-25f, 0f, 0f, 0f)
		};

		#endregion CounterfeitHardwareLayoutFactory

		#region CounterfeitHardwareIcon

		/// <summary>
		/// Icon indicating that a not genuine device has been detected
		/// </summary>
		public static readonly ICommandEx CounterfeitHardwareIcon = new ShellSelectionRelayCommand(null, UpdateCounterfeitHardwareIcon)
		{
			UniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "CounterfeitHardwareIcon"),
			MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
		};

		/// <summary>
		/// Always enabled, and it sets the small counterfeit image on every query. Whether it
		/// appears at all depends on CounterfeitHardwareSubgroup, which hides when
		/// HardwareNotGenuine is not found or is false.
		/// </summary>
		private static bool UpdateCounterfeitHardwareIcon(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var imageData = new NineGridData(SystemDiagramCommandImages.CounterfeitHardwareIconSmall.Value);
			NineGridCommandParameter.SetData(parameter, new RenderDataCollection(imageData));
			return true;
		}

		#endregion CounterfeitHardwareIcon

		#region CounterfeitHardwareText

		/// <summary>
		/// Text indicating that a not genuine device has been detected
		/// </summary>
		public static readonly ICommandEx CounterfeitHardwareText = new TextCommandBuilder()
			.WithUniqueId(DomainId, "CounterfeitHardwareText")
			.WithText(LocalizedStrings.CounterfeitHardware_Text)
			.WithFontWeight(FontWeights.SemiBold)
			.ToCommand();

		#endregion CounterfeitHardwareText

		#region NetworkDeviceHostname

		/// <summary>
		/// Identifies the host name of a device discovered on the network and is used to edit the diagram's host name 
		/// </summary>
		public static readonly ICommandEx NetworkDeviceHostname = new TextCommandBuilder()
			.WithUniqueId(DomainId, "NetworkDeviceHostname")
			.WithLabelTitle(LocalizedStrings.SystemDiagramCommands_Hostname)
			.WithWeight(0.11)
			.WithCustomGetValue(GetNetworkDeviceHostname)
			.WithDiscoveryContentRequired()
			.AsDisabledWhenValueNotFound()
			.AsDisabledWhenOperationInProgress()
			.ToCommand();

		/// <summary>
		/// Prefers the HardwareAlias of the first network-controller content in the element or its
		/// descendants. When that symbol is absent, it uses ConnectionHostname or its provided
		/// default. The value counts as found only when it is non-empty.
		/// </summary>
		private static (bool found, string value) GetNetworkDeviceHostname(ISystemModelContent content)
		{
			if (!content.SelfAndDescendantContent.OfKind<NetworkControllerKind>().First().TryGetValue(DiscoverySymbols.HardwareAlias, out string hostname))
				hostname = content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.ConnectionHostname);

			return (!string.IsNullOrEmpty(hostname), hostname);
		}

		#endregion NetworkDeviceHostname

		#region NetworkDeviceHostnameChangeButton

		/// <summary>
		/// Button to open editor dialog
		/// </summary>
		public static readonly ICommandEx NetworkDeviceHostnameChangeButton = new ContentActionCommandBuilder()
			.WithUniqueId(DomainId, "HostNameChangeButton")
			.WithSmallImageSource(SystemDiagramCommandImages.HostnameSmall.Value)
			.WithWeight(0.11)
			.WithCommandAction(OnEditHostname)
			.AsDisabledWhen(c => DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(c) == null)
			.AsDisabledWhenOperationInProgress()
			.ToCommand();

		/// <summary>
		/// The button is disabled when no matching discovery content exists, so this lookup expects
		/// a match. The dialog is seeded with the current connection hostname and runs without the
		/// handler waiting.
		/// </summary>
		private static void OnEditHostname(ISystemModelContent diagramContent, ICompositionHost host, DocumentEditSite site)
		{
			var currentHostname = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(diagramContent).GetValueOrProvidedSymbolDefault(DiscoverySymbols.ConnectionHostname);
			ConfigureHostnameDialog hostnameConfigDialog = new ConfigureHostnameDialog(host, diagramContent, currentHostname);
			AsyncHelpers.IgnoreAwait(EditHostnameAsync(diagramContent, hostnameConfigDialog, site), "OnEditHostname");
		}

		/// <summary>
		/// Stops when the dialog is cancelled or the user did not ask to deploy. It also stops when
		/// the requested hostname equals the original under a case-sensitive invariant comparison.
		/// </summary>
		private static async Task EditHostnameAsync(ISystemModelContent diagramContent, BaseHostnameDialog dialog, DocumentEditSite site)
		{
			dialog.Owner = site.RootVisual.Window;
			if (!(dialog.ShowDialog() == true && dialog.ShouldDeployHostnameChange))
				return;

			if (dialog.OriginalHostname.Equals(dialog.RequestedHostname, StringComparison.InvariantCulture))
				return;

			// The alias is taken from the discovery content and used to name the device in
			// progress captions and in the restart.
			var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(diagramContent);
			var networkController = discoveryContent.SelfAndDescendantContent.OfKind<NetworkControllerKind>().FirstOrDefault();
			var alias = discoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareAlias);

			// Each step runs through ConnectAndPerformOperationAsync. The restart is queued only
			// when the deployment status equals SuccessStatus, so a failed rename leaves the
			// device running.
			Func<Task<DeploymentResult>> action;
			action = () => DeployDeviceHostnameChangeAsync(site, networkController, alias, dialog.RequestedHostname);
			var deployResult = await diagramContent.ConnectAndPerformOperationAsync(site, action);
			if (deployResult.StatusCode == DeploymentResult.SuccessStatus)
			{
				action = () => RemoteSystemManagementCommands.RestartSystemAsync(networkController, alias, site);
				await diagramContent.ConnectAndPerformOperationAsync(site, action);
			}
		}

		/// <summary>
		/// Deploys a Modify change that sets the network controller's HardwareAlias symbol to the
		/// new hostname, with null as the old value. FailIfDependenciesExist makes the change fail
		/// rather than touch dependent resources. The spinner is awaited, an unauthorized result
		/// throws, and any other result is shown if needed and returned.
		/// </summary>
		private static async Task<DeploymentResult> DeployDeviceHostnameChangeAsync(DocumentEditSite site, ISystemModelContent networkController, string alias, string newHostname)
		{
			var changeDescriptor = ResourceChangeDescriptor.CreateBuilder()
				.WithMode(ResourceChangeMode.Modify)
				.WithContent(networkController)
				.WithSymbolValueChange(DiscoverySymbols.HardwareAlias, null, newHostname)
				.Build();

			var operation = DeploymentManagerUtilities.BeginDeployResourceChanges(
				networkController, changeDescriptor, ResourceDependencyMode.FailIfDependenciesExist);
			using (var progressInfo = CreateUpdateHostnameProgressInfo(operation, alias, site))
			{
				await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
				progressInfo.ThrowIfUnauthorized();
				return OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
			}
		}

		/// <summary>
		/// Every caption except the failure message is formatted with the device alias in the
		/// current culture. ShowResultsOnSuccess makes the success dialog appear too, not just
		/// failures.
		/// </summary>
		private static OperationProgressInfo CreateUpdateHostnameProgressInfo(OperationTrackingInfo trackingInfo, string alias, DocumentEditSite site)
		{
			return new ResourceChangeDeploymentProgressInfo(trackingInfo)
			{
				ProgressCaption = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					LocalizedStrings.SystemDiagramCommands_ApplyingSettingsProgressDialogTitle,
					alias),
				ProgressMessage = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					LocalizedStrings.OperationInProgressMessage,
					LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesInProgressMessage),
				SuccessCaption = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesSuccessDialogTitle,
					alias),
				SuccessMessage = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					LocalizedStrings.SystemDiagramCommands_UpdatedHostname,
					alias),
				FailureCaption = string.Format(
					System.Globalization.CultureInfo.CurrentCulture,
					LocalizedStrings.SystemDiagramCommands_UpdatingPropertiesFailureDialogTitle,
					alias),
				FailureMessage = LocalizedStrings.SystemDiagramCommands_UpdatePropertiesFailureMessage,
				ShowResultsOnSuccess = true,
				EditSite = site
			};
		}

		#endregion NetworkDeviceHostnameChangeButton

		/// <summary>
		/// Records a usage event for the accessory command with the name of the nearest
		/// hardware-kind ancestor and the chosen accessory, or "None". The slot must sit under
		/// hardware, since First has no fallback.
		/// </summary>
		private static void LogCeipData(IProcess element, string name)
		{
			var metadata = UserActionMetadataHelper.Create(
				"SelectAccessoryModelCommand:Execute",
				CommandSourceType.Menu,
				"ConfigurationPane");

			var hardware = element.AncestorProcesses.OfKind<HardwareKind>().First();
			metadata.AddCustomMetadata("ParentDevice", hardware.Name);
			metadata.AddCustomMetadata("SelectedAccessory", name);

			UserActionUsageEvent.LogUserAction(metadata);
		}
	}
}

/*
 * Builds the configuration-pane commands shown when hardware is selected on a system diagram, by
 * overriding the hooks of CommandContentService. CreateConfigurationPaneCommandContentCore is the
 * entry point: it adds the header and documentation content, then the header commands, then the
 * pane groups, then the manage-ports popup, in that order. Each helper opens a group inside a
 * using block, so the commands added inside it land in that group. Most groups appear only when
 * the selected content, or the discovery content it matches, reports support for the feature. The
 * static constructor builds the icon-view checkbox commands, whose handlers read and write flags
 * on the selected icon view models.
 */
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Command content provider for hardware items; all command objects and the shared button
	/// factory are static and are built once by the static constructor.
	/// </summary>
	internal sealed class HardwareCommandContentService : CommandContentService
	{
		/// <summary>
		/// Static-text row above the custom image picker; its can-execute handler only supplies the
		/// localized caption and always enables it.
		/// </summary>
		public static readonly ICommandEx CustomIconLabelCommand;

		/// <summary>
		/// Checkbox command that shows or hides the main label on each selected icon view model.
		/// </summary>
		public static readonly ICommandEx IconViewShowLabelCommand;

		/// <summary>
		/// Checkbox command that shows or hides the sub-label on each selected icon view model.
		/// </summary>
		public static readonly ICommandEx IconViewShowSubLabelCommand;

		/// <summary>
		/// Checkbox command that toggles FixedImagePadding on each selected icon view model.
		/// </summary>
		public static readonly ICommandEx FixedImagePaddingCommand;

		/// <summary>
		/// Subgroup holding the hardware-detection text and icon; its RequiredKeywords is set to
		/// the model-definition type keyword.
		/// </summary>
		private static readonly ICommandEx DiscoveryTypeSubgroupCommand;

		/// <summary>
		/// One factory shared by every update-modules button: no label, and the standard header
		/// child margin.
		/// </summary>
		private static readonly ButtonFactory _updateModulesInChassisButtonFactory;

		protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
		{
			// Header and documentation content goes first; the header commands below are added to
			// the configuration-pane header scope.
			SystemDocumentCommandContentUtilities.CreateHeaderAndDocumentationContent(context, content);
			AddCommandContentToConfigurationPaneHeader(context, content);
			AddCommandContentToConfigurationPane(context, content);
			AddCommandContentToManagePortsPopup(context, content);
		}

		private static void AddCommandContentToConfigurationPaneHeader(ICommandPresentationContext context, ISystemModelContent content)
		{
			// Commands added inside this scope go to the header of the configuration pane rather
			// than its body.
			using (context.AddConfigurationPaneHeaderContent())
			{
				// Match status and detection type describe a single item, so nothing is added for
				// an empty or multiple selection.
				if (context.Selection.HasExactly(1))
				{
					AddSystemDesignerMatchingCommands(context, content);
					AddSystemExplorerDiscoveryCommands(context);
				}
			}
		}

		private void AddCommandContentToConfigurationPane(ICommandPresentationContext context, ISystemModelContent content)
		{
			using (context.AddConfigurationPaneContent())
			{
				// Non-hardware items map to null and fail the check, so a mixed selection gets no
				// visual style group; LINQ All returns true for an empty selection.
				if (context.Selection.Select((IViewModel x) => x as ISystemHardwareViewModel).All((ISystemHardwareViewModel viewModel) => viewModel != null && viewModel.HasRootBorderTreatment))
				{
					AddVisualStyleConfigurationContent(context);
				}
				// Added for any selection size; the method returns early on its own when
				// calibration is unsupported.
				AddCalibrationConfigurationContent(context, content);
				// The groups below read values from the single content item, so they are skipped
				// for multiple selections.
				if (context.Selection.HasExactly(1))
				{
					AddTroubleshootingConfigurationContent(context, content);
					AddIdentityConfigurationContent(context, content);
					AddSystemDetailConfigurationContent(context, content);
					using (context.AddGroup(UseHardwareCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
					{
						context.Add(UseHardwareCommands.FindExamples, (ICommandVisualFactory)new ButtonFactory
						{
							Large = true
						});
					}
					using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
					{
						// Detection defaults to Automatic when the content sets none.
						HardwareMatchStates matchState = HardwareMatchmaker.GetMatchState(content);
						HardwareDetection hardwareDetectionOrDefault = DiscoveryUtilities.GetHardwareDetectionOrDefault(content, HardwareDetection.Automatic);
						// Shows the model as read-only text when the item is matched and detection
						// is not Manual, when the item or a relative is unknown, or when only one
						// model could be swapped in; otherwise a combo box offers a model swap.
						// For example, a matched item with Automatic detection shows text, while
						// an unmatched item with three swappable models gets the combo box.
						if (matchState.IsMatchedAny() && hardwareDetectionOrDefault != HardwareDetection.Manual || UnknownSystemModelContent.IsSelfAncestorOrDescendantUnknown(content) || IdentityCommands.GetSwappableModels(content.Curator.Host, (IProcess)content).HasExactly(1))
						{
							context.Add(IdentityCommands.ModelName, StaticTextFactory.ForConfigurationPane);
						}
						else
						{
							context.Add(IdentityCommands.ModelSwap, ChoiceComboBoxFactory.ForConfigurationPane);
						}
						// The weight is 0.01 above SlotNumber's, so the separator sorts right
						// after the slot-number row.
						context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
						{
							Weight = IdentityCommands.SlotNumber.Weight + 0.01
						});
					}
					// Driver details are added for single selections only.
					DriverDetailsCommands.Add(context, content);
				}
				AddAdvancedConfigurationContent(context, content);
			}
			// Pinout documentation is added after the pane scope has closed, using a help id built
			// from the content alone.
			ContextHelpPinoutWindow.AddCommandContentToDocumentationGroup(context, ContextHelpHelper.GetContextHelpIdInfo(null, null, content));
		}

		/// <summary>
		/// Adds the match status text and icon as one status row, then an update-modules button
		/// when the item's root is a chassis or a device.
		/// </summary>
		private static void AddSystemDesignerMatchingCommands(ICommandPresentationContext context, ISystemModelContent content)
		{
			ICommandEx matchStatusSubgroupCommand = HardwareMatchingCommands.MatchStatusSubgroupCommand;
			using (context.AddGroup(matchStatusSubgroupCommand, (ICommandVisualLayoutFactory)HardwareMatchingCommands.StatusLayoutFactory))
			{
				context.Add(HardwareMatchingCommands.MatchStatusText, (ICommandVisualFactory)new StaticTextFactory
				{
					CreateLabel = false
				});
				context.Add(HardwareMatchingCommands.MatchStatusIcon, ImageFactory.ForConfigurationPane);
			}
			// The root ancestor decides the label, so a module inside a chassis gets the chassis
			// wording; a null or empty label means no button.
			string labelForUpdateCommand = GetLabelForUpdateCommand(content.GetRootAncestorOrSelf());
			if (!string.IsNullOrEmpty(labelForUpdateCommand))
			{
				// SetLabelTitle yields a command instance carrying the chosen label, so the shared
				// command can show chassis or device text.
				ShellCommandInstance item = HardwareMatchingCommands.UpdateChassisModules.SetLabelTitle(labelForUpdateCommand);
				context.Add(item, (ICommandVisualFactory)_updateModulesInChassisButtonFactory);
				// A child separator is placed after the button to set it apart from the rows that
				// follow.
				SystemDiagramCommandHelpers.AddChildSeparatorAfterCommand(context, HardwareMatchingCommands.UpdateChassisModules);
			}
		}

		/// <summary>
		/// Returns null for roots that are neither chassis nor device, and the caller then skips
		/// the button.
		/// </summary>
		private static string GetLabelForUpdateCommand(ISystemModelContent rootContent)
		{
			if (rootContent.IsKind<ChassisKind>())
			{
				return LocalizedStrings.HardwareMatchingCommands_UpdateChassisModulesButtonText;
			}
			if (rootContent.IsKind<DeviceKind>())
			{
				return LocalizedStrings.HardwareMatchingCommands_UpdateDeviceModulesButtonText;
			}
			return null;
		}

		/// <summary>
		/// Adds the hardware-detection text and icon as one row under the discovery-type subgroup,
		/// styled like the match status row.
		/// </summary>
		private static void AddSystemExplorerDiscoveryCommands(ICommandPresentationContext context)
		{
			StaticTextFactory hardwareCommand = new StaticTextFactory
			{
				CreateLabel = false
			};
			ICommandVisualFactory hardwareIconCommand = ImageFactory.ForConfigurationPane;
			using (context.AddGroup(DiscoveryTypeSubgroupCommand, (ICommandVisualLayoutFactory)HardwareMatchingCommands.StatusLayoutFactory))
			{
				context.Add(HardwareMatchingCommands.HardwareDetectionDisplay, (ICommandVisualFactory)hardwareCommand);
				// The icon command is added with a parameter of true.
				context.Add(HardwareMatchingCommands.HardwareDetectionIcon.SetParameter(true), hardwareIconCommand);
			}
		}

		/// <summary>
		/// System controllers are labelled with a hostname and every other item with a device name.
		/// </summary>
		protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
		{
			if (!DiscoveryUtilities.IsSystemController(content))
			{
				return LocalizedStrings.SystemDiagramCommands_DeviceName;
			}
			return LocalizedStrings.SystemDiagramCommands_Hostname;
		}

		/// <summary>
		/// Read-only aliases get a read-only text box; editable aliases get validation feedback
		/// only on system controllers and a plain text box otherwise.
		/// </summary>
		protected override void ConfigureHardwareAliasCommandCore(ISystemModelContent content, HardwareAliasDisplaySettings settings)
		{
			if (content.IsHardwareAliasReadOnly())
			{
				settings.DisplayType = SystemDocumentCommandHardwareNameDisplayType.ReadOnlyTextBox;
			}
			else
			{
				settings.DisplayType = (content.IsSystemController() ? SystemDocumentCommandHardwareNameDisplayType.TextBoxAndValidationFeedback : SystemDocumentCommandHardwareNameDisplayType.TextBox);
			}
		}

		/// <summary>
		/// The facade toggle is always added; extra options appear only when every selected item is
		/// a parts view or every one is an icon view, so a mixed selection gets only the toggle.
		/// </summary>
		private void AddVisualStyleConfigurationContent(ICommandPresentationContext context)
		{
			using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
			{
				context.Add(VisualStyleCommands.ToggleViewFacade, ChoiceRadioGroupFactory.ForConfigurationPaneHorizontal);
				if (context.Selection.All((IViewModel x) => x is SystemHardwarePartsViewModel))
				{
					// A fresh ChoiceCommandParameter is attached, and the toggle buttons allow a
					// single choice.
					context.Add(VisualStyleCommands.PartsViewVerticalSize.SetParameter(new ChoiceCommandParameter()), new ChoiceToggleButtonFactory
					{
						MultipleChoice = false,
						CreateLabel = true
					});
				}
				else if (context.Selection.All((IViewModel x) => x is SystemHardwareIconViewModel))
				{
					context.Add(IconViewShowLabelCommand, CheckBoxFactory.ForConfigurationPane);
					context.Add(IconViewShowSubLabelCommand, CheckBoxFactory.ForConfigurationPane);
					// The separator sits next to the sub-label checkbox, splitting the label
					// toggles from the custom image options.
					context.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(IconViewShowSubLabelCommand)));
					context.Add(CustomIconLabelCommand, (ICommandVisualFactory)new StaticTextFactory
					{
						CreateLabel = false
					});
					// The picker accepts one picture chosen through the browse dialog; the path
					// cannot be typed.
					PathSelectorFactory customImage = new PathSelectorFactory
					{
						CreateLabel = false,
						AllowTextBoxEditing = false,
						BrowseOption = BrowseOption.SinglePicture,
						Filters = VisualStyleCommands.ImageFileDialogFilter
					};
					context.Add(VisualStyleCommands.CustomImage, customImage);
					context.Add(FixedImagePaddingCommand, CheckBoxFactory.ForConfigurationPane);
				}
			}
		}

		private void AddCalibrationConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
		{
			// Support is read from the matching discovery content when one exists, since it may
			// carry capabilities that the content lacks.
			ISystemModelContent matchingDiscoveryContentOrSelf = content.GetMatchingDiscoveryContentOrSelf();
			bool selfCalibrationSupported = matchingDiscoveryContentOrSelf.DeviceSupportsSelfCalibration();
			bool externalCalibrationSupported = matchingDiscoveryContentOrSelf.DeviceSupportsExternalCalibration();
			// When neither calibration kind is supported the group is left out and no refresh is
			// started.
			if (!selfCalibrationSupported && !externalCalibrationSupported)
			{
				return;
			}
			bool hasSingleSelection = context.Selection.HasExactly(1);
			if (hasSingleSelection)
			{
				// The refresh is started without awaiting it, so building the pane does not wait
				// on the device; it runs only for a single selection.
				AsyncHelpers.IgnoreAwait(CalibrationCommands.RefreshCalibrationDataAsync(content));
			}
			using (context.AddGroup(ConfigurationPaneCommands.CalibrationGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
			{
				if (selfCalibrationSupported)
				{
					using (context.AddGroup(CalibrationCommands.SelfCalibrationHeader))
					{
						context.Add(CalibrationCommands.SelfCalibrationDate, StaticTextFactory.ForConfigurationPane);
						context.Add(CalibrationCommands.SelfCalibrationTemperature, StaticTextFactory.ForConfigurationPane);
						// A separate factory is created here so the left alignment applies only to
						// this button.
						FixedSizeButtonFactory selfCalibrateHardwareFactory = new FixedSizeButtonFactory { CreateLabel = true };
						selfCalibrateHardwareFactory.HorizontalAlign = HorizontalAlignment.Left;
						context.Add(CalibrationCommands.SelfCalibrateHardware, selfCalibrateHardwareFactory);
						if (hasSingleSelection)
						{
							// The separator is only added for a single selection.
							context.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CalibrationCommands.SelfCalibrateHardware)));
						}
					}
				}
				if (externalCalibrationSupported)
				{
					using (context.AddGroup(CalibrationCommands.ExternalCalibrationHeader))
					{
						context.Add(CalibrationCommands.ExternalCalibrationDate, StaticTextFactory.ForConfigurationPane);
						context.Add(CalibrationCommands.ExternalCalibrationDueDate, StaticTextFactory.ForConfigurationPane);
						context.Add(CalibrationCommands.ExternalCalibrationTemperature, StaticTextFactory.ForConfigurationPane);
					}
				}
			}
		}

		private void AddTroubleshootingConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
		{
			// Reset and self-test support is read from the content itself, not its discovery
			// match; the group is omitted when neither is supported.
			bool deviceSupportsReset = content.DeviceSupportsReset();
			bool deviceSupportsSelfTest = content.DeviceSupportsSelfTest();
			if (!deviceSupportsReset && !deviceSupportsSelfTest)
			{
				return;
			}
			using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
			{
				if (deviceSupportsReset)
				{
					context.Add(TroubleshootingCommands.ResetHardware);
				}
				if (deviceSupportsSelfTest)
				{
					context.Add(TroubleshootingCommands.SelfTestHardware);
				}
			}
		}

		/// <summary>
		/// Adds product family, vendor name, serial number and any counterfeit warning to the
		/// identity group.
		/// </summary>
		private void AddIdentityConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
		{
			using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
			{
				context.Add(IdentityCommands.ProductFamily, StaticTextFactory.ForConfigurationPane);
				bool showVendorName;
				// Discovered content shows the vendor row only when a vendor name was reported;
				// other content always shows it.
				if (content.IsDiscoveredContent())
				{
					showVendorName = content.IsValueSet<string>(DiscoverySymbols.VendorName);
				}
				else
				{
					showVendorName = true;
				}
				if (showVendorName)
				{
					context.Add(IdentityCommands.VendorName, StaticTextFactory.ForConfigurationPane);
				}
				// Accessories have no serial number row.
				if (!content.Kind.IsKind(AccessoryKind.Name))
				{
					context.Add(IdentityCommands.SerialNumber, StaticTextFactory.ForConfigurationPane);
				}
				AddContentsForCounterfeitHardware(context, content);
			}
		}

		/// <summary>
		/// Adds the counterfeit warning icon and text only when the content or its discovery match
		/// is flagged as not genuine.
		/// </summary>
		private void AddContentsForCounterfeitHardware(ICommandPresentationContext context, ISystemModelContent content)
		{
			if (!ContentOrAssociatedDiscoveryContentIsNotGenuine(content))
			{
				return;
			}
			using (context.AddGroup(IdentityCommands.CounterfeitHardwareSubgroup, IdentityCommands.CounterfeitHardwareLayoutFactory))
			{
				context.Add(IdentityCommands.CounterfeitHardwareIcon, ImageFactory.ForConfigurationPane);
				context.Add(IdentityCommands.CounterfeitHardwareText, (ICommandVisualFactory)new StaticTextFactory
				{
					CreateLabel = false
				});
			}
		}

		/// <summary>
		/// True when the content's HardwareNotGenuine flag is set, or its provided default, or when
		/// that of the matching discovery content is; false when unflagged and unmatched.
		/// </summary>
		private bool ContentOrAssociatedDiscoveryContentIsNotGenuine(ISystemModelContent content)
		{
			if (content.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareNotGenuine))
			{
				return true;
			}
			ISystemModelContent matchingDiscoveryContent = content.FindMatchingDiscoveryContent();
			if (matchingDiscoveryContent == null)
			{
				return false;
			}
			return matchingDiscoveryContent.GetValueOrProvidedSymbolDefault(DiscoverySymbols.HardwareNotGenuine);
		}

		/// <summary>
		/// The group is always opened, but the firmware row appears only when a non-empty version
		/// exists.
		/// </summary>
		private void AddSystemDetailConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
		{
			using (context.AddGroup(SystemDetailCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
			{
				if (ContentOrAssociatedDiscoveryContentHasFirmwareVersion(content))
				{
					context.Add(SystemDetailCommands.FirmwareVersion, StaticTextFactory.ForConfigurationPane);
				}
			}
		}

		/// <summary>
		/// Checks the content's own firmware version first, then the matching discovery content's;
		/// with no match the fallback is the content itself, which just failed, so the result is
		/// false.
		/// </summary>
		private bool ContentOrAssociatedDiscoveryContentHasFirmwareVersion(ISystemModelContent content)
		{
			if (content.CheckValue(DiscoverySymbols.FirmwareVersion, (string x) => !string.IsNullOrEmpty(x)))
			{
				return true;
			}
			ISystemModelContent matchingDiscoveryContentOrSelf = content.GetMatchingDiscoveryContentOrSelf();
			return matchingDiscoveryContentOrSelf.CheckValue(DiscoverySymbols.FirmwareVersion, (string x) => !string.IsNullOrEmpty(x));
		}

		/// <summary>
		/// Find in System Explorer is always offered; the other buttons depend on the item's
		/// location and its discovery match.
		/// </summary>
		private void AddAdvancedConfigurationContent(ICommandPresentationContext context, ISystemModelContent content)
		{
			using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
			{
				context.Add(AdvancedCommands.FindInSystemExplorer);
				// MAX is not launched for items in a remote system.
				if (!content.IsInRemoteSystem())
				{
					context.Add(AdvancedCommands.LaunchMax);
				}
				ISystemModelContent discoveryContent = content.FindMatchingDiscoveryContent();
				if (ShouldShowRefreshButton(discoveryContent))
				{
					context.Add(AdvancedCommands.RefreshSystem);
				}
				// Removing a remote controller and removing hardware are exclusive; the controller
				// case is checked first.
				if (discoveryContent.IsRemoteSystemController())
				{
					context.Add(AdvancedCommands.RemoveRemoteController);
				}
				else if (ShouldAddRemoveHardwareCommand(discoveryContent))
				{
					context.Add(AdvancedCommands.RemoveHardware);
				}
			}
		}

		/// <summary>
		/// Removal needs rooted content whose detection for its kind is Assisted and which reports
		/// SupportsItemDelete as true.
		/// </summary>
		private static bool ShouldAddRemoveHardwareCommand(ISystemModelContent content)
		{
			if (!content.IsRooted())
			{
				return false;
			}
			bool isAssisted = content.GetHardwareDetectionOrDefaultForKind() == HardwareDetection.Assisted;
			bool supportsItemDelete = content.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete);
			return isAssisted && supportsItemDelete;
		}

		/// <summary>
		/// Refresh is offered for rooted content when it or any descendant uses Assisted detection,
		/// or when any accessory slot could adopt a catalog item whose detection is Assisted. Unset
		/// detection counts as Automatic, so plain items never trigger it.
		/// </summary>
		private static bool ShouldShowRefreshButton(ISystemModelContent content)
		{
			if (!content.IsRooted())
			{
				return false;
			}
			if (content.SelfAndDescendantContent.Any(IsAssistedDetection))
			{
				return true;
			}
			// Slots are checked through the catalog because an empty slot has no content whose
			// detection could be read.
			IEnumerable<IProcess> accessorySlots = ((IProcess)content).Subprocesses.OfKind<AccessorySlotKind>();
			ICatalog catalog = content.Curator.Catalog;
			foreach (IProcess item in accessorySlots)
			{
				if (item.ProcessFactory.AdoptableCatalogItems(item).Any((XName a) => IsAssistedDetection(catalog, a)))
				{
					return true;
				}
			}
			return false;
		}

		private static bool IsAssistedDetection(ISystemModelContent content)
		{
			return content.GetHardwareDetectionOrDefault(HardwareDetection.Automatic) == HardwareDetection.Assisted;
		}

		private static bool IsAssistedDetection(ICatalog catalog, XName catalogName)
		{
			return DiscoveryUtilities.GetHardwareDetectionOrDefault(catalog, catalogName, HardwareDetection.Automatic) == HardwareDetection.Assisted;
		}

		/// <summary>
		/// Fills in the caption each time it is queried and always reports the command as enabled.
		/// </summary>
		private static bool CanExecuteCustomIconLabelCommand(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			TextCommandParameter.SetText(parameter, LocalizedStrings.SystemHardwareConstants_CustomIconLableCommand);
			return true;
		}

		/// <summary>
		/// An unchecked parameter with no state counts as checked; only icon view models in the
		/// selection are changed.
		/// </summary>
		private static void OnToggleLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);
			foreach (SystemHardwareIconViewModel item in selection.OfType<SystemHardwareIconViewModel>())
			{
				item.ShowLabel = isChecked;
			}
		}

		/// <summary>
		/// Enabled only when the selection holds at least one icon view model, and the checkbox
		/// state is set from their ShowLabel values; ToArray runs the selection filter once for
		/// both the test and the state.
		/// </summary>
		private static bool CanToggleLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool result = false;
			SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray();
			if (iconViewModels.Any())
			{
				CheckableCommandParameter.SetChecked(parameter, iconViewModels, (SystemHardwareIconViewModel x) => x.ShowLabel);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Same pattern as the label toggle, applied to ShowSubLabel.
		/// </summary>
		private static void OnToggleSubLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);
			foreach (SystemHardwareIconViewModel item in selection.OfType<SystemHardwareIconViewModel>())
			{
				item.ShowSubLabel = isChecked;
			}
		}

		/// <summary>
		/// Enabled only with at least one icon view model; the check state comes from their
		/// ShowSubLabel values.
		/// </summary>
		private static bool CanToggleSubLabelVisibility(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool result = false;
			SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray();
			if (iconViewModels.Any())
			{
				CheckableCommandParameter.SetChecked(parameter, iconViewModels, (SystemHardwareIconViewModel x) => x.ShowSubLabel);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Same pattern, applied to FixedImagePadding; an unset parameter counts as checked.
		/// </summary>
		private static void OnToggleFixedImagePadding(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);
			foreach (SystemHardwareIconViewModel item in selection.OfType<SystemHardwareIconViewModel>())
			{
				item.FixedImagePadding = isChecked;
			}
		}

		/// <summary>
		/// Enabled only with at least one icon view model; the check state comes from their
		/// FixedImagePadding values.
		/// </summary>
		private static bool CanToggleFixedImagePadding(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			bool result = false;
			SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray();
			if (iconViewModels.Any())
			{
				CheckableCommandParameter.SetChecked(parameter, iconViewModels, (SystemHardwareIconViewModel x) => x.FixedImagePadding);
				result = true;
			}
			return result;
		}

		private void AddCommandContentToManagePortsPopup(ICommandPresentationContext context, ISystemModelContent content)
		{
			// Only content that is an IProcess can offer the service, and only the first one found
			// is used; otherwise no popup content is added.
			PortManagementService portManagementService = (content as IProcess)?.QueryService<PortManagementService>().FirstOrDefault();
			if (portManagementService != null)
			{
				// The builder targets the popup's root command, so the port commands go to the
				// manage-ports popup rather than the pane.
				RootCommandContentBuilder rootCommandContentBuilder = new RootCommandContentBuilder
				{
					Command = PopupCommandContentControl.RootCommand
				};
				using (context.AddRootContentBuilder(rootCommandContentBuilder))
				{
					portManagementService.AddCommandContent(context, (IProcess)content);
				}
			}
		}

		static HardwareCommandContentService()
		{
			// Weight 0.7 sets this subgroup's position among its sibling groups in the header.
			DiscoveryTypeSubgroupCommand = new ShellRelayCommand
			{
				LabelTitle = LocalizedStrings.SystemDiagramCommands_DiscoveryTypeLabel,
				UniqueId = "NI.SystemDiagram.ShellSelectionRelayCommand:DiscoveryTypeSubgroupCommand",
				Weight = 0.7,
				RequiredKeywords = SystemManagementDefinition.ModelDefinitionTypeKeyword.ToEnumerable()
			};
			// No execute handler is given; the command only shows text.
			CustomIconLabelCommand = new ShellRelayCommand(null, CanExecuteCustomIconLabelCommand)
			{
				UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:CustomIconLabelCommand")
			};
			// Unique ids come from the context-help helper, which lets these commands be linked to
			// help topics.
			IconViewShowLabelCommand = new ShellSelectionRelayCommand(OnToggleLabelVisibility, CanToggleLabelVisibility)
			{
				LabelTitle = LocalizedStrings.SystemHardwareConstants_ShowLabel,
				UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:ShowLabelCommand")
			};
			IconViewShowSubLabelCommand = new ShellSelectionRelayCommand(OnToggleSubLabelVisibility, CanToggleSubLabelVisibility)
			{
				LabelTitle = LocalizedStrings.SystemHardwareConstants_ShowSubLabel,
				UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:ShowSubLabelCommand")
			};
			FixedImagePaddingCommand = new ShellSelectionRelayCommand(OnToggleFixedImagePadding, CanToggleFixedImagePadding)
			{
				LabelTitle = LocalizedStrings.SystemHardwareConstants_FixedImagePadding,
				UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:FixedImagePaddingCommand")
			};
			_updateModulesInChassisButtonFactory = new ButtonFactory
			{
				CreateLabel = false,
				Margin = SystemDocumentCommandContentUtilities.HeaderChildrenStandardMargin
			};
		}
	}
}

/*
 * Builds the command content that the configuration pane shows for a selected hardware item in a
 * system diagram. CreateConfigurationPaneCommandContentCore drives the work: it adds header and
 * documentation content, then the header's match-status and discovery-type rows, then the pane's
 * grouped sections, and finally the manage-ports popup content. Many rows appear only when the
 * selection holds exactly one view model and the item, or its matching discovery content, reports
 * the needed capability or a non-empty value. Calibration and device-detail data are refreshed in
 * the background without awaiting, and when a refresh reports a change the edit site rebuilds the
 * command content. The static icon-view commands read and write label, sub-label and padding flags
 * on every icon view model in the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
  /// <summary>
  /// Supplies the configuration-pane and popup command content for hardware items by overriding the
  /// two CommandContentService hooks; every other member is a helper reached from
  /// CreateConfigurationPaneCommandContentCore or a handler of the static commands below.
  /// </summary>
  internal sealed class HardwareCommandContentService : CommandContentService
  {
    /// <summary>
    /// Group header for the rows added by AddLiveSystemDiscoveryCommands. Its required keywords tie
    /// it to live-view contexts, while the public icon-view commands below require design-view
    /// keywords instead.
    /// </summary>
    private static readonly ICommandEx _discoveryTypeSubgroupCommand = (ICommandEx) new ShellRelayCommand()
    {
      LabelTitle = LocalizedStrings.SystemDiagramCommands_DiscoveryTypeLabel,
      UniqueId = "NI.SystemDiagram.ShellSelectionRelayCommand:DiscoveryTypeSubgroupCommand",
      Weight = 0.7,
      RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords
    };
    /// <summary>
    /// Has no execute handler; its can-execute handler only writes the caption text into the
    /// parameter and returns true, so it works as a caption that is drawn as static text just above
    /// the custom image selector.
    /// </summary>
    public static readonly ICommandEx CustomIconLabelCommand = (ICommandEx) new ShellRelayCommand((ShellRelayCommand.ExecuteHandler) null, new ShellRelayCommand.CanExecuteHandler(HardwareCommandContentService.CanExecuteCustomIconLabelCommand))
    {
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:CustomIconLabelCommand"),
      RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords
    };
    /// <summary>
    /// Check box state comes from CanToggleLabelVisibility and is written back by
    /// OnToggleLabelVisibility; both act only on the icon view models in the selection.
    /// </summary>
    public static readonly ICommandEx IconViewShowLabelCommand = (ICommandEx) new ShellSelectionRelayCommand(new ShellSelectionRelayCommand.ExecuteHandler(HardwareCommandContentService.OnToggleLabelVisibility), new ShellSelectionRelayCommand.CanExecuteHandler(HardwareCommandContentService.CanToggleLabelVisibility))
    {
      LabelTitle = LocalizedStrings.SystemHardwareConstants_ShowLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:ShowLabelCommand"),
      RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords
    };
    /// <summary>
    /// Same pattern as IconViewShowLabelCommand, but it drives the sub-label flag of icon view
    /// models.
    /// </summary>
    public static readonly ICommandEx IconViewShowSubLabelCommand = (ICommandEx) new ShellSelectionRelayCommand(new ShellSelectionRelayCommand.ExecuteHandler(HardwareCommandContentService.OnToggleSubLabelVisibility), new ShellSelectionRelayCommand.CanExecuteHandler(HardwareCommandContentService.CanToggleSubLabelVisibility))
    {
      LabelTitle = LocalizedStrings.SystemHardwareConstants_ShowSubLabel,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:ShowSubLabelCommand"),
      RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords
    };
    /// <summary>
    /// Same pattern again, driving the fixed image padding flag of icon view models.
    /// </summary>
    public static readonly ICommandEx FixedImagePaddingCommand = (ICommandEx) new ShellSelectionRelayCommand(new ShellSelectionRelayCommand.ExecuteHandler(HardwareCommandContentService.OnToggleFixedImagePadding), new ShellSelectionRelayCommand.CanExecuteHandler(HardwareCommandContentService.CanToggleFixedImagePadding))
    {
      LabelTitle = LocalizedStrings.SystemHardwareConstants_FixedImagePadding,
      UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagram:IconView:FixedImagePaddingCommand"),
      RequiredKeywords = SystemDiagramCommandHelpers.DesignViewSpecificKeywords
    };
    /// <summary>
    /// Static and shared by every call: the update-modules button has no separate label row,
    /// because its title is set on the command instance, and it uses the standard margin for header
    /// children.
    /// </summary>
    private static readonly ButtonFactory _updateModulesInChassisButtonFactory = new ButtonFactory()
    {
      CreateLabel = new bool?(false),
      Margin = SystemDocumentCommands.HeaderChildrenStandardMargin
    };

    /// <inheritdoc />
    /// <remarks>System controllers are addressed by host name, every other item by device name (as the older copy,
    /// src/Restricted/SystemDiagram/Design/HardwareCommandContentService.cs, does).</remarks>
    protected override string GetUserFacingHardwareAliasStringCore(ISystemModelContent content)
    {
      // System controllers get the host-name wording; every other item gets the device-name
      // wording.
      return DiscoveryUtilities.IsSystemController(content)
        ? LocalizedStrings.SystemDiagramCommands_Hostname
        : LocalizedStrings.SystemDiagramCommands_DeviceName;
    }

    /// <summary>
    /// Order of the four steps sets the order of sections: header and documentation first, then
    /// header commands, then the pane body, then the manage-ports popup content.
    /// </summary>
    protected override void CreateConfigurationPaneCommandContentCore(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
      HardwareCommandContentService.AddCommandContentToConfigurationPaneHeader(context, content);
      this.AddCommandContentToConfigurationPane(context, content);
      this.AddCommandContentToManagePortsPopup(context, content);
    }

    private static void AddCommandContentToConfigurationPaneHeader(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      using (context.AddConfigurationPaneHeaderContent())
      {
        // Returning inside the using still disposes the header scope. A multiple or empty
        // selection gets no match-status or discovery-type rows.
        if (!((ICommandVisualFactoryContext) context).Selection.HasExactly<IViewModel>(1))
          return;
        HardwareCommandContentService.AddSystemDesignerMatchingCommands(context, content);
        HardwareCommandContentService.AddLiveSystemDiscoveryCommands(context);
      }
    }

    private void AddCommandContentToConfigurationPane(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      using (context.AddConfigurationPaneContent())
      {
        // Items that are not hardware view models map to null and fail the test. On an empty
        // selection All returns true, so the visual style group is still added.
        if (((ICommandVisualFactoryContext) context).Selection.Select<IViewModel, ISystemHardwareViewModel>((Func<IViewModel, ISystemHardwareViewModel>) (x => x as ISystemHardwareViewModel)).All<ISystemHardwareViewModel>((Func<ISystemHardwareViewModel, bool>) (viewModel => viewModel != null && viewModel.HasRootBorderTreatment)))
          this.AddVisualStyleConfigurationContent(context);
        // Calibration content is added for any selection size; it decides on its own from the
        // item's calibration capabilities.
        this.AddCalibrationConfigurationContent(context, content);
        if (((ICommandVisualFactoryContext) context).Selection.HasExactly<IViewModel>(1))
        {
          // Fire-and-forget: the edit site is captured now, and the command content is rebuilt
          // only if the device-details refresh reports true.
          AsyncHelpers.IgnoreAwait(HardwareCommandContentService.RefreshDataAndRefreshCommandsIfNeededAsync(content, context.GetEditSite()));
          this.AddTroubleshootingConfigurationContent(context, content);
          this.AddIdentityConfigurationContent(context, content);
          this.AddDeviceDetailsConfigurationContent(context, content);
          // A second block under the identity group that holds only the model row, shown either as
          // read-only text or as a model-swap combo box.
          using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
          {
            HardwareMatchStates matchState = HardwareMatchmaker.GetMatchState(content);
            HardwareDetection detectionOrDefaultForKind = DiscoveryUtilities.GetHardwareDetectionOrDefaultForKind(content);
            // Because && binds tighter than ||, read-only text is chosen when the item is matched
            // and not manually detected, or when it or a relative is unknown content, or when
            // fewer than two swap choices exist. Example: an unmatched item with three catalog
            // choices gets the combo; the same item with one choice gets text, since a swap would
            // offer nothing.
            if (matchState.IsMatchedAny() && detectionOrDefaultForKind != HardwareDetection.Manual || UnknownSystemModelContent.IsSelfAncestorOrDescendantUnknown(content) || IdentityCommands.GetModelSwapCatalogItemChoices((IProcess) content).HasFewerThan<ChoiceCommandParameterChoice>(2))
              context.Add(IdentityCommands.ModelName, StaticTextFactory.ForConfigurationPane);
            else
              context.Add(IdentityCommands.ModelSwap, ChoiceComboBoxFactory.ForConfigurationPane);
          }
          // Driver details are added only for a single selection, after the identity and
          // device-detail groups.
          DriverDetailsCommands.Add(context, content);
        }
        // Advanced commands and the optional fake banner buttons are added for any selection size.
        this.AddAdvancedConfigurationContent(context, content);
        if (SystemDiagramFeatureToggles.IsShowFakeBannerButtonsEnabled)
          this.AddFakeBannerConfigurationContent(context);
      }
      // Added after the configuration pane scope has closed, so the pinout entry goes to the
      // documentation group; the help id is built from the content alone.
      ContextHelpPinoutWindow.AddCommandContentToDocumentationGroup(context, (object) ContextHelpHelper.GetContextHelpIdInfo((string) null, (string) null, content));
    }

    private static void AddSystemDesignerMatchingCommands(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      // Status text without a label and the status icon share one subgroup laid out by the status
      // layout factory.
      ICommandEx matchStatusSubgroup = HardwareMatchingCommands.MatchStatusSubgroup;
      using (context.AddGroup(matchStatusSubgroup, (ICommandVisualLayoutFactory) HardwareMatchingCommands.StatusLayoutFactory))
      {
        context.Add(HardwareMatchingCommands.MatchStatusText, (ICommandVisualFactory) new StaticTextFactory()
        {
          CreateLabel = new bool?(false)
        });
        context.Add(HardwareMatchingCommands.MatchStatusIcon, ImageFactory.ForConfigurationPane);
      }
      // The update label is looked up on the root ancestor, so every item in a chassis asks the
      // same service; a missing service or an empty label means no update button and no separator.
      string labelForUpdateCommand = HardwareCommandContentService.GetLabelForUpdateCommand(content.GetRootAncestorOrSelf());
      if (string.IsNullOrEmpty(labelForUpdateCommand))
        return;
      // SetLabelTitle yields a command instance carrying the root's label, and that instance is
      // what gets added with the shared button factory.
      ShellCommandInstance instance = HardwareMatchingCommands.UpdateChassisModules.SetLabelTitle(labelForUpdateCommand);
      context.Add((ICommandEx) instance, (ICommandVisualFactory) HardwareCommandContentService._updateModulesInChassisButtonFactory);
      // The separator is keyed to UpdateChassisModules, the base command, not to the titled
      // instance.
      SystemDiagramCommandHelpers.AddChildSeparatorAfterCommand(context, HardwareMatchingCommands.UpdateChassisModules);
    }

    /// <summary>
    /// Takes the first display-info service the root provides; the null-conditional gives null when
    /// there is none.
    /// </summary>
    private static string GetLabelForUpdateCommand(ISystemModelContent rootContent) => rootContent.QueryService<IHardwareMatchingCommandDisplayInfoService>().FirstOrDefault<IHardwareMatchingCommandDisplayInfoService>()?.LabelForUpdateModulesCommand;

    private static void AddLiveSystemDiscoveryCommands(ICommandPresentationContext context)
    {
      // One label-less text factory is created here for the detection text row.
      StaticTextFactory textFactory = new StaticTextFactory()
      {
        CreateLabel = new bool?(false)
      };
      ICommandVisualFactory imageFactory = ImageFactory.ForConfigurationPane;
      using (context.AddGroup(HardwareCommandContentService._discoveryTypeSubgroupCommand, (ICommandVisualLayoutFactory) HardwareMatchingCommands.StatusLayoutFactory))
      {
        context.Add(HardwareMatchingCommands.HardwareDetectionDisplay, (ICommandVisualFactory) textFactory);
        // The icon row is added as an instance of HardwareDetectionIcon whose parameter is set to
        // true.
        context.Add((ICommandEx) HardwareMatchingCommands.HardwareDetectionIcon.SetParameter((object) true), imageFactory);
      }
    }

    /// <summary>
    /// Builds the collapsed visual style group: the facade toggle always comes first, then either
    /// parts-view sizing or icon-view options depending on what the selection holds.
    /// </summary>
    private void AddVisualStyleConfigurationContent(ICommandPresentationContext context)
    {
      using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
      {
        context.Add(VisualStyleCommands.ToggleViewFacade, ChoiceRadioGroupFactory.ForConfigurationPaneHorizontal);
        // Sizing choices appear only when the collapsed parts view toggle is on and every selected
        // item is a parts view model. With the toggle off, a parts-only selection falls to the
        // else branch and gets nothing more.
        if (SystemDiagramFeatureToggles.IsCollapsedPartsViewEnabled && ((IEnumerable<IViewModel>) ((ICommandVisualFactoryContext) context).Selection).All<IViewModel>((Func<IViewModel, bool>) (x => x is SystemHardwarePartsViewModel)))
        {
          context.Add((ICommandEx) VisualStyleCommands.PartsViewVerticalSize.SetParameter((object) new ChoiceCommandParameter()), (ICommandVisualFactory) new ChoiceToggleButtonFactory()
          {
            MultipleChoice = false,
            CreateLabel = new bool?(true)
          });
        }
        else
        {
          // A mixed selection, or one that is not all icon view models, stops here with only the
          // facade toggle; returning still disposes the group.
          if (!((IEnumerable<IViewModel>) ((ICommandVisualFactoryContext) context).Selection).All<IViewModel>((Func<IViewModel, bool>) (x => x is SystemHardwareIconViewModel)))
            return;
          context.Add(HardwareCommandContentService.IconViewShowLabelCommand, CheckBoxFactory.ForConfigurationPane);
          context.Add(HardwareCommandContentService.IconViewShowSubLabelCommand, CheckBoxFactory.ForConfigurationPane);
          // Separator right after the sub-label check box, which splits the two visibility check
          // boxes from the custom image rows.
          context.Add((ICommandEx) new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(HardwareCommandContentService.IconViewShowSubLabelCommand)));
          context.Add(HardwareCommandContentService.CustomIconLabelCommand, (ICommandVisualFactory) new StaticTextFactory()
          {
            CreateLabel = new bool?(false)
          });
          // The image path can only be picked through a file browse dialog filtered to image
          // files; the text box is not editable.
          PathSelectorFactory visualFactory = new PathSelectorFactory()
          {
            CreateLabel = new bool?(false),
            AllowTextBoxEditing = false,
            BrowseOption = BrowseOption.File,
            Filters = VisualStyleCommands.ImageFileDialogFilter
          };
          context.Add(VisualStyleCommands.CustomImage, (ICommandVisualFactory) visualFactory);
          context.Add(HardwareCommandContentService.FixedImagePaddingCommand, CheckBoxFactory.ForConfigurationPane);
        }
      }
    }

    private void AddCalibrationConfigurationContent(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      // Capabilities and calibration values are read from the matching discovery content when
      // there is one, otherwise from the item itself.
      ISystemModelContent forSelfOrFirstDescendant = content.GetMatchingDiscoveryContentOrSelf();
      bool supportsSelfCalibration = DiscoveryUtilities.DeviceSupportsSelfCalibration(forSelfOrFirstDescendant);
      bool supportsExternalCalibration = DiscoveryUtilities.DeviceSupportsExternalCalibration(forSelfOrFirstDescendant);
      // When the device supports neither kind of calibration, no group is created at all and no
      // refresh is started.
      if (!(supportsSelfCalibration | supportsExternalCalibration))
        return;
      // This single flag gates both the background calibration refresh and the separator after the
      // self-calibrate button, so they always appear together.
      bool hasExpectedRefresh = ((ICommandVisualFactoryContext) context).Selection.HasExactly<IViewModel>(1);
      if (hasExpectedRefresh)
        AsyncHelpers.IgnoreAwait(HardwareCommandContentService.RefreshCalibrationDataAsync(content, context.GetEditSite()));
      using (context.AddGroup(ConfigurationPaneCommands.CalibrationGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
      {
        if (supportsSelfCalibration)
        {
          using (context.AddGroup(CalibrationCommands.SelfCalibrationHeader))
          {
            context.Add(CalibrationCommands.SelfCalibrationDate, StaticTextFactory.ForConfigurationPane);
            // Adds one read-only row per self-calibration reading; the button is added after these
            // rows.
            HardwareCommandContentService.AddSelfCalibrationDetails(forSelfOrFirstDescendant, context);
            // The button is left-aligned here so it lines up with the static text rows above it; a
            // factory of its own keeps the shared configuration pane factory as it is.
            FixedSizeButtonFactory defaultInstance = new FixedSizeButtonFactory { CreateLabel = true };
            defaultInstance.HorizontalAlign = HorizontalAlignment.Left;
            context.Add(CalibrationCommands.SelfCalibrateHardware, (ICommandVisualFactory) defaultInstance);
            if (hasExpectedRefresh)
              context.Add((ICommandEx) new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CalibrationCommands.SelfCalibrateHardware)));
          }
        }
        // Returning inside the outer using still closes the calibration group, so a
        // self-calibration-only device gets just the self-calibration subgroup.
        if (!supportsExternalCalibration)
          return;
        using (context.AddGroup(CalibrationCommands.ExternalCalibrationHeader))
        {
          context.Add(CalibrationCommands.ExternalCalibrationDate, StaticTextFactory.ForConfigurationPane);
          context.Add(CalibrationCommands.ExternalCalibrationDueDate, StaticTextFactory.ForConfigurationPane);
          // The temperature row appears only when the stored external calibration temperature
          // passes the not-NaN check.
          if (forSelfOrFirstDescendant.CheckValue<double>(DiscoverySymbols.ExternalCalibrationTemperature, (Func<double, bool>) (s => !PlatformSupport.IsNaN(s))))
            context.Add(CalibrationCommands.ExternalCalibrationTemperature, StaticTextFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// Adds one read-only row per self-calibration entry that has a reading. Nothing is added if
    /// the data value cannot be read.
    /// </summary>
    private static void AddSelfCalibrationDetails(
      ISystemModelContent content,
      ICommandPresentationContext context)
    {
      IReadOnlyList<CalibrationData> propertyValue;
      if (!content.TryGetValue<IReadOnlyList<CalibrationData>>(DiscoverySymbols.SelfCalibrationData, out propertyValue))
        return;
      // Each entry is paired with its index in the full list, so skipped entries still use up an
      // index. Example: entries [NaN reading, 25.1] give one row whose help id ends in
      // SelfCalibrationTemperature1.
      foreach ((CalibrationData calibrationData, int position) in propertyValue.Select<CalibrationData, (CalibrationData, int)>((Func<CalibrationData, int, (CalibrationData, int)>) ((data, index) => (data, index))))
      {
        if (!double.IsNaN(calibrationData.Reading))
        {
          // An entry with an empty name falls back to the localized self-calibration temperature
          // label.
          string label = string.IsNullOrEmpty(calibrationData.Name) ? LocalizedStrings.SystemDiagramCommands_SelfCalibrationTemperature : calibrationData.Name;
          // Each row is its own instance of SelfCalibrationTemperature with a unique help id, and
          // the calibration entry goes in as the command parameter for the row to show.
          ShellCommandInstance instance = new ShellCommandInstance(CalibrationCommands.SelfCalibrationTemperature)
          {
            LabelTitle = label,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CalibrationCommands", string.Format("SelfCalibrationTemperature{0}", (object) position)),
            CommandParameter = (object) calibrationData
          };
          context.Add((ICommandEx) instance, StaticTextFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// Runs in the background; the command content is rebuilt only when the calibration refresh
    /// reports true.
    /// </summary>
    private static async Task RefreshCalibrationDataAsync(
      ISystemModelContent content,
      DocumentEditSite editSite)
    {
      if (!await CalibrationCommands.RefreshCalibrationDataAsync(content))
        return;
      // The edit site may be null, in which case the refreshed data shows the next time the
      // content is built.
      editSite?.RefreshCommandContent();
    }

    private void AddTroubleshootingConfigurationContent(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      // The troubleshooting group is opened even when the device supports neither reset nor
      // self-test, which leaves it with no commands.
      using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
      {
        if (content.DeviceSupportsReset())
          context.Add(TroubleshootingCommands.ResetHardware);
        if (content.DeviceSupportsSelfTest())
          context.Add(TroubleshootingCommands.SelfTestHardware);
      }
    }

    /// <summary>
    /// Only used when the fake banner feature toggle is on; it adds three banner commands to the
    /// same troubleshooting group id.
    /// </summary>
    private void AddFakeBannerConfigurationContent(ICommandPresentationContext context)
    {
      using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
      {
        context.Add(FakeBannerCommands.AddInfoBanner);
        context.Add(FakeBannerCommands.AddWarningBanner);
        context.Add(FakeBannerCommands.AddErrorBanner);
      }
    }

    private void AddIdentityConfigurationContent(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
      {
        // Product family is always shown; the other identity rows depend on the item or on its
        // discovery content.
        context.Add(IdentityCommands.ProductFamily, StaticTextFactory.ForConfigurationPane);
        // Items that are not discovered content always show the vendor row; discovered items show
        // it only when a vendor name value is set.
        if (!content.IsDiscoveredContent() || content.IsValueSet<string>(DiscoverySymbols.VendorName))
          context.Add(IdentityCommands.VendorName, StaticTextFactory.ForConfigurationPane);
        // Accessories get no serial number row.
        if (!content.Kind.IsKind(AccessoryKind.Name))
          context.Add(IdentityCommands.SerialNumber, StaticTextFactory.ForConfigurationPane);
        // Part number and hardware revision rows need rooted matching discovery content with a
        // non-empty value.
        if (this.DiscoveryContentSupportsSymbol(content, DiscoverySymbols.AssemblyPartNumber))
          context.Add(IdentityCommands.AssemblyPartNumber, StaticTextFactory.ForConfigurationPane);
        if (this.DiscoveryContentSupportsSymbol(content, DiscoverySymbols.HardwareRevision))
          context.Add(IdentityCommands.HardwareRevision, StaticTextFactory.ForConfigurationPane);
        this.AddContentsForCounterfeitHardware(context, content);
      }
    }

    private void AddContentsForCounterfeitHardware(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      // The counterfeit subgroup, with its icon and unlabeled text, is added only when the item or
      // its matching discovery content is flagged as not genuine.
      if (!this.ContentOrAssociatedDiscoveryContentIsNotGenuine(content))
        return;
      using (context.AddGroup(IdentityCommands.CounterfeitHardwareSubgroup, (ICommandVisualLayoutFactory) IdentityCommands.CounterfeitHardwareLayoutFactory))
      {
        context.Add(IdentityCommands.CounterfeitHardwareIcon, ImageFactory.ForConfigurationPane);
        context.Add(IdentityCommands.CounterfeitHardwareText, (ICommandVisualFactory) new StaticTextFactory()
        {
          CreateLabel = new bool?(false)
        });
      }
    }

    private bool ContentOrAssociatedDiscoveryContentIsNotGenuine(ISystemModelContent content)
    {
      // The item's own flag is checked first; if it is false, the matching discovery content
      // decides, and a missing match gives false.
      if (content.GetValueOrProvidedSymbolDefault<bool>(DiscoverySymbols.HardwareNotGenuine))
        return true;
      ISystemModelContent discoveryContent = content.FindMatchingDiscoveryContent();
      return discoveryContent != null && discoveryContent.GetValueOrProvidedSymbolDefault<bool>(DiscoverySymbols.HardwareNotGenuine);
    }

    private void AddDeviceDetailsConfigurationContent(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      // The device-details group is opened even when the firmware row is skipped, so it can be
      // left empty.
      using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
      {
        if (!this.DiscoveryContentSupportsSymbol(content, DiscoverySymbols.FirmwareVersion))
          return;
        context.Add(DeviceDetailsCommands.FirmwareVersion, StaticTextFactory.ForConfigurationPane);
      }
    }

    /// <summary>
    /// True only when the matching discovery content is rooted and holds a non-empty value for the
    /// given string symbol; the item's own value is never consulted.
    /// </summary>
    private bool DiscoveryContentSupportsSymbol(
      ISystemModelContent content,
      DynamicPropertySymbol<string> dynamicPropertySymbol)
    {
      ISystemModelContent rootedDiscoveryContent = content.FindMatchingDiscoveryContent();
      return rootedDiscoveryContent.IsRooted() && rootedDiscoveryContent.CheckValue<string>(dynamicPropertySymbol, (Func<string, bool>) (x => !string.IsNullOrEmpty(x)));
    }

    private void AddAdvancedConfigurationContent(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      using (context.AddGroup(AdvancedCommands.Group))
      {
        // Find-in-live-system is always offered in the advanced group.
        context.Add(AdvancedCommands.FindInLiveSystem);
        // The refresh decision is made on the matching discovery content, not on the item itself.
        if (HardwareCommandContentService.ShouldShowRefreshButton(content.FindMatchingDiscoveryContent()))
          context.Add(AdvancedCommands.RefreshContent);
        // The restart command appears only when the item or any descendant is a network
        // controller; returning still closes the group.
        if (!content.SelfAndDescendantContent.OfKind<NetworkControllerKind>().Any<ISystemModelContent>())
          return;
        context.Add(AdvancedCommands.RestartNetworkHardware);
      }
    }

    /// <summary>
    /// True when the content is rooted and either it or a descendant uses assisted detection, or
    /// any accessory slot under it can adopt a catalog item whose kind uses assisted detection.
    /// Example: a chassis with no assisted modules, but a slot that accepts an assisted module,
    /// still shows the refresh button.
    /// </summary>
    private static bool ShouldShowRefreshButton(ISystemModelContent content)
    {
      if (!content.IsRooted())
        return false;
      if (content.SelfAndDescendantContent.Any<ISystemModelContent>(new Func<ISystemModelContent, bool>(HardwareCommandContentService.IsAssistedDetection)))
        return true;
      IEnumerable<IProcess> ofKind = ((IProcess) content).Subprocesses.OfKind<AccessorySlotKind>();
      // The catalog is read once and captured by the lambda used in the slot loop.
      ICatalog catalog = content.Curator.Catalog;
      foreach (IProcess process in ofKind)
      {
        if (process.ProcessFactory.AdoptableCatalogItems(process).Any<XName>((Func<XName, bool>) (a => HardwareCommandContentService.IsAssistedDetection(catalog, a))))
          return true;
      }
      return false;
    }

    /// <summary>
    /// Compares the content's detection, or its kind's default, against Assisted.
    /// </summary>
    private static bool IsAssistedDetection(ISystemModelContent content) => content.GetHardwareDetectionOrDefaultForKind() == HardwareDetection.Assisted;

    /// <summary>
    /// Same test applied to a catalog item name, looked up through the given catalog.
    /// </summary>
    private static bool IsAssistedDetection(ICatalog catalog, XName catalogName) => DiscoveryUtilities.GetHardwareDetectionOrDefaultForKind(catalogName, catalog) == HardwareDetection.Assisted;

    /// <summary>
    /// Writes the caption into the text parameter and always reports the command as executable.
    /// </summary>
    private static bool CanExecuteCustomIconLabelCommand(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      TextCommandParameter.SetText(parameter, LocalizedStrings.SystemHardwareConstants_CustomIconLableCommand);
      return true;
    }

    private static void OnToggleLabelVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // The check box state is read once and applied to every icon view model in the selection;
      // other view model types are left unchanged.
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter);
      foreach (SystemHardwareIconViewModel iconViewModel in selection.OfType<SystemHardwareIconViewModel>())
        iconViewModel.ShowLabel = isChecked;
    }

    /// <summary>
    /// Reports false when the selection has no icon view models; otherwise it sets the parameter's
    /// checked state from their ShowLabel values and reports true.
    /// </summary>
    private static bool CanToggleLabelVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool canToggle = false;
      // Materialized to an array so the selection is filtered only once for both the emptiness
      // test and SetChecked.
      SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray<SystemHardwareIconViewModel>();
      if (iconViewModels.Any<SystemHardwareIconViewModel>())
      {
        CheckableCommandParameter.SetChecked<SystemHardwareIconViewModel>(parameter, iconViewModels, (Func<SystemHardwareIconViewModel, bool>) (x => x.ShowLabel));
        canToggle = true;
      }
      return canToggle;
    }

    private static void OnToggleSubLabelVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // Applies the checked state to the ShowSubLabel flag of each selected icon view model.
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter);
      foreach (SystemHardwareIconViewModel iconViewModel in selection.OfType<SystemHardwareIconViewModel>())
        iconViewModel.ShowSubLabel = isChecked;
    }

    /// <summary>
    /// Same rule as CanToggleLabelVisibility, with the checked state taken from ShowSubLabel.
    /// </summary>
    private static bool CanToggleSubLabelVisibility(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool canToggle = false;
      SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray<SystemHardwareIconViewModel>();
      if (iconViewModels.Any<SystemHardwareIconViewModel>())
      {
        CheckableCommandParameter.SetChecked<SystemHardwareIconViewModel>(parameter, iconViewModels, (Func<SystemHardwareIconViewModel, bool>) (x => x.ShowSubLabel));
        canToggle = true;
      }
      return canToggle;
    }

    private static void OnToggleFixedImagePadding(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // Applies the checked state to the FixedImagePadding flag of each selected icon view model.
      bool isChecked = CheckableCommandParameter.IsCheckedOrDefault(parameter);
      foreach (SystemHardwareIconViewModel iconViewModel in selection.OfType<SystemHardwareIconViewModel>())
        iconViewModel.FixedImagePadding = isChecked;
    }

    /// <summary>
    /// Same rule as CanToggleLabelVisibility, with the checked state taken from FixedImagePadding.
    /// </summary>
    private static bool CanToggleFixedImagePadding(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      bool canToggle = false;
      SystemHardwareIconViewModel[] iconViewModels = selection.OfType<SystemHardwareIconViewModel>().ToArray<SystemHardwareIconViewModel>();
      if (iconViewModels.Any<SystemHardwareIconViewModel>())
      {
        CheckableCommandParameter.SetChecked<SystemHardwareIconViewModel>(parameter, iconViewModels, (Func<SystemHardwareIconViewModel, bool>) (x => x.FixedImagePadding));
        canToggle = true;
      }
      return canToggle;
    }

    /// <summary>
    /// Adds the port management commands to the popup's root command. It is skipped when the
    /// document manager uses stacked tree nodes, when the content is not a process, or when the
    /// content provides no port management service.
    /// </summary>
    private void AddCommandContentToManagePortsPopup(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      ISystemDocumentContentManager systemDocumentContentManager = content.FindSystemDocumentContentManager();
      if (systemDocumentContentManager != null && systemDocumentContentManager.UseStackedTreeNodes)
        return;
      PortManagementService portManagementService = content is IProcess process ? process.QueryService<PortManagementService>().FirstOrDefault<PortManagementService>() : (PortManagementService) null;
      if (portManagementService == null)
        return;
      // The root builder sends the content added inside the using block to the popup's root
      // command, and disposing it restores the previous root.
      RootCommandContentBuilder root = new RootCommandContentBuilder()
      {
        Command = PopupCommandContentControl.RootCommand
      };
      using (IDisposable rootContentBuilder = context.AddRootContentBuilder((IRootCommandContentBuilder) root))
        portManagementService.AddCommandContent(context, content as IProcess);
    }

    /// <summary>
    /// Runs in the background; the command content is rebuilt only when the device-details refresh
    /// reports true, and a null edit site skips the rebuild.
    /// </summary>
    private static async Task RefreshDataAndRefreshCommandsIfNeededAsync(
      ISystemModelContent content,
      DocumentEditSite editSite)
    {
      if (!await DeviceDetailsCommands.RefreshDeviceDetailsDataAsync(content))
        return;
      editSite?.RefreshCommandContent();
    }
  }
}

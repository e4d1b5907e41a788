/*
 * Presents a distribution file as an editable document: it supplies the binding keywords the file
 * may use, one edit control bound to the distribution definition, and the command content for the
 * configuration pane, the toolbar and the anchor panel. Most commands are wrapped in instances
 * whose parameter is the primary editor's view model, and they are skipped while no editor exists.
 * Which commands appear depends on the active edit control and on several feature toggles. The
 * document also tracks one informational alert at a time through a stored alert id, which is used
 * for dependency-update summaries.
 */
namespace NationalInstruments.ComponentEditor.Design
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;
  using System.Linq;
  using System.Windows;
  using System.Windows.Media;
  using ComponentEditor.Resources;
  using ComponentEditor.SourceModel;
  using ContextualHelp.View;
  using NationalInstruments.Core;
  using NationalInstruments.Design;
  using NationalInstruments.FeatureToggles;
  using NationalInstruments.PackageManagement;
  using NationalInstruments.PackageManagement.Design;
  using NationalInstruments.PackageManagement.SourceModel;
  using NationalInstruments.Restricted.ComponentEditor.Design;
  using NationalInstruments.Restricted.Shell;
  using NationalInstruments.Shell;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;
  using static NationalInstruments.Core.LocalizationHelpers;

  /// <summary>
  /// Document for opening and saving a distribution
  /// </summary>
  [Export(typeof(SourceFileDocument))]
  [PartCreationPolicy(CreationPolicy.NonShared)]
  public class DistributionDocument : SourceFileDocument
  , IProvideOverlayHelp
  {
    /// <summary>
    /// The distribution template registered as the designated document for the <see cref="DistributionDocumentType"/> file type.
    /// </summary>
    public const string DistributionDocumentIdentifier = "DistributionDocument";
    /// <summary>
    /// Id of the alert currently shown through ShowAlert, or Guid.Empty when there is none;
    /// ShowAlert and RemoveExistingAlert keep it in step so that these methods leave at most one
    /// such alert visible.
    /// </summary>
    private Guid _currentAlertId = Guid.Empty;

    /// <inheritdoc/>
    public override IEnumerable<BindingKeyword> BindingKeywords
    {
      // The iterator is lazy and re-reads the output type on each enumeration, yielding the base
      // keywords first, then this document's keyword, then the current output type's keywords.
      get
      {
        // We want to allow any attributes in the distribution element not in the schema. For source files, all schemas
        // are allowed, however we explicitly declare ours as valid.
        foreach (var keyword in base.BindingKeywords)
        {
          yield return keyword;
        }

        yield return DistributionDocumentBindingKeyword;

        // For any other xsd attributes under the distribution output, we need to include the valid keywords for that output type.
        var outputTypeInfo = DistributionDefinition.DistributionOutput.OutputTypeInfo;
        // When the output has no type info (the case AddBuildSelectorCommand handles as an
        // unsupported output type) or the type declares no keywords, only the base and
        // distribution keywords are yielded.
        if (outputTypeInfo?.BindingKeywords != null)
        {
          foreach (var keyword in outputTypeInfo.BindingKeywords)
          {
            yield return keyword;
          }
        }
      }
    }

    /// <inheritdoc/>
    public override bool CanDuplicateTab()
    {
      // Distribution documents never allow their tab to be duplicated.
      return false;
    }

    /// <inheritdoc/>
    protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
    {
      // The only default edit control; its view model becomes the first editor's view model, which
      // the DistributionEditorViewModel property and every command wrapper in this class rely on.
      yield return new DocumentEditControlViewModelInfo<DistributionEditorViewModel, DistributionDocumentEditControl>(
          "NI.ComponentEditor..DistributionDocumentEditor",
          this,
          element: DistributionDefinition,
          displayName: LocalizedStrings.DistributionDocument_DistributionDiagram)
      {
        DefaultConfigurationPane = DocumentConfigurationPaneWindowType.WindowId,
        ClipboardDataFormat = DistributionDocumentEditControl.ClipboardDataFormat,
      };
    }

    /// <summary>
    /// Gets the Distribution definition in the document
    /// </summary>
    public DistributionDefinition DistributionDefinition
    {
      get
      {
        // Direct cast, so a definition of any other type throws InvalidCastException instead of
        // returning null.
        return (DistributionDefinition)Definition;
      }
    }

    /// <summary>
    /// Gets the primary edit control's viewmodel
    /// </summary>
    internal DistributionEditorViewModel DistributionEditorViewModel
    {
      get
      {
        // Uses only the first editor; yields null when there are no editors, and the direct cast
        // throws if that editor's view model is of another type.
        return (DistributionEditorViewModel)Editors.FirstOrDefault()?.ViewModel;
      }
    }

    /// <summary>
    /// Gets the distribution's view model in the editor shown in an edit site (or the primary editor's).
    /// </summary>
    /// <param name="site">The edit site.</param>
    /// <returns>The view model, or null while no editor exists.</returns>
    public DistributionViewModel GetDistributionViewModel(DocumentEditSite site)
    {
      // Prefers the editor shown in the given site and falls back to the first editor; the result
      // is null when there are no editors or the view model is not a DistributionEditorViewModel.
      var editor = Editors.FirstOrDefault(e => e.EditSite == site) ?? Editors.FirstOrDefault();
      return (editor?.ViewModel as DistributionEditorViewModel)?.DistributionViewModel;
    }

    /// <summary>
    /// Gets the package definition corresponding to the provided containing envoy manager
    /// </summary>
    /// <param name="envoyManagerFile">The envoy manager file document.</param>
    /// <returns>The corresponding package definition element</returns>
    public static DistributionDefinition GetPackageDefinitionFromEnvoyManager(EnvoyManagerFile envoyManagerFile)
    {
      // Returns the reference definition of the first envoy whose definition is a
      // DistributionDefinition, or null when none of the envoy manager's envoys holds one.
      return envoyManagerFile.Envoys.Select(e => e.ReferenceDefinition).OfType<DistributionDefinition>().FirstOrDefault();
    }

    /// <inheritdoc/>
    protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
    {
      // Header layout: a one-by-one outer grid holds the configuration-pane header grid with the
      // icon command, a static label taken from the rename command's title, and the name text box.
      using (context.AddConfigurationPaneHeaderContent())
      {
        using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, new GridLayoutFactory { NumberOfRows = 1, NumberOfColumns = 1 }))
        {
          using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
          {
            // The icon command receives the primary editor's view model as its parameter, so it
            // acts on the same view model as the other pane commands.
            var viewModelSharingCommandInstance = new ShellCommandInstance(DistributionCommands.DistributionIconCommand,
                DistributionEditorViewModel);
            viewModelSharingCommandInstance.SetParameter(DistributionEditorViewModel);
            context.AddHeaderIconCommand(viewModelSharingCommandInstance);

            context.Add(ElementViewModel.TopLabelPlaceholderCommand, new StaticTextFactory()
            {
              Text = DocumentCommands.EditDocumentNameCommand.LabelTitle,
              CreateLabel = false,
              TextVerticalAlignment = VerticalAlignment.Center,
            });

            context.Add(DocumentCommands.EditDocumentNameCommand, new TextBoxFactory { CreateLabel = false });
          }
        }
      }

      // Configuration Pane - Details and Build
      using (context.AddConfigurationPaneContent())
      {
        AddDistributionDetailsCommands(context);
        AddDistributionBuildCommands(context);
      }

      // The toolbar and anchor panel are added only while the distribution edit control is active;
      // other controls get just the header and configuration pane content.
      if (ActiveEditControl is DistributionDocumentEditControl)
      {
        AddDocumentToolbarContent(context);

        // The anchor panel's scroll easing choices appear only when this toggle is on.
        if (ComponentEditorFeatureToggles.IsDistributionDocumentAnchorPanelEnabled)
        {
          // Window Menu Panel - Table of Contents
          using (context.AddAnchorLinkPanelContent())
          {
            context.Add(AnimatedScrollBehavior.EasingModeCommand, new ChoiceComboBoxFactory { CreateLabel = false });
            context.Add(AnimatedScrollBehavior.EasingPowerCommand, new ChoiceComboBoxFactory());
          }
        }
      }
    }

    /// <summary>
    /// Both branches add company and product in the add-on details group; only with the UX toggle
    /// off are a separator, the version commands, another separator and the description box added
    /// after them.
    /// </summary>
    private void AddDistributionDetailsCommands(ICommandPresentationContext context)
    {
      // With this toggle on, company and product appear (every distribution has Source content now), and
      // version and description are not added here.
      if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
      {
        using (context.AddGroup(DistributionCommands.DistributionAddonDetailsGroupCommand))
        {
          AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionCompanyCommand,
              TextBoxFactory.ForConfigurationPane);
          AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionProductCommand,
              TextBoxFactory.ForConfigurationPane);
        }
      }
      else
      {
        using (context.AddGroup(DistributionCommands.DistributionAddonDetailsGroupCommand))
        {
          AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionCompanyCommand,
            TextBoxFactory.ForConfigurationPane);
          AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionProductCommand,
            TextBoxFactory.ForConfigurationPane);

          context.Add(CommandHelpers.SeparatorItem);

          // The version commands need the distribution view model itself, so they and their
          // trailing separator are left out while no editor exists.
          if (DistributionEditorViewModel != null)
          {
            ComponentCommands.AddVersionCommands(context, DistributionEditorViewModel.DistributionViewModel);

            context.Add(CommandHelpers.SeparatorItem);
          }

          AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionDescriptionCommand,
            ComponentCommands.ThreeLineTextBoxFactory);
        }
      }
    }

    private void AddDocumentToolbarContent(ICommandPresentationContext context)
    {
      // Toolbar
      using (context.AddDocumentToolBarContent())
      {
        // ToolBar - Left Content
        using (context.AddGroup(ShellToolBar.LeftGroupCommand))
        {
          // Add New SplitButton Command
          IEnumerable<ICommandEx> arguments = DistributionCommands.AddNewItemButtonCommands(MenuPathCommands.RootMenu, DistributionEditorViewModel.DistributionViewModel, Host);
          // The group command is a static shared between all documents; SetParameter binds it to
          // this document's editor view model for this presentation.
          var addNewButtonCommand = _addNewDistributionItemGroupCommand.SetParameter(DistributionEditorViewModel);
          using (context.AddGroup(addNewButtonCommand, DropDownButtonLayoutFactory.ForToolBar))
          {
            foreach (var command in arguments)
            {
              context.Add(command);
            }
          }

          // Build Distribution
          var buildDistributionCommandInstance = DistributionCommands.DistributionBuildDistributionCommand.SetParameter(DistributionEditorViewModel);
          context.Add(buildDistributionCommandInstance);
        }
      }
    }

    /// <summary>
    /// Build group order in the pane: build target selector, output type selector, output path,
    /// build button, locate-build-directory button.
    /// </summary>
    private void AddDistributionBuildCommands(ICommandPresentationContext context)
    {
      using (context.AddGroup(DistributionCommands.DistributionBuildGroupCommand))
      {
        AddBuildTargetSelectorCommand(context);
        AddBuildSelectorCommand(context);

        AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionOutputPathCommand, new PathSelectorFactory() { ShowClearSelectionButton = false });
        AddNewEditorViewModelCommandContent(context, DistributionCommands.DistributionBuildDistributionCommand,
            ButtonFactory.ForConfigurationPane);
        AddNewEditorViewModelCommandContent(context, DistributionCommands.LocateBuildDirectoryCommand,
            ButtonFactory.ForConfigurationPane);
      }
    }

    /// <inheritdoc/>
    public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
    {
      // A single overlay help entry anchored to the configuration pane, keyed by a non-localized
      // identifier.
      return new DocumentOverlayHelpContent(
        OverlayHelpProviderVisualId.ConfigurationPane,
        LocalizationHelpers.NotLocalized("NI.OverlayHelp:DistributionDocument"),
        LocalizedStrings.DistributionDocument_DisplayName).ToEnumerable();
    }

    /// <summary>
    /// The previous alert is always removed first, so a null updateInfo simply clears it. The
    /// details command is offered when dependencies changed or messages exist, and Undo only when
    /// dependencies changed; for example, messages with no changes give details only. An alert with
    /// the summary text is shown even when neither applies, and then it has no commands.
    /// </summary>
    internal void RefreshDependenciesUpdatedAlert(PackageDependenciesUpdateTag updateInfo)
    {
      RemoveExistingAlert();
      if (updateInfo != null)
      {
        var messageText = updateInfo.ConstructUpdateSummaryMessage();
        var alertCommands = new List<ICommandEx>();
        bool hasDependenciesChanged = updateInfo.HasChanges();
        bool hasMessages = updateInfo.Messages.Any();

        if (hasDependenciesChanged || hasMessages)
        {
          var dependenciesCommand = new ShellCommandInstance(PackageDependenciesCommands.ShowCaptureDependenciesDetails, updateInfo);
          alertCommands.Add(dependenciesCommand);
        }

        if (hasDependenciesChanged)
        {
          alertCommands.Add(new ShellCommandInstance(DocumentCommands.Undo));
        }
        ShowAlert(messageText, DependenciesUpdatedAlertId, alertCommands.ToArray());
      }
    }

    internal void ShowAlert(string alertText, Guid alertId, params ICommandEx[] alertCommands)
    {
      RemoveExistingAlert();
      // AddAlert returns the id that RemoveExistingAlert later uses; the alert is informational
      // and the user can close it.
      _currentAlertId = AddAlert(_alertIcon.Value, alertText, null, 0, alertId, string.Empty, AlertCategory.Informational, AlertCloseBehavior.UserCanClose, true, alertCommands);
    }

    internal void RemoveExistingAlert()
    {
      // Resetting the id afterwards makes a repeated call a no-op rather than a second removal of
      // the same alert.
      if (_currentAlertId != Guid.Empty)
      {
        RemoveAlert(_currentAlertId);
      }
      _currentAlertId = Guid.Empty;
    }

    /// <summary>
    /// Fixed id under which dependency-update alerts are added, shared by every instance of this
    /// document.
    /// </summary>
    internal static readonly Guid DependenciesUpdatedAlertId = new Guid("{6EC4A745-E50B-4F1A-8650-513639A10EC0}");

    /// <summary>
    /// The icon is loaded on first use and shared across instances; its resource is resolved
    /// relative to PackageDependenciesDocument.
    /// </summary>
    private static readonly Lazy<PlatformImage> _alertIcon = new Lazy<PlatformImage>(
      () => NineGridParsing.LoadToImage(
        ResourceHelpers.MakeResourceUri(typeof(PackageDependenciesDocument), "Resources/PackageDependenciesDocument_Alert_Info_16x16.xml"),
        default(SMSize?),
        PlatformBrushes.NITrueWhiteBrush));

    /// <summary>
    /// The binding keyword used to register the binding of Distribution GComponents to the distribution template.
    /// </summary>
    public static readonly BindingKeyword DistributionDocumentBindingKeyword = new BindingKeyword("DistributionDocument", "http://www.vendor.example/GComponent.xsd");

    /// <summary>
    /// PaletteName property
    /// </summary>
    public static readonly string PaletteName = LocalizationHelpers.NotLocalized("Distribution");

    /// <summary>
    /// Static template for the toolbar's add-new drop-down button; each toolbar build binds it to
    /// the current view model through SetParameter.
    /// </summary>
    private static readonly ICommandEx _addNewDistributionItemGroupCommand = new DistributionShellRelayCommand()
    {
      UniqueId = DistributionCommands.DistributionCommandsUniqueIdPrefix + "AddNewItemGroup",
      LabelTitle = LocalizedStrings.DistributionDocument_AddNewDistributionItemToolTip,
      SmallImageSource = ShellCommands.LoadResource("ProjectExplorer/Images/AddPullDown_16x16.png") as ImageSource,
      UIType = "button",
      Weight = .3,
    };

    /// <summary>
    /// Created once on first access, which happens only when the new target selector toggle is on;
    /// its selectable targets come from a distribution-specific build target source.
    /// </summary>
    private static readonly Lazy<TargetSelectorFactory> _targetSelectorFactory = new Lazy<TargetSelectorFactory>(() =>
    {
      var selectorFactory = TargetSelectorFactory.CreateForConfigurationPane();
      selectorFactory.SelectableTargetSource = new DistributionSelectableBuildTargetSource();
      return selectorFactory;
    });

    /// <summary>
    /// While no editor exists the command is skipped; otherwise a fresh instance carrying the
    /// editor view model is added, so every control in the pane edits the same view model.
    /// </summary>
    private void AddNewEditorViewModelCommandContent(ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
    {
      if (DistributionEditorViewModel != null)
      {
        var viewModelSharingCommandInstance = new ShellCommandInstance(command);
        viewModelSharingCommandInstance.SetParameter(DistributionEditorViewModel);
        context.Add(viewModelSharingCommandInstance, factory);
      }
    }

    /// <summary>
    /// The choices and the editor view model travel together in a ChoiceCommandParameter set on the
    /// given instance; nothing is added while no editor exists.
    /// </summary>
    private void AddSelectorCommand(ICommandPresentationContext context, 
            IEnumerable<ChoiceCommandParameterChoice> choices, 
            ShellCommandInstance commandInstance,
            ICommandVisualFactory visualFactory)
    {
      if (DistributionEditorViewModel != null)
      {
        var typeCommand = new ChoiceCommandParameter
        {
          Choices = choices,
          Parameter = DistributionEditorViewModel,
        };
        commandInstance.SetParameter(typeCommand);
        context.Add(commandInstance, visualFactory);
      }
    }

    private void AddBuildSelectorCommand(ICommandPresentationContext context)
    {
      // Every output type the host reports is paired with true, marking it as supported.
      var distributionOutputs = DistributionOutputTypeHelpers.GetOutputTypeInfos(Host)
        .Select(i => new KeyValuePair<IDistributionOutputTypeInfo, bool>(i, true)).ToList(); //We create a pair so we can track which ones were not on the choices list from the host to create a special command for them so the user can see they are not supported.
      // A null OutputTypeInfo means the stored output type is not among the host's types, so an
      // entry built from the stored identifier and cached display name is added, flagged false, so
      // the current selection still shows in the list.
      if (DistributionDefinition.DistributionOutput.OutputTypeInfo == null)
      {
        var resolvedUnsupportedDistributionOutputInfo = UnsupportedDistributionOutputType.GetUnsupportedDistributionOutputTypeInfo(
          DistributionDefinition.DistributionOutput.OutputTypeIdentifier,
          DistributionDefinition.DistributionOutput.CachedDisplayName);
        //add output type info to the list of choices
        distributionOutputs.Add(new KeyValuePair<IDistributionOutputTypeInfo, bool>(resolvedUnsupportedDistributionOutputInfo, false));
      }

      // Choices are ordered by RelativeImportance ascending, with the unsupported entry sorted
      // among the rest.
      var choices = distributionOutputs.OrderBy(m => m.Key.RelativeImportance).Select(CreateCommandParameterChoice);
      this.AddSelectorCommand(context, choices, new ShellCommandInstance(DistributionCommands.DistributionBuildTypeCommand), ChoiceComboBoxFactory.ForConfigurationPane);
    }

    private static ChoiceCommandParameterChoice CreateCommandParameterChoice(KeyValuePair<IDistributionOutputTypeInfo, bool> commandCreationInfo)
    {
      // Supported types show their plain name; unsupported ones are named through the localized
      // format string. The flag is also passed as the choice's last argument.
      var commandName = commandCreationInfo.Value ?
        commandCreationInfo.Key.Name :
        string.Format(System.Globalization.CultureInfo.CurrentCulture, LocalizedStrings.UnsupportedDistributionOutputType_CommandNameFormat, commandCreationInfo.Key.Name);
      return new ChoiceCommandParameterChoice(commandCreationInfo.Key.OutputTypeIdentifier, PlatformImage.NullImage, commandName, commandCreationInfo.Value);
    }

    private static void AddBuildTargetSelectorCommand(ICommandPresentationContext context)
    {
      // Static, so it reads the edit site's active document instead of this instance; nothing is
      // added when there is no active document.
      var distributionDocument = (DistributionDocument)ShellCommands.GetEditSite(context).ActiveDocument;
      if (distributionDocument != null)
      {
        // Both branches add the same build-target command instance; the toggle only picks between
        // the shared target selector factory and a plain combo box.
        if (FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
        {
          context.Add(
            DistributionCommands.GetBuildTargetSelectorCommandInstance(context, distributionDocument),
            _targetSelectorFactory.Value);
        }
        else
        {
          context.Add(
            DistributionCommands.GetBuildTargetSelectorCommandInstance(context, distributionDocument),
            ChoiceComboBoxFactory.ForConfigurationPane);
        }
      }
    }
  }
}

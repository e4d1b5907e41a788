/*
 * Supplies the editing commands for distribution documents bound to the two keywords below, and
 * lays them out either in the older configuration-pane form or, when the distribution-document UX
 * feature toggle is on, in a grouped information area. CreateCommandContentForDocument picks the
 * layout and places the shared static command instances, and their can-execute and execute
 * handlers read and write package metadata through the helper class and the output view model.
 * Package-name edits may first show a confirmation, and each edit is wrapped in a transaction.
 * Adding license files runs in two transactions, one on the project and one on the distribution,
 * tied together so that undo and redo affect both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Windows;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.ComponentEditor.Design;
using TextBox = System.Windows.Controls.TextBox;

namespace NationalInstruments.ComponentEditor.Design
{
  /// <summary> Content provider for the NI Package standard distribution. </summary>
  [BindsToKeyword("DistributionOutputType:NiPackage")]
  [BindsToKeyword("DistributionOutputType:NiPackageInstaller")]
  [ExportPushCommandContent]
  [PartMetadata("ExportIdentifier", VelleviaPackageDistributionOutputTypeCommonContentProvider.ExportIdentifierGuid)]
  public sealed class VelleviaPackageDistributionOutputTypeCommonContentProvider : DistributionOutputTypeContentProvider
  {
    /// <summary>
    /// Declared ahead of every command because static initializers run in textual order; each
    /// command below reads this array, and declaring it later would leave their BindsToKeywords
    /// null.
    /// </summary>
    private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[]
    {
      new BindingKeyword("DistributionOutputType:NiPackage"),
      new BindingKeyword("DistributionOutputType:NiPackageInstaller")
    };

    /// <summary> This exported unique id identifies this content provider. </summary>
    public const string ExportIdentifierGuid = "{48597C18-5799-4DC0-BA67-7AC4DF9790A3}";

    /// <summary> The weight used to place the vellevia common commands in the distribution document </summary>
    public const double VelleviaDistributionCommonCommandsDefaultWeight = .5;

    /// <summary> The group unique id prefix used by vellevia related commands. </summary>
    public static readonly string VelleviaDistributionCommonCommandsUniqueIdPrefix =
      ComponentCommands.ComponentEditorUniqueIdPrefix +
      LocalizationHelpers.NotLocalized("VelleviaCommonCommands.");

    /// <summary> The group that contains the vellevia package information commands. </summary>
    public static readonly ICommandEx DistributionNIPackageGroupCommand = new ShellRelayCommand
    {
      LabelTitle = LocalizedStrings.DistributionDocument_NIPackageGroupCommandName,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMetadataGroupCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = 0.3f
    };

    /// <summary>  The display name command. </summary>
    public static readonly ICommandEx DistributionPackageDisplayNameCommand = new DistributionOutputTextCommand(
      VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_DisplayNameCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionPackageDisplayNameCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = VelleviaDistributionCommonCommandsDefaultWeight
    };

    /// <summary> The group containing the package name command. </summary>
    public static readonly ICommandEx PackageNameGroupCommand = new ShellRelayCommand
    {
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameGroupCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = VelleviaDistributionCommonCommandsDefaultWeight
    };

    /// <summary>
    /// Stacks two child slots vertically in one star-width column, with both rows sized to their
    /// content; it is used for the older package-name layout.
    /// </summary>
    private static readonly Lazy<GridLayoutFactory> _forPackageNameInstance =
      new Lazy<GridLayoutFactory>(() =>
        new GridLayoutFactory
        {
          RowDefinitions = new[]
          {
            new RowDefinition {Height = GridLength.Auto}, new RowDefinition {Height = GridLength.Auto}
          },
          ColumnDefinitions = new[]
          {
            new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)}
          },
          ChildrenDefinition = new[]
          {
            new GridLayoutFactoryChild(0, 0),
            new GridLayoutFactoryChild(1, 0)
          }
        });

    /// <summary>
    /// Two auto-height rows over three columns: two equal star columns separated by a fixed pixel
    /// column as wide as DistributionMargin. Child slots sit at row 0 column 0, at row 1 column 0
    /// with the extra arguments 1 and 3, and at row 0 column 2.
    /// </summary>
    private static readonly Lazy<GridLayoutFactory> _forPackageNameInGroupInstance =
      new Lazy<GridLayoutFactory>(() =>
        new GridLayoutFactory
        {
          RowDefinitions = new[]
          {
            new RowDefinition {Height = GridLength.Auto}, new RowDefinition {Height = GridLength.Auto}
          },
          ColumnDefinitions = new[]
          {
            new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
            new ColumnDefinition {Width = new GridLength((double)DistributionVisualFactories.DistributionMargin, GridUnitType.Pixel)},
            new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
          },
          ChildrenDefinition = new[]
          {
            new GridLayoutFactoryChild(0, 0),
            new GridLayoutFactoryChild(1, 0, 1, 3),
            new GridLayoutFactoryChild(0, 2)
          }
        });

    /// <summary>
    /// Custom factory that provides the Instance for the package name stacked grid layout factory.
    /// </summary>
    /// <remarks>
    /// Property is lazy loaded since the distribution document UxImprovements feature is not initialized when
    /// this class is statically constructed.
    /// </remarks>
    private static GridLayoutFactory GridLayoutFactoryForPackageName =>
      _forPackageNameInstance.Value;

    /// <summary>
    /// Read only when package-name content is built for the information group, so the lazy value is
    /// created on first use of that layout.
    /// </summary>
    private static GridLayoutFactory GridLayoutFactoryForPackageNameInGroup =>
      _forPackageNameInGroupInstance.Value;

    /// <summary> Sets the override vellevia package name command. </summary>
    public static readonly ICommandEx OverridePackageNameCommand = new DistributionOutputCheckboxCommand(
        VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_SetOverrideVelleviaPackageNameCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "OverrideVelleviaPackageNameCommand",
      BindsToKeywords = CommandBindingKeywords,
      RefreshCommandsAfterExecute = true
    };

    /// <summary>  The package name label to be placed before the command </summary>
    public static readonly ICommandEx PackageNameLabelCommand = new DistributionShellRelayCommand(
      executeHandler: null,
      canExecuteHandler: CanSetPackageNameLabel)
    {
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameLabelCommand"
    };
    
    /// <summary>  The package name command.  </summary>
    public static readonly ICommandEx PackageNameCommand = new DistributionShellRelayCommand(
      executeHandler: HandleSetPackageName,
      canExecuteHandler: CanSetPackageName)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_PackageNamePreview,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameCommand",
      BindsToKeywords = CommandBindingKeywords
    };

    /// <summary>
    /// Can-execute handler for a label-only command: its execute handler is null, and this handler
    /// only writes the preview caption into the parameter's text.
    /// </summary>
    private static bool CanSetPackageNameLabel(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // The caption text must be set here, because the label visual gets no LabelTitle or other
      // text source.
      TextCommandParameter.SetText(parameter, LocalizedStrings.DistributionDocument_PackageNamePreview);
      return true;
    }

    /// <summary>
    /// Executes a package-name edit: the text typed into the parameter becomes the new name, unless
    /// the user declines a rename warning.
    /// </summary>
    private static void HandleSetPackageName(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      // Any other parameter type makes the command a silent no-op.
      var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;
      if (distributionOutputViewModel == null)
      {
        return;
      }

      // The comparison base is the custom name, not the effective name, so the warning compares
      // what the user typed against what was last stored.
      string existingName = VelleviaPackageDistributionOutputTypeBaseHelpers.GetCustomVelleviaPackageName(distributionOutputViewModel.DistributionOutput);
      string newName = TextCommandParameter.GetText(parameter);
      // Defaults to renaming, so when no warning is needed the new name is stored right away.
      bool bRename = true;

      // True only under the UX toggle, when the formatted names differ and build outputs already
      // exist.
      bool showMessageBox = ShouldWarnAboutChangingPackageName(distributionOutputViewModel, existingName, newName);

      if (showMessageBox)
      {
        var messageBox = new MessageBoxShowOptions
        {
          Caption = LocalizedStrings.DistributionDocument_RenamePackageWarningTitle,
          MessageBoxText = string.Format(CultureInfo.CurrentCulture,
            LocalizedStrings.DistributionDocument_RenamePackageWarningMessage_Format, existingName, newName),
          Button = NIMessageBoxButton.YesNo,
          YesButtonText = LocalizedStrings.DistributionDocument_RenamePackageWarning_RenameButtonText,
          NoButtonText = LocalizedStrings.DistributionDocument_RenamePackageWarning_DoNotRenameButtonText
        };
        // Only an explicit Yes keeps bRename true; No or closing the dialog cancels the rename.
        bRename = NIMessageBox.Show(site.RootVisual.Window, messageBox, host) == NIMessageBoxResult.Yes;
      }

      if (bRename)
      {
        // The using declaration disposes the transaction at the end of this block, after Commit
        // has run, so the rename appears as one undoable step.
        using var activeTransaction = distributionOutputViewModel.DistributionOutput.TransactionManager.BeginTransaction("Set VELLEVIA PackageName");
        VelleviaPackageDistributionOutputTypeBaseHelpers.SetPackageName(distributionOutputViewModel.DistributionOutput, newName);
        activeTransaction.Commit();
      }
      else if (showMessageBox)
      {
        // After a declined rename, the stored name is written back into the parameter text, so the
        // text box shows the old name instead of the rejected one.
        CanSetPackageName(parameter, host, site);
      }
    }

    /// <summary>
    /// Can-execute handler that also refreshes the displayed name; it returns true in every case,
    /// so the text box stays enabled even when no text is written.
    /// </summary>
    private static bool CanSetPackageName(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;

      // A null or non-view-model parameter gives false here, which skips the text refresh.
      bool isAttachedPropertyAllowed = distributionOutputViewModel?.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol) ?? false;
      if (isAttachedPropertyAllowed)
      {
        string packageName = VelleviaPackageDistributionOutputTypeBaseHelpers.GetPackageName(distributionOutputViewModel.DistributionOutput);
        // Under the UX toggle the box shows the user's custom name rather than the name from
        // GetPackageName.
        if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
        {
          packageName = VelleviaPackageDistributionOutputTypeBaseHelpers.GetCustomVelleviaPackageName(distributionOutputViewModel.DistributionOutput);
        }

        // Writing the text during can-execute keeps the box in step with the model, for example
        // after an undo.
        TextCommandParameter.SetText(parameter, packageName);
      }

      // Always true; availability is expressed only through whether text was written.
      return true;
    }

    /// <summary>
    /// Returns whether or not a warning should be shown.
    /// </summary>
    /// <param name="distributionOutputViewModel">The Distribution Output View Model.</param>
    /// <param name="currentPackageName">The current package name</param>
    /// <param name="newPackageName">The proposed package name</param>
    /// <returns>Returns true if a warning should be shown to the user.</returns>
    private static bool ShouldWarnAboutChangingPackageName(
      DistributionOutputViewModel distributionOutputViewModel,
      string currentPackageName,
      string newPackageName)
    {
      // Without the UX toggle no warning is ever shown.
      bool showMessageBox = false;
      if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
      {
        string currentPackageNameFormatted = VelleviaPackageDistributionOutputTypeBaseHelpers.FormatPackageName(currentPackageName);
        string newPackageNameFormatted = VelleviaPackageDistributionOutputTypeBaseHelpers.FormatPackageName(newPackageName);

        // Names that format to the same string are treated as unchanged, so no warning appears for
        // them.
        if (currentPackageNameFormatted != newPackageNameFormatted)
        {
          var distributionDefinition = distributionOutputViewModel.DistributionOutput.DistributionDefinition;
          // A warning is considered only when the definition has a non-empty output directory.
          bool hasBuildOutputDirectory = !string.IsNullOrEmpty(distributionDefinition.OutputDirectory);
          if (hasBuildOutputDirectory)
          {
            // Warns only when the referencing envoy's user settings already hold at least one
            // BuildOutput, meaning a rename would move away from existing build results.
            showMessageBox = distributionDefinition.ReferencingEnvoy.GetUserSettingsManager().Settings.OfType<BuildOutput>().Any();
          }
        }
      }

      return showMessageBox;
    }

    /// <summary>  The add EULA command. </summary>
    public static readonly ICommandEx AddEulaCommand = new DistributionShellRelayCommand(
      HandleAddEulas,
      CanAddEulas)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_AddEulas,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "AddEulaCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = 0.9
    };

    /// <summary>  The maintainer name command. </summary>
    public static readonly ICommandEx DistributionMaintainerNameCommand = new DistributionOutputTextCommand(
      VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_MaintainerNameCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerNameCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = VelleviaDistributionCommonCommandsDefaultWeight
    };

    /// <summary>  The maintainer email command. </summary>
    public static readonly ICommandEx DistributionMaintainerEmailCommand = new DistributionOutputTextCommand(
      VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_MaintainerEmailCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerEmailCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = VelleviaDistributionCommonCommandsDefaultWeight
    };

    /// <summary>  The homepage command. </summary>
    public static readonly ICommandEx DistributionHomepageCommand = new DistributionOutputTextCommand(
      VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_HomepageCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionHomepageCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = 0.7f
    };

    /// <summary>  The category command. </summary>
    public static readonly ICommandEx DistributionCategoryCommand = new DistributionOutputChoiceCommand<DistributionCategory>(
      VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol)
    {
      LabelTitle = LocalizedStrings.DistributionDocument_CategoryCommand,
      UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionCategoryCommand",
      BindsToKeywords = CommandBindingKeywords,
      Weight = VelleviaDistributionCommonCommandsDefaultWeight
    };

    /// <summary>
    /// Group name passed to CreateSimpleInformationGroupCommand for the display-name and category
    /// row in the UX layout.
    /// </summary>
    internal static string DisplayNameCategoryGroupCommandName =
      "DisplayNameCategory";

    internal static string MaintainerInfoCommandName =
      "MaintainerInfo";

    /// <summary>
    /// Opens the file prompt only when the parameter is an output view model; any other parameter
    /// does nothing.
    /// </summary>
    private static void HandleAddEulas(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      if (parameter.Parameter is DistributionOutputViewModel distributionOutputViewModel)
      {
        AddEulasToDistribution(host, distributionOutputViewModel.DistributionOutput.DistributionDefinition);
      }
    }

    /// <summary>
    /// Enables the EULA button only when it is bound to an output view model, the same condition
    /// HandleAddEulas checks.
    /// </summary>
    private static bool CanAddEulas(
      ICommandParameter parameter,
      ICompositionHost host,
      DocumentEditSite site)
    {
      return parameter.Parameter is DistributionOutputViewModel;
    }

    /// <summary>
    /// Prompts asynchronously for license files. In the callback it adds the files to the project
    /// in one transaction, then adds them as distribution members in a second transaction that
    /// undoes or redoes the first.
    /// </summary>
    private static void AddEulasToDistribution(ICompositionHost host, DistributionDefinition distributionDefinition)
    {
      var project = distributionDefinition.ReferencingEnvoy.Project;

      // The editor is marked busy for the lifetime of the prompt; the returned token is disposed
      // in the callback.
      var busy = SetBusy(host);

      // The callback runs on the host dispatcher after the dialog closes, so the work below
      // happens after this method has returned.
      project.StorageManager.PromptForStorageName(GetPromptForStorageNameOptions(project), host.Dispatcher,
        (fileInfos, errorInfo) =>
        {
          // Disposed before the error check, so busy state ends even when the prompt fails or is
          // cancelled.
          busy.Dispose();

          // When an error is reported, nothing is added to the project or to the distribution.
          if (errorInfo == null)
          {
            ICompletedTransaction projectTransaction;
            List<Envoy> targetEnvoys;
            // The project transaction must be committed first, because its completed handle is
            // captured for the undo/redo callback below.
            using (var activeTransaction = project.TransactionManager.BeginTransaction(
              "Add EULAs to project"))
            {
              targetEnvoys = AddEulaFilesToProject(project, fileInfos, project.GetOrCreateNullTarget());
              projectTransaction = activeTransaction.Commit();
            }

            // A separate transaction on the distribution definition's own manager, so this step is
            // recorded on the distribution's undo stack.
            using (var activeTransaction = distributionDefinition.TransactionManager.BeginTransaction(
              "Add EULAs to distribution"))
            {
              // Files that are already members are dropped here and reported to the user; only new
              // ones are added.
              var filesToAdd = GetEulaFilesToAdd(distributionDefinition, targetEnvoys);

              AddEulaMembersToDistribution(distributionDefinition, filesToAdd);

              // Registers a non-persisted change whose callback fires on undo and redo of this
              // transaction, carrying that action over to the project transaction committed above.
              distributionDefinition.TransactionRecruiter.EnlistNonPersistedElementChange<object>(distributionDefinition,
                "UndoRedoEULA", null, null,
                (value, reason) => UpdateProjectTransactionManagerOnEulaUndoRedo(project.TransactionManager, projectTransaction,
                  reason),
                TransactionHints.Semantic);

              activeTransaction.Commit();
            }
          }
        });
    }

    /// <summary>
    /// Turns the envoys into qualified names to add, and reports the ones already present. For
    /// example, if A.rtf and B.rtf are chosen and A.rtf is already a member, one message lists
    /// A.rtf and only B's name is returned.
    /// </summary>
    private static List<QualifiedName> GetEulaFilesToAdd(DistributionDefinition distributionDefinition,
      IEnumerable<Envoy> envoys)
    {
      var filesToAdd = new List<QualifiedName>();

      var envoysAlreadyExisting = new List<string>();
      foreach (var envoy in envoys)
      {
        var envoyName = envoy.MakeAbsoluteQualifiedName();

        // Membership is decided by comparing each member's dependency target name with the envoy's
        // absolute qualified name.
        bool doesExist = distributionDefinition.MemberItems.FirstOrDefault(member =>
          member.GetDependencyTargetName() == envoyName) != null;

        if (doesExist)
        {
          // Only the last segment of the envoy's name is kept, for the warning text.
          envoysAlreadyExisting.Add(envoy.Name.Last);
        }
        else
        {
          filesToAdd.Add(envoyName);
        }
      }

      // A single message covers all duplicates, and it is shown only when there is at least one.
      if (envoysAlreadyExisting.Count > 0)
      {
        ShowEulaFilesAlreadyAddedErrorMessage(envoysAlreadyExisting);
      }

      return filesToAdd;
    }

    /// <summary>
    /// Finds the active designer's edit site and returns its busy token; the caller must dispose it
    /// to clear the busy state.
    /// </summary>
    private static IDisposable SetBusy(ICompositionHost host)
    {
      var designerEditControl = DesignerEditControl.GetActiveDesigner(host);
      // A direct cast, so an edit control that is not a PlatformVisual throws
      // InvalidCastException.
      var uiHostControl = (PlatformVisual)designerEditControl.EditControl;
      var editSite = DocumentEditSite.GetEditSite(uiHostControl);

      var busy = editSite.SetBusy();
      return busy;
    }

    /// <summary>
    /// Builds a message with the heading, a blank line, and then one file name per line.
    /// </summary>
    private static void ShowEulaFilesAlreadyAddedErrorMessage(List<string> filesToWarn)
    {
      var message = new StringBuilder();
      message.AppendLine(LocalizedStrings.DistributionDocument_AddEulas_AttemptToAddExistingMemberErrorMessage);
      // Appending an empty string still adds a line break, which separates the heading from the
      // list.
      message.AppendLine(string.Empty);
      foreach (var s in filesToWarn)
      {
        message.AppendLine(s);
      }

      NIMessageBox.Show(message.ToString());
    }

    /// <summary>
    /// Adds each name under the "Eula" kind; the list has already been filtered of existing
    /// members.
    /// </summary>
    private static void AddEulaMembersToDistribution(DistributionDefinition distributionDefinition,
      List<QualifiedName> filesToAdd)
    {
      foreach (var fileToAdd in filesToAdd)
      {
        distributionDefinition.AddItemToDistribution(fileToAdd, "Eula");
      }
    }

    /// <summary>
    /// Multi-select open dialog limited to .rtf files; it requires an openable stream, does not
    /// allow import, and targets the project's storage manager.
    /// </summary>
    private static PromptForStorageNameOptions GetPromptForStorageNameOptions(Project project)
    {
      return new PromptForStorageNameOptions
      {
        Title = LocalizedStrings.DistributionDocument_AddEulas,
        OpenStream = PromptForStorageNameOptions.OpenStreamOption.Required,
        MultiSelect = true,
        PromptForOpen = true,
        AllowImport = false,
        TargetStorageManager = project.StorageManager,
        Pattern =
          StringUtilities.MakeFileNameFilter(LocalizedStrings.DistributionCommands_GetPromptForStorageNameOptions_EULADocuments,
            ".rtf"),
        InitialDirectory = string.Empty,
      };
    }

    /// <summary>
    /// Returns one envoy per selected file, in the same order, reusing a project envoy that already
    /// points at the file instead of adding a duplicate.
    /// </summary>
    private static List<Envoy> AddEulaFilesToProject(Project project,
      IEnumerable<FileStreamInfo> fileStreamInfos,
      ITargetScopeService nullTarget)
    {
      var targetEnvoys = new List<Envoy>();
      foreach (var fileStreamInfo in fileStreamInfos)
      {
        // Resolves the bare file name in the null target's scope and keeps only a match whose file
        // path equals the chosen storage path, so a same-named file elsewhere is not reused.
        var existingEnvoy = nullTarget.Scope.Resolve(new QualifiedName(fileStreamInfo.FileName))
          .FirstOrDefault(envoy => envoy.GetFilePath() == fileStreamInfo.StorageName);

        // A new external file is added only when no matching envoy exists.
        var addedEnvoy = existingEnvoy ?? project.AddExternalFile(nullTarget, fileStreamInfo.StorageName);
        targetEnvoys.Add(addedEnvoy);
      }

      return targetEnvoys;
    }

    /// <summary>
    /// Keeps the project's undo stack in step with the distribution's EULA step. Project work is
    /// rolled back or recommitted only when the recorded project transaction is the latest user
    /// transaction on the matching stack, and every other reason is ignored.
    /// </summary>
    private static void UpdateProjectTransactionManagerOnEulaUndoRedo(ITransactionManager projectTransactionManager,
      ICompletedTransaction projectTransaction,
      TransactionItemCallbackReason reason)
    {
      // On undo, the project's EULA additions are rolled back together with the distribution
      // members.
      if (reason == TransactionItemCallbackReason.UndoStack)
      {
        // If later user transactions were made in the project, this check fails and the project is
        // left unchanged.
        if (projectTransactionManager.UndoStackLastUserTransaction == projectTransaction)
        {
          projectTransactionManager.RollbackThroughTransaction(projectTransaction);
        }
      }
      else if (reason == TransactionItemCallbackReason.RedoStack)
      {
        // On redo, the project transaction is recommitted, but only if it is the top user
        // transaction on the redo stack.
        if (projectTransactionManager.RedoStackLastUserTransaction == projectTransaction)
        {
          projectTransactionManager.RecommitThroughTransaction(projectTransaction);
        }
      }
    }

    /// <inheritdoc/>
    public override IEnumerable<BindingKeyword> BindingKeywords => CommandBindingKeywords;

    /// <summary>
    /// Creates the command content for the distribution document.
    /// </summary>
    /// <param name="context">They <see cref="ICommandPresentationContext"/>.</param>
    /// <param name="document">The distribution document to create command content for.</param>
    public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
    {
      // Base content is always created first, and then exactly one of the two layouts is added.
      base.CreateCommandContentForDocument(context, document);
      
      // The return keeps the older layout from being added alongside the UX layout.
      if (ComponentEditorFeatureToggles.IsDistributionDocumentUxImprovementsFeatureEnabled)
      {
        CreateNewCommandContentForDocumentWithUxImprovements(context, document);
        return;
      }

      CreateOldCommandContentForDocument(context, document);
    }

    /// <summary>
    /// Older layout: every command goes into one configuration-pane group, in the order package
    /// name and override, display name, maintainer, homepage, category, and then a separator before
    /// the EULA button.
    /// </summary>
    private void CreateOldCommandContentForDocument(ICommandPresentationContext context, Document document)
    {
      // When ShouldPushCommandContent is false, nothing beyond the base content is added.
      if (!ShouldPushCommandContent(document))
      {
        return;
      }

      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(DistributionNIPackageGroupCommand))
        {
          // False selects the stacked layout, with the name box read-only unless the override flag
          // is set, followed by the override checkbox.
          AddPackageNameAndOverrideCommands(document, context, false);

          AddViewModelCommandContent(document, context, DistributionPackageDisplayNameCommand,
            TextBoxFactory.ForConfigurationPane);

          // Maintainer Info Group
          AddViewModelCommandContent(document, context, DistributionMaintainerNameCommand,
            TextBoxFactory.ForConfigurationPane);
          AddViewModelCommandContent(document, context, DistributionMaintainerEmailCommand,
            TextBoxFactory.ForConfigurationPane);

          AddViewModelCommandContent(document, context, DistributionHomepageCommand,
            TextBoxFactory.ForConfigurationPane);
          AddCategorySelectorCommand(document, context, false);

          // The separator is added before the button so that it sits between the metadata fields
          // and the EULA button.
          context.Add(AddEulaCommand.CreateAdjacentSeparator());
          AddViewModelCommandContent(document, context, AddEulaCommand, ButtonFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// UX layout: only the EULA button stays in the configuration pane, and the metadata moves to
    /// the information area in weighted groups.
    /// </summary>
    private void CreateNewCommandContentForDocumentWithUxImprovements(ICommandPresentationContext context, Document document)
    {
      if (!ShouldPushCommandContent(document))
      {
        return;
      }

      using (context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(DistributionNIPackageGroupCommand))
        {
          // This is the only command left in the configuration-pane group under the UX toggle.
          AddViewModelCommandContent(document, context, AddEulaCommand, ButtonFactory.ForConfigurationPane);
        }
      }
      
      // The weights order the groups as display name and category at 0.1, maintainer at 0.3, and
      // package name at 0.6.
      using (context.AddDistributionDocumentInformationContent())
      {
        // True selects the label-plus-editable-box layout, without the override checkbox.
        AddPackageNameAndOverrideCommands(document, context, true);
        
        // Category & display name
        using (context.AddGroup(
                 DistributionCommands.CreateSimpleInformationGroupCommand(
                   DisplayNameCategoryGroupCommandName,
                   .1f),
                 DistributionVisualFactories.DistributionGroupDoubleColumnRow))
        {
          AddViewModelCommandContent(document, context, DistributionPackageDisplayNameCommand,
            DistributionVisualFactories.DistributionGroupTextBox);
          AddCategorySelectorCommand(document, context, true);
        }

        // Maintainer Info Group
        using (context.AddGroup(
                 DistributionCommands.CreateSimpleInformationGroupCommand(
                   MaintainerInfoCommandName,
                   .3f),
                 DistributionVisualFactories.DistributionGroupDoubleColumnRow))
        {
          AddViewModelCommandContent(document, context, DistributionMaintainerNameCommand,
            DistributionVisualFactories.DistributionGroupTextBox);
          AddViewModelCommandContent(document, context, DistributionMaintainerEmailCommand,
            DistributionVisualFactories.DistributionGroupTextBox);
        }

        // Homepage URL
        var homepageCommandInstance = DistributionHomepageCommand.SetLabelTitle(LocalizedStrings.DistributionDocument_HomepageCommandWithOptionalQualifier);
        // Uses a command instance whose label is replaced with the optional-qualifier text; the
        // shared static command keeps its own title.
        AddViewModelCommandContent(document, context, homepageCommandInstance,
          DistributionVisualFactories.DistributionGroupTextBox);
      }
    }

    /// <summary>
    /// Adds the package-name controls in one of two layouts. The grouped form shows a static label
    /// and an editable box. The older form shows a three-line box, editable only when the override
    /// flag is stored, with the override checkbox below it.
    /// </summary>
    private static void AddPackageNameAndOverrideCommands(Document document,
      ICommandPresentationContext context,
      bool isInformationGroupContent)
    {
      if (isInformationGroupContent)
      {
        // The group instance carries weight 0.6 for this layout only; the other path uses the
        // command as declared.
        using (context.AddGroup(
                 PackageNameGroupCommand.SetWeight(.6f),
                 GridLayoutFactoryForPackageNameInGroup))
        {
          // The label's text comes from CanSetPackageNameLabel, since CreateLabel is off and the
          // command has no title.
          AddViewModelCommandContent(document, context, PackageNameLabelCommand,
            new StaticTextFactory
            {
              CreateLabel = false,
              TextAlignment = System.Windows.TextAlignment.Left,
              Margin = DistributionVisualFactories.LabelMargin
            });

          ICommandVisualFactory textBoxFactory = DistributionVisualFactories.PackageNameTextBoxFactoryForDistributionGroup;
          AddViewModelCommandContent(document, context, PackageNameCommand, textBoxFactory);
        }
      }
      else
      {
        // The factory is chosen from the stored override flag each time content is built: false
        // gives the read-only box and true gives the editable box.
        using (context.AddGroup(
                 PackageNameGroupCommand,
                 GridLayoutFactoryForPackageName))
        {
          ICommandVisualFactory textBoxFactory = ComponentCommands.ReadOnlyThreeLineTextBoxFactory;
          var distributionOutput = ((DistributionDocument)document).DistributionDefinition.DistributionOutput;
          // The direct cast throws InvalidCastException if the document is not a
          // DistributionDocument.
          bool overrideVelleviaPackageName = VelleviaPackageDistributionOutputTypeBaseHelpers.GetOverrideVelleviaPackageName(distributionOutput);
          if (overrideVelleviaPackageName)
          {
            textBoxFactory = ComponentCommands.ThreeLineTextBoxFactory;
          }

          AddViewModelCommandContent(document, context, PackageNameCommand, textBoxFactory);

          AddViewModelCommandContent(document, context, OverridePackageNameCommand,
            CheckBoxFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// Builds a category combo box whose choices always include the output's current category,
    /// using the grouped-style factory when isInformationGroupContent is true.
    /// </summary>
    private static void AddCategorySelectorCommand(
        Document document,
        ICommandPresentationContext context,
        bool isInformationGroupContent)
    {
      var distributionOutput = ((DistributionDocument) document).DistributionDefinition.DistributionOutput;
      // The current category is appended, so a value missing from the supported list can still be
      // shown as selected.
      var supportedCategories = EnumerableHelper.Append(VelleviaPackageDistributionOutputTypeBase.SupportedCategories, VelleviaPackageDistributionOutputTypeBaseHelpers.GetDistributionCategory(distributionOutput));
      // Distinct removes the appended copy when the current category is already supported. For
      // example, supported {A, B} with current C gives A, B, C, and with current A gives A, B.
      var choices = supportedCategories.Distinct().Select(CreateCategoryCommandParameterChoice);

      // A fresh command instance is made each time, so the choice parameter set on it does not
      // change the shared static command.
      AddSelectorCommand(document as DistributionDocument, context, choices, new ShellCommandInstance(DistributionCategoryCommand),
        isInformationGroupContent ? DistributionVisualFactories.DistributionGroupChoiceComboBox : ChoiceComboBoxFactory.ForConfigurationPane);
    }

    /// <summary>
    /// Wraps the choices in a parameter that is bound to the document's output view model, and adds
    /// the command instance with the given visual factory.
    /// </summary>
    private static void AddSelectorCommand(
        DistributionDocument distributionDocument,
        ICommandPresentationContext context,
        IEnumerable<ChoiceCommandParameterChoice> choices,
        ShellCommandInstance commandInstance,
        ICommandVisualFactory visualFactory)
    {
      var choiceCommandParameter = new ChoiceCommandParameter { Choices = choices };

      // A null document, editor view model, or view model in the chain leaves Parameter null
      // instead of throwing.
      choiceCommandParameter.Parameter = distributionDocument?.DistributionEditorViewModel?.DistributionViewModel.DistributionOutputViewModel;

      commandInstance.SetParameter(choiceCommandParameter);
      context.Add(commandInstance, visualFactory);
    }

    /// <summary>
    /// Each choice keeps the enum value, no image, and a localized title.
    /// </summary>
    private static ChoiceCommandParameterChoice CreateCategoryCommandParameterChoice(
      DistributionCategory distributionCategory)
    {
      // The title is looked up by the "DistributionDocument_Category_" prefix combined with the
      // enum value.
      var titleText = distributionCategory.GetLocalizedEnumString("DistributionDocument_Category_");
      return new ChoiceCommandParameterChoice(distributionCategory, PlatformImage.NullImage, titleText);
    }
  }
}

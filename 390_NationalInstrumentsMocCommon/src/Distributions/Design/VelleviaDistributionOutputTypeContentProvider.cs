/*
 * Defines the shared editor behaviour for a family of distribution output types: the static
 * commands shown for package metadata, EULA files, the relative-file-package option and each
 * member's root location, plus the logic that places them in the configuration pane and the
 * document information area. The command handlers receive a DistributionOutputViewModel or a
 * member view model through the command parameter and write changes back inside transactions.
 * Adding EULAs is a two-step asynchronous flow. A file prompt's callback first adds the files to
 * the project in one transaction, then adds them as distribution members in a second transaction,
 * and the two transactions are tied together for undo and redo. When the output is a relative file
 * package, the root and relative location formatting switches to a package-name/version layout.
 * Changes to the properties that layout depends on are reported so that dependent values refresh.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// Provides common methods for working with a Vellevia distribution output type.
    /// </summary>
    internal abstract class VelleviaDistributionOutputTypeContentProvider : DistributionOutputTypeContentProvider
    {
        /// <summary>
        /// The guid passed to the export attribute for this content provider.
        /// </summary>
        public const string ExportIdentifierGuid = "{48597C18-5799-4DC0-BA67-7AC4DF9790A3}";

        /// <summary>
        /// The weight of the root location commands.
        /// </summary>
        public const double RootLocationCommandWeight = 0.0;

        /// <summary>
        /// Keywords that most commands here bind to, also returned by the BindingKeywords override.
        /// The root location commands and the package name label command don't set BindsToKeywords.
        /// </summary>
        private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[]
        {
            new BindingKeyword("DistributionOutputType:NiPackage"),
            new BindingKeyword("DistributionOutputType:NiPackageInstaller"),
        };

        /// <summary>
        /// The unique id prefix for the vellevia common commands.
        /// </summary>
        public static readonly string VelleviaDistributionCommonCommandsUniqueIdPrefix = DistributionCommands.DistributionCommandsUniqueIdPrefix + "VelleviaCommonCommands.";

        /// <summary>
        /// The group command for the NI package settings.
        /// </summary>
        public static readonly ICommandEx DistributionNIPackageGroupCommand =
            new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.DistributionDocument_NIPackageGroupCommandName,
                UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMetadataGroupCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = 0.3f,
            };

        /// <summary>
        /// The default weight of the distribution Package name.
        /// </summary>
        public const double VelleviaDistributionCommonCommandsDefaultWeight = .5;

        /// <summary>
        /// The command that represents the distribution package display name.
        /// </summary>
        public static readonly ICommandEx DistributionPackageDisplayNameCommand = new DistributionOutputTextCommand(VelleviaDistributionOutputType.PackageDisplayNamePropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_DisplayNameCommand,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionPackageDisplayNameCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = VelleviaDistributionCommonCommandsDefaultWeight,
        };

        /// <summary>
        /// The command that represents the group of controls for the package name
        /// </summary>
        public static readonly ICommandEx PackageNameGroupCommand =
            new ShellRelayCommand
            {
                UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameGroupCommand",
                BindsToKeywords = CommandBindingKeywords,
                Weight = VelleviaDistributionCommonCommandsDefaultWeight
            };

        /// <summary>
        /// Builds the grid for the package name group only on first use, through
        /// GridLayoutFactoryForPackageNameInGroup. The grid has two auto-height rows and three
        /// columns: two equal star columns split by a fixed pixel gap. The label sits in the
        /// top-left cell and the text box spans the whole second row. The child definitions follow
        /// the order in which AddPackageNameCommand adds the label and then the text box.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _forPackageNameInGroupInstance =
            new Lazy<GridLayoutFactory>(() =>
                new GridLayoutFactory
                {
                    RowDefinitions = new[]
                    {
                        new RowDefinition()
                        {
                            // Auto height makes each row as tall as its content rather than
                            // sharing space.
                            Height = GridLength.Auto
                        },
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    ColumnDefinitions = new[]
                    {
                        new ColumnDefinition()
                        {
                            // Both outer columns use one star each, so they split the width that
                            // remains after the DistributionMargin pixel gap in the middle column
                            // equally.
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                        new ColumnDefinition()
                        {
                            Width = new GridLength(DistributionVisualFactories.DistributionMargin , GridUnitType.Pixel)
                        },
                        new ColumnDefinition()
                        {
                            Width = new GridLength(1, GridUnitType.Star)
                        }
                    },
                    ChildrenDefinition = new[]
                    {
                        // The "Package Preview" label, above the text box and left-aligned
                        new GridLayoutFactoryChild(0, 0),
                        // the text box, spanning all 3 columns
                        new GridLayoutFactoryChild(1, 0, 1, 3),
                        new GridLayoutFactoryChild(0, 2),
                    }
                });

        /// <summary>
        /// Reading this property forces the Lazy to build the grid factory; later reads return the
        /// same instance.
        /// </summary>
        private static GridLayoutFactory GridLayoutFactoryForPackageNameInGroup => _forPackageNameInGroupInstance.Value;

        /// <summary>
        /// The command that represents the distribution package name label.
        /// </summary>
        public static readonly ICommandEx PackageNameLabelCommand =
            new DistributionShellRelayCommand(null, CanSetPackageNameLabel)
            {
                UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameLabelCommand"
            };

        /// <summary>
        /// The command that represents the distribution Package name custom control.
        /// </summary>
        public static readonly ICommandEx PackageNameCommand =
            new DistributionShellRelayCommand(HandleSetPackageName, CanSetPackageName)
            {
                LabelTitle = LocalizedStrings.DistributionDocument_PackageNamePreview,
                UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameCommand",
                BindsToKeywords = CommandBindingKeywords
            };

        /// <summary>
        /// The command that represents the distribution maintainer name.
        /// </summary>
        public static readonly ICommandEx DistributionMaintainerNameCommand = new DistributionOutputTextCommand(VelleviaDistributionOutputType.MaintainerNamePropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_MaintainerNameCommand,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerNameCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = VelleviaDistributionCommonCommandsDefaultWeight,
        };

        /// <summary>
        /// The command that represents the distribution maintainer e-mail.
        /// </summary>
        public static readonly ICommandEx DistributionMaintainerEmailCommand = new DistributionOutputTextCommand(VelleviaDistributionOutputType.MaintainerEmailPropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_MaintainerEmailCommand,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerEmailCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = VelleviaDistributionCommonCommandsDefaultWeight,
        };

        /// <summary>
        /// The command that represents the distribution homepage URL.
        /// </summary>
        public static readonly ICommandEx DistributionHomepageCommand = new DistributionOutputTextCommand(VelleviaDistributionOutputType.HomepagePropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_HomepageCommand,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionHomepageCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = .7f,
        };

        /// <summary>
        /// The command that represents the distribution category.
        /// </summary>
        public static readonly ICommandEx DistributionCategoryCommand = new DistributionOutputChoiceCommand<DistributionCategory>(VelleviaDistributionOutputType.DistributionCategoryPropertySymbol)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_CategoryCommand,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionCategoryCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = .5,
        };

        /// <summary>
        /// The command that represents adding an EULA file to the distribution.
        /// </summary>
        public static readonly ICommandEx AddEulaCommand = new DistributionShellRelayCommand(HandleAddEulas, CanAddEulas)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_AddEulas,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "AddEulaCommand",
            BindsToKeywords = CommandBindingKeywords,
            Weight = .9,
        };

        /// <summary>
        /// The command that represents whether or not this distribution is a build type that uses .nipkg distribution members on the ni-package feed.
        /// </summary>
        public static readonly ICommandEx DistributionRelativeFilePackageCommand = new DistributionOutputCheckboxCommand(VelleviaDistributionOutputType.RelativeFilePackagePropertySymbol, HandleSetDistributionRelativeFilePackageCommand)
        {
            LabelTitle = LocalizedStrings.DistributionDocument_RelativeFilePackageCommand,
            UIType = "checkBox",
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "RelativeFilePackageCommand",
            BindsToKeywords = CommandBindingKeywords
        };

        /// <summary>
        /// The command that represents the distribution member root location.
        /// </summary>
        internal static readonly ICommandEx DistributionMemberRootLocationSelectorCommand =
            new DistributionShellRelayCommand(ExecuteRootLocationSelector, CanExecuteRootLocationSelector)
            {
                LabelTitle = LocalizedStrings.DistributionMember_DistributionRootLocation,
                UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMemberRootLocationSelectorCommand",
                Weight = RootLocationCommandWeight
            };

        /// <summary>
        /// If the distribution is a relative file package, a custom label is shown in place of the root location selector
        /// which indicates that the root location is 'none'.
        /// </summary>
        internal static readonly ICommandEx RootNoneCommand = new DistributionShellRelayCommand(null, CanSetRootNone)
        {
            LabelTitle = LocalizedStrings.DistributionMember_DistributionRootLocation,
            UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "RootNoneCommand",
            Weight = RootLocationCommandWeight
        };

        /// <summary>
        /// Group names passed to CreateSimpleInformationGroupCommand when the information groups
        /// are built in CreateNewCommandContentForDocument.
        /// </summary>
        internal static string DisplayNameCategoryGroupCommandName = "DisplayNameCategory";
        /// <summary>
        /// Name of the information group that holds the maintainer name and e-mail text boxes.
        /// </summary>
        internal static string MaintainerInfoCommandName = "MaintainerInfo";

        /// <summary>
        /// Its can-execute check doubles as the place where the label text is filled in. Each time
        /// availability is evaluated, the parameter's text is set to the localized preview caption.
        /// The method always returns true, and the command has no execute handler.
        /// </summary>
        private static bool CanSetPackageNameLabel(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.DistributionDocument_PackageNamePreview);
            return true;
        }

        /// <summary>
        /// Runs when the user edits the package name. It reads the stored name first so it can
        /// compare the old and new values and, if needed, ask the user before renaming. The name is
        /// written only after the user confirms, or when no warning is needed. If the parameter
        /// isn't a DistributionOutputViewModel, nothing happens.
        /// </summary>
        private static void HandleSetPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is DistributionOutputViewModel distributionOutputViewModel)
            {
                // Reads the name before any change, so the warning message and the comparison both
                // use the old value.
                var currentPackageName = VelleviaDistributionOutputTypeHelpers.GetCustomVelleviaPackageName(distributionOutputViewModel.DistributionOutput);
                var newPackageName = TextCommandParameter.GetText(parameter);

                var shouldSetPackageName = true;
                // True only when the formatted names differ, an output directory is set and build
                // output history exists.
                var needUpdatePackageNameSettingVisual = ShouldWarnAboutChangingPackageName(distributionOutputViewModel, currentPackageName, newPackageName);
                if (needUpdatePackageNameSettingVisual)
                {
                    // Ask the user and see what they would like to do.
                    var messageBoxShowOptions = new MessageBoxShowOptions
                    {
                        Caption = LocalizedStrings.DistributionDocument_RenamePackageWarningTitle,
                        MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DistributionDocument_RenamePackageWarningMessage_Format, currentPackageName, newPackageName),
                        Button = NIMessageBoxButton.YesNo,
                        YesButtonText = LocalizedStrings.DistributionDocument_RenamePackageWarning_RenameButtonText,
                        NoButtonText = LocalizedStrings.DistributionDocument_RenamePackageWarning_DoNotRenameButtonText
                    };
                    // Only the Yes button leads to the rename; closing the box or choosing No
                    // leaves the stored name unchanged.
                    shouldSetPackageName = ((NIMessageBox.Show(site.RootVisual.Window, messageBoxShowOptions, host) == NIMessageBoxResult.Yes));
                }

                if (shouldSetPackageName)
                {
                    // Wrapping the write in a transaction makes the rename a single undoable step
                    // on the distribution output's transaction manager.
                    using (var transaction = distributionOutputViewModel.DistributionOutput.TransactionManager.BeginTransaction("Set VELLEVIA PackageName"))
                    {
                        VelleviaDistributionOutputTypeHelpers.SetPackageName(distributionOutputViewModel.DistributionOutput, newPackageName);
                        transaction.Commit();
                    }
                }
                else if (needUpdatePackageNameSettingVisual)
                {
                    // When the user declines, calling CanSetPackageName writes the stored name
                    // back into the parameter text, so the text box no longer shows the rejected
                    // entry.
                    CanSetPackageName(parameter, host, site);
                }
            }
        }

        /// <summary>
        /// Enabled only when the view model exists and allows the custom package name attached
        /// property. In that case it also loads the current name into the parameter text. A null or
        /// wrongly typed parameter yields false through the null-conditional and the ?? false.
        /// </summary>
        private static bool CanSetPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;

            // Attached properties for the CustomVelleviaPackageName symbol might not be allowed due to user settings,
            // in this case disable the command and indicate the package name to be the default package name.
            if (distributionOutputViewModel?.IsAttachedPropertyAllowed(VelleviaDistributionOutputType.CustomVelleviaPackageNamePropertySymbol) ?? false)
            {
                // Keeps the displayed text in step with the model each time availability is
                // evaluated.
                var currentPackageName = VelleviaDistributionOutputTypeHelpers.GetCustomVelleviaPackageName(distributionOutputViewModel.DistributionOutput);
                TextCommandParameter.SetText(parameter, currentPackageName);
                return true;
            }
            // When disabled, the parameter text isn't touched here.
            return false;
        }

        /// <summary>
        /// We want to warn you if they are potentially running an existing build to rename so the referenced file might fail.
        /// To do that, we:
        /// - if the package name isn't changing, bail with no warning
        /// - if the build spec doesn't have an output folder, don't warn because it will never work since we just generate a unique one at build each time.
        /// - if there are no build output history entries for this packing slip, don't warn because they don't already have a build to rename.
        /// </summary>
        /// <param name="distributionOutputViewModel">The view model for the distribution output item.</param>
        /// <param name="currentPackageName">The current package name.</param>
        /// <param name="newPackageName">The new package name.</param>
        private static bool ShouldWarnAboutChangingPackageName(DistributionOutputViewModel distributionOutputViewModel, string currentPackageName, string newPackageName)
        {
            // Defaults to no warning; each failed condition below leaves it false.
            var showWarning = false;

            // we don't need to show the warning if the name isn't changing
            if (currentPackageName.FormatPackageName() != newPackageName.FormatPackageName())
            {
                // Reached only when the formatted names differ, so edits that FormatPackageName
                // maps to the same result never prompt.
                var distributionDefinition = distributionOutputViewModel.DistributionOutput.DistributionDefinition;
                var outputDirectory = distributionDefinition.OutputDirectory;
                // A null or empty output directory skips the history lookup entirely.
                if (!string.IsNullOrEmpty(outputDirectory))
                {
                    // This get the build specification for this packing slip (.rts), and checks
                    // whether or not there are any build output history entries.
                    var builds = distributionDefinition.ReferencingEnvoy.GetUserSettingsManager().Settings
                        .OfType<BuildOutput>();

                    // If the root settings has at least 1 build setting, something else must also exist
                    // so we need to warn them that existing builds will be renamed.
                    showWarning = builds.Any();
                }
            }

            // True only when names differ, an output directory is set and at least one BuildOutput
            // setting exists.
            return showWarning;
        }

        private static void HandleAddEulas(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The property pattern requires both the view model type and a parent of type
            // DistributionViewModel. CanAddEulas checks only the first, so the command can be
            // enabled yet do nothing when the parent has another type.
            if (parameter.Parameter is DistributionOutputViewModel
                {
                    ParentViewModel: DistributionViewModel distributionViewModel
                })
            {
                // Starts the asynchronous prompt; the files are added later in the prompt
                // callback.
                AddEulasToDistribution(host, distributionViewModel);
            }
        }

        /// <summary>
        /// Enabled for any DistributionOutputViewModel parameter, without checking its parent.
        /// </summary>
        private static bool CanAddEulas(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return parameter.Parameter is DistributionOutputViewModel;
        }

        /// <summary>
        /// Marks the active designer busy, then opens a multi-select file prompt on the host
        /// dispatcher. The busy guard is passed into the callback, so the busy state lasts until
        /// the prompt reports back rather than ending when this method returns.
        /// </summary>
        private static void AddEulasToDistribution(ICompositionHost host, DistributionViewModel distributionViewModel)
        {
            var project = Project.GetProject(distributionViewModel.DistributionDefinition);
            // Must be taken before the prompt opens; FinishAddingEulasToDistribution disposes it.
            var busyGuard = SetBusy(host);
            var options = GetPromptForStorageNameOptions(project);

            // Whatever the prompt returns, files or an error, goes to
            // FinishAddingEulasToDistribution, which is the only place that ends the busy state.
            project.StorageManager.PromptForStorageName(options, host.Dispatcher,
                delegate (IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
                {
                    FinishAddingEulasToDistribution(distributionViewModel, fileInfos, errorInfo, busyGuard);
                });
        }

        /// <summary>
        /// Finish adding the selected EULA files to the distribution as members of the distribution item.
        /// </summary>
        private static void FinishAddingEulasToDistribution(
            DistributionViewModel distributionViewModel,
            IEnumerable<FileStreamInfo> fileInfos,
            Exception errorInfo,
            IDisposable busyGuard)
        {
            // Disposed first so the editor leaves the busy state even when an error was reported
            // and nothing is added.
            busyGuard.Dispose();
            // Any non-null error skips both transactions, so neither the project nor the
            // distribution changes.
            if (errorInfo == null)
            {
                var distributionDefinition = distributionViewModel.DistributionDefinition;
                var project = Project.GetProject(distributionDefinition);
                List<Envoy> eulaFiles;
                ICompletedTransaction projectTransaction;

                // Files are added to the project in their own transaction before the distribution
                // changes, because the distribution members refer to the project envoys this step
                // produces.
                using (var transaction = project.TransactionManager.BeginTransaction("Add EULAs to project"))
                {
                    // The default compiled target is looked up twice: once for its build spec
                    // scope, which is used to find files already present, and once for its envoy,
                    // under which new files are added.
                    var targetScopeService = project.FindDefaultCompiledTarget().GetDefaultBuildSpecScope();
                    eulaFiles = AddEulaFilesToProject(project, fileInfos, targetScopeService, project.FindDefaultCompiledTarget().Envoy);
                    // The completed transaction is kept so the distribution's undo and redo can
                    // later find and replay it on the project's stack.
                    projectTransaction = transaction.Commit();
                }

                // A second transaction on the distribution definition's own manager holds the
                // member additions and the undo link.
                using (var transaction = distributionDefinition.TransactionManager.BeginTransaction("Add EULAs to distribution"))
                {
                    // Drops files that are already members and reports them to the user, so the
                    // same EULA isn't added twice.
                    var eulaFilesToAdd = GetEulaFilesToAdd(distributionDefinition, eulaFiles);
                    AddEulaMembersToDistribution(distributionDefinition, eulaFilesToAdd);
                    // The distribution item transaction needs to be undone when the project transaction is undone or redone.
                    distributionDefinition.TransactionRecruiter.EnlistNonPersistedElementChange<object>(
                        distributionDefinition, "UndoRedoEULA", null, null,
                        delegate (object value, TransactionItemCallbackReason reason)
                        {
                            // The enlisted callback fires when this distribution transaction is
                            // undone or redone, and mirrors that on the project transaction.
                            UpdateProjectTransactionManagerOnEulaUndoRedo(project.TransactionManager, projectTransaction, reason);
                        },
                        TransactionHints.Semantic);

                    // The enlisted link is committed even when every picked file was already a
                    // member and nothing was added.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Splits the picked envoys by whether the distribution already has a member with the same
        /// absolute qualified name. New ones are returned; existing ones are collected by their
        /// last name segment for one combined message. Example: picking a.rtf and b.rtf when a.rtf
        /// is already a member returns only b.rtf and lists a.rtf in the message.
        /// </summary>
        private static IEnumerable<Envoy> GetEulaFilesToAdd(DistributionDefinition distributionDefinition, IEnumerable<Envoy> envoys)
        {
            var eulaFilesInProject = new List<Envoy>();
            var eulaFilesAlreadyAdded = new List<string>();
            foreach (var eulaFile in envoys)
            {
                var qualifiedName = eulaFile.MakeAbsoluteQualifiedName();
                var memberToAdd = distributionDefinition.FindMatchingMember(qualifiedName);
                if (memberToAdd == null)
                {
                    eulaFilesInProject.Add(eulaFile);
                    continue;
                }

                // Only the last name segment is shown, so the message lists file names rather than
                // full paths.
                eulaFilesAlreadyAdded.Add(eulaFile.Name.Last);
            }

            // No message box appears when every file is new.
            if (eulaFilesAlreadyAdded.Count > 0)
            {
                ShowEulaFilesAlreadyAddedErrorMessage(eulaFilesAlreadyAdded);
            }

            return eulaFilesInProject;
        }

        /// <summary>
        /// Busy state is set on the edit site of the active designer; disposing the returned object
        /// ends it.
        /// </summary>
        private static IDisposable SetBusy(ICompositionHost host)
        {
            return DocumentEditSite.GetEditSite(DesignerEditControl.GetActiveDesigner(host).EditControl).SetBusy();
        }

        /// <summary>
        /// The message has a fixed header line, then a blank line, then one file name per line.
        /// </summary>
        private static void ShowEulaFilesAlreadyAddedErrorMessage(IEnumerable<string> filesToWarn)
        {
            var eulaFilesAlreadyAddedMessage = new StringBuilder();
            eulaFilesAlreadyAddedMessage.AppendLine(LocalizedStrings.DistributionDocument_AddEulas_AttemptToAddExistingMemberErrorMessage);
            eulaFilesAlreadyAddedMessage.AppendLine(string.Empty);
            foreach (var fileName in filesToWarn)
            {
                eulaFilesAlreadyAddedMessage.AppendLine(fileName);
            }

            NIMessageBox.Show(eulaFilesAlreadyAddedMessage.ToString());
        }

        /// <summary>
        /// Finish adding EULA files to the distribution as members of the distribution item.
        /// </summary>
        private static void AddEulaMembersToDistribution(DistributionDefinition distributionDefinition, IEnumerable<Envoy> filesToAdd)
        {
            // Each envoy becomes a member whose content type is forced to the EULA type,
            // regardless of what Create picked by default.
            foreach (var envoy in filesToAdd)
            {
                var initInfo = DistributionMemberContentTypeInitializationInfo.Create(envoy, distributionDefinition);
                initInfo.MemberContentTypeId = EulaDistributionMemberContentType.Identifier;
                distributionDefinition.AddItemToDistribution(initInfo);
            }
        }

        /// <summary>
        /// Opens a prompt for existing .rtf files with multi-select. Each file is read with a
        /// binary reader, and import is not allowed. The project's storage manager is the target.
        /// </summary>
        private static PromptForStorageNameOptions GetPromptForStorageNameOptions(Project project)
        {
            return new PromptForStorageNameOptions(null)
            {
                Title = LocalizedStrings.DistributionDocument_AddEulas,
                OpenStream = PromptForStorageNameOptions.OpenStreamOption.BinaryReader,
                MultiSelect = true,
                PromptForOpen = true,
                AllowImport = false,
                TargetStorageManager = project.StorageManager,
                Pattern = StringUtilities.MakeFileNameFilter(LocalizedStrings.DistributionCommands_GetPromptForStorageNameOptions_EULADocuments, ".rtf"),
                InitialDirectory = string.Empty,
            };
        }

        /// <summary>
        /// For each picked file, it first looks in the default target scope for an envoy with that
        /// file name whose file path equals the picked storage path, and reuses it. Otherwise it
        /// adds the file to the project under the default target envoy. Example: picking an .rtf
        /// that is already in the project at that exact path reuses its envoy, while a file with
        /// the same name at another path is added as a new file. If defaultTarget is null, the
        /// lookup yields null and every file is added.
        /// </summary>
        private static List<Envoy> AddEulaFilesToProject(
            Project project,
            IEnumerable<FileStreamInfo> fileStreamInfos,
            ITargetScopeService defaultTarget,
            Envoy defaultTargetEnvoy)
        {
            var eulaFiles = new List<Envoy>();
            foreach (var fileStreamInfo in fileStreamInfos)
            {
                var filenameEnvoy = defaultTarget?.Scope.Resolve(new QualifiedName(fileStreamInfo.FileName), new ResolveOptions(AutoResolveModes.None))
                    .FirstOrDefault(envoy => envoy.GetFilePath() == fileStreamInfo.StorageName);
                // The list keeps the order of the picked files and holds one envoy per file.
                eulaFiles.Add(filenameEnvoy ?? project.AddExistingFile(defaultTargetEnvoy, fileStreamInfo.StorageName));
            }

            return eulaFiles;
        }

        /// <summary>
        /// Send an the transaction to the project after undo or redo to the BeginInvoke thread.
        /// The reason we need to send this to the thread is because the request will get bounced
        /// to commit or rollback while the distribution definition tries to re-commit or re-roll back
        /// (respectively) with the distribution transaction we are responding to.  The commit or rollback
        /// request should be queued until after that happens.
        /// </summary>
        /// <param name="projectTransactionManager">The project transaction manager.</param>
        /// <param name="projectTransaction">The project transaction to rollback or commit.</param>
        /// <param name="reason">The reason the envoy callback transaction is undone or redone.</param>
        private static void UpdateProjectTransactionManagerOnEulaUndoRedo(ITransactionManager projectTransactionManager, ICompletedTransaction projectTransaction, TransactionItemCallbackReason reason)
        {
            // The project change is queued through BeginInvoke rather than run now, so it happens
            // after the distribution's own undo or redo finishes.
            projectTransactionManager.Host.BeginInvoke(
                delegate
                {
                    // Rolls back only when the saved project transaction is still the latest user
                    // transaction on the undo stack. If other project edits came after it, the
                    // project is left unchanged.
                    if (reason == TransactionItemCallbackReason.Undo)
                    {
                        if (projectTransactionManager.UndoStackLastUserTransaction == projectTransaction)
                            projectTransactionManager.RollbackThroughTransaction(projectTransaction);
                    }
                    else if (reason == TransactionItemCallbackReason.Redo)
                    {
                        // Likewise, redo replays the project transaction only when it is the
                        // latest user transaction on the redo stack.
                        if (projectTransactionManager.RedoStackLastUserTransaction == projectTransaction)
                            projectTransactionManager.RecommitThroughTransaction(projectTransaction);
                    }
                }, "UpdateProjectTransactionManagerOnEulaUndoRedo");
        }

        /// <summary>
        /// Handle the set distribution relative file package.
        /// </summary>
        /// <param name="parameter">ICommandParameter.</param>
        /// <param name="propertySymbol">PropertySymbol.</param>
        private static void HandleSetDistributionRelativeFilePackageCommand(ICommandParameter parameter, PropertySymbol propertySymbol)
        {
            // Delegates to the shared checkbox helper for the relative-file-package property
            // symbol.
            DistributionOutputCheckboxCommand.HandleSetCheckboxCommandHelper(parameter, propertySymbol, true);
        }

        /// <summary>
        /// Besides reporting whether the combo box is enabled, this syncs the shared choice
        /// parameter's Chosen value to the member's current RootLocation. Without that, the control
        /// could show a stale selection. The hard casts throw if the parameter has another shape.
        /// The selector is enabled only when more than one root location is offered.
        /// </summary>
        private static bool CanExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter) parameter;
            var assignedFile = (DistributionMemberItemViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            if (assignedFile != null)
            {
                // The first time this gets evaluated we need to set the value to the actual ui value.
                // This is an unforunate side effect of ChoiceControl reusing the same ChoiceCommandParameters not
                // ideal, but it leaves it out of sync with the view model.
                if (choiceParameter.Chosen as VelleviaRootLocation? != assignedFile.RootLocation)
                {
                    // Writes only when the values differ, so repeated evaluations don't keep
                    // reassigning Chosen.
                    choiceParameter.Chosen = assignedFile.RootLocation;
                }
            }

            // With zero or one supported location there is nothing to choose, so the combo box is
            // disabled.
            return choiceParameter.Choices.HasMoreThan(1);
        }

        /// <summary>
        /// Writes the user's choice straight onto the member view model; the unboxing cast requires
        /// Chosen to hold a VelleviaRootLocation.
        /// </summary>
        private static void ExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = (ChoiceCommandParameter)parameter;
            var assignedFile = (DistributionMemberItemViewModel)((ICommandParameter)choiceParameter.Parameter).Parameter;
            assignedFile.RootLocation = (VelleviaRootLocation)choiceParameter.Chosen;
        }

        /// <summary>
        /// Sets the text to the localized "none" wording and returns false, so the command shows up
        /// only as fixed text in place of the root location selector.
        /// </summary>
        private static bool CanSetRootNone(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.DistributionMember_DistributionRootLocationNone);
            return false;
        }

        /// <inheritdoc />
        public override IEnumerable<BindingKeyword> BindingKeywords => CommandBindingKeywords;

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Base content is added first, and the Vellevia-specific groups follow.
            base.CreateCommandContentForDocument(context, document);
            CreateNewCommandContentForDocument(context, document);
        }

        /// <summary>
        /// Adds two areas when ShouldPushCommandContent allows it. The configuration pane gets the
        /// relative-file-package checkbox and the EULA button. The document information area gets
        /// the package name group, the display name and category group, the maintainer group and
        /// the homepage box.
        /// </summary>
        private void CreateNewCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            if (ShouldPushCommandContent(document))
            {
                using (context.AddConfigurationPaneContent())
                {
                    // The checkbox appears when the feature toggle is on, or when this
                    // distribution is already a relative file package, so an existing setting
                    // stays visible even with the toggle off. The document is cast directly to
                    // DistributionDocument here.
                    if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled ||
                        ((DistributionDocument)document).DistributionDefinition.DistributionOutput.GetIsRelativeFilePackage())
                    {
                        using (context.AddGroup(DistributionCommands.DistributionBuildGroupCommand))
                        {
                            AddViewModelCommandContent(document,
                                context,
                                DistributionRelativeFilePackageCommand,
                                CheckBoxFactory.ForConfigurationPane);
                        }
                    }

                    // The EULA button is always added under the NI package group, whether or not
                    // the checkbox group appears.
                    using (context.AddGroup(DistributionNIPackageGroupCommand))
                    {
                        AddViewModelCommandContent(document,
                            context,
                            AddEulaCommand,
                            ButtonFactory.ForConfigurationPane);
                    }
                }

                using (context.AddDistributionDocumentInformationContent())
                {
                    // The package name group uses weight .6, and the two information groups below
                    // use .1 and .3.
                    AddPackageNameCommand(document, context);
                    using (context.AddGroup(DistributionCommands.CreateSimpleInformationGroupCommand(DisplayNameCategoryGroupCommandName, .1f), DistributionVisualFactories.DistributionInformationGroup))
                    {
                        AddViewModelCommandContent(document,
                            context,
                            DistributionPackageDisplayNameCommand,
                            DistributionVisualFactories.DistributionGroupTextBox);
                        // Passing true picks the information-group combo box style rather than the
                        // configuration pane one.
                        AddCategorySelectorCommand(document, context, true);
                    }

                    using (context.AddGroup(DistributionCommands.CreateSimpleInformationGroupCommand(MaintainerInfoCommandName, .3f), DistributionVisualFactories.DistributionInformationGroup))
                    {
                        AddViewModelCommandContent(document,
                            context,
                            DistributionMaintainerNameCommand,
                            DistributionVisualFactories.DistributionGroupTextBox);
                        AddViewModelCommandContent(document,
                            context,
                            DistributionMaintainerEmailCommand,
                            DistributionVisualFactories.DistributionGroupTextBox);
                    }

                    // Set the label to "Homepage: (optional)" and add it as a group text box.
                    var distributionHomepagePropertyCommandInstance = DistributionHomepageCommand.SetLabelTitle(LocalizedStrings.DistributionDocument_HomepageCommandWithOptionalQualifier);
                    // The homepage is added on its own, outside both groups, with the label that
                    // marks it as optional.
                    AddViewModelCommandContent(document,
                        context,
                        distributionHomepagePropertyCommandInstance,
                        DistributionVisualFactories.DistributionGroupTextBox);
                }
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // Element and selection content both end with the same root location content for a
            // selected member.
            base.CreateCommandContentForElement(context);
            AddRootLocationSelectorOrNone(context);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            // Adds the same single-member root location content as CreateCommandContentForElement.
            base.CreateCommandContentForSelection(context);
            AddRootLocationSelectorOrNone(context);
        }

        /// <summary>
        /// Acts only for a single selected DistributionMemberItemViewModel whose model is valid and
        /// has an installable location. A relative file package shows the fixed "none" label;
        /// otherwise the root location combo box is shown. A member without a distribution
        /// definition falls to the combo box through the ?? false.
        /// </summary>
        private void AddRootLocationSelectorOrNone(ICommandPresentationContext context)
        {
            if (context.IsSingleSelect<DistributionMemberItemViewModel>())
            {
                // IsSingleSelect has already confirmed the type, so this cast and First() match
                // the checked selection.
                var assignedFile = (DistributionMemberItemViewModel)context.Selection.First();
                using (context.AddConfigurationPaneContent())
                {
                    if (assignedFile.AssociatedModel.State == ElementState.Valid && assignedFile.AssociatedModel.HasInstallableLocation())
                    {
                        using (context.AddGroup(DistributionCommands.DistributionMemberItemInfoGroupCommand))
                        {
                            if (assignedFile.DistributionDefinition?.DistributionOutput.GetIsRelativeFilePackage() ?? false)
                            {
                                context.Add(new ShellCommandInstance(RootNoneCommand),
                                    new StaticTextFactory
                                    {
                                        CreateLabel = true
                                    });
                            }
                            else
                            {
                                AddRootLocationSelector(context, assignedFile);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one choice per root location the member supports. Each choice carries the
        /// location value, no image and its localized text, and the member is attached as the
        /// parameter. A fresh ChoiceCommandParameter is made on each call.
        /// </summary>
        internal void AddRootLocationSelector(ICommandPresentationContext context, DistributionMemberItemViewModel member)
        {
            var rootLocationChoices = member.GetSupportedRootLocations()
                .Select(l => new ChoiceCommandParameterChoice(
                    l,
                    null,
                    l.VelleviaRootLocationToLocalizedString()));

            var choiceCommandParameter = new ChoiceCommandParameter { Choices = rootLocationChoices, Parameter = member };
            var fullPathCommandInstance = new ShellCommandInstance(DistributionMemberRootLocationSelectorCommand)
            {
                CommandParameter = choiceCommandParameter
            };

            // The command's can-execute check then syncs Chosen with the member and enables the
            // box only for more than one choice.
            context.Add(fullPathCommandInstance, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Places the preview label and the package name text box in one group laid out by the
        /// shared grid. The label goes in first and the text box second, matching the grid's child
        /// definitions.
        /// </summary>
        private static void AddPackageNameCommand(Document document, ICommandPresentationContext context)
        {
            using (context.AddGroup(PackageNameGroupCommand.SetWeight(.6f), GridLayoutFactoryForPackageNameInGroup))
            {
                AddViewModelCommandContent(document,
                    context,
                    PackageNameLabelCommand,
                    new StaticTextFactory
                    {
                        CreateLabel = false,
                        TextAlignment = TextAlignment.Left,
                        Margin = DistributionVisualFactories.LabelMargin
                    });
                // The text box factory comes from the distribution visual factories rather than
                // the stock configuration pane factory.
                var visualFactoryContext = DistributionVisualFactories.PackageNameTextBoxFactoryForDistributionGroup;
                AddViewModelCommandContent(document,
                    context,
                    PackageNameCommand,
                    visualFactoryContext);
            }
        }

        /// <summary>
        /// The choices include the current category as well as the supported ones, so a current
        /// value that is not among the supported categories can still be listed. The flag picks
        /// between the information-group combo box and the configuration pane combo box.
        /// </summary>
        private static void AddCategorySelectorCommand(Document document, ICommandPresentationContext context, bool isInformationGroupContent = false)
        {
            var allCategoryOptions = document.As<DistributionDocument>().DistributionDefinition.DistributionOutput.GetCurrentAndSupportedCategories();
            var categoryChoices = allCategoryOptions.Select(CreateCategoryCommandParameterChoice);
            var visualFactory = isInformationGroupContent
                ? DistributionVisualFactories.DistributionGroupChoiceComboBox
                : ChoiceComboBoxFactory.ForConfigurationPane;
            // Passes the document through an as-cast, so a document of another type gives a null
            // document and thus a null parameter view model.
            AddSelectorCommand(document as DistributionDocument, context, categoryChoices, new ShellCommandInstance(DistributionCategoryCommand), visualFactory);
        }

        /// <summary>
        /// Wraps the choices in a ChoiceCommandParameter whose inner parameter is the document's
        /// output view model. Either link in the null-conditional chain may leave that inner
        /// parameter null.
        /// </summary>
        private static void AddSelectorCommand(
            DistributionDocument distributionDocument,
            ICommandPresentationContext context,
            IEnumerable<ChoiceCommandParameterChoice> choices,
            ShellCommandInstance commandInstance,
            ICommandVisualFactory visualFactory)
        {
            var choiceCommandParameter = new ChoiceCommandParameter { Choices = choices };

            var distributionViewModel = distributionDocument?.GetDistributionViewModel(context.GetEditSite());
            choiceCommandParameter.Parameter = distributionViewModel?.DistributionOutputViewModel;

            commandInstance.SetParameter(choiceCommandParameter);
            context.Add(commandInstance, visualFactory);
        }

        /// <summary>
        /// Each category keeps its enum value as the choice and its display string as the text,
        /// with the null image.
        /// </summary>
        private static ChoiceCommandParameterChoice CreateCategoryCommandParameterChoice(DistributionCategory distributionCategory)
        {
            string displayString = distributionCategory.GetDisplayString();
            return new ChoiceCommandParameterChoice(distributionCategory, PlatformImage.NullImage, displayString);
        }

        /// <inheritdoc />
        public override string GetFormattedRootLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member)
        {
            // Relative file packages always report the current directory as root, for example "."
            // plus the separator, giving ".\" on Windows.
            if (distributionOutput.GetIsRelativeFilePackage())
            {
                return "." + LongPath.DirectorySeparatorChar;
            }

            // Other outputs use the base formatting.
            return base.GetFormattedRootLocationForMember(distributionOutput, member);
        }

        /// <inheritdoc />
        public override string GetFormattedRelativeLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member)
        {
            // Relative file packages place members under package name, then version, then the
            // member's own relative location. Example: package "mypkg", a version that prints as
            // 1.2.0 and relative location "bin" give mypkg\1.2.0\bin on Windows.
            if (distributionOutput.GetIsRelativeFilePackage())
            {
                // Uses abstract "./package_name/version" value.
                return LongPath.Combine(
                    VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionOutput),
                    distributionOutput.DistributionDefinition.Version.ToString(),
                    member.RelativeLocation);
            }
            // Outputs that are not relative file packages keep the base relative location.
            return base.GetFormattedRelativeLocationForMember(distributionOutput, member);
        }

        /// <inheritdoc />
        public override IEnumerable<string> DistributionOutputModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Maps a changed model property to the view-model property names that must refresh.
            // These three properties feed the root and relative location formatting above. Any
            // other property yields an empty sequence.
            switch (propertyName)
            {
                case "RelativeFilePackage":
                case "CustomVelleviaPackageName":
                case nameof(DistributionDefinition.Version):
                    // One shared formatted-location name covers all three cases, so each of them
                    // triggers the same refresh.
                    yield return "FormattedRootAndRelativeLocationPropertyName";
                    break;
            }
        }
    }
}

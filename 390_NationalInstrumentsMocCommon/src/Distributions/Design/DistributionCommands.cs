/*
 * Defines the distribution editor's shell commands and the handlers behind them. Most commands
 * pair a Handle method with a Can method. The Handle method writes the edited value into a
 * DistributionViewModel or its DistributionDefinition, often inside a transaction. The Can method
 * runs on each refresh: it copies the current model value back into the command parameter and
 * returns whether the control is enabled. Building is an async chain: confirm a target, save or
 * sync dirty members, validate the output directory, register a build queue job, then build with a
 * cancellation source shared by the job and the build. Dependency commands either open a package
 * picker or run a cancellable calculation, then merge the result into the view model.
 */
namespace NationalInstruments.MocCommon.Distributions.Design
{
    using NationalInstruments.ContextualHelp;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.Core.IO;
    using NationalInstruments.Restricted.FeatureToggles;
    using NationalInstruments.Shell;
    using NationalInstruments.Restricted.Shell;
    using NationalInstruments.SourceModel;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;
    using NationalInstruments.MocCommon.Components.BuildQueue.Model;
    using NationalInstruments.MocCommon.Components.BuildQueue.View;
    using NationalInstruments.MocCommon.Components.Design;
    using NationalInstruments.MocCommon.Components.SourceModel;
    using NationalInstruments.MocCommon.Components.Resources;
    using NationalInstruments.MocCommon.Distributions.DistributionBuild;
    using NationalInstruments.MocCommon.Distributions.SourceModel;
    using NationalInstruments.Compiler;
    using NationalInstruments.PackageManagement;
    using NationalInstruments.SourceModel.Envoys;
    using System.Diagnostics;
    using NationalInstruments.PackageManagement.SourceModel;
    using Package = NationalInstruments.PackageManagement.Package;

    /// <summary>
    /// Every command is a static, shared instance, so no per-document state lives in a command.
    /// That state arrives through the command parameter, usually a view model, or through the edit
    /// site's active document.
    /// </summary>
    internal static class DistributionCommands
    {
        /// <summary>
        /// Every UniqueId and help id in this class is built by appending to this prefix, which
        /// itself extends the component editor's prefix.
        /// </summary>
        public static readonly string DistributionCommandsUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + "DistributionCommands.";
        /// <summary>
        /// Base for the build command's UniqueId and for the three help ids below, each of which
        /// appends a state suffix such as ".Build".
        /// </summary>
        private static readonly string DistributionBuildDistributionCommandUniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildDistributionCommand";

        #region buildable states

        /// <summary>
        /// One help id per BuildableState value; GetBuildDistributionCommandToolTipHelpId maps each
        /// state to its id.
        /// </summary>
        internal static readonly string DistributionBuildInProgressHelpId = DistributionBuildDistributionCommandUniqueId + ".BuildInProgress";
        internal static readonly string DistributionBuildHelpId = DistributionBuildDistributionCommandUniqueId + ".Build";
        internal static readonly string DistributionNotBuildableHelpId = DistributionBuildDistributionCommandUniqueId + ".NotBuildable";

        /// <summary>
        /// Result of GetBuildableState. It only picks the build button's icon, tooltip text and
        /// help id; it never enables or disables the command.
        /// </summary>
        private enum BuildableState
        {
            BuildInProgress,
            Buildable,
            NotBuildable
        }

        #endregion buildable states

        #region build target selector

        /// <summary>
        /// Drop-down for the build target. SelectChoiceForBuildTarget edits its choice list on
        /// every refresh, and ConfirmReadyToBuildDistributionAsync highlights it when a build is
        /// attempted without a target.
        /// </summary>
        internal static readonly ShellRelayCommand BuildTargetSwitcherShellRelayCommand = new DistributionShellRelayCommand(HandleSetBuildTarget, CanSetBuildTarget)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionCommands_BuildTargetSelectorLabel,
            UniqueId = DistributionCommandsUniqueIdPrefix + "BuildTargetSelector"
        };

        /// <summary>
        /// Placeholder choice, present only while no target is stored. It is matched by reference,
        /// so this single instance must be both the one inserted into the choice list and the one
        /// compared against it.
        /// </summary>
        private static readonly ChoiceCommandParameterChoice _emptyChoice = new TargetInformation(Components.Resources.LocalizedStrings.DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel);

        #endregion build target selector

        #region Group Commands

        /// <summary>
        /// Group commands carry only a label, an id and a Weight; having no execute or can-execute
        /// delegate, they run nothing themselves.
        /// </summary>
        public static readonly ICommandEx DistributionAddonDetailsGroupCommand = new DistributionShellRelayCommand
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionAddonDetailsGroupCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionAddonDetailsGroupCommand",
            Weight = 0.4f
        };

        public static readonly ICommandEx DistributionBuildGroupCommand = new DistributionShellRelayCommand
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionBuildGroupCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildGroupCommand",
            Weight = 0.2f
        };

        public static readonly ICommandEx DistributionMemberItemInfoGroupCommand = new DistributionShellRelayCommand
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionMemberInfoGroupCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemInfoGroupCommand",
            Weight = 0.1f
        };

        public static readonly ICommandEx DistributionDependencyItemInfoGroupCommand = new DistributionShellRelayCommand
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionDependencyInfoGroupCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyItemInfoGroupCommand",
            Weight = 0.1f
        };

        public static readonly ICommandEx DistributionFeedsGroupCommand = new DistributionShellRelayCommand
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionFeedsGroupCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionFeedsGroupCommand",
            Weight = 0.4f
        };

        #endregion Group Commands

        #region Core Commands

        // Create all commands in the order that they are expected to appear for discoverability
        public static readonly ICommandEx DistributionIconCommand = new DistributionShellRelayCommand(null, CanExecuteIcon)
        {
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionIconCommand",
            DisableIfDocumentLocked = false
        };

        /// <summary>
        /// Company, product and description share the text helpers: the Can method copies the view
        /// model value into the text box, and the Handle method writes the entered text back to the
        /// view model.
        /// </summary>
        public static readonly ICommandEx DistributionCompanyCommand = new DistributionShellRelayCommand(HandleSetCompany, CanSetCompany)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionCompanyCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionCompanyCommand"
        };

        public static readonly ICommandEx DistributionProductCommand = new DistributionShellRelayCommand(HandleSetProduct, CanSetProduct)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionProductCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionProductCommand"
        };

        /// <summary>
        /// Enabled only when the distribution has an initialized product build version; see
        /// CanSetAutoIncrementOnBuild.
        /// </summary>
        public static readonly ICommandEx DistributionAutoIncrementOnBuildCommand = new DistributionShellRelayCommand(HandleSetAutoIncrementOnBuild, CanSetAutoIncrementOnBuild)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionAutoIncrementOnBuildCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionAutoIncrementOnBuildCommand"
        };

        /// <summary>
        /// Shown in a path selector; besides the text, the Can method also mirrors the full path
        /// into the selector's tooltip.
        /// </summary>
        public static readonly ICommandEx DistributionOutputPathCommand = new DistributionShellRelayCommand(HandleSetOutputPath, CanSetOutputPath)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionBuildPathCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionOutputPathCommand"
        };

        /// <summary>
        /// DisableIfDocumentLocked is false, so it stays usable on a locked document. It is enabled
        /// whenever the output directory text is non-blank, whether or not that folder exists.
        /// </summary>
        public static readonly ICommandEx LocateBuildDirectoryCommand = new DistributionShellRelayCommand(HandleLocateBuildDirectory, CanLocateBuildDirectory)
        {
            LabelTitle = Components.Resources.LocalizedStrings.Commands_LocateBuildDirectoryCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "LocateBuildDirectoryCommand",
            DisableIfDocumentLocked = false
        };

        public static readonly ICommandEx DistributionDescriptionCommand = new DistributionShellRelayCommand(HandleSetDescription, CanSetDescription)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DescriptionCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDescriptionCommand",
            Weight = 0.8f
        };

        /// <summary>
        /// Enabled whenever a distribution document is active. Readiness is checked only when it is
        /// clicked; GetBuildableState just restyles the button.
        /// </summary>
        public static readonly ICommandEx DistributionBuildDistributionCommand = new DistributionShellRelayCommand(HandleBuildDistribution, CanBuildDistribution)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_BuildDistribution,
            UniqueId = DistributionBuildDistributionCommandUniqueId,
            UIType = "button",
            Weight = 0.4
        };

        /// <summary>
        /// Choice command whose chosen value is the DistributionOutput's output type identifier
        /// string.
        /// </summary>
        public static readonly ICommandEx DistributionBuildTypeCommand = new DistributionShellRelayCommand(HandleSetOutputType, CanSetOutputType)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionBuildTypeCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildTypeCommand"
        };

        /// <summary>
        /// Editable relative location of a member item; the Can method re-syncs the text only when
        /// it differs from the model.
        /// </summary>
        public static readonly ICommandEx DistributionMemberItemLocationCommand = new DistributionShellRelayCommand(HandleSetItemLocation, CanSetItemLocation)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionMember_DistributionItemLocation,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemLocationCommand"
        };

        /// <summary>
        /// No execute delegate; only the Can method runs, filling the text from the member view
        /// model's display name.
        /// </summary>
        public static readonly ICommandEx DistributionMemberItemDisplayNameCommand = new DistributionShellRelayCommand(null, CanSetItemDisplayName)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionMember_DistributionItemDisplayName,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemDisplayNameCommand"
        };

        /// <summary>
        /// Has a no-op handler and a Can method that always returns false, so the version is
        /// displayed but disabled.
        /// </summary>
        public static readonly ICommandEx DistributionDependencyVersionCommand = new DistributionShellRelayCommand(HandleSetDependencyVersion, CanSetDependencyVersion)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_DistributionVersionCommand,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyVersionCommand"
        };

        /// <summary>
        /// This command and the next two have no execute delegate; their Can methods only copy a
        /// value from a DistributionDependencyItemViewModel into the text.
        /// </summary>
        public static readonly ICommandEx DistributionDependencyDisplayNameCommand = new DistributionShellRelayCommand(null, CanSetDependencyDisplayName)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionMember_DistributionItemDisplayName,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyDisplayNameCommand"
        };

        public static readonly ICommandEx DistributionDependencyPackageNameCommand = new DistributionShellRelayCommand(null, CanSetDependencyPackageName)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDependency_PackageName,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyPackageNameCommand"
        };

        public static readonly ICommandEx DistributionDependencyMaintainerCommand = new DistributionShellRelayCommand(null, CanSetDependencyMaintainer)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDependency_Maintainer,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyMaintainerCommand"
        };

        /// <summary>
        /// Radio group parent with no delegates. The two options below carry their
        /// DistributionBuildProductTarget value as the command parameter through SetParameter.
        /// </summary>
        public static readonly ICommandEx DistributionTargetedProductRadioGroup = new DistributionShellRelayCommand(null)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_TargetedProduct,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductRadioGroup"
        };

        /// <summary>
        /// Enabled only while Shared is already the targeted product, per CanSetTargetedProduct.
        /// </summary>
        public static readonly ICommandEx DistributionTargetedProductSharedRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_TargetedProduct_Shared,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductSharedRadioOption",
            UIType = "radioButton"
        }.SetParameter(DistributionBuildProductTarget.Shared);

        /// <summary>
        /// Always enabled whenever an editor view model is found; checked when it matches the view
        /// model's TargetedProduct.
        /// </summary>
        public static readonly ICommandEx DistributionTargetedProductLabVIEWRadioOption = new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct)
        {
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEW,
            UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductLabVIEWRadioOption",
            UIType = "radioButton"
        }.SetParameter(DistributionBuildProductTarget.LabVIEW);

        /// <summary>
        /// Offered from the add-item menu only when the anchor panel feature toggle is on; it runs
        /// CreateDummyDistributionContent.
        /// </summary>
        private static readonly ShellRelayCommand CreateDummyDistributionContentCommand = new DistributionShellRelayCommand(CreateDummyDistributionContent)
        {
            UniqueId = DistributionCommandsUniqueIdPrefix + "CreateDummyDistributionContentCommand",
            Weight = 4d,
            LabelTitle = "Create dummy content",
        };

        /// <summary>
        /// No can-execute delegate, so it is always available; it opens the package picker without
        /// waiting for it.
        /// </summary>
        public static readonly ShellRelayCommand AddDependenciesCommand = new DistributionShellRelayCommand(HandleAddDependencies)
        {
            UniqueId = DistributionCommandsUniqueIdPrefix + "AddDependencyCommand",
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_AddDependenciesCommand,
            Weight = 2,
            SmallImageSource = NationalInstruments.Core.NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(DistributionDocument), "Resources/Distribution_16x16.xml"))
        };

        /// <summary>
        /// Label and icon switch between capture and recapture wording depending on whether
        /// dependencies exist; it is enabled only when the distribution has member items.
        /// </summary>
        public static readonly ShellRelayCommand CalculateDependenciesCommand = new DistributionShellRelayCommand(HandleCalculateDependencies, CanCalculateDependencies)
        {
            UniqueId = DistributionCommandsUniqueIdPrefix + "CalculateDependenciesCommand",
            LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_CaptureDependenciesCommand,
            Weight = 3,
        };

        #endregion Core Commands

        /// <summary>
        /// Writes the entered text into the view model through setter. It does nothing when
        /// Parameter is null or is not a DistributionViewModel, which lets several text fields
        /// share this helper.
        /// </summary>
        private static void HandleSetTextCommandHelper(ICommandParameter parameter, Action<DistributionViewModel, string> setter)
        {
            if (parameter.Parameter != null)
            {
                var parameterViewModel = parameter.Parameter as DistributionViewModel;

                if (parameterViewModel != null)
                {
                    setter(parameterViewModel, TextCommandParameter.GetText(parameter));
                }
            }
        }

        /// <summary>
        /// Refresh counterpart of the helper above: setter pushes the model value into the
        /// parameter, and the method returns true in every case, so these text fields are never
        /// disabled here.
        /// </summary>
        private static bool CanSetTextCommandHelper(
            ICommandParameter parameter,
            Action<ICommandParameter, DistributionViewModel> setter)
        {
            if (parameter.Parameter != null)
            {
                var parameterViewModel = parameter.Parameter as DistributionViewModel;

                if (parameterViewModel != null)
                {
                    setter(parameter, parameterViewModel);
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the target drop-down instance for a presentation context; its parameter is the
        /// document's view model for that context's edit site.
        /// </summary>
        internal static ShellCommandInstance GetBuildTargetSelectorCommandInstance(ICommandPresentationContext context, DistributionDocument distributionDocument)
        {
            var parameter = new ChoiceCommandParameter
            {
                Parameter = distributionDocument.GetDistributionViewModel(ShellCommands.GetEditSite(context))
            };

            return BuildTargetSwitcherShellRelayCommand.SetParameter(parameter);
        }

        private static void HandleSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast requires the drop-down's ChoiceCommandParameter; any other parameter type
            // would throw.
            var choiceCommandParameter = (ChoiceCommandParameter)parameter;

            // Choosing the placeholder means no target, so nothing is written and no refresh is
            // made.
            if (choiceCommandParameter.SelectedChoice == _emptyChoice)
            {
                return;
            }

            // The choice parameter's Parameter is itself a command parameter whose Parameter is
            // the view model, hence the double unwrap.
            var viewModel = (DistributionViewModel)((ICommandParameter)choiceCommandParameter.Parameter).Parameter;
            var distributionDefinition = viewModel.DistributionDefinition;

            var transactionManager = distributionDefinition.TransactionManager;

            using (var transaction = transactionManager.BeginTransaction("Setting Distribution Selected Target", TransactionPurpose.Default))
            {
                // Stores the target as the envoy's absolute qualified name;
                // SelectChoiceForBuildTarget later matches choices against this same form.
                viewModel.BuildTarget = ((TargetInformation)choiceCommandParameter.SelectedChoice).TargetEnvoy.MakeAbsoluteQualifiedName();

                // Ensure that the Target Selector command is rebuilt
                transactionManager.AttachAnonymousPostTransactionSideEffect(
                    (object)site,
                    () => site.RefreshCommandContent(RefreshCommandOption.ActiveAll));

                transaction.Commit();
            }

            // Refreshes again right after commit, in addition to the side effect registered inside
            // the transaction. The next CanSetBuildTarget pass then selects the new target and
            // removes the placeholder.
            site.RefreshCommandContent(RefreshCommandOption.ActiveAll);
        }

        /// <summary>
        /// Refresh step: selects the choice that matches the stored target. It returns true whether
        /// or not a view model is found, so the drop-down stays enabled.
        /// </summary>
        private static bool CanSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceCommandParameter = (ChoiceCommandParameter)parameter;
            var viewModel = ((ICommandParameter)choiceCommandParameter.Parameter).Parameter as DistributionViewModel;

            if (viewModel != null)
            {
                SelectChoiceForBuildTarget(choiceCommandParameter, viewModel.BuildTarget);
            }

            return true;
        }

        /// <summary>
        /// Keeps the placeholder in the list only while no target is stored. Example: choices [A,
        /// B] with an empty target become [placeholder, A, B] with the placeholder chosen. Once B
        /// is stored, the list becomes [A, B], and B is chosen by comparing each TargetEnvoy's
        /// absolute name with buildTarget.
        /// </summary>
        private static void SelectChoiceForBuildTarget(ChoiceCommandParameter choiceCommandParameter, QualifiedName buildTarget)
        {
            // Choices are not populated yet, so there is nothing to select.
            if (choiceCommandParameter.Choices == null)
            {
                return;
            }

            // Reference comparison against the shared sentinel instance; an equal-looking choice
            // created elsewhere would not match.
            var emptyChoice = choiceCommandParameter.Choices.FirstOrDefault(x => x == _emptyChoice);

            ChoiceCommandParameterChoice choice;

            if (buildTarget.IsEmpty)
            {
                // If nothing is selected, we must add an empty choice (since there could not have
                // been one previously, as we only add it when there aren't any.)
                if (emptyChoice == null)
                {
                    // Choices is an IEnumerable, so the list is replaced rather than changed in
                    // place. Prepending puts the placeholder at the top.
                    choiceCommandParameter.Choices = new[] { _emptyChoice }.Concat(choiceCommandParameter.Choices);
                    emptyChoice = choiceCommandParameter.Choices.First();
                }

                choice = emptyChoice;
            }
            else
            {
                // We found a nonempty choice, so ensure that we do not have an empty choice.
                // If we made this change it will propagate asynchronously and call us again.
                if (emptyChoice != null)
                {
                    choiceCommandParameter.Choices = choiceCommandParameter.Choices.Where(x => x != emptyChoice);
                }

                // The first target that is not the empty choice equal to the target.
                choice = choiceCommandParameter.Choices.OfType<TargetInformation>().FirstOrDefault(x => x.TargetEnvoy.MakeAbsoluteQualifiedName() == buildTarget);
            }

            // When nothing matches, for example a stored target that is not among the choices, the
            // current selection is left untouched.
            if (choice != null)
            {
                // SetChosen takes the choice's Value, not the choice object itself.
                ChoiceCommandParameter.SetChosen(choiceCommandParameter, choice.Value);
            }
        }

        /// <summary>
        /// Creates a new <see cref="ShellRelayCommand"/> with a <see cref="ShellRelayCommand.LabelTitle"/> of <see cref="Components.Resources.LocalizedStrings.DistributionDocument_InformationTitle"/> and a <see cref="ShellRelayCommand.UniqueId"/> of DistributionCommandsUniqueIdPrefix + commandName.
        /// </summary>
        /// <param name="commandName">Used to generate a UniqueId in the standard way for a resource.</param>
        /// <param name="weight">The weight of the command.</param>
        /// <returns>A new ShellRelayCommand.</returns>
        public static ICommandEx CreateSimpleInformationGroupCommand(string commandName, double weight)
        {
            return new DistributionShellRelayCommand
            {
                LabelTitle = Components.Resources.LocalizedStrings.DistributionDocument_InformationTitle,
                UniqueId = DistributionCommandsUniqueIdPrefix + commandName,
                Weight = weight
            };
        }

        /// <summary>
        /// On each refresh with a parameter present, loads the distribution icon for the icon
        /// control, then reports enabled. It is also enabled when there is no parameter.
        /// </summary>
        private static bool CanExecuteIcon(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter != null)
            {
                // The image comes from a nine-grid resource looked up relative to this type.
                var nineGrid = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(DistributionCommands), "Resources/Distribution_40x40.xml"));

                NineGridCommandParameter.SetData(
                    parameter,
                    new RenderDataCollection(nineGrid));
            }

            return true;
        }

        private static void HandleSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The setter assigns the view model property directly, with no transaction opened
            // here.
            HandleSetTextCommandHelper(
                parameter,
                (dvm, str) =>
                    dvm.Company = str);
        }

        private static bool CanSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetTextCommandHelper(
                parameter,
                (param, dvm) => TextCommandParameter.SetText(param, dvm.Company));
        }

        private static void HandleSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            HandleSetTextCommandHelper(
                parameter,
                (dvm, str) =>
                    dvm.Product = str);
        }

        private static bool CanSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanSetTextCommandHelper(
                parameter,
                (param, dvm) => TextCommandParameter.SetText(param, dvm.Product));
        }

        /// <summary>
        /// Sets the flag on the definition inside its own transaction. The text setters, by
        /// contrast, assign view model properties directly.
        /// </summary>
        private static void HandleSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if ((parameter?.Parameter is DistributionViewModel viewModel))
            {
                var distributionDefinition = viewModel.DistributionDefinition;

                using (var transaction = distributionDefinition.TransactionManager.BeginTransaction(
                           "Toggle auto incrementing build version upon building.",
                           TransactionPurpose.Default))
                {
                    // IsCheckedOrDefault falls back to true when the parameter carries no checked
                    // state, so an unknown state turns auto-increment on.
                    viewModel.DistributionDefinition.AutoIncrementOnBuild = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);
                    transaction.Commit();
                }
            }
        }

        private static bool CanSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if ((parameter?.Parameter is DistributionViewModel viewModel))
            {
                var distributionDefinition = viewModel.DistributionDefinition;
                // Product build version of the definition; the check below treats -1 as
                // uninitialized.
                var targetProduct = PackageBuildHelpers.GetLabVIEWBuildVersion(distributionDefinition);

                // Uninitialized Target Product build version is -1.
                // Hence is no TargetProduct is initialized,
                // we disable this command.
                if (targetProduct != -1)
                {
                    // The check state is refreshed only in the enabled branch; a disabled box
                    // keeps whatever it last showed.
                    CheckableCommandParameter.SetChecked(parameter, distributionDefinition.AutoIncrementOnBuild);
                    return true;
                }
            }

            return false;
        }

        private static void HandleSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            HandleSetTextCommandHelper(
                parameter,
                (dvm, str) =>
                    dvm.OutputDirectory = str);
        }

        private static bool CanSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The as cast turns a missing parameter value or any other type into null, which the
            // null-conditional check below handles.
            var viewModel = parameter.Parameter as DistributionViewModel;

            if (viewModel?.DistributionDefinition != null)
            {
                // The AssociatedVisual cast below requires this command to be shown in a
                // ShellPathSelector; any other visual would throw.
                TextCommandParameter.SetText(parameter, viewModel.OutputDirectory);

                // Needed to set Tooltip on Shell Path Selector since ShellCommandInstance formatting doesn't have a 'ToolTip' property.
                ((ShellPathSelector)parameter.AssociatedVisual).ToolTip = viewModel.OutputDirectory;
            }

            return true;
        }

        /// <summary>
        /// Opens the output directory through Process.Start when it exists; otherwise it shows a
        /// message that the directory does not exist.
        /// </summary>
        private static void HandleLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // directoryPath is null when the parameter does not hold a DistributionViewModel.
            var directoryPath = (parameter.Parameter as DistributionViewModel)?.OutputDirectory;

            // Only an existing folder is started. The Can method checks only that the text is
            // non-blank, so a missing folder reaches the message box branch.
            if (LongPathDirectory.Exists(directoryPath))
            {
                Process.Start(directoryPath);
            }
            else
            {
                NIMessageBox.Show(LocalizedStrings.BuildOutputDirectoryDoesNotExist);
            }
        }

        /// <summary>
        /// Enabled for any non-blank output directory text, including a relative or nonexistent
        /// path.
        /// </summary>
        private static bool CanLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return !string.IsNullOrWhiteSpace((parameter.Parameter as DistributionViewModel)?.OutputDirectory);
        }

        private static bool CanSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Same pattern as company and product: it fills the text from the view model's
            // Description and stays enabled.
            return CanSetTextCommandHelper(
                parameter,
                (param, dvm) => TextCommandParameter.SetText(param, dvm.Description));
        }

        private static void HandleSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            HandleSetTextCommandHelper(
                parameter,
                (dvm, str) =>
                    dvm.Description = str);
        }

        /// <summary>
        /// Starts the async build chain and returns at once. IgnoreAwait discards the task, so the
        /// command waits neither for the confirmation nor for the build.
        /// </summary>
        private static void HandleBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var distributionDefinition = (
                (parameter?.Parameter is DistributionViewModel documentViewModel)
                    ? documentViewModel.DistributionDefinition
                    : null);

            // Nothing happens when the parameter does not hold a view model.
            if (distributionDefinition != null)
            {
                HandleBuildDistributionAsync(distributionDefinition, site).IgnoreAwait();
            }
        }

        /// <summary>
        /// The build runs only if ConfirmReadyToBuildDistributionAsync returns true; otherwise the
        /// chain ends quietly after its prompts.
        /// </summary>
        private static async Task HandleBuildDistributionAsync(DistributionDefinition distributionDefinition, DocumentEditSite site)
        {
            var readyToBuild = await ConfirmReadyToBuildDistributionAsync(distributionDefinition, site);

            if (readyToBuild)
            {
                await BuildDistributionAsync(distributionDefinition, site);
            }
        }

        /// <summary>
        /// Returns true only when a target is chosen, no member is left dirty and the output
        /// directory is rooted. With the save-before-build toggle off, the save prompts are OK-only
        /// and just block the build. With it on, OK saves and then re-checks, and Cancel blocks.
        /// </summary>
        private static async Task<bool> ConfirmReadyToBuildDistributionAsync(DistributionDefinition distributionDefinition, DocumentEditSite site)
        {
            // A distribution with a single possible target counts as having one selected; see
            // IsBuildTargetSelected.
            if (!IsBuildTargetSelected(distributionDefinition))
            {
                // The distribution does not have a target, so we must prompt and force the person to select one
                NIMessageBox.Show(
                    LocalizedStrings.DistributionDocument_BuildNoTargetSelectedMessageBoxText,
                    LocalizedStrings.DistributionDocument_BuildTargetRequired_Title,
                    button: NIMessageBoxButton.OK);
                // Points the user at the target drop-down before refusing the build.
                site.HighlightCommand(BuildTargetSwitcherShellRelayCommand);
                return false;
            }

            var readyToBuild = true;
            // A new, unsaved project takes the save-all path instead of saving individual modified
            // members.
            if (distributionDefinition.ReferencingEnvoy.Project.IsNewAndUnsaved)
            {
                readyToBuild = false;

                var promptOptions = new MessageBoxShowOptions
                {
                    Caption = LocalizedStrings.SaveChanges_Title,
                    MessageBoxText = LocalizedStrings.DistributionDocument_BuildProjectMustBeSavedWarning,
                    Button = NIMessageBoxButton.OK,
                };

                // The toggle turns the OK-only warning into an OK/Cancel choice whose OK saves
                // everything and continues.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentSaveBeforeBuildEnabled)
                {
                    promptOptions.Button = NIMessageBoxButton.OKCancel;
                    promptOptions.OkayButtonText = LocalizedStrings.DistributionDocument_SaveAllAndContinue_ButtonText;
                }

                var result = new NIMessageBox(promptOptions).Show();

                // The toggle is checked again here, so with it off, OK on the warning just leaves
                // readyToBuild false.
                if (ComponentEditorFeatureToggles.IsDistributionDocumentSaveBeforeBuildEnabled && (NIMessageBoxResult)result == NIMessageBoxResult.OK)
                {
                    // Edits are synced before SaveAll. Then three conditions must all hold: the
                    // save succeeded, the project is no longer new, and no member is dirty after a
                    // further sync.
                    await distributionDefinition.ReferencingEnvoy.Project.SynchronizeEditsAcrossLinkedContextsAsync(
                        "Build distribution: Sync prior to save new unsaved project before build.");
                    // An empty file list makes SaveBeforeBuildAsync save all documents.
                    readyToBuild = await SaveBeforeBuildAsync(distributionDefinition.Host, Enumerable.Empty<IReferencedFileService>());
                    readyToBuild = readyToBuild && (!distributionDefinition.ReferencingEnvoy.Project.IsNewAndUnsaved);
                    readyToBuild = readyToBuild && !(await SynchronizeEditsAndGetModifiedMembersAsync(distributionDefinition)).Any();
                }
            }
            else
            {
                // ToList fixes the synced set of dirty member files, so it is enumerated once and
                // can also be passed to the save.
                var modifiedFiles = (await SynchronizeEditsAndGetModifiedMembersAsync(distributionDefinition)).ToList();

                if (modifiedFiles.Any())
                {
                    readyToBuild = false;

                    var promptOptions = new MessageBoxShowOptions
                    {
                        Caption = LocalizedStrings.SaveChanges_Title,
                        MessageBoxText = LocalizedStrings.DistributionDocument_SaveModifiedFilesMessage,
                        Button = NIMessageBoxButton.OK
                    };

                    if (ComponentEditorFeatureToggles.IsDistributionDocumentSaveBeforeBuildEnabled)
                    {
                        promptOptions.Button = NIMessageBoxButton.OKCancel;
                        promptOptions.OkayButtonText = LocalizedStrings.DistributionDocument_SaveAndBuild_ButtonText;
                    }

                    var result = new NIMessageBox(promptOptions).Show();

                    if (ComponentEditorFeatureToggles.IsDistributionDocumentSaveBeforeBuildEnabled && (NIMessageBoxResult)result == NIMessageBoxResult.OK)
                    {
                        // Saves only the listed files, then syncs and recomputes; any file still
                        // dirty afterwards blocks the build.
                        readyToBuild = await SaveBeforeBuildAsync(distributionDefinition.Host, modifiedFiles);

                        if (readyToBuild)
                        {
                            modifiedFiles = (await SynchronizeEditsAndGetModifiedMembersAsync(distributionDefinition)).ToList();
                            readyToBuild = !modifiedFiles.Any();
                        }
                    }
                }
            }

            // Checked last, and only when nothing before it failed. Example: a rooted path such as
            // C:\Builds passes, while Builds\Out or a blank string fails.
            if (readyToBuild && !IsValidOutputDirectory(distributionDefinition.OutputDirectory))
            {
                NIMessageBox.Show(LocalizedStrings.DistributionDocument_InvalidRelativeOutputDirectory, LocalizedStrings.DistributionDocument_InvalidOutputDirectory_Title);
                readyToBuild = false;
            }

            return readyToBuild;
        }

        /// <summary>
        /// Syncs linked contexts, resolves each member item's dependency target to its first envoy,
        /// and returns the referenced file services of dirty envoys. Members with an empty target
        /// name are skipped before resolution.
        /// </summary>
        internal static async Task<IEnumerable<IReferencedFileService>> SynchronizeEditsAndGetModifiedMembersAsync(
            DistributionDefinition distributionDefinition)
        {
            var project = distributionDefinition.ReferencingEnvoy.Project;

            // Sync the files prior to save to pick up any edits from linked machines.
            await project.SynchronizeEditsAcrossLinkedContextsAsync(
                "Build distribution: Sync prior to save before build.");
            var envoys = await distributionDefinition.MemberItems
                .Select(m => m.GetDependencyTargetName())
                .Where(n => !n.IsEmpty)
                .SelectAsync(target => ResolveAndKeepFirstAsync(project, target));
            return await GatherModifiedItemsAsync(envoys);
	    }

        /// <summary>
        /// Resolution may yield several envoys; only the first is kept, or null when none resolve,
        /// and GatherModifiedItemsAsync filters out the nulls.
        /// </summary>
        private static async Task<Envoy> ResolveAndKeepFirstAsync(Project project, QualifiedName target)
        {
            return (await project.ResolveAsync(target)).FirstOrDefault();
        }

        /// <summary>
        /// Collects dirty files in two passes that share one LinkId set, so a file found in the
        /// first pass is not returned again by the second. Pass one covers the resolved envoys plus
        /// their linked envoys. Pass two covers envoys found under envoy managers referenced by
        /// that first set, plus their linked envoys.
        /// </summary>
        private static async Task<IEnumerable<IReferencedFileService>> GatherModifiedItemsAsync(IEnumerable<Envoy> envoys)
        {
            var linksToSave = new HashSet<LinkId>();
            var modifiedFiles = new List<IReferencedFileService>();
            // Members that did not resolve arrive as null and are dropped here.
            envoys = envoys.Where(e => e != null);

            // Include any linked files in this check
            envoys = envoys.Concat(envoys.SelectMany(e => e.LinkedEnvoys)).Where(e => e != null);

            // AddRange enumerates the filtered query once, and that enumeration is what fills
            // linksToSave.
            modifiedFiles.AddRange(AccumulateDistinctModifiedFilesFromEnvoys(envoys, linksToSave));

            // Check any IDistributionMemberContent found references
            var memberEnvoys = (await envoys
                .Where(e => e.ReferencesEnvoyManager())
                .FindAllEnvoysUnderEnvoyManagersAsync()).ToList();

            // Linked envoys of the member envoys are appended to the same list after nulls are
            // removed, so the second pass checks both.
            memberEnvoys.AddRange(memberEnvoys.SelectMany(e => e.LinkedEnvoys).Where(e => e != null).ToList());

            modifiedFiles.AddRange(AccumulateDistinctModifiedFilesFromEnvoys(memberEnvoys, linksToSave));

            return modifiedFiles;
        }

        /// <summary>
        /// Keeps dirty envoys whose LinkId is new to linkIds. HashSet.Add returns false for a
        /// repeat, so two envoys sharing a LinkId yield one file, while clean envoys never add
        /// their id. The set changes during enumeration, so the result must be enumerated only
        /// once.
        /// </summary>
        private static IEnumerable<IReferencedFileService> AccumulateDistinctModifiedFilesFromEnvoys(IEnumerable<Envoy> envoys, HashSet<LinkId> linkIds)
        {
            return envoys.Where(e => e.IsDirty() && linkIds.Add(e.LinkId)).Select(e => e.GetReferencedFileService());
        }

        /// <summary>
        /// Registers a build queue job when the queue is available, then runs the build. The job
        /// and the build share the same cancellation source and progress token.
        /// </summary>
        private static async Task BuildDistributionAsync(DistributionDefinition distributionDefinition, DocumentEditSite site)
        {
            var host = distributionDefinition.Host;
            var compositionHost = distributionDefinition.Host;
            // Created before the try, so the build below can still use them when queue setup
            // throws.
            var compileCancellationTokenSource = CompileCancellationToken.CreateNewSource();
            var progressToken = new ProgressToken(nameof(BuildDistributionAsync));

            try
            {
                var jobCollection = GetBuildQueueJobCollection(compositionHost);
                var buildQueueJobId = CreateBuildQueueJobId(distributionDefinition);

                // A job already running for the same output directory ends this method after a
                // message; no second build starts.
                if (jobCollection.JobInProgress(distributionDefinition.OutputDirectory))
                {
                    PromptBuildInProgress();
                    return;
                }

                // Create Build Queue Job.
                var buildQueueJob = CreateBuildQueueJob(
                    jobCollection,
                    buildQueueJobId,
                    distributionDefinition,
                    compileCancellationTokenSource,
                    progressToken);

                // Show Build Queue Job.
                BuildQueueType.ShowInQueue(buildQueueJob.BuildQueueJobId, host, site);
            }
            catch (NotImplementedException)
            {
                // Continue with building if BuildQueue MEF components could not be imported.
            }

            // Reached on success or after a NotImplementedException, but not after the in-progress
            // return.
            await PackageBuildHelpers.BuildDistributionDefinitionAsync(
                distributionDefinition,
                compileCancellationTokenSource.Token,
                progressToken);
        }

        /// <summary>
        /// An empty filesToSave means saving all documents; otherwise only the documents of those
        /// files are saved, reusing a bound document when one exists. The returned save result
        /// decides whether callers go on to re-check for dirty members.
        /// </summary>
        private static async Task<bool> SaveBeforeBuildAsync(ICompositionHost host, IEnumerable<IReferencedFileService> filesToSave)
        {
            var result = false;
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();

            if (!filesToSave.Any())
            {
                result = await documentManager.SaveAllAsync(silent: false);
            }
            else
            {
                // Lazy: each document is looked up while SaveMultipleDocumentsAsync enumerates the
                // sequence.
                var documents = filesToSave.Select(f => documentManager.GetAlreadyBoundDocument(f.Envoy) ?? f.Envoy.GetDocument());
                result = await documentManager.SaveMultipleDocumentsAsync(documents, silent: false);
            }

            return result;
        }

        /// <summary>
        /// Requires a non-blank rooted path, so relative output directories are rejected before any
        /// build starts.
        /// </summary>
        private static bool IsValidOutputDirectory(string outputDirectory)
        {
            return !String.IsNullOrWhiteSpace(outputDirectory) && LongPath.IsPathRooted(outputDirectory);
        }

        /// <summary>
        /// Resolved from the composition host; BuildDistributionAsync treats a
        /// NotImplementedException during queue setup as the queue being unavailable.
        /// </summary>
        internal static IJobCollection GetBuildQueueJobCollection(ICompositionHost host)
        {
            return host.GetSharedExportedValue<IJobCollection>();
        }

        /// <summary>
        /// The id is built from the job type of the chosen output type; that job type is an empty
        /// string when the output type has no provider info.
        /// </summary>
        internal static BuildQueueJobId CreateBuildQueueJobId(DistributionDefinition distributionDefinition)
        {
            var distributionOutput = distributionDefinition.DistributionOutput;
            var jobTypeIdentifier = GetJobTypeIdentifierForDistributionOutput(distributionOutput);
            var buildQueueJobIdValue = new BuildId(jobTypeIdentifier);

            return BuildQueueJobExtension.CreateBuildQueueJobId(buildQueueJobIdValue);
        }

        /// <summary>
        /// Registers the job under the distribution's output directory, the same key JobInProgress
        /// is queried with before a build.
        /// </summary>
        internal static IBuildQueueJob CreateBuildQueueJob(
            IJobCollection jobCollection,
            BuildQueueJobId buildQueueJobId,
            DistributionDefinition distributionDefinition,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
        {
            var distributionOutput = distributionDefinition.DistributionOutput;
            var jobTypeIdentifier = GetJobTypeIdentifierForDistributionOutput(distributionOutput);

            var buildQueueJob = jobCollection.CreateNewJob(
                    buildQueueJobId,
                    distributionDefinition.ReferencingEnvoy,
                    jobTypeIdentifier,
                    distributionDefinition.OutputDirectory,
                    cancellationTokenSource,
                    progressToken);

            return buildQueueJob;
        }

        private static string GetJobTypeIdentifierForDistributionOutput(DistributionOutput distributionOutput)
        {
            var outputTypeContentProviderInfo = distributionOutput.Host.GetDistributionOutputTypeContentProviderInfo(distributionOutput.OutputTypeIdentifier);
            // Falls back to an empty string when no provider info exists for the output type
            // identifier.
            var jobTypeIdentifier = outputTypeContentProviderInfo?.BuildQueueJobIdentifier ?? string.Empty;

            return jobTypeIdentifier;
        }

        private static void PromptBuildInProgress()
        {
            // Shown when BuildDistributionAsync finds a running job for the same output directory.
            NIMessageBox.Show(
                BuildQueueStrings.BuildAlreadyInProgressMessageWithEmptyOutputPath,
                BuildQueueStrings.BuildAlreadyInProgressTitle);
        }

        /// <summary>
        /// Reads the definition from the active document rather than from the parameter. It returns
        /// false only when no distribution document is active; otherwise it restyles the button and
        /// returns true.
        /// </summary>
        private static bool CanBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var distributionDefinition = (site.ActiveDocument as DistributionDocument)?.DistributionDefinition;
            if (distributionDefinition == null)
            {
                return false;
            }

            var buildableState = GetBuildableState(distributionDefinition);
            SetupBuildDistributionCommandInfoTipAndIcon(buildableState, parameter);

            return true;
        }

        private static BuildableState GetBuildableState(DistributionDefinition distribution)
        {
            bool buildTargetSelected = IsBuildTargetSelected(distribution);
            // Reads the in-progress flag from the first monitor service on the envoy; with no
            // service, the build counts as not in progress.
            bool buildInProgress = distribution.ReferencingEnvoy.QueryService<DistributionBuildMonitorService>().FirstOrDefault()?.BuildInProgress ?? false;

            // In-progress takes priority over a missing target: a running build with no target
            // still shows the in-progress icon.
            if (buildInProgress)
            {
                return BuildableState.BuildInProgress;
            }

            if (!buildTargetSelected)
            {
                return BuildableState.NotBuildable;
            }

            return BuildableState.Buildable;
        }

        /// <summary>
        /// The icon is always set, but the info tip only when the control is a FrameworkElement.
        /// The help id is captured in a closure and read when the tip requests it.
        /// </summary>
        private static void SetupBuildDistributionCommandInfoTipAndIcon(BuildableState buildableState, ICommandParameter parameter)
        {
            var iconPath = GetBuildDistributionCommandIconPath(buildableState);
            parameter.SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(DistributionDocument), iconPath);

            var ownerVisual = parameter.AssociatedVisual as FrameworkElement;
            if (ownerVisual is object)
            {
                var toolTipText = GetBuildDistributionCommandToolTipText(buildableState);
                var helpId = GetBuildDistributionCommandToolTipHelpId(buildableState);

                InfoTipFramework.SetupInfoTip(ownerVisual, new InfoTipProvider(toolTipText, null, () => helpId, InfoTipBehavior.Default));
            }
        }

        private static string GetBuildDistributionCommandIconPath(BuildableState buildableState)
        {
            // NotBuildable and any unlisted value share the broken-build icon; the two switches
            // below use the same default.
            switch (buildableState)
            {
                case BuildableState.Buildable:
                    return "Resources/Build_16x16.png";
                case BuildableState.BuildInProgress:
                    return "Resources/BuildInProgress_16x16.png";

                case BuildableState.NotBuildable:
                default:
                    return "Resources/NotBuildable_16x16.png";
            }
        }

        private static string GetBuildDistributionCommandToolTipText(BuildableState buildableState)
        {
            switch (buildableState)
            {
                case BuildableState.Buildable:
                    return LocalizedStrings.DistributionBuildCommand_Build_InfoTipTitle;
                case BuildableState.BuildInProgress:
                    return LocalizedStrings.DistributionBuildCommand_BuildInProgress_InfoTipTitle;

                case BuildableState.NotBuildable:
                default:
                    return LocalizedStrings.DistributionBuildCommand_BrokenBuild_InfoTipTitle;
            }
        }

        private static string GetBuildDistributionCommandToolTipHelpId(BuildableState buildableState)
        {
            switch (buildableState)
            {
                case BuildableState.Buildable:
                    return DistributionBuildHelpId;
                case BuildableState.BuildInProgress:
                    return DistributionBuildInProgressHelpId;

                case BuildableState.NotBuildable:
                default:
                    return DistributionNotBuildableHelpId;
            }
        }

        /// <summary>
        /// An explicit target wins; otherwise a distribution with exactly one possible target
        /// counts as selected. Example: an empty target with one possible target gives true, while
        /// zero or two possible targets give false.
        /// </summary>
        private static bool IsBuildTargetSelected(DistributionDefinition distribution)
        {
            if (!distribution.BuildTarget.IsEmpty)
            {
                return true;
            }

            return distribution.GetPossibleBuildTargets().HasExactly(1);
        }

        private static void HandleSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Same double unwrap as the target drop-down; the hard casts require that parameter
            // shape.
            var viewModel = ((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter).Parameter as DistributionViewModel;

            // The chosen value is the output type identifier string; SetOutputType applies it
            // within the transaction below.
            var outputTypeIdentifier = ChoiceCommandParameter.GetChosen(parameter) as string;

            using (var transaction = viewModel.DistributionDefinition.TransactionManager.BeginTransaction("Setting OutputType", TransactionPurpose.Default))
            {
                viewModel.DistributionDefinition.DistributionOutput.SetOutputType(outputTypeIdentifier);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Reflects the current output type into the drop-down and stays enabled.
        /// </summary>
        private static bool CanSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = ((ICommandParameter)((ChoiceCommandParameter)parameter).Parameter).Parameter as DistributionViewModel;
            if (viewModel != null)
            {
                ChoiceCommandParameter.SetChosen(
                    parameter, viewModel.DistributionDefinition.DistributionOutput.OutputTypeIdentifier);
            }

            return true;
        }

        /// <summary>
        /// Assigns the entered text to the member's relative location; the parameter must hold a
        /// DistributionMemberItemViewModel or the cast throws.
        /// </summary>
        private static void HandleSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter != null)
            {
                ((DistributionMemberItemViewModel)parameter.Parameter).RelativeLocation = TextCommandParameter.GetText(parameter);
            }
        }

        private static bool CanSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter != null)
            {
                var viewModel = (DistributionMemberItemViewModel)parameter.Parameter;
                // Pushes the text only when it differs from the model, so an equal value causes no
                // write to the parameter.
                if (TextCommandParameter.GetText(parameter) != viewModel.RelativeLocation)
                {
                    TextCommandParameter.SetText(parameter, viewModel.RelativeLocation);
                }
            }

            return true;
        }

        private static bool CanSetItemDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The display name is only mirrored from the member view model; no handler writes it
            // back.
            if (parameter != null && parameter.Parameter != null)
            {
                var viewModel = (DistributionMemberItemViewModel)parameter.Parameter;
                TextCommandParameter.SetText(parameter, viewModel.DisplayName);
            }

            return true;
        }

        private static void HandleSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // DistributionDependency versions are auto-managed like SBPs, and cannot be changed by the user.
            // Since this method is called from the Binder initialization logic, we can't "not hook it up" like we did for the other commands.
            // Therefore, we NO-OP here to prevent throwing an exception.
        }

        private static bool CanSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The hard cast lets a null Parameter through as null, which the check below handles.
            var dependency = (DistributionDependencyItemViewModel)parameter.Parameter;

            if (dependency != null)
            {
                TextCommandParameter.SetText(parameter, dependency.Version);
            }

            // Returns false in every case, so the version text is shown but the field is disabled.
            return false;
        }

        private static bool CanSetDependencyDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var viewModel = (DistributionDependencyItemViewModel)parameter.Parameter;
                TextCommandParameter.SetText(parameter, viewModel.DisplayName);
            }

            return true;
        }

        private static bool CanSetDependencyPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var viewModel = (DistributionDependencyItemViewModel)parameter.Parameter;
                TextCommandParameter.SetText(parameter, viewModel.PackageName);
            }

            return true;
        }

        private static bool CanSetDependencyMaintainer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter != null && parameter.Parameter != null)
            {
                var viewModel = (DistributionDependencyItemViewModel)parameter.Parameter;
                // A null or empty maintainer is shown as empty text.
                TextCommandParameter.SetText(parameter, string.IsNullOrEmpty(viewModel.MaintainerName) ? string.Empty : viewModel.MaintainerName);
            }

            return true;
        }

        private static bool CanSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The view model comes from the active editor, not from the parameter, whose Parameter
            // is the option's DistributionBuildProductTarget.
            var viewModel = ((DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel)?.DistributionViewModel;
            if (viewModel is object)
            {
                var target = (DistributionBuildProductTarget)parameter.Parameter;
                // Checks the option that matches the current product. Shared is disabled unless it
                // is already selected, while the other option stays enabled. Example: if the
                // current product is not Shared, the Shared option returns false; if it is Shared,
                // the Shared option returns true.
                CheckableCommandParameter.SetChecked(parameter, viewModel.TargetedProduct == target);

                // Don't allow changing the target to Shared at this time
                return target == DistributionBuildProductTarget.Shared && viewModel.TargetedProduct != target ? false : true;
            }

            // With no distribution editor view model, both options are disabled.
            return false;
        }

        private static void HandleSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = ((DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel)?.DistributionViewModel;
            if (viewModel is object)
            {
                // The option's enum value, set through SetParameter, becomes the view model's
                // TargetedProduct.
                viewModel.TargetedProduct = (DistributionBuildProductTarget)parameter.Parameter;
            }
        }

        /// <summary>
        /// Lazily yields one menu entry for each group that has an add command, ordered by
        /// ascending group Weight, each carrying the distribution view model as its parameter.
        /// Groups without an add command are skipped. The dummy content entry comes last, only when
        /// the anchor panel toggle is on.
        /// </summary>
        public static IEnumerable<ICommandEx> AddNewItemButtonCommands(ICommandEx
            popupMenuParent, DistributionViewModel commandParameter, ICompositionHost host)
        {
            foreach (var addButtonCommandViewModel in commandParameter.GroupViewModels.OrderBy(x => x.Weight))
            {
                if (addButtonCommandViewModel.AddButtonCommand is object)
                {
                    yield return new ShellCommandInstance(addButtonCommandViewModel.AddButtonCommand)
                    {
                        PopupMenuParent = popupMenuParent,
                        CommandParameter = commandParameter,
                        LabelTitle = addButtonCommandViewModel.AddButtonLabel,
                    };
                }
            }

            if (ComponentEditorFeatureToggles.IsDistributionDocumentAnchorPanelEnabled)
            {
                yield return new ShellCommandInstance(CreateDummyDistributionContentCommand)
                {
                    PopupMenuParent = popupMenuParent,
                    CommandParameter = commandParameter,
                    Weight = 3,
                };
            }
        }

        /// <summary>
        /// In a single transaction, loops 100 times (i from 0 to 99), adding a source component
        /// member, a support file member and a package dependency on each pass: 200 members and 100
        /// dependencies in all. Names are numbered by i, so i = 7 adds Library7.gcomp,
        /// SupportFile7.txt and test-package-dependency-7.
        /// </summary>
        private static void CreateDummyDistributionContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var distributionDefinition = ((DistributionViewModel)parameter.Parameter).DistributionDefinition;

            using (var serviceCallbackTx = distributionDefinition.TransactionManager.BeginTransaction("Add distribution content", TransactionPurpose.Default))
            {
                for (int i = 0; i < 100; i++)
                {
                    var libFile = new QualifiedName(string.Empty, "DevSystem", "Interactive", $"Library{i}.gcomp");
                    var txtFile = new QualifiedName(string.Empty, "DevSystem", "Interactive", $"SupportFile{i}.txt");

                    // Init info is created for one qualified name, and MemberContentTypeId then
                    // sets which member content type the item becomes.
                    var libInfo = DistributionMemberContentTypeInitializationInfo.Create(distributionDefinition.Host, distributionDefinition, libFile);
                    libInfo.MemberContentTypeId = SourceComponentDistributionMemberContentType.Identifier;
                    distributionDefinition.AddItemToDistribution(libInfo);

                    libInfo = DistributionMemberContentTypeInitializationInfo.Create(distributionDefinition.Host, distributionDefinition, txtFile);
                    libInfo.MemberContentTypeId = SupportFileDistributionMemberContentType.Identifier;
                    distributionDefinition.AddItemToDistribution(libInfo);

                    // Dependencies are added inside the same transaction as the members, so
                    // everything is committed together.
                    distributionDefinition.AddOrUpdateDependencyOnPackage(Package.CreateBuilder($"test-package-dependency-{i}").Build());
                }

                serviceCallbackTx.Commit();
            }
        }

        private static void HandleAddDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Fire-and-forget; the dialog logic runs in ShowAddDependenciesDialogAsync.
            ShowAddDependenciesDialogAsync(host, site).IgnoreAwait();
        }

        /// <summary>
        /// Offers the installed packages plus the current dependencies, with the current ones
        /// preselected, and applies the chosen set only when the dialog was not canceled.
        /// </summary>
        private static async Task ShowAddDependenciesDialogAsync(ICompositionHost host, DocumentEditSite site)
        {
            // Uses the active document, which must be a DistributionDocument or the cast throws.
            var document = (DistributionDocument)site.ActiveDocument;
            var viewModel = document.GetDistributionViewModel(site);
            var allSelectableInstalledPackages = await GetSelectableInstalledPackagesAsync(host, site);
            // Lazy Select: each enumeration rebuilds Package objects from the current
            // dependencies.
            var mostRecentDependencies = viewModel.Dependencies.Select(GetPackageForDependency);

            var dialog = new SelectPackagesDialog(allSelectableInstalledPackages.Concat(mostRecentDependencies), mostRecentDependencies, results =>
            {
                if (!results.Canceled)
                {
                    viewModel.AddOrUpdateDependenciesOnPackages(results.UserChosenPackages);
                }
            })
            {
                Title = LocalizedStrings.AddDependenciesDialog_Title
            };

            // Shown modally over the root edit site's active editor.
            dialog.ShowModal(site.RootEditSite.ActiveDocumentEditor);
        }

        /// <summary>
        /// Marks the site busy while the package manager lists installed packages, then drops one
        /// package excluded by exact name. The busy scope ends before the filter runs.
        /// </summary>
        private static async Task<IEnumerable<Package>> GetSelectableInstalledPackagesAsync(ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<Package> allInstalledPackages;

            using (site.SetBusy())
            {
                var packageManager = host.GetSharedExportedValue<PackageManagerWrapper>();
                allInstalledPackages = await packageManager.RetrieveAllInstalledPackagesAsync(CancellationToken.None);
            }

            return (allInstalledPackages).Where(p => p.PackageName != "ni-certificates");
        }

        /// <summary>
        /// Rebuilds a Package from the dependency's name, version, display name and maintainer,
        /// marked user-visible, so existing dependencies can be listed in the picker.
        /// </summary>
        private static Package GetPackageForDependency(DistributionDependencyItemViewModel dependency)
        {
            return Package.CreateBuilder(dependency.PackageName)
                .WithPackageVersion(dependency.Version)
                .WithDisplayName(dependency.DisplayName)
                .WithMaintainerName(dependency.MaintainerName)
                .WithUserVisibility(true)
                .Build();
        }

        private static void HandleCalculateDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Fire-and-forget; the parameter is expected to hold a DistributionViewModel, which
            // the calculation dereferences at once.
            RunDependencyCalculationAsync(parameter.Parameter as DistributionViewModel).IgnoreAwait();
        }

        /// <summary>
        /// Sets the label and icon on each refresh: recapture wording when dependencies exist,
        /// capture wording otherwise. It is enabled only when the definition has member items, and
        /// a null view model gives false through the == true comparisons.
        /// </summary>
        private static bool CanCalculateDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var viewModel = parameter.Parameter as DistributionViewModel;

            var hasMembers = viewModel?.DistributionDefinition.MemberItems.Any() == true;
            var hasDependencies = viewModel?.Dependencies.Any() == true;
            var labelText = hasDependencies
                ? Components.Resources.LocalizedStrings.DistributionDocument_RecaptureDependenciesButton
                : Components.Resources.LocalizedStrings.DistributionDocument_CaptureDependenciesCommand;
            var iconUri = hasDependencies
                ? ResourceHelpers.MakeResourceUri(typeof(Package), "Resources/RecalculateDependencies.xml")
                : ResourceHelpers.MakeResourceUri(typeof(Package), "Resources/CalculateDependencies.xml");

            parameter.LabelTitle = labelText;
            parameter.SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(iconUri);

            return hasMembers;
        }

        /// <summary>
        /// Shows a cancellable progress dialog while the dependencies of the whole distribution are
        /// calculated, closes it, then merges the result into the view model with tags. Returns
        /// null when canceled.
        /// </summary>
        internal static async Task<PackageDependencyCalculationResult> RunDependencyCalculationAsync(DistributionViewModel distributionViewModel)
        {
            try
            {
                var cancellationTokenSource = new CancellationTokenSource();

                PackageDependencyCalculationResult result;
                // Disposing the reporter closes the dialog before the result is applied; the
                // dialog's cancel action cancels cancellationTokenSource.
                using (ShowPackageDependencyCalculationProgressDialog(distributionViewModel.Host, distributionViewModel.EditSite, cancellationTokenSource, true))
                {
                    var distributionDefinition = distributionViewModel.DistributionDefinition;
                    result = await ComponentPackageDependencyCalculator.CalculateDependenciesOfDistributionAsync(distributionDefinition.ReferencingEnvoy, cancellationTokenSource.Token);
                }

                // Runs outside the using block, after the dialog is gone.
                distributionViewModel.AddOrUpdateDependenciesOnPackagesWithTag(result);
                return result;
            }
            catch (OperationCanceledException)
            {
            }

            return null;
        }

        /// <summary>
        /// Variant for a given set of members, with automatic-wording progress text and no return
        /// value. Cancellation is swallowed, leaving the dependencies unchanged.
        /// </summary>
        internal static async Task RunAutoDependencyCalculationAsync(DistributionViewModel distributionViewModel, IEnumerable<IDistributionMemberContent> members)
        {
            try
            {
                var cancellationTokenSource = new CancellationTokenSource();

                PackageDependencyCalculationResult result;
                using (ShowPackageDependencyCalculationProgressDialog(distributionViewModel.Host, distributionViewModel.EditSite, cancellationTokenSource, false))
                {
                    result = await members.CalculatePackageDependenciesAsync(cancellationTokenSource.Token);
                }

                // Passes false to the merge, where the user-initiated path uses the overload with
                // only the result.
                distributionViewModel.AddOrUpdateDependenciesOnPackagesWithTag(result, false);
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Starts an indeterminate progress dialog on the site's root visual, with wording chosen
        /// by userInitiated. Its cancel callback is the source's Cancel, and disposing the returned
        /// IDisposable ends it.
        /// </summary>
        private static IDisposable ShowPackageDependencyCalculationProgressDialog(ICompositionHost host, DocumentEditSite site, CancellationTokenSource cancellationTokenSource, bool userInitiated)
        {
            var indeterminateProgressMessageBody = userInitiated
                ? Components.Resources.LocalizedStrings.PackageDependencyCalculationProgressDialog_Text_UserInitiated
                : Components.Resources.LocalizedStrings.PackageDependencyCalculationProgressDialog_Text_AutomaticallyInitiated;

            return IndeterminateProgressReporter.StartProgress(
                site.RootVisual,
                indeterminateProgressMessageBody,
                Components.Resources.LocalizedStrings.PackageDependencyCalculationProgressDialog_Title,
                cancellationTokenSource.Cancel,
                host);
        }
    }
}

/*
 * Provides the shell commands behind a distribution editor, each pairing an execute handler with a
 * can-execute handler that also copies the current model value (text, chosen item, checked state,
 * icon, tooltip) into the command parameter so the bound control shows it. Most handlers reach the
 * model through a DistributionEditorViewModel carried in the parameter, either directly or wrapped
 * one level deeper for choice commands, and write changes through view-model setters or through
 * transactions on the distribution definition's TransactionManager, refreshing command content
 * after a commit. The build command checks the target, the project save state and the output
 * directory, registers a build-queue job keyed by output type and output directory, and then
 * awaits the build. The dependency commands fetch installed packages for a selection dialog, or
 * run a cancellable dependency calculation under a progress dialog, and merge the results into the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.BuildQueue.View;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
	///<summary>
	///Holds all the built-in commands for Distributions.
	///</summary>
	internal static class DistributionCommands
	{
		#region Private Helpers
		/// <summary>
		/// Shared execute path for the plain text fields: it reads the entered text from the
		/// parameter and hands it with the DistributionViewModel to the setter lambda. It does
		/// nothing when either the parameter payload or its DistributionViewModel is null, and the
		/// cast requires the payload to be a DistributionEditorViewModel.
		/// </summary>
		private static void HandleSetTextCommandHelper(ICommandParameter parameter, Action<DistributionViewModel, string> setter)
		{
			if (parameter.Parameter != null)
			{
				var distributionViewModel = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel;
				if (distributionViewModel != null)
				{
					// The setter decides which model property receives the text; callers pass
					// lambdas such as one that assigns Company.
					setter(distributionViewModel, TextCommandParameter.GetText(parameter));
				}
			}
		}
		/// <summary>
		/// Shared can-execute path for the text fields. Despite its parameter name, the delegate
		/// copies a model value into the parameter's text so the control shows the current value.
		/// The result is true even when no view model is found, so these commands remain enabled.
		/// </summary>
		private static bool CanSetTextCommandHelper(ICommandParameter parameter, Action<ICommandParameter, DistributionViewModel> setter)
		{
			if (parameter.Parameter != null)
			{
				var distributionViewModel = ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel;
				if (distributionViewModel != null)
				{
					setter(parameter, distributionViewModel);
				}
			}
			// Returning true unconditionally keeps Company, Product and Description editable
			// whenever the document is open.
			return true;
		}
		#endregion

		#region Shell commands

		/// <summary>
		/// Every UniqueId and help id in this class is built on this prefix, so ids stay distinct
		/// from the other component editor commands that share the base prefix.
		/// </summary>
		public static readonly string DistributionCommandsUniqueIdPrefix = ComponentCommands.ComponentEditorUniqueIdPrefix + "DistributionCommands.";

		/// <summary>
		///Returns a shell command instance for the build target switcher.
		///</summary>		
		///<param name="distributionDocument"> The distribution document</param>
		///<returns> The ShellCommandInstance</returns>
		internal static ShellCommandInstance GetBuildTargetSelectorCommandInstance(DistributionDocument distributionDocument)
		{
			// The document's editor view model becomes the inner parameter; the handlers unwrap it
			// from choice.Parameter rather than reading parameter.Parameter directly.
			var choiceCommandParameter = new ChoiceCommandParameter();

			// In the new target selector feature, the context choices are set from the command source.
			// We cannot set the context choices through this command, which would set incorrect target choices (including all this distr builds on)
			if (!FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
			{
				// Under the older selector the choices are computed once here and recomputed on
				// every CanSetBuildTarget query.
				choiceCommandParameter.Choices = GetTargetChoicesForBuildTargetSwitcher(distributionDocument);
			}
			choiceCommandParameter.Parameter = distributionDocument.DistributionEditorViewModel;
			// Binds the parameter to the shared switcher command, so every document gets its own
			// instance over one handler pair.
			return ShellCommandInstanceExtensions.SetParameter(BuildTargetSwitcherShellRelayCommand, choiceCommandParameter);
		}

		///<summary>
		///Shell command for the build target switcher.
		///</summary>
		internal static readonly ShellRelayCommand BuildTargetSwitcherShellRelayCommand = new DistributionShellRelayCommand(HandleSetBuildTarget, CanSetBuildTarget) { LabelTitle = LocalizedStrings.DistributionCommands_BuildTargetSelectorLabel, UniqueId = DistributionCommandsUniqueIdPrefix + "BuildTargetSelector" };

		/// <summary>
		/// Placeholder entry shown when no build target is set. The feature toggle is read once,
		/// when the type is initialised, so the placeholder's type matches whichever selector was
		/// active then. HandleSetBuildTarget and SelectChoiceForBuildTarget look for this exact
		/// object to recognise the placeholder, so it must not be recreated per call.
		/// </summary>
		private static readonly ChoiceCommandParameterChoice _emptyChoice = FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled ? new TargetInformation(LocalizedStrings.DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel) : new ChoiceCommandParameterChoice(QualifiedName.Empty, PlatformImage.NullImage, LocalizedStrings.DistributionCommands_BuildTargetSelectorSelectATargetChoiceLabel);

		/// <summary>
		/// Builds the older selector's list: an optional placeholder, then every eligible project
		/// target, then the current build target when it was not already among them.
		/// </summary>
		private static IEnumerable<ChoiceCommandParameterChoice> GetTargetChoicesForBuildTargetSwitcher(DistributionDocument distributionDocument)
		{
			var choices = new List<ChoiceCommandParameterChoice>();
			// A missing document or an envoy that is not rooted in a project yields an empty list,
			// because the project lookup below needs a rooted envoy.
			if (distributionDocument is null || distributionDocument.Envoy?.Rooted != true)
			{
				return choices;
			}
			var project = distributionDocument.Envoy.Project;
			var contentType = distributionDocument.DistributionDefinition.ContentType;
			var target = GetBuildTargetChoices(project, contentType);

			// The placeholder goes first, and only while the definition has no build target; once
			// a target is set, the placeholder is no longer offered.
			if (distributionDocument.DistributionDefinition.BuildTarget.IsEmpty)
			{
				choices.Add(_emptyChoice);
			}

			foreach (var t in target)
			{
				// Null entries and targets that are, or sit under, the null target are skipped, so
				// they never show up as choices.
				if (t is not null && !t.Envoy.IsNullTargetOrUnderNullTarget())
				{
					// Only the first name-scoping service is used. When one exists and hides its
					// target scope, the target is left out entirely.
					var qualifyingInfo = t.Envoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault();
					if (qualifyingInfo is null || !qualifyingInfo.IsTargetScopeHidden)
					{
						// The choice value is the target's absolute qualified name, which is what
						// HandleSetBuildTarget writes back as the build target under the older
						// selector.
						var choice = new ChoiceCommandParameterChoice(t.Envoy.MakeAbsoluteQualifiedName(),
																	  PlatformImage.NullImage,
																	  qualifyingInfo != null ? qualifyingInfo.TargetScopeDisplayName : t.Envoy.Name.Last);
						choices.Add(choice);
					}
				}
			}

			// Add the current target if it is not in choices. This could not be included in the above loop because custom sources' target scopes are not associated with same set of buildtargets above.
			var buildTarget = distributionDocument.DistributionDefinition.BuildTarget;
			// Worked case: targets A and B are listed and the definition's build target is C,
			// which no listed choice matches, so a third entry for C is appended, labelled with
			// C's last name segment. If the build target is A, nothing is appended.
			if (!buildTarget.IsEmpty && choices.All(choice => (QualifiedName)choice.Value != buildTarget))
			{
				choices.Add(new ChoiceCommandParameterChoice(buildTarget, PlatformImage.NullImage, buildTarget.Last));
			}

			return choices;
		}

		/// <summary>
		/// Candidate build targets are every target in the project that supports component
		/// definitions and whose envoy accepts distributions of the given content type.
		/// CanBuildDistribution relies on the same filter to count candidates.
		/// </summary>
		private static IEnumerable<ITargetScopeService> GetBuildTargetChoices(Project project, DistributionContentType contentType)
			=> project.GetTargets(GetTargetsOptions.ReturnAllInProject)
					   .Where(target => target.SupportsModelDefinitionType(ComponentDefinition.ModelDefinitionTypeKeyword))
					   .Where(target => target.Envoy.DoesTargetSupportDistributionsOfType(contentType));

		/// <summary>
		/// Execute handler for the target switcher: it stores the selected target on the view model
		/// inside a user transaction, then refreshes commands so dependent controls update.
		/// </summary>
		private static void HandleSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = (ChoiceCommandParameter)parameter;
			// Choosing the placeholder changes nothing: no transaction is opened and no refresh is
			// made.
			if (choice.SelectedChoice == _emptyChoice)
			{
				return;
			}

			// The choice parameter wraps another command parameter whose payload is the editor
			// view model, as set up by GetBuildTargetSelectorCommandInstance.
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);
			var transactionManager = viewModel.DistributionDefinition.TransactionManager;
			// The build target change is made and committed as one user transaction on the
			// definition's transaction manager.
			using (var transaction = transactionManager.BeginTransaction("Setting Distribution Selected Target", TransactionPurpose.User))
			{
				if (FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
				{
					// The new selector's choices are TargetInformation objects, so the target name
					// is derived from the chosen envoy. The older path instead casts the choice
					// value to a QualifiedName; mixing the two choice kinds would make these casts
					// throw.
					viewModel.DistributionViewModel.BuildTarget = ((TargetInformation)choice.SelectedChoice).TargetEnvoy.MakeAbsoluteQualifiedName();
				}
				else
				{
					viewModel.DistributionViewModel.BuildTarget = (QualifiedName)((ChoiceCommandParameterChoice)choice.SelectedChoice).Value;
				}
				// The side effect refreshes command content once the transaction's post-processing
				// runs, and the call after the using block refreshes again right away, so the
				// switcher and the build button both pick up the new target.
				transactionManager.AttachAnonymousPostTransactionSideEffect(site, () => site.RefreshCommandContent(RefreshCommandOption.Immediate));
				transaction.Commit();
			}
			site.RefreshCommandContent(RefreshCommandOption.Immediate);
		}

		/// <summary>
		/// Can-execute for the switcher. It always returns true; its real job is to keep the
		/// displayed selection, and under the older selector the choice list itself, in step with
		/// the model on every query.
		/// </summary>
		private static bool CanSetBuildTarget(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = (ChoiceCommandParameter)parameter;
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);
			if (viewModel?.DistributionViewModel != null)
			{
				if (FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
				{
					// The new selector receives its choices from the command source, so only the
					// selection and the placeholder are adjusted here.
					SelectChoiceForBuildTarget(choice, viewModel.DistributionViewModel.BuildTarget);
				}
				else
				{
					// Under the older selector the choices are rebuilt on each query, so targets
					// added to or removed from the project show up without reopening the document.
					ChoiceCommandParameter.SetChosen(parameter, viewModel.DistributionViewModel.BuildTarget);
					choice.Choices = GetTargetChoicesForBuildTargetSwitcher(viewModel.Document);
				}
			}
			return true;
		}

		/// <summary>
		/// Chooses the appropriate choice corresponding to the given build target.
		/// If the given build target is empty and no empty choice exists in the choice list, one is added to the front of the list.
		/// If the given build target is not empty, any empty choice is removed from the choice list.
		/// </summary>
		private static void SelectChoiceForBuildTarget(ChoiceCommandParameter choiceCommandParameter, QualifiedName buildTarget)
		{
			// Nothing happens when no choices have been supplied yet.
			if (choiceCommandParameter.Choices != null)
			{
				// Finds the shared placeholder, if present, in the current list.
				var emptyChoice = choiceCommandParameter.Choices.FirstOrDefault(x => x == _emptyChoice);
				ChoiceCommandParameterChoice chosenChoice;
				if (buildTarget.IsEmpty)
				{
					if (emptyChoice is null)
					{
						// Example: choices [A, B] and an empty build target give [placeholder, A,
						// B], with the placeholder chosen.
						choiceCommandParameter.Choices = _emptyChoice.ToEnumerable().Concat(choiceCommandParameter.Choices);					
						emptyChoice = choiceCommandParameter.Choices.First();
					}
					chosenChoice = emptyChoice;
				}
				else
				{
					if (emptyChoice != null)
					{
						// With a target set, the placeholder is filtered out so it cannot be
						// picked again; the filter is lazy and runs whenever Choices is
						// enumerated.
						choiceCommandParameter.Choices = choiceCommandParameter.Choices.Where(x => x != emptyChoice);
					}
					// Only TargetInformation entries are compared, by their envoy's absolute
					// qualified name; when no entry matches, chosenChoice stays null and the
					// current selection is left as it was.
					chosenChoice = choiceCommandParameter.Choices.OfType<TargetInformation>().FirstOrDefault(x => x.TargetEnvoy.MakeAbsoluteQualifiedName() == buildTarget);
				}
				if (chosenChoice != null)
				{
					ChoiceCommandParameter.SetChosen(choiceCommandParameter, chosenChoice.Value);
				}
			}
		}

		/// <summary>
		/// Creates a group command holding general information.
		/// </summary>
		public static ICommandEx CreateSimpleInformationGroupCommand(string commandName, double weight)
		{
			// Group commands built here have no handlers and serve as labelled containers; the
			// UniqueId comes from the caller's commandName, so each name must be unique within
			// this prefix.
			return new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_InformationTitle, UniqueId = DistributionCommandsUniqueIdPrefix + commandName, Weight = weight };
		}

		/// <summary>
		/// Command used to build distributions that are being shown in our group.
		/// </summary>		
		public static readonly ICommandEx DistributionDetailsGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionDetailsGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "BasicDistributionInfoGroupCommand", Weight = 0.10f };

		/// <summary>
		/// Command used to the build of addon distribution
		/// </summary>		
		public static readonly ICommandEx DistributionAddonDetailsGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionAddonDetailsGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionAddonDetailsGroupCommand", Weight = 0.40f };

		/// <summary>
		/// Command used to Build Distribution.
		/// </summary
		public static readonly ICommandEx DistributionBuildGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildGroupCommand", Weight = 0.20f };

		/// <summary>
		/// Command used to hold informational values regarding a particular distribution member (e.g. target).
		/// </summary
		public static readonly ICommandEx DistributionMemberItemInfoGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionMemberInfoGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemInfoGroupCommand", Weight = 0.10f };

		/// <summary>
		/// Group container for information on a selected dependency item, placed at the same weight
		/// as the member information group.
		/// </summary>
		public static readonly ICommandEx DistributionDependencyItemInfoGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionDependencyInfoGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyItemInfoGroupCommand", Weight = 0.10f };

		/// <summary>
		/// Group container for feed settings, sharing its weight with the addon details group.
		/// </summary>
		public static readonly ICommandEx DistributionFeedsGroupCommand = new DistributionShellRelayCommand() { LabelTitle = LocalizedStrings.DistributionDocument_DistributionFeedsGroupCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionFeedsGroupCommand", Weight = 0.40f };

		/// <summary>
		/// Command is used to specify the distribution's icon.
		/// </summary>
		public static readonly ICommandEx DistributionIconCommand = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null, CanExecuteIcon) { UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionIconCommand", DisableIfDocumentLocked = false };

		/// <summary>
		/// Command used to set distribution company name.
		/// </summary>		
		public static readonly ICommandEx DistributionCompanyCommand = new DistributionShellRelayCommand(HandleSetCompany, CanSetCompany) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionCompanyCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionCompanyCommand" };

		/// <summary>
		/// Command used to set distribution product name.
		/// </summary>		
		public static readonly ICommandEx DistributionProductCommand = new DistributionShellRelayCommand(HandleSetProduct, CanSetProduct) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionProductCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionProductCommand" };

		/// <summary>
		/// Command used to set whether the distribution will automatically increment the build version upon building.
		/// </summary>		
		public static readonly ICommandEx DistributionAutoIncrementOnBuildCommand = new DistributionShellRelayCommand(HandleSetAutoIncrementOnBuild, CanSetAutoIncrementOnBuild) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionAutoIncrementOnBuildCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionAutoIncrementOnBuildCommand" };

		/// <summary>
		/// Command is used to specify the distribution's build output directory.
		/// </summary>
		public static readonly ICommandEx DistributionOutputPathCommand = new DistributionShellRelayCommand(HandleSetOutputPath, CanSetOutputPath) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildPathCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionOutputPathCommand" };

		/// <summary>
		/// Command is used to open Windows Explorer to the distribution's build output directory.
		/// </summary>
		public static readonly ICommandEx LocateBuildDirectoryCommand = new DistributionShellRelayCommand(HandleLocateBuildDirectory, CanLocateBuildDirectory) { LabelTitle = LocalizedStrings.Commands_LocateBuildDirectoryCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "LocateBuildDirectoryCommand", DisableIfDocumentLocked = false };

		/// <summary>
		/// Command used to set distribution description.
		/// </summary>		
		public static readonly ICommandEx DistributionDescriptionCommand = new DistributionShellRelayCommand(HandleSetDescription, CanSetDescription) { LabelTitle = LocalizedStrings.DistributionDocument_DescriptionCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDescriptionCommand", Weight = 0.8f };

		/// <summary>
		/// Command used to build a distribution.
		/// </summary>
		private static readonly string DistributionBuildDistributionCommandUniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildDistributionCommand";
		/// <summary>
		/// The three help ids extend the build command's id and are picked in
		/// SetupBuildDistributionCommandInfoTipAndIcon according to whether the distribution is
		/// buildable and whether a build is running.
		/// </summary>
		internal static readonly string DistributionBuildInProgressHelpId = DistributionBuildDistributionCommandUniqueId + ".BuildInProgress";
		internal static readonly string DistributionBuildHelpId = DistributionBuildDistributionCommandUniqueId + ".Build";
		internal static readonly string DistributionNotBuildableHelpId = DistributionBuildDistributionCommandUniqueId + ".NotBuildable";
		/// <summary>
		/// Rendered as a button, with CanBuildDistribution also updating its icon and info tip on
		/// each query.
		/// </summary>
		public static readonly ICommandEx DistributionBuildDistributionCommand = new DistributionShellRelayCommand(HandleBuildDistribution, CanBuildDistribution) { LabelTitle = LocalizedStrings.DistributionDocument_BuildDistribution, UniqueId = DistributionBuildDistributionCommandUniqueId, UIType = "button", Weight = 0.4 };

		/// <summary>
		/// Command used to set type of distribution is being built
		/// </summary>		
		public static readonly ICommandEx DistributionBuildTypeCommand = new DistributionShellRelayCommand(HandleSetOutputType, CanSetOutputType) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionBuildTypeCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionBuildTypeCommand" };

		/// <summary>
		/// Command used to set distribution content type.
		/// </summary>		
		public static readonly ICommandEx DistributionContentTypeCommand = new DistributionShellRelayCommand(HandleSetContentType, CanSetContentType) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionContentTypeCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionContentTypeCommand" };

		/// <summary>
		/// Command used to set distribution member's item location
		/// </summary>		
		public static readonly ICommandEx DistributionMemberItemLocationCommand = new DistributionShellRelayCommand(HandleSetItemLocation, CanSetItemLocation) { LabelTitle = LocalizedStrings.DistributionMember_DistributionItemLocation, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemLocationCommand" };

		/// <summary>
		/// Command used to set distribution member's item display name
		/// </summary>		
		public static readonly ICommandEx DistributionMemberItemDisplayNameCommand = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null, CanSetItemDisplayName) { LabelTitle = LocalizedStrings.DistributionMember_DistributionItemDisplayName, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberItemDisplayNameCommand" };

		/// <summary>
		/// Writes the entered text to the member item's RelativeLocation; a null payload is
		/// ignored. Here the payload is the member item view model, not the editor view model.
		/// </summary>
		private static void HandleSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter.Parameter != null)
			{
				((DistributionMemberItemViewModel)parameter.Parameter).RelativeLocation = TextCommandParameter.GetText(parameter);
			}
		}

		/// <summary>
		/// Copies the item's RelativeLocation into the text only when it differs, so a matching
		/// value leaves the control's text untouched. Always reports enabled.
		/// </summary>
		private static bool CanSetItemLocation(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter.Parameter != null)
			{
				var item = (DistributionMemberItemViewModel)parameter.Parameter;
				if (TextCommandParameter.GetText(parameter) != item.RelativeLocation)
				{
					TextCommandParameter.SetText(parameter, item.RelativeLocation);
				}
			}
			return true;
		}

		/// <summary>
		/// The display name command has no execute handler, so this handler only shows the item's
		/// DisplayName and the field acts as read-only output.
		/// </summary>
		private static bool CanSetItemDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter?.Parameter != null)
			{
				var item = (DistributionMemberItemViewModel)parameter.Parameter;
				TextCommandParameter.SetText(parameter, item.DisplayName);
			}
			return true;
		}

		/// <summary>
		/// Command used to set distributable's root location
		/// </summary>		
		public static readonly ICommandEx DistributionMemberRootLocationSelectorCommand = new DistributionShellRelayCommand(ExecuteRootLocationSelector, CanExecuteRootLocationSelector) { LabelTitle = LocalizedStrings.DistributionMember_DistributionRootLocation, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionMemberRootLocationSelectorCommand" };

		/// <summary>
		/// Enabled only with more than one root location. The "as" cast yields null when Chosen
		/// holds no VelleviaRootLocation. In that case the item's location is written back.
		/// </summary>
		private static bool CanExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// The choice parameter wraps another parameter whose payload is the member item.
			var choice = (ChoiceCommandParameter)parameter;

			var item = (DistributionMemberItemViewModel)((ICommandParameter)choice.Parameter).Parameter;
			if (item != null)
			{
				var selectedLocation = choice.Chosen as VelleviaRootLocation?;
				if (selectedLocation != item.RootLocation)
				{
					// Pushes the model's root location into the selection whenever it differs from
					// what the control holds, including when Chosen held something other than a
					// VelleviaRootLocation.
					choice.Chosen = item.RootLocation;
				}
			}
			return choice.Choices.HasMoreThan(1);
		}

		/// <summary>
		/// Chosen must hold a VelleviaRootLocation here. Unboxing a null value would throw.
		/// </summary>
		private static void ExecuteRootLocationSelector(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = (ChoiceCommandParameter)parameter;
			var item = (DistributionMemberItemViewModel)((ICommandParameter)choice.Parameter).Parameter;

			// Writes the selected root location straight to the item; no transaction is opened
			// here.
			item.RootLocation = (VelleviaRootLocation)choice.Chosen;
		}

		/// <summary>
		/// Command used to set distribution dependency's version
		/// </summary>		
		public static readonly ICommandEx DistributionDependencyVersionCommand = new DistributionShellRelayCommand(HandleSetDependencyVersion, CanSetDependencyVersion) { LabelTitle = LocalizedStrings.DistributionDocument_DistributionVersionCommand, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyVersionCommand" };

		/// <summary>
		/// Command used to set distribution dependency's display name
		/// </summary>		
		public static readonly ICommandEx DistributionDependencyDisplayNameCommand = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null, CanSetDependencyDisplayName) { LabelTitle = LocalizedStrings.DistributionMember_DistributionItemDisplayName, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyDisplayNameCommand" };

		/// <summary>
		/// Command used to set distribution dependency's package name
		/// </summary>		
		public static readonly ICommandEx DistributionDependencyPackageNameCommand = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null, CanSetDependencyPackageName) { LabelTitle = LocalizedStrings.DistributionDependency_PackageName, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyPackageNameCommand" };

		/// <summary>
		/// Command used to set distribution dependency's package maintianer
		/// </summary>		
		public static readonly ICommandEx DistributionDependencyMaintainerCommand = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null, CanSetDependencyMaintainer) { LabelTitle = LocalizedStrings.DistributionDependency_Maintainer, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionDependencyMaintainerCommand" };

		/// <summary>
		/// The dependency version field is display-only: CanSetDependencyVersion always returns
		/// false, so this handler has no work to do.
		/// </summary>
		private static void HandleSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
		}

		/// <summary>
		/// Shows the dependency's version and reports the command as disabled. Unlike its
		/// neighbours, it casts parameter.Parameter without checking the parameter itself for null.
		/// </summary>
		private static bool CanSetDependencyVersion(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var dependency = (DistributionDependencyItemViewModel)parameter.Parameter;
			if (dependency != null)
			{
				TextCommandParameter.SetText(parameter, dependency.Version);
			}
			return false;
		}

		/// <summary>
		/// Display name, package name and maintainer follow one pattern: with a null parameter or
		/// payload nothing is shown, otherwise the dependency's value is copied into the text and
		/// the command reports enabled.
		/// </summary>
		private static bool CanSetDependencyDisplayName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter?.Parameter != null)
			{
				var dependency = (DistributionDependencyItemViewModel)parameter.Parameter;
				TextCommandParameter.SetText(parameter, dependency.DisplayName);
			}
			return true;
		}

		private static bool CanSetDependencyPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter?.Parameter != null)
			{
				var dependency = (DistributionDependencyItemViewModel)parameter.Parameter;
				TextCommandParameter.SetText(parameter, dependency.PackageName);
			}
			return true;
		}

		private static bool CanSetDependencyMaintainer(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter?.Parameter != null)
			{
				var dependency = (DistributionDependencyItemViewModel)parameter.Parameter;
				// A null maintainer name is turned into an empty string, so the field is cleared
				// instead of being given null.
				TextCommandParameter.SetText(parameter, string.IsNullOrEmpty(dependency.MaintainerName) ? string.Empty : dependency.MaintainerName);
			}
			return true;
		}

		/// <summary>
		/// Radio group container with no execute handler; the four options below hold the
		/// behaviour.
		/// </summary>
		public static readonly ICommandEx DistributionTargetedProductRadioGroup = new DistributionShellRelayCommand((ShellRelayCommand.ExecuteHandler)null) { LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductRadioGroup" };

		/// <summary>
		/// Each radio option binds its DistributionBuildProductTarget value as the command
		/// parameter, so the shared handlers tell options apart by that value alone.
		/// </summary>
		public static readonly ICommandEx DistributionTargetedProductSharedRadioOption = ShellCommandInstanceExtensions.SetParameter(new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct) { LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_Shared, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductSharedRadioOption", UIType = "radioButton" }, DistributionBuildProductTarget.Shared);

		public static readonly ICommandEx DistributionTargetedProductLabVIEWRadioOption = ShellCommandInstanceExtensions.SetParameter(new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct) { LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEW, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductLabVIEWRadioOption", UIType = "radioButton" }, DistributionBuildProductTarget.LabVIEW);

		public static readonly ICommandEx DistributionTargetedProductLabVIEWTechPreviewRadioOption = ShellCommandInstanceExtensions.SetParameter(new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct) { LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEWTechPreview, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductLabVIEWTechPreviewRadioOption", UIType = "radioButton" }, DistributionBuildProductTarget.LabVIEWTechPreview);

		public static readonly ICommandEx DistributionTargetedProductLabVIEWPdpRadioOption = ShellCommandInstanceExtensions.SetParameter(new DistributionShellRelayCommand(HandleSetTargetedProduct, CanSetTargetedProduct) { LabelTitle = LocalizedStrings.DistributionDocument_TargetedProduct_DisplayName_LabVIEWPdp, UniqueId = DistributionCommandsUniqueIdPrefix + "DistributionTargetedProductLabVIEWPdpRadioOption", UIType = "radioButton" }, DistributionBuildProductTarget.LabVIEWPdp);

		/// <summary>
		/// Checks the option whose value equals the distribution's current targeted product. The
		/// Shared option is also disabled unless it is already the current product, so a
		/// distribution can leave Shared but cannot be switched back to it here.
		/// </summary>
		private static bool CanSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// The parameter payload holds the enum value, so the editor view model is taken from
			// the site's active document editor instead.
			var viewModel = (DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel;
			if (viewModel?.DistributionViewModel != null)
			{
				var targetedProduct = (DistributionBuildProductTarget)parameter.Parameter;
				CheckableCommandParameter.SetChecked(parameter, viewModel.DistributionViewModel.TargetedProduct == targetedProduct);

				// Example: with LabVIEW current, the LabVIEW option is checked and enabled, Shared
				// is unchecked and disabled, and the two others are unchecked but enabled.
				if (targetedProduct == DistributionBuildProductTarget.Shared && viewModel.DistributionViewModel.TargetedProduct != targetedProduct)
				{
					return false;
				}

				return true;
			}
			// With no active distribution editor, every option is disabled.
			return false;
		}

		private static void HandleSetTargetedProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var viewModel = (DistributionEditorViewModel)site.ActiveDocumentEditor?.ViewModel;
			if (viewModel?.DistributionViewModel != null)
			{
				// Assigns the option's enum value through the view model; no transaction is opened
				// here.
				viewModel.DistributionViewModel.TargetedProduct = (DistributionBuildProductTarget)parameter.Parameter;
			}
		}

		/// <summary>
		/// Supplies the distribution icon as nine-grid render data read from an embedded resource;
		/// the icon command has no execute handler, so this is its only work.
		/// </summary>
		private static bool CanExecuteIcon(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			if (parameter.Parameter != null)
			{
				// The resource is read again on every can-execute query that has a payload.
				var nineGridData = NineGridData.FromUri(ResourceHelpers.MakeResourceUri(typeof(DistributionCommands),
					"Resources/Distribution_40x40.xml"));

				NineGridCommandParameter.SetData(parameter, new RenderDataCollection(nineGridData));
			}
			return true;
		}

		private static void HandleSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Company = str);
		}

		private static bool CanSetCompany(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Company));
		}

		private static void HandleSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Product = str);
		}

		private static bool CanSetProduct(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Product));
		}

		/// <summary>
		/// For this command the payload is the DistributionViewModel itself, not the editor view
		/// model, and the change is made inside a user transaction.
		/// </summary>
		private static void HandleSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var dvm = (DistributionViewModel)parameter?.Parameter;
			if (dvm is not null)
			{
				var dd = dvm.DistributionDefinition;
				using (var t = dd.TransactionManager.BeginTransaction("Toggle auto incrementing build version upon building.", TransactionPurpose.User))
				{
					// When the parameter carries no checked state, auto-increment is set to true.
					dd.AutoIncrementOnBuild = CheckableCommandParameter.IsCheckedOrDefault(parameter, true);
					t.Commit();
				}
			}
		}

		private static bool CanSetAutoIncrementOnBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var dvm = (DistributionViewModel)parameter?.Parameter;
			if (dvm is not null)
			{
				var dd = dvm.DistributionDefinition;
				// When GetLabViewBuildVersion returns -1 the checkbox is not updated and the
				// command reports disabled.
				if (dd.GetLabViewBuildVersion() != -1)
				{
					CheckableCommandParameter.SetChecked(parameter, dd.AutoIncrementOnBuild);
					return true;
				}
			}
			return false;
		}

		private static void HandleSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.OutputDirectory = str);
		}

		/// <summary>
		/// Shows the output directory both as the path text and as the tooltip of the associated
		/// visual; the cast means this command must be bound to a ShellPathSelector.
		/// </summary>
		private static bool CanSetOutputPath(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var viewModel = ((DistributionEditorViewModel)parameter.Parameter);
			if (viewModel?.DistributionDefinition != null)
			{
				TextCommandParameter.SetText(parameter, viewModel.DistributionViewModel.OutputDirectory);
				((ShellPathSelector)parameter.AssociatedVisual).ToolTip = viewModel.DistributionViewModel.OutputDirectory;
			}
			return true;
		}

		/// <summary>
		/// Checks at execute time that the directory exists; an existing path is passed to
		/// Process.Start, and otherwise a message box reports that the output directory does not
		/// exist.
		/// </summary>
		private static void HandleLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var viewModel = (DistributionEditorViewModel)parameter.Parameter;
			var distributionOutputPath = viewModel.DistributionViewModel.OutputDirectory;
			if (LongPathDirectory.Exists(distributionOutputPath))
			{
				Process.Start(distributionOutputPath);
			}
			else
			{
				NIMessageBox.Show(LocalizedStrings.BuildOutputDirectoryDoesNotExist);
			}
		}

		/// <summary>
		/// Enabled whenever the output directory text is not blank; whether the directory exists is
		/// left to the execute handler.
		/// </summary>
		private static bool CanLocateBuildDirectory(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var viewModel = (parameter.Parameter as DistributionEditorViewModel);
			var outputDirectory = viewModel.DistributionViewModel.OutputDirectory;
			return !string.IsNullOrWhiteSpace(outputDirectory);
		}

		private static bool CanSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			return CanSetTextCommandHelper(parameter, (param, dvm) => TextCommandParameter.SetText(param, dvm.Description));
		}

		private static void HandleSetDescription(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			HandleSetTextCommandHelper(parameter, (dvm, str) => dvm.Description = str);
		}

		/// <summary>
		/// Starts the async build without awaiting it, so the command returns to the shell at once.
		/// </summary>
		private static void HandleBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			AsyncHelpers.IgnoreAwait(HandleBuildDistributionAsync(parameter, host, site));
		}

		private static async Task HandleBuildDistributionAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// The pattern both checks for a non-null DistributionViewModel and binds it for the
			// rest of the method.
			if (parameter.Parameter != null && ((DistributionEditorViewModel)parameter.Parameter).DistributionViewModel is { } distributionViewModel)
			{
				var distributionDefinition = distributionViewModel.DistributionDefinition;
				// Passes when a build target is already set or exactly one candidate target
				// exists; otherwise the user is told to choose a target and the target switcher is
				// highlighted.
				if (!CanBuildDistribution(distributionDefinition))
				{
					NIMessageBox.Show(LocalizedStrings.DistributionDocument_BuildNoTargetSelectedMessageBoxText);
					site.HighlightCommand(BuildTargetSwitcherShellRelayCommand, null);
					return;
				}
				// The cancellation source and progress token are shared by the build-queue job and
				// the build call below, linking the queue entry to the running build.
				var cancellationToken = CompileCancellationToken.CreateNewSource();
				var progressToken = new ProgressToken();

				// A project that was never saved is refused before any job is queued.
				if (distributionDefinition.ReferencingEnvoy.Project.IsNewAndUnsaved)
				{
					NIMessageBox.Show(LocalizedStrings.DistributionDocument_BuildProjectMustBeSavedWarning);
					return;
				}

				// Example: a rooted path such as C:\Builds passes; a relative path such as
				// Builds\Out, or blank text, is refused with a message.
				if (!IsValidOutputDirectory(distributionDefinition.OutputDirectory))
				{
					NIMessageBox.Show(LocalizedStrings.DistributionDocument_InvalidRelativeOutputDirectory);
					return;
				}

				try
				{
					// The job collection is a shared export of the composition host, so all
					// documents check the same queue.
					var jobCollection = GetBuildQueueJobCollection(host);
					var jobId = CreateBuildQueueJobId(distributionDefinition);

					// Don't start another job if a build is already in progress
					if (jobCollection.JobInProgress(jobId))
					{
						PromptBuildInProgress();
						return;
					}

					var job = CreateBuildQueueJob(jobCollection, jobId, distributionDefinition, cancellationToken, progressToken);
					// Opens the build queue and shows the new job there.
					BuildQueueType.ShowInQueue(job.BuildQueueJobId, host, site);
				}
				catch (NotImplementedException)
				{
					/* Gracefully fail.  If we are not currently able to build (PlatformFramework wasn't on the disk) this command won't work anyway */
				}
				// This await lies outside the try block, so the build still runs when queue setup
				// threw NotImplementedException; only the queue display is skipped in that case.
				await distributionDefinition.BuildDistributionDefinitionAsync(cancellationToken.Token, progressToken);
			}
		}

		/// <summary>
		/// Requires non-blank text that is a rooted path; LongPath is used for the root check.
		/// </summary>
		private static bool IsValidOutputDirectory(string outputDirectory) => !string.IsNullOrWhiteSpace(outputDirectory) && LongPath.IsPathRooted(outputDirectory);

		internal static IJobCollection GetBuildQueueJobCollection(ICompositionHost host)
		{
			return host.GetSharedExportedValue<IJobCollection>();
		}

		/// <summary>
		/// Builds the job id from the output type's build-queue identifier and the output
		/// directory; two distributions sharing both values therefore map to the same job id.
		/// </summary>
		internal static BuildQueueJobId CreateBuildQueueJobId(DistributionDefinition distributionDefinition)
		{
			var buildQueueJobTypeId = GetJobTypeIdentifierForDistributionOutput(distributionDefinition.DistributionOutput);
			return new BuildId(buildQueueJobTypeId, distributionDefinition.OutputDirectory).CreateBuildQueueJobId();
		}

		internal static IBuildQueueJob CreateBuildQueueJob(IJobCollection jobCollection,
			BuildQueueJobId buildQueueJobId,
			DistributionDefinition distributionDefinition,
			CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
			ProgressToken progressToken)
		{
			// Recomputes the same job type identifier used for the id, so the job and its id agree
			// on the type.
			var buildQueueJobTypeId = GetJobTypeIdentifierForDistributionOutput(distributionDefinition.DistributionOutput);
			return jobCollection.CreateNewJob(buildQueueJobId,
				distributionDefinition.ReferencingEnvoy,
				buildQueueJobTypeId,
				distributionDefinition.OutputDirectory,
				cancellationTokenSource,
				progressToken);
		}

		/// <summary>
		/// Looks up the first exported output-type content provider whose metadata matches the
		/// output's type identifier and returns its build-queue job identifier, or an empty string
		/// when no provider matches.
		/// </summary>
		private static string GetJobTypeIdentifierForDistributionOutput(DistributionOutput distributionOutput)
		{
			var info = distributionOutput.Host.GetExports<IDistributionOutputTypeContentProvider, IDistributionOutputTypeContentProviderInfo>()
				.Select(p => p.Metadata)
				.FirstOrDefault(m => m.DistributionOutputTypeIdentifier == distributionOutput.OutputTypeIdentifier);

			return info?.BuildQueueJobIdentifier ?? string.Empty;
		}

		private static void PromptBuildInProgress()
		{
			NIMessageBox.Show(BuildQueueStrings.BuildAlreadyInProgressMessageWithEmptyOutputPath, BuildQueueStrings.BuildAlreadyInProgressTitle);
		}

		/// <summary>
		/// Disabled only when the active document is not a distribution document. An unbuildable
		/// distribution still leaves the button enabled, with its icon and info tip showing the
		/// state, and the execute path then explains what is missing.
		/// </summary>
		private static bool CanBuildDistribution(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var currentDocument = site.ActiveDocument as DistributionDocument;
			var activeDistribution = currentDocument?.DistributionDefinition;
			if (activeDistribution is null)
			{
				return false;
			}

			var canBuild = CanBuildDistribution(activeDistribution);
			// A build counts as running only when the referencing envoy provides a build monitor
			// service that reports one; without that service it is taken as not building.
			var isBuilding = activeDistribution.ReferencingEnvoy.QueryService<DistributionBuildMonitorService>().FirstOrDefault()?.BuildInProgress ?? false;

			SetupBuildDistributionCommandInfoTipAndIcon(canBuild, isBuilding, parameter);

			return true;
		}

		/// <summary>
		/// Picks one of three states for the build button. Example: buildable and building gives
		/// the BuildInProgress icon and help id; buildable and idle gives Build; not buildable
		/// gives NotBuildable whatever isBuilding says.
		/// </summary>
		private static void SetupBuildDistributionCommandInfoTipAndIcon(bool canBuild, bool isBuilding, ICommandParameter parameter)
		{
			string helpId;
			string header;
			string iconName;
			if (canBuild)
			{
				if (isBuilding)
				{
					header = LocalizedStrings.DistributionBuildCommand_BuildInProgress_InfoTipTitle;
					iconName = "BuildInProgress";
					helpId = DistributionBuildInProgressHelpId;
				}
				else
				{
					header = LocalizedStrings.DistributionBuildCommand_Build_InfoTipTitle;
					iconName = "Build";
					helpId = DistributionBuildHelpId;
				}
			}
			else
			{
				header = LocalizedStrings.DistributionBuildCommand_BrokenBuild_InfoTipTitle;
				iconName = "NotBuildable";
				helpId = DistributionNotBuildableHelpId;
			}

			// For the idle state this yields Resources/Build_16x16.png, loaded from the assembly
			// of DistributionDocument.
			var iconResourceString = $"Resources/{iconName}_16x16.png";
			parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(DistributionDocument), iconResourceString);

			// The info tip is attached only when the visual is a FrameworkElement; the help id is
			// returned through a closure over the chosen value.
			if (parameter.AssociatedVisual is FrameworkElement ribbonElement)
			{
				ribbonElement.SetupInfoTip(new InfoTipProvider(header, null, () => helpId));
			}
		}

		/// <summary>
		/// Example without a build target: zero candidates or two candidates give false, exactly
		/// one candidate gives true, and that candidate is then the only possible target.
		/// </summary>
		private static bool CanBuildDistribution(DistributionDefinition distribution)
		{
			if (!distribution.BuildTarget.IsEmpty)
			{
				// if distribution already has a build target, return true
				return true;
			}
			// if the distribution doesn't already have a build target, make sure there's 1 and only 1 target that could be it's build target
			return GetBuildTargetChoices(distribution.ReferencingEnvoy.Project, distribution.ContentType).HasExactly(1);
		}

		/// <summary>
		/// Sets the output type from the chosen string inside a user transaction, then refreshes
		/// commands so controls that depend on the output type update; if the chosen value is not a
		/// string, null is passed on.
		/// </summary>
		private static void HandleSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = ((ChoiceCommandParameter)parameter);
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);
			var currentString = ChoiceCommandParameter.GetChosen(parameter) as string;
			var transactionManager = viewModel.DistributionDefinition.TransactionManager;
			using (var transaction = transactionManager.BeginTransaction("Setting OutputType", TransactionPurpose.User))
			{
				viewModel.DistributionDefinition.DistributionOutput.SetOutputType(currentString);
				transactionManager.AttachAnonymousPostTransactionSideEffect(site, () => site.RefreshCommandContent(RefreshCommandOption.Immediate));
				transaction.Commit();
			}
			site.RefreshCommandContent(RefreshCommandOption.Immediate);
		}

		/// <summary>
		/// Keeps the selection equal to the output's current type identifier and always reports
		/// enabled.
		/// </summary>
		private static bool CanSetOutputType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = ((ChoiceCommandParameter)parameter);
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);

			if (viewModel?.DistributionViewModel != null)
			{
				ChoiceCommandParameter.SetChosen(parameter, viewModel.DistributionViewModel.DistributionDefinition.DistributionOutput.OutputTypeIdentifier);
			}
			return true;
		}

		/// <summary>
		/// Changes the content type in a user transaction and refreshes commands; the build-target
		/// choices are filtered by content type, so the refresh lets them be recomputed.
		/// </summary>
		private static void HandleSetContentType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = (ChoiceCommandParameter)parameter;
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);
			var transactionManager = viewModel.DistributionDefinition.TransactionManager;
			using (var transaction = transactionManager.BeginTransaction("Setting ContentType name", TransactionPurpose.User))
			{
				// The cast requires Chosen to hold a DistributionContentType value.
				viewModel.DistributionViewModel.ContentType = (DistributionContentType)choice.Chosen;
				transactionManager.AttachAnonymousPostTransactionSideEffect(site, () => site.RefreshCommandContent(RefreshCommandOption.Immediate));
				transaction.Commit();
			}
			site.RefreshCommandContent(RefreshCommandOption.Immediate);
		}

		/// <summary>
		/// Keeps the selection equal to the view model's content type and always reports enabled.
		/// </summary>
		private static bool CanSetContentType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var choice = (ChoiceCommandParameter)parameter;
			var viewModel = ((DistributionEditorViewModel)((ICommandParameter)choice.Parameter).Parameter);
			if (viewModel?.DistributionViewModel != null)
			{
				choice.Chosen = viewModel.DistributionViewModel.ContentType;
			}
			return true;
		}

		/// <summary>
		/// Command used to create a distribution from a component.
		/// </summary>
		public static readonly ICommandEx CreateDistributionFromComponentCommand = new DistributionShellRelayCommand(CreateDistributionFromComponent, CanCreateDistributionFromComponent) { UniqueId = DistributionCommandsUniqueIdPrefix + "CreateDistributionFromComponentCommand", LabelTitle = LocalizedStrings.CreateDistributionLabel, Weight = 1.0f };

		/// <summary>
		/// Enabled only when the payload's inner value is an Envoy with a project item view model
		/// in a valid or warning state, and the component utilities say a distribution from it
		/// would be buildable.
		/// </summary>
		private static bool CanCreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var envoy = ((BaseCommandParameter)parameter.Parameter).Parameter as Envoy;
			var projectItemViewModel = envoy != null ? ProjectExplorerViewModelUtilities.GetProjectItemViewModel(envoy, site) : null;
			if (projectItemViewModel is null || (!projectItemViewModel.State.IsValid() && !projectItemViewModel.State.IsWarning()))
			{
				return false;
			}

			return ComponentCommandUtilities.DistributionWouldBeBuildable(envoy);
		}

		/// <summary>
		/// Creates the distribution from the component envoy and starts renaming it in the files
		/// pane; anything other than an Envoy is ignored.
		/// </summary>
		private static void CreateDistributionFromComponent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var envoy = ((BaseCommandParameter)parameter.Parameter).Parameter as Envoy;
			if (envoy != null)
			{
				ComponentCommandUtilities.CreateDistributionFromComponent(envoy, RenameNewDistributionMode.RenameInFilesPane);
			}
		}

		/// <summary>
		/// Returns the commands for the add new item button of the distribution document.
		/// </summary>
		public static IEnumerable<ICommandEx> AddNewItemButtonCommands(ICommandEx popupMenuParent, DistributionEditorViewModel commandParameter, ICompositionHost host)
		{
			// Groups are offered in ascending weight order, and groups without an add command are
			// skipped; the sequence is lazy, so it is built each time it is enumerated.
			var groupViewModels = commandParameter.DistributionViewModel.GroupViewModels.OrderBy(x => x.Weight);
			foreach (var groupViewModel in groupViewModels)
			{
				if (groupViewModel.AddButtonCommand != null)
				{
					yield return new ShellCommandInstance(groupViewModel.AddButtonCommand) { PopupMenuParent = popupMenuParent, CommandParameter = commandParameter, LabelTitle = groupViewModel.AddButtonLabel };
				}
			}
			if (FeatureToggles.ComponentEditorFeatureToggles.IsDistributionDocumentAnchorPanelEnabled)
			{
				// The dummy content entry is offered only while the anchor panel feature toggle is
				// on.
				yield return new ShellCommandInstance(CreateDummyDistributionContentCommand) { PopupMenuParent = popupMenuParent, CommandParameter = commandParameter, Weight = 3 };
			}
		}

		private static readonly ShellRelayCommand CreateDummyDistributionContentCommand = new DistributionShellRelayCommand(CreateDummyDistributionContent)
		{
			UniqueId = DistributionCommandsUniqueIdPrefix + "CreateDummyDistributionContentCommand",
			Weight = 4,
			LabelTitle = "Create dummy content"
		};

		/// <summary>
		/// Fills the distribution with generated content inside one user transaction, so all
		/// additions are committed together.
		/// </summary>
		private static void CreateDummyDistributionContent(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
		  var distribution = ((DistributionEditorViewModel)parameter.Parameter).DistributionDefinition;
		  using (var transaction = distribution.TransactionManager.BeginTransaction("Add distribution content", TransactionPurpose.User))
		  {
			 // Each pass adds one component, one support file and one package dependency, giving
			 // 100 of each.
			 for (int i = 0; i < 100; i++)
			 {
				// Names vary with the loop index, for example Library0.gcomp up to Library99.gcomp
				// and SupportFile0.txt up to SupportFile99.txt.
				distribution.AddItemToDistribution(new QualifiedName(string.Empty, "DevSystem", "Interactive", $"Library{i}.gcomp"), "Component");
				distribution.AddItemToDistribution(new QualifiedName(string.Empty, "NullTarget", $"SupportFile{i}.txt"), "SupportFile");
				distribution.AddOrUpdateDependencyOnPackage(Package.CreateBuilder($"test-package-dependency-{i}").Build());
			 }

			 transaction.Commit();
		  }
		}

		/// <summary>
		/// Command used to add a dependency on a package
		/// </summary>
		public static readonly ShellRelayCommand AddDependenciesCommand = new DistributionShellRelayCommand(HandleAddDependencies)
		{
			UniqueId = DistributionCommandsUniqueIdPrefix + "AddDependencyCommand",
			LabelTitle = LocalizedStrings.DistributionDocument_AddDependenciesCommand,
			Weight = 2,
			SmallImageSource = NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(DistributionDocument), "Resources/Distribution_16x16.xml")),
		};

		private static void HandleAddDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			// Runs the dialog flow without awaiting it, so the command returns at once.
			AsyncHelpers.IgnoreAwait(ShowAddDependenciesDialogAsync(host, site));
		}

		/// <summary>
		/// Lists installed packages with the current dependencies appended, so existing
		/// dependencies appear even when not installed. Chosen packages are added or updated on the
		/// view model only when the dialog is not cancelled.
		/// </summary>
		private static async Task ShowAddDependenciesDialogAsync(ICompositionHost host, DocumentEditSite site)
		{
		  var currentDocument = (DistributionDocument)site.ActiveDocument;
		  var viewModel = currentDocument.DistributionEditorViewModel;
		  var packages = await GetSelectableInstalledPackagesAsync(host, site);
		  // The Select is deferred, so the dependency list is read again each time the sequence is
		  // enumerated.
		  var dependencies = viewModel.DistributionViewModel.Dependencies.Select(GetPackageForDependency);

		  new SelectPackagesDialog(packages.Concat(dependencies), dependencies, results =>
		  {
			  if (!results.Canceled)
			  {
				 // The alert is suppressed when the improved dependency alert toggle is off.
				 var suppressAlert = !FeatureToggles.ComponentEditorFeatureToggles.IsDistributionDocumentImprovedDependencyAlertEnabled;
				 viewModel.DistributionViewModel.AddOrUpdateDependenciesOnPackages(results.UserChosenPackages, true, suppressAlert);
			  }
		  })
		  {
			 Title = LocalizedStrings.AddDependenciesDialog_Title
		  }.ShowModal(site.RootEditSite.ActiveDocumentEditor);
		}

		/// <summary>
		/// Marks the site busy while installed packages are retrieved and excludes the package
		/// named ni-certificates from the result.
		/// </summary>
		private static async Task<IEnumerable<Package>> GetSelectableInstalledPackagesAsync(ICompositionHost host, DocumentEditSite site)
		{
		  using (site.SetBusy())
		  {
			 var packages = await host.GetSharedExportedValue<PackageManagerWrapper>().RetrieveAllInstalledPackagesAsync(CancellationToken.None);
			 // The filter is lazy and runs when the caller enumerates it, after the busy scope has
			 // ended.
			 return packages.Where(p => p.PackageName != "ni-certificates");
		  }
		}

		/// <summary>
		/// Converts a dependency row back into a user-visible package with the same name, version,
		/// display name and maintainer, so it can be shown alongside installed packages.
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

		/// <summary>
		/// Command used to calculate dependencies based on distribution members.
		/// </summary>
		public static readonly ShellRelayCommand CalculateDependenciesCommand = new DistributionShellRelayCommand(HandleCalculateDependencies, CanCalculateDependencies)
		{
			UniqueId = DistributionCommandsUniqueIdPrefix + "CalculateDependenciesCommand",
			LabelTitle = LocalizedStrings.DistributionDocument_CaptureDependenciesCommand,
			Weight = 3,
		};

		/// <summary>
		/// Starts the user-initiated dependency calculation without awaiting it.
		/// </summary>
		private static void HandleCalculateDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var viewModel = (DistributionEditorViewModel)parameter.Parameter;
			AsyncHelpers.IgnoreAwait(RunDependencyCalculationAsync(viewModel.DistributionViewModel));
		}

		/// <summary>
		/// Updates the label and icon to Capture or Recapture depending on whether dependencies
		/// already exist, and enables the command only when the distribution has member items.
		/// </summary>
		private static bool CanCalculateDependencies(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var model = (DistributionEditorViewModel)parameter.Parameter;
			// A missing definition counts as having no members, which disables the command.
			var hasMembers = model.DistributionDefinition?.MemberItems.Any() ?? false;

			var hasDependencies = model.DistributionViewModel.Dependencies.Any();
			var text = hasDependencies
				? LocalizedStrings.DistributionDocument_RecaptureDependenciesButton
				: LocalizedStrings.DistributionDocument_CaptureDependenciesCommand;
			parameter.LabelTitle = text;

			var uri = hasDependencies
				? ResourceHelpers.MakeResourceUri(typeof(Package), "Resources/RecalculateDependencies.xml")
				: ResourceHelpers.MakeResourceUri(typeof(Package), "Resources/CalculateDependencies.xml");
			parameter.SmallImageSource = ResourceHelpers.LoadImage(uri);

			return hasMembers;
		}

		/// <summary>
		/// User-initiated calculation: the progress dialog's cancel action cancels the token, the
		/// dialog closes before the results are merged, and a cancellation ends the run without
		/// merging anything.
		/// </summary>
		private static async Task RunDependencyCalculationAsync(DistributionViewModel distributionViewModel)
		{
		  try
		  {
			 var tokenSource = new CancellationTokenSource();
			 PackageDependencyCalculationResult result;

			 using (ShowPackageDependencyCalculationProgressDialog(distributionViewModel.Host, distributionViewModel.EditSite, tokenSource, true))
			 {
				result = await ComponentPackageDependencyCalculator.CalculateDependenciesOfDistributionAsync(distributionViewModel.DistributionDefinition.ReferencingEnvoy, tokenSource.Token);
			 }

			 AddCalculatedDependenciesAndShowResults(distributionViewModel, result, true);
		  }
		  catch (OperationCanceledException)
		  {
			 // This is expected.
		  }
		}

		/// <summary>
		/// Automatic calculation over the given members; it differs from the user path in dialog
		/// text and in not selecting or highlighting the added dependencies.
		/// </summary>
		internal static async Task RunAutoDependencyCalculationAsync(DistributionViewModel distributionViewModel, IEnumerable<IDistributionMemberContent> members)
		{
		  try
		  {
			 var tokenSource = new CancellationTokenSource();
			 PackageDependencyCalculationResult result;

			 using (ShowPackageDependencyCalculationProgressDialog(distributionViewModel.Host, distributionViewModel.EditSite, tokenSource, false))
			 {
				result = await members.CalculatePackageDependenciesAsync(tokenSource.Token);
			 }

			 AddCalculatedDependenciesAndShowResults(distributionViewModel, result, false);
		  }
		  catch (OperationCanceledException)
		  {
			 // This is expected.
		  }
		}

		/// <summary>
		/// Merges calculated dependencies into the view model. Under the older alert flow it may
		/// show a summary dialog; otherwise the tagging method handles the whole result.
		/// </summary>
		private static void AddCalculatedDependenciesAndShowResults(DistributionViewModel distributionViewModel, PackageDependencyCalculationResult result, bool selectAndHighlight)
		{
			if (!FeatureToggles.ComponentEditorFeatureToggles.IsDistributionDocumentImprovedDependencyAlertEnabled)
			{
				// The summary is suppressed and closing on a single result is allowed only for a
				// user-initiated run that produced no messages; both flags take that same value.
				var closeIfSingle = selectAndHighlight && !result.Messages.Any();
				var suppressAlert = closeIfSingle;
				var packagesToAdd = distributionViewModel.AddOrUpdateDependenciesOnPackages(result.Dependencies, closeIfSingle, suppressAlert);

				// Always show the results if there are any errors.
				if (result.Messages.Any() || packagesToAdd.IsEmpty())
				{
					// Example: two packages added and no messages means no dialog; zero added, or
					// any messages, shows the summary with the count.
					ShowPackageDependencyCalculationFinishedDialog(result, packagesToAdd.Count());
				}
			}
			else
			{
				distributionViewModel.AddOrUpdateDependenciesOnPackagesWithTag(result, selectAndHighlight);
			}
		}

		/// <summary>
		/// The returned disposable ends the progress display; the cancel action is wired to the
		/// given token source, and the text depends on whether the user started the run.
		/// </summary>
		private static IDisposable ShowPackageDependencyCalculationProgressDialog(ICompositionHost host, DocumentEditSite site, CancellationTokenSource cancellationTokenSource, bool userInitiated)
		{
			return IndeterminateProgressReporter.StartProgress(
				site.RootVisual,
				userInitiated ? LocalizedStrings.PackageDependencyCalculationProgressDialog_Text_UserInitiated : LocalizedStrings.PackageDependencyCalculationProgressDialog_Text_AutomaticallyInitiated,
				LocalizedStrings.PackageDependencyCalculationProgressDialog_Title,
				cancellationTokenSource.Cancel,
				host);
		}

		private static void ShowPackageDependencyCalculationFinishedDialog(PackageDependencyCalculationResult result, int numOfPackageAdded)
		{
			var sb = new StringBuilder();

			// Example: 0 gives the no-dependencies text, 1 the single-dependency text, and 5 the
			// plural format filled with 5 in the current culture.
			var dependenciesString = numOfPackageAdded switch
			{
				0 => LocalizedStrings.PackageDependencyCalculationFinishedDialog_NoDependenciesAdded,
				1 => LocalizedStrings.PackageDependencyCalculationFinishedDialog_DepedencyAdded,
				_ => string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculationFinishedDialog_DepedenciesAdded, numOfPackageAdded),
			};
			sb.AppendLine(dependenciesString);
			// Errors and warnings are appended under a heading, separated by blank lines, only
			// when the calculation produced messages.
			if (result.Messages.Any())
			{
				sb.AppendLine();
				sb.AppendLine(LocalizedStrings.PackageDependencyCalculationFinishedDialog_ErrorTextHeading);
				sb.AppendLine()
					.Append(PackageDependencyMessage.CreateErrorsAndWarningsString(result.Messages));
			}
			NIMessageBox.Show(sb.ToString(), LocalizedStrings.PackageDependencyCalculationFinishedDialog_Title, NIMessageBoxButton.OK);
		}
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.Design.Declarations;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Design.Commands;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.ExecutionFramework.Design;
using NationalInstruments.ExecutionFramework.Design.Declarations;
using NationalInstruments.ExecutionFramework.Interactive;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// This class is the ContentProvider for VELLEVIA Package Distribution Output Type (displayed as 
	/// simply 'VELLEVIA Package' in the UX)
	/// </summary>
	[PartMetadata("ExportIdentifier", ExportIdentifierGuid)]
	[BindsToKeyword("DistributionOutputType:NiPackage")]
	[BindsToKeyword("DistributionOutputType:NiPackageInstaller")]
	[ExportPushCommandContent]
	public sealed class VelleviaPackageDistributionOutputTypeCommonContentProvider : DistributionOutputTypeContentProvider
	{
		#region Public Fields

		/// <summary>
		/// This is the IdentifierGuid for the export of this part defined in the ComponentEditor contribution.xml file.
		/// </summary>        
		public const string ExportIdentifierGuid = "{48597C18-5799-4DC0-BA67-7AC4DF9790A3}";

		/// <summary>
		/// Default weight of the normal VELLEVIA package commands
		/// </summary>
		public const double VelleviaDistributionCommonCommandsDefaultWeight = 0.1;

		/// <summary>
		/// Defines keywords in VelleviaPackageDistributionOutputTypeCommonContentProvider
		/// </summary>
		private static readonly IEnumerable<BindingKeyword> CommandBindingKeywords = new[]
		{
			new BindingKeyword("DistributionOutputType:NiPackage"),
			new BindingKeyword("DistributionOutputType:NiPackageInstaller")
		};

		/// <summary>
		/// Uniqueid prefix is not inherited from DistributionCommands with intent
		/// </summary>
		public static readonly string VelleviaDistributionCommonCommandsUniqueIdPrefix =
			ComponentCommands.ComponentEditorUniqueIdPrefix + ("VelleviaCommonCommands.").NotLocalized();

		/// <summary>
		/// Related commands have a weight of .3
		/// </summary>
		public static readonly ICommandEx DistributionNIPackageGroupCommand = new ShellRelayCommand
		{
			LabelTitle = LocalizedStrings.DistributionDocument_NIPackageGroupCommandName,
			UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMetadataGroupCommand",
			BindsToKeywords = CommandBindingKeywords,
			Weight = .3f
		};

		/// <summary>
		/// Normal commands have a default weight of .1
		/// </summary>
		public static readonly ICommandEx DistributionPackageDisplayNameCommand =
			new DistributionOutputTextCommand(VelleviaPackageDistributionOutputTypeBase.PackageDisplayNamePropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_DisplayNameCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionPackageDisplayNameCommand",
				BindsToKeywords = CommandBindingKeywords,
				Weight = VelleviaDistributionCommonCommandsDefaultWeight
			};

		/// <summary>
		/// Subgroup of provided VELLEVIA Package Name commands with a weight of .1 so that it is sorted before the 
		/// ordinary distribution commands' default weight of .9 but AFTER the Related Command group with a weight of .3
		/// </summary>
		public static readonly ICommandEx PackageNameGroupCommand = new ShellRelayCommand
		{
			UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameGroupCommand",
			BindsToKeywords = CommandBindingKeywords,
			Weight = VelleviaDistributionCommonCommandsDefaultWeight
		};

		/// <summary>
		/// Grid Layout factories are lazily initialized to guarantee initialization order. They are also constants so
		/// should only be initialized once
		/// </summary>
		private static readonly Lazy<GridLayoutFactory> _forPackageNameInstance = new Lazy<GridLayoutFactory>(() =>
		{
			// Two auto-height rows and one star-width column stack the package name above its
			// override checkbox, each taking the full width.
			return new GridLayoutFactory
			{
				RowDefinitions = new[]
				{
					new RowDefinition { Height = GridLength.Auto },
					new RowDefinition { Height = GridLength.Auto }
				}, ColumnDefinitions = new[]
				{
					new ColumnDefinition()
					{Width = new GridLength(1, GridUnitType.Star)}
				},
				ChildrenDefinition = new[]
				{
					new GridLayoutFactoryChild(0, 0), //PackageName
					new GridLayoutFactoryChild(1, 0) //OverrideCheckbox
				}
			};
		});

		/// <summary>
		/// Checkbox that allows overriding the automatically generated package name
		/// </summary>
		public static readonly ICommandEx OverridePackageNameCommand =
			new DistributionOutputCheckboxCommand(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_SetOverrideVelleviaPackageNameCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "OverrideVelleviaPackageNameCommand",
				BindsToKeywords = CommandBindingKeywords,
				RefreshCommandsAfterExecute = true
			};

		/// <summary>
		/// Shows Package Name that automatically updates based off other metadata, which can be edited if OverrideVelleviaPackageName is checked
		/// </summary>
		public static readonly ICommandEx PackageNameCommand = new DistributionShellRelayCommand(HandleSetPackageName,
		                                                                                        CanSetPackageName)
		{
			LabelTitle = LocalizedStrings.DistributionDocument_PackageNamePreview,
			UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "PackageNameCommand",
			BindsToKeywords = CommandBindingKeywords
		};

		/// <summary>
		/// Normal commands have a default weight of .1
		/// </summary>
		public static readonly ICommandEx DistributionMaintainerNameCommand =
			new DistributionOutputTextCommand(VelleviaPackageDistributionOutputTypeBase.MaintainerNamePropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_MaintainerNameCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerNameCommand",
				BindsToKeywords = CommandBindingKeywords,
				Weight = VelleviaDistributionCommonCommandsDefaultWeight
			};

		/// <summary>
		/// Normal commands have a default weight of .1
		/// </summary>
		public static readonly ICommandEx DistributionMaintainerEmailCommand =
			new DistributionOutputTextCommand(VelleviaPackageDistributionOutputTypeBase.MaintainerEmailPropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_MaintainerEmailCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionMaintainerEmailCommand",
				BindsToKeywords = CommandBindingKeywords,
				Weight = VelleviaDistributionCommonCommandsDefaultWeight
			};

		/// <summary>
		/// Normal commands have a default weight of .1
		/// </summary>
		public static readonly ICommandEx DistributionHomepageCommand =
			new DistributionOutputTextCommand(VelleviaPackageDistributionOutputTypeBase.HomepagePropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_HomepageCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionHomepageCommand",
				BindsToKeywords = CommandBindingKeywords,
				Weight = VelleviaDistributionCommonCommandsDefaultWeight
			};

		/// <summary>
		/// Normal commands have a default weight of .1
		/// </summary>
		public static readonly ICommandEx DistributionCategoryCommand =
			new DistributionOutputChoiceCommand<DistributionCategory>(VelleviaPackageDistributionOutputTypeBase.DistributionCategoryPropertySymbol)
			{
				LabelTitle = LocalizedStrings.DistributionDocument_CategoryCommand,
				UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "DistributionCategoryCommand",
				BindsToKeywords = CommandBindingKeywords,
				Weight = VelleviaDistributionCommonCommandsDefaultWeight
			};

		/// <summary>
		/// Allows opening EULA rtf file
		/// </summary>
		public static readonly ICommandEx AddEulaCommand = new DistributionShellRelayCommand(HandleAddEulas, CanAddEulas)
		{
			LabelTitle = LocalizedStrings.DistributionDocument_AddEulas,
			UniqueId = VelleviaDistributionCommonCommandsUniqueIdPrefix + "AddEulaCommand",
			BindsToKeywords = CommandBindingKeywords,
			Weight =
				.9 // Weight higher than .1 is used to make sure that it's in the ordinary "VELLEVIA Package Command group rather than the Package Name group
		};

		/// <summary>
		/// Lists supported keywords when looking for extension points from VelleviaPackageDistributionOutputTypeCommonContentProvider
		/// </summary>
		public override IEnumerable<BindingKeyword> BindingKeywords
		{
			// The same keyword set is used both for the class binding attributes and for every
			// command, so content and commands resolve for both the package and installer output
			// types.
			get { return CommandBindingKeywords; }
		}

		/// <summary>
		/// Grid layout used for the package name and its override checkbox
		/// </summary>
		private static GridLayoutFactory GridLayoutFactoryForPackageName
		{
			// The first access builds the factory and later calls reuse the same instance.
			get { return _forPackageNameInstance.Value; }
		}

		#endregion Public Fields

		#region ContentProvider Methods

		/// <summary>
		/// Allows VelleviaPackageDistributionOutputTypeCommonContentProvider to create command content for document.
		/// </summary>
		/// <param name="context">This is the ContentProviderContext for this part.</param>
		/// <param name="document">This is the document being provided content.</param>
		public override void CreateCommandContentForDocument(ICommandPresentationContext context,
		                                                     Document document)
		{
			base.CreateCommandContentForDocument(context, document);

			// Base content is always added, but the VELLEVIA-specific pane content is skipped when the
			// base decides this document should not receive pushed content.
			if (ShouldPushCommandContent(document) == false)
			{
				return;
			}

			using (context.AddConfigurationPaneContent())
			{
				using (context.AddGroup(DistributionNIPackageGroupCommand))
				{
					//Creates Provided VELLEVIA Package Name Commands
					AddPackageNameAndOverrideCommands(document, context);

					AddViewModelCommandContent(document, context, DistributionPackageDisplayNameCommand,
					                           TextBoxFactory.ForConfigurationPane);
					AddViewModelCommandContent(document, context, DistributionMaintainerNameCommand,
					                           TextBoxFactory.ForConfigurationPane);
					AddViewModelCommandContent(document, context, DistributionMaintainerEmailCommand,
					                           TextBoxFactory.ForConfigurationPane);
					AddViewModelCommandContent(document, context, DistributionHomepageCommand,
					                           TextBoxFactory.ForConfigurationPane);

					// The category uses a choice combo box rather than a text box, so it is built
					// with an explicit list of choices.
					AddCategorySelectorCommand(document, context);

					//Adds a separator based on the weight of the command directly above it (which needs to be next
					//to the separator) and below it will have it's own separator so a separator is not needed directly below it.
					context.Add(AddEulaCommand.CreateAdjacentSeparator(false));
					// The EULA command's weight of 0.9 places it in the ordinary command group
					// rather than in the package-name subgroup.
					AddViewModelCommandContent(document, context, AddEulaCommand, ButtonFactory.ForConfigurationPane);
				}
			}
		}

		/// <summary>
		/// Adds Group with package name (which can be overridden) and override command
		/// </summary>
		/// <param name="document">The currently open document edit window we're using</param>
		/// <param name="context">This is the ContentProviderContext for this part.</param>
		private static void AddPackageNameAndOverrideCommands(Document document, ICommandPresentationContext context)
		{
			// This subgroup uses weight 0.1, so it sorts after the related group at 0.3 and before
			// the ordinary distribution commands at 0.9.
			using (context.AddGroup(PackageNameGroupCommand, GridLayoutFactoryForPackageName))
			{
				//Start with a three line readonly text box for PackageName Command
				ICommandVisualFactory packageNameTextBoxCommandVisualFactory = ComponentCommands.ReadOnlyThreeLineTextBoxFactory;

				//Checks if package name is overriden and if so, allow package name to be editable
				if (
					((DistributionDocument) document).DistributionDefinition.DistributionOutput.GetOverrideVelleviaPackageName())
				{
					packageNameTextBoxCommandVisualFactory = ComponentCommands.ThreeLineTextBoxFactory;
				}

				// The order of these two adds matches the layout's child definitions: row 0 holds
				// the name and row 1 holds the checkbox.
				AddViewModelCommandContent(document, context, PackageNameCommand, packageNameTextBoxCommandVisualFactory);
				AddViewModelCommandContent(document, context, OverridePackageNameCommand,
				                           CheckBoxFactory.ForConfigurationPane);
			}
		}

		/// <summary>
		/// Adds the category selector control to the UI
		/// </summary>
		/// <param name="document">Currently edited document</param>
		/// <param name="context">The Command Presentation context containing the context automation point</param>
		private static void AddCategorySelectorCommand(Document document, ICommandPresentationContext context)
		{
			DistributionOutput distributionOutput =
				((DistributionDocument) document).DistributionDefinition.DistributionOutput;
			// The current category is appended before Distinct, so a stored value outside
			// SupportedCategories still appears as a choice and the combo box can show it. When it
			// is already supported, Distinct drops the duplicate.
			IEnumerable<ChoiceCommandParameterChoice> choices =
				VelleviaPackageDistributionOutputTypeBase.SupportedCategories
				                                     .Append(
					                                     distributionOutput.GetDistributionCategory())
				                                     .Distinct()
				                                     .Select(CreateCategoryCommandParameterChoice);

			// An `as` cast is used here, and AddSelectorCommand tolerates a null document or view
			// model through null-conditionals, which leaves the parameter null.
			AddSelectorCommand(document as DistributionDocument, context, choices,
			                   new ShellCommandInstance(DistributionCategoryCommand),
			                   ChoiceComboBoxFactory.ForConfigurationPane);
		}

		/// <summary>
		/// Adds the package selector control to the UI
		/// </summary>
		/// <param name="distributionDocument">The distribution document that contains the data to update with the content selections</param>
		/// <param name="context">The Command Presentation context containing the context automation point</param>
		/// <param name="choices">The content choices to add to the combo box</param>
		/// <param name="commandInstance">The shell command that will contain the commands that allow the combo box to have data and be select-able</param>
		/// <param name="visualFactory">The Combo Box visual factory to wrap the data in</param>
		private static void AddSelectorCommand(DistributionDocument distributionDocument, ICommandPresentationContext context,
		                                       IEnumerable<ChoiceCommandParameterChoice> choices,
		                                       ShellCommandInstance commandInstance, ICommandVisualFactory visualFactory)
		{
			ChoiceCommandParameter parameter = new ChoiceCommandParameter
			{
				Parameter = distributionDocument?.DistributionEditorViewModel?.DistributionViewModel.DistributionOutputViewModel,
				Choices = choices
			};

			commandInstance.SetParameter(parameter);
			context.Add(commandInstance, visualFactory);
		}

		/// <summary>
		/// Creates a ChoiceCommandParameterChoices instance based on the given DistributionCategory type 
		/// </summary>
		/// <param name="distributionCategory">The distribution enum value to use as the base</param>
		/// <returns>The new ChoiceCommandParameterChoices instance</returns>
		private static ChoiceCommandParameterChoice CreateCategoryCommandParameterChoice(
			DistributionCategory distributionCategory)
		{
			// The localized label is looked up with the "DistributionDocument_Category_" prefix,
			// so every category value needs a matching resource string.
			string localizedString = distributionCategory.GetLocalizedEnumString<DistributionCategory>("DistributionDocument_Category_");
			return new ChoiceCommandParameterChoice(distributionCategory, PlatformImage.NullImage, localizedString);
		}

		/// <summary>
		/// Handles Changing the Package Name
		/// </summary>
		/// <param name="parameter">Parameter of command containing the distribution output</param>
		/// <param name="host">The dependency injection composition host</param>
		/// <param name="site">The document edit site on which the command is being executed</param>
		private static void HandleSetPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;
			if (distributionOutputViewModel != null)
			{
				// The name change is wrapped in its own named transaction so that it is a single
				// undo step.
				using (var transaction =
					distributionOutputViewModel.DistributionOutput.TransactionManager.BeginTransaction("Set VELLEVIA PackageName"))
				{
					// A non-view-model parameter is ignored silently and no transaction is opened.
					distributionOutputViewModel.DistributionOutput.SetPackageName(TextCommandParameter.GetText(parameter));
					transaction.Commit();
				}
			}
		}

		/// <summary>
		/// Sets Package Name in VelleviaPackageDistributionOutput
		/// </summary>
		/// <param name="parameter">Parameter of command containing the distribution output</param>
		/// <param name="host">The dependency injection composition host</param>
		/// <param name="site">The document edit site on which the command is being executed</param>
		/// <returns>Whether the command can execute (always true in this case)</returns>
		private static bool CanSetPackageName(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			DistributionOutputViewModel distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;
			// The text is pushed into the box only when the override attached property is allowed.
			// Otherwise the box keeps its current text and stays read-only.
			if (distributionOutputViewModel?.IsAttachedPropertyAllowed(VelleviaPackageDistributionOutputTypeBase.OverrideVelleviaPackageNamePropertySymbol) ?? false) //if attached property is not allowed, then checkbox is unchecked so we want to keep Package Name textbox readonly 
			{
				// Refreshing the text on every availability query keeps the preview in step with
				// the metadata it is derived from.
				TextCommandParameter.SetText(parameter, VelleviaPackageDistributionOutputTypeBaseHelpers.GetPackageName(distributionOutputViewModel.DistributionOutput));
			}

			// This handler never disables the command; editability is decided by which text box
			// factory is chosen.
			return true;
		}

		/// <summary>
		/// Handles adding EULA files
		/// </summary>
		/// <param name="parameter">Parameter of command containing the distribution output</param>
		/// <param name="host">The dependency injection composition host</param>
		/// <param name="site">The document edit site on which the command is being executed</param>
		private static void HandleAddEulas(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			var distributionOutputViewModel = parameter.Parameter as DistributionOutputViewModel;

			if (distributionOutputViewModel != null)
			{
				// EULAs are attached to the distribution definition that owns this output, not to
				// the output itself.
				AddEulasToDistribution(host, distributionOutputViewModel.DistributionOutput.DistributionDefinition);
			}
		}

		/// <summary>
		/// Allows adding EULA files
		/// </summary>
		/// <param name="parameter">Parameter of command containing the distribution output</param>
		/// <param name="host">The dependency injection composition host</param>
		/// <param name="site">The document edit site on which the command is being executed</param>
		private static bool CanAddEulas(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
		{
			//Add commands when parameter is not null
			return parameter.Parameter is DistributionOutputViewModel;
		}

		/// <summary>
		/// Allows the user to adds EULAs (as .rtf files) to the active project and also add them to the distribution.
		/// </summary>
		/// <param name="host">The dependency injection composition host</param>
		/// <param name="distributionDefinition">Distribution definition containing the distribution output</param>
		private static void AddEulasToDistribution(ICompositionHost host,
		                                           DistributionDefinition distributionDefinition)
		{
			// This method is called from command handler
			Project project = distributionDefinition.ReferencingEnvoy.Project;

			// Busy is set before the prompt and released only in the completion callback, because
			// the storage-name prompt completes asynchronously on the host dispatcher.
			IDisposable busy = SetBusy(host);
			// The dialog allows several .rtf files at once, opens them with a lock preview and
			// disallows import, so only files the user picks are linked.
			project.StorageManager.PromptForStorageName(
				GetPromptForStorageNameOptions(project),
				host.Dispatcher,
				delegate(IEnumerable<FileStreamInfo> fileInfos, Exception errorInfo)
				{
					// The callback releases the busy state first, whatever the outcome, so an
					// error or a cancelled dialog does not leave the editor marked busy.
					busy.Dispose();

					// If the prompt reports an error, neither transaction is opened and neither
					// the project nor the distribution changes.
					if (errorInfo == null)
					{
						ICompletedTransaction projectTransaction;
						List<Envoy> envoys;
						// Files are added to the project in a separate transaction because they
						// are recorded on the project's own undo history, not the distribution's.
						using (var projectTransactionScope = project.TransactionManager.BeginTransaction("Add EULAs to project"))
						{
							// Envoys returned here include files already in the project, so
							// picking a file that is already present still yields an envoy and
							// adds no duplicate.
							envoys = AddEulaFilesToProject(project, fileInfos, project.GetOrCreateNullTarget());
							projectTransaction = projectTransactionScope.Commit();
						}

						// The project transaction is committed before this one opens, so its
						// completed handle already exists when the undo/redo callback below
						// captures it. Opening the two in the other order would leave the callback
						// holding no project entry.
						using (var scope = distributionDefinition.TransactionManager.BeginTransaction("Add EULAs to distribution"))
						{
							List<QualifiedName> filesToAdd = GetEulaFilesToAdd(distributionDefinition, envoys);

							AddEulaMembersToDistribution(distributionDefinition, filesToAdd);

							//This ensures other changes aren't unexpectedly undone if we undo this transaction first and then undo another transaction.
							distributionDefinition.TransactionRecruiter.EnlistNonPersistedElementChange<object>(distributionDefinition, "UndoRedoEULA", null, null,
							                                                                                    (value, reason) => UpdateProjectTransactionManagerOnEulaUndoRedo(project.TransactionManager, projectTransaction, reason),
							                                                                                    TransactionHints.Semantic);
							// Committing here records the EULA members together with the callback
							// entry, so one undo of this step removes the members and can also
							// roll back the project files.
							scope.Commit();
						}
					}
				});
		}

		/// <summary>
		/// Sets the specified user interface control as busy.
		/// </summary>
		/// <param name="host">The dependency injection composition host.</param>
		/// <returns>The scope of the busy object.</returns>
		private static IDisposable SetBusy(ICompositionHost host)
		{
			// This assumes an active designer whose edit control is a PlatformVisual; the cast
			// throws if it is not.
			var providingDesigner = DesignerEditControl.GetActiveDesigner(host);

			var editSite = DocumentEditSite.GetEditSite((PlatformVisual) providingDesigner.EditControl);
			return editSite.SetBusy();
		}
			
		/// <summary>
		/// Gets the system generated EULA files to be added to the distribution
		/// </summary>
		/// <param name="distributionDefinition">DistributionDefinition that the eula files will be checked against to make sure that they aren't already there</param>
		/// <param name="envoys">The list of envoys we want to get the qualified name of</param>
		private static List<QualifiedName> GetEulaFilesToAdd(DistributionDefinition distributionDefinition,
		                                                     IEnumerable<Envoy> envoys)
		{
			List<QualifiedName> filesToAdd = new List<QualifiedName>();
			List<string> filesToWarn = new List<string>();

			foreach (Envoy envoy in envoys)
			{
				QualifiedName qualifiedName = envoy.MakeAbsoluteQualifiedName();

				//Get first member containing matching dependency target name, returning null if not found.
				IDistributionMemberContent firstMemberDependencyName =
					distributionDefinition.MemberItems.FirstOrDefault(
						member => member.GetDependencyTargetName() == qualifiedName);

				// Only files not yet a dependency target of some distribution member are added.
				// The rest are collected by their last name segment so one warning can list them
				// all.
				if (firstMemberDependencyName == null)
				{
					filesToAdd.Add(qualifiedName);
				}
				else
				{
					filesToWarn.Add(envoy.Name.Last);
				}
			}

			// Show warning about repeated EULAs that were not added
			if (filesToWarn.Count > 0)
			{
				ShowEulaFilesAlreadyAddedErrorMessage(filesToWarn);
			}

			return filesToAdd;
		}

		/// <summary>
		/// Show files already added warning 
		/// </summary>
		/// <param name="filesToWarn">string filenames to warn, that have already been added. card is a placeholder</param>
		private static void ShowEulaFilesAlreadyAddedErrorMessage(List<string> filesToWarn)
		{
			StringBuilder warningSb = new StringBuilder();
			warningSb.AppendLine(LocalizedStrings.DistributionDocument_AddEulas_AttemptToAddExistingMemberErrorMessage);
			// The blank line separates the message text from the list of file names below it.
			warningSb.AppendLine(string.Empty);

			foreach (String card in filesToWarn)
			{
				warningSb.AppendLine(card);
			}

			NIMessageBox.Show(warningSb.ToString());
		}

		/// <summary>
		/// Adds the eulas as distribution items
		/// </summary>
		/// <param name="distributionDefinition">The distribution definition for the distribution in use</param>
		/// <param name="filesToAdd">The list of eula paths that will be added</param>
		private static void AddEulaMembersToDistribution(DistributionDefinition distributionDefinition,
		                                                 List<QualifiedName> filesToAdd)
		{
			foreach (var item in filesToAdd)
			{
				// Each file is added under the "Eula" item kind. Duplicates were filtered out
				// earlier in GetEulaFilesToAdd.
				distributionDefinition.AddItemToDistribution(item, "Eula");
			}
		}

		/// <summary>
		/// Gets Prompt for storage name options to handle .rtf files
		/// </summary>
		/// <param name="project">Project used by the storage manager</param>
		/// <returns>A new PromptForStorageNameOptions instance configured correctly for adding .rtf files to NIPMs as Eulas</returns>
		private static PromptForStorageNameOptions GetPromptForStorageNameOptions(Project project)
		{
			var options = new PromptForStorageNameOptions(null)
			{
				Title = LocalizedStrings.DistributionDocument_AddEulas,
				OpenStream = PromptForStorageNameOptions.OpenStreamOption.StreamFileLockPreview,
				MultiSelect = true,
				PromptForOpen = true,
				AllowImport = false,
				TargetStorageManager = project.StorageManager,
				Pattern = LocalizedStrings.DistributionCommands_GetPromptForStorageNameOptions_EULADocuments.MakeFileNameFilter(".rtf"),
				InitialDirectory = string.Empty
			};
			return options;
		}

		/// <summary>
		/// Adds a file to the project when we add as an eula to our distribution
		/// </summary>
		/// <param name="project">Project file that the file is being added to.</param>
		/// <param name="fileStreamInfos">File Stream to be added</param>
		/// <param name="nullTarget">Target that file should be saved to</param>
		private static List<Envoy> AddEulaFilesToProject(Project project,
		                                                 IEnumerable<
			                                                 FileStreamInfo> fileStreamInfos,
		                                                 ITargetScopeService nullTarget)
		{
			var eulaEnvoys = new List<Envoy>();

			foreach (FileStreamInfo fileStreamInfo in fileStreamInfos)
			{
				// The lookup keys on the bare file name first and then narrows by full path, so
				// two different files that share a name are still told apart.
				QualifiedName qualifiedName = new QualifiedName(fileStreamInfo.FileName);
				// Get envoys in the scope with the given name that reference the same file as the file stream.
				Envoy alreadyAddedEnvoy =
					nullTarget.Scope.Resolve(qualifiedName).FirstOrDefault(
						envoy => envoy.GetFilePath() == fileStreamInfo.StorageName);
				// A file already in the null target's scope under the same name and path is
				// reused. Otherwise it is added as an external file, so repeating the same
				// selection does not create a second project item.
				eulaEnvoys.Add(alreadyAddedEnvoy ?? project.AddExternalFile(nullTarget, fileStreamInfo.StorageName));
			}

			return eulaEnvoys;
		}

		/// <summary>
		/// Because EULA undo / redo can be recorded independently to project root when they are added as a dependency,
		/// We need to keep track of the last operation in each so that undo/redo operates in order.
		/// </summary>
		/// <remarks>
		/// In order for projectTransaction to record the correct stack entries, it must have been committed after
		/// the separate transaction performed in AddEulasToDistribution
		/// </remarks>
		/// <param name="projectTransactionManager">Transaction manager that contains the project transaction</param>
		/// <param name="projectTransaction">Commited transaction part of project undo/redo transaction history</param>
		/// <param name="reason">The item callback reason associated with the transaction</param>
		private static void UpdateProjectTransactionManagerOnEulaUndoRedo(ITransactionManager projectTransactionManager,
		                                                                 ICompletedTransaction projectTransaction,
		                                                                 TransactionItemCallbackReason reason)
		{
			// Runs from the non-persisted change enlisted in the distribution transaction, so it
			// fires each time that transaction is undone or redone. Any other callback reason
			// leaves the project history untouched.
			if (reason == TransactionItemCallbackReason.Undo
			    && ReferenceEquals(projectTransactionManager.UndoStackLastUserTransaction, projectTransaction))
			{
				// Undo of the distribution step also rolls back the paired project transaction,
				// but only while it is still the latest user entry on the project undo stack. If
				// later project edits sit above it, nothing is rolled back, so those unrelated
				// edits are not undone along with the EULAs.
				projectTransactionManager.RollbackThroughTransaction(projectTransaction);
			}
			else if (reason == TransactionItemCallbackReason.Redo
			         && ReferenceEquals(projectTransactionManager.RedoStackLastUserTransaction, projectTransaction))
			{
				// Redo mirrors undo: the project transaction is recommitted only when it is the
				// most recent entry on the project redo stack, which keeps the two histories in
				// the same order.
				projectTransactionManager.RecommitThroughTransaction(projectTransaction);
			}
		}

		#endregion ContentProvider Methods
	}
}

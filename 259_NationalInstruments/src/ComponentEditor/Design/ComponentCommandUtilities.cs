/*
 * Static helpers used by component editor commands. They check whether a component definition can
 * import files, bump its revision number inside a user transaction, and show message boxes for a
 * build already in progress or a read-only file. They also build the palette-file section of the
 * configuration pane, run the browse-and-import flow, and create a distribution that holds a
 * component. The palette section is two groups: first a three-column grid with one row per valid
 * associated palette, then a single-column group with the create button. Distribution creation
 * uses two transactions in order: the new distribution envoy is added to the project, then the
 * component is added to it, and then the distribution's transaction history is discarded.
 */
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.Design
{
	/// <summary>
	/// Utility methods for ComponentCommands.
	/// </summary>
	public static class ComponentCommandUtilities
	{
		internal static bool CanImportFiles(this SourceModel.ComponentDefinition componentDefinition)
		{
			// A null definition yields a null parent here, so the method returns false instead of
			// throwing.
			var definitionParent = componentDefinition?.ReferencingEnvoy;
			// Importing requires a saved envoy, an unlocked document and a saved project;
			// short-circuiting means Project is only read once the envoy is known to be non-null.
			return definitionParent != null && !definitionParent.IsNewAndUnsaved && !componentDefinition.IsDocumentLocked() && !definitionParent.Project.IsNewAndUnsaved;
		}

		internal static void AutoIncrementBuildVersion(this SourceModel.ComponentDefinition componentDefinition)
		{
			if (componentDefinition.AutoIncrementOnBuild)
			{
				var newVersion = new System.Version(componentDefinition.UserVersion.Major, componentDefinition.UserVersion.Minor, componentDefinition.UserVersion.Build, componentDefinition.UserVersion.Revision + 1);
				// The assignment runs inside a transaction-manager call labelled for the
				// auto-increment, not as a bare property set.
				componentDefinition.TransactionManager.TransactUser("Auto increment build version", () => { componentDefinition.UserVersion = newVersion; });
			}
		}

		/// <summary>
		/// Utility method that informs the user that a compile is already in progress.
		/// </summary>
		internal static void PromptCompileInProgress(string filename)
		{
			// A null or empty filename selects the message without a path; otherwise the filename
			// is formatted into the message with the current culture.
			NIMessageBox.Show((string.IsNullOrEmpty(filename)) ? BuildQueueStrings.BuildAlreadyInProgressMessageWithEmptyOutputPath : string.Format(CultureInfo.CurrentCulture, BuildQueueStrings.BuildAlreadyInProgressMessage, filename),
							BuildQueueStrings.BuildAlreadyInProgressTitle);
		}

		/// <summary>
		/// Create palette file configuration pane content.
		/// </summary>
		internal static void CreatePaletteConfigurationPaneContent(ICommandPresentationContext context, ComponentConfigurationViewModel configurationViewModel)
		{
			// With no view model, or a subtype without palette support below, nothing is added to
			// the context.
			if (configurationViewModel == null)
			{
				return;
			}

			if (!configurationViewModel.ComponentConfiguration.ComponentSubtype.SupportsPaletteFileCreation)
			{
				return;
			}

			// Only palettes whose IsValidState returns true are kept, and their count sets the
			// grid's row count so each row matches one entry added in the loop.
			var associatedPalettes = configurationViewModel.AssociatedPalettes.Where(e => e.IsValidState()).ToList();
			using (context.AddGroup(ComponentCommands.PaletteFileOperationGroupCommand, GetPaletteFileGridLayoutFactory(associatedPalettes.Count)))
			{
				// One factory is shared by the edit and remove buttons of every row.
				var buttonFactory = new ButtonFactory
				{
					ShowContentLabel = false,
					CreateLabel = false,
					Padding = new SMThickness(2),
					Margin = new SMThickness(5, 0, 0, 0),
					ShowToolTip = true
				};

				// Rows are ordered by the last element of each envoy's name.
				foreach (var envoy in from e in associatedPalettes orderby e.Name.Last select e)
				{
					var instance = new ShellCommandInstance(ComponentCommands.PaletteFileNameLabelCommand, envoy);
					var visualStaticTextFactory = new StaticTextFactory
					{
						CreateLabel = false,
						TextVerticalAlignment = VerticalAlignment.Center
					};
					// Each envoy adds three items in order (label, edit button, remove button),
					// filling the star-width column and the two auto-width columns of one grid
					// row.
					context.Add(instance, visualStaticTextFactory);

					var instanceEditCommand = new ShellCommandInstance(ComponentCommands.EditPaletteFileCommand, envoy);
					context.Add(instanceEditCommand, buttonFactory);

					var instanceRemoveFileCommand = new ShellCommandInstance(ComponentCommands.RemovePaletteFileCommand, envoy);
					context.Add(instanceRemoveFileCommand, buttonFactory);
				}
			}

			// The create group is added even when there are no valid palettes, in which case the
			// grid above has zero rows.
			using (context.AddGroup(ComponentCommands.CreatePaletteFileGroupCommand, GetPaletteCreationLayoutFactory()))
			{
				// The create command receives the configuration view model as its parameter, while
				// the row commands receive the palette envoy.
				var instanceCreateCommand = new ShellCommandInstance(ComponentCommands.CreatePaletteFileCommand, configurationViewModel);
				context.Add(instanceCreateCommand, ButtonFactory.ForConfigurationPane);
			}
		}

		private static GridLayoutFactory GetPaletteFileGridLayoutFactory(int numberOfRows)
		{
			// The first column takes the remaining width for the name, and the two button columns
			// size to their content.
			var columnsDefinitions = new List<ColumnDefinition>
			{
				new ColumnDefinition{ Width = new GridLength(1, GridUnitType.Star) },
				new ColumnDefinition{ Width = GridLength.Auto },
				new ColumnDefinition{ Width = GridLength.Auto }
			};

			return new GridLayoutFactory
			{
				NumberOfRows = numberOfRows,
				CreateLabel = false,
				ColumnDefinitions = columnsDefinitions
			};
		}

		private static NColumnLayoutFactory GetPaletteCreationLayoutFactory()
		{
			// A single star column with no spacing lets the create button span the full width.
			var layout = new NColumnLayoutFactory
			{
				NumberOfColumns = 1,
				CreateLabel = false,
				ColumnDefinitions = new List<ColumnDefinition>
				 {
					 new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
				 },
				ColumnSpacing = 0,
			};
			return layout;
		}

		internal static ComponentConfigurationViewModel GetActiveConfiguration(DocumentEditSite site)
		{
			// Returns null if the site is null, the active document is not a ComponentDocument, or
			// any step in the chain is null.
			return (site?.ActiveDocument as ComponentDocument)?.ComponentEditorViewModel?.InEditConfigurationViewModel;
		}

		/// <summary>
		/// Browses and adds component file reference or distribution files.
		/// </summary>
		internal static async Task BrowseAndAddFileReferencesAsync(ComponentDefinition componentDefinition, Envoy parentEnvoy, DocumentEditSite editSite)
		{
			var project = parentEnvoy.Project;
			var host = parentEnvoy.Host;

			// Multi-select open prompt that allows import into the project's storage manager.
			var options = new PromptForStorageNameOptions(null)
			{
				Title = "Browse",
				OpenStream = PromptForStorageNameOptions.OpenStreamOption.Open,
				MultiSelect = true,
				PromptForOpen = true,
				AllowImport = true,
				TargetStorageManager = project.StorageManager,
				InitialDirectory = string.Empty
			};

			// The busy state is disposed only when the using block ends, which is after both
			// awaits complete.
			using (editSite.SetBusy())
			{
				var promptComplete = new TaskCompletionSource<IEnumerable<FileStreamInfo>>();
				// The callback's exception argument is passed on to the awaiting caller, and the result is awaited through
				// a TaskCompletionSource so the busy state lasts until the prompt and any import
				// finish.
				project.StorageManager.PromptForStorageName(options, host.Dispatcher, (localFileInfos, exception) =>
				{
					if (exception != null)
					{
						promptComplete.SetException(exception);
					}
					else
					{
						// A null result becomes an empty sequence so the Any check below never
						// sees null.
						promptComplete.SetResult(localFileInfos ?? Enumerable.Empty<FileStreamInfo>());
					}
				});
				var fileStreamInfos = await promptComplete.Task;
				// An empty selection, such as a cancelled prompt, skips the import.
				if (fileStreamInfos.Any())
				{
					await ComponentViewModelHelpers.ImportFilesAsync(parentEnvoy, fileStreamInfos, componentDefinition);
				}
			}
		}

		internal static void PromptReadOnlyError(string path)
		{
			// The path is formatted into the read-only error text with the current culture and
			// shown under the save-error title.
			NIMessageBox.Show(string.Format(System.Globalization.CultureInfo.CurrentCulture, ComponentEditor.Resources.LocalizedStrings.ComponentCompileFile_ReadOnlyError, path),
				PlatformFramework.Resources.LocalizedStrings.DocumentManager_Error_SaveErrorTitle);
		}

		/// <summary>
		/// Create a distribution in the same project of the component.
		/// </summary>
		/// <returns>
		/// The envoy for the newly-created distribution.
		/// </returns>
		public static Envoy CreateDistributionFromComponent(Envoy componentEnvoy, RenameNewDistributionMode renameNewDistributionMode)
		{
			// Looks up the file type registered for the distribution keyword; its extension and
			// factory are used below.
			var fileTypeInfo = componentEnvoy.Project.FileTypeManager.GetFileTypeAndInfo(SourceModel.DistributionDefinition.ModelDefinitionTypeKeyword);

			Envoy newDistributionEnvoy;
			SourceModel.DistributionDefinition newDistribution;
			using (var transaction = componentEnvoy.Project.TransactionManager.BeginTransaction("Adding distribution to the project"))
			{
				// The name is the component's last name element without its extension plus the
				// distribution file extension; for example, a last element of "MyComponent.abc"
				// gives "MyComponent" followed by that extension.
				string storageName = LongPath.GetFileNameWithoutExtension(componentEnvoy.Name.Last) + fileTypeInfo.Metadata.FileExtension;
				// The envoy is created under the project's null-target envoy, and the request asks
				// for a name that is unique within the storage manager target.
				newDistributionEnvoy = fileTypeInfo.Value.AddNewEnvoy(componentEnvoy.Project.NullTarget.Envoy, EnvoyCreateInfo.CreateForNew(SourceModel.DistributionDefinition.ModelDefinitionTypeKeyword, storageName, NameUniqueness.MustBeUniqueInStorageManagerTarget)).Envoy;
				// The cast throws InvalidCastException if the reference element is not a
				// DistributionDefinition.
				newDistribution = (SourceModel.DistributionDefinition)newDistributionEnvoy.ReferenceElement;
				// The mode picks the rename tag: rename in the project tree control, or, for any
				// other mode value, the document-tab rename tag.
				if (renameNewDistributionMode == RenameNewDistributionMode.RenameDistributionInProjectTreeControl)
				{
					transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemTag));
				}
				else
				{
					transaction.AddTag(new BasicTag(TransactionTagNames.RenameProjectItemInDocumentTabTag));
				}

				// Committing here, before the second transaction, completes the project-level
				// addition of the distribution.
				transaction.Commit();
			}

			using (var transaction = newDistribution.TransactionManager.BeginTransaction("Add component to distribution"))
			{
				// The component is added by its absolute qualified name, with "Component" as the
				// second argument.
				newDistribution.AddItemToDistribution(componentEnvoy.MakeAbsoluteQualifiedName(), "Component");
				transaction.Commit();
			}

			// Clears the distribution's own transaction history after the item is added; the
			// project-level transaction above is on a different manager.
			newDistribution.TransactionManager.DiscardAllTransactions();

			return newDistributionEnvoy;
		}

		/// <summary>
		/// Return if distribution would be buildable based on some basic content checks.
		/// </summary>
		public static bool DistributionWouldBeBuildable(Envoy componentEnvoy)
		{
			// A null, unrooted or by-reference-root envoy is never buildable.
			if (componentEnvoy == null || !componentEnvoy.Rooted || componentEnvoy.IsAssociatedWithByReferenceRoot())
			{
				return false;
			}

			ComponentType type = ComponentType.Application;
			// If the component type cannot be determined, the distribution is treated as not
			// buildable.
			if (!componentEnvoy.TryGetComponentTypeUnsafe(out type))
			{
				return false;
			}

			// Device components also require early access on the host; every other readable type
			// passes.
			if (type == ComponentType.Device && !componentEnvoy.Host.IsDistributionEarlyAccessActivated())
			{
				return false;
			}

			return true;
		}
	}
}

/*
 * Helpers that connect envoys to the project explorer and the UI: documentation lookup, visibility
 * and file checks, asynchronous rename, lock checks, unique-name choice and highlighting. A rename
 * is queued as a UI activity, and RenameEnvoyAsync then finds the envoy's project item view model,
 * awaits the project item rename, calls the completion callback and, for file-referencing envoys,
 * discards all transactions. Dialogs are posted through the host's BeginInvoke rather than shown
 * inline. Lock warnings are skipped when automation suppresses dialogs.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.SystemModel.Envoys
{
	public static class EnvoyUtilities
	{
		public static string GetSourceFileReferenceDocumentation(Envoy envoy, string type)
		{
			// A null or unrooted envoy yields null, and a rooted envoy whose reference definition
			// is not loaded gets the localized not-loaded text instead of user documentation.
			if (envoy != null && envoy.Rooted)
			{
				if (envoy.ReferenceDefinition == null)
				{
					return LocalizedStrings.EnvoyNotLoadedDocumentation;
				}

				return UserCreatedDocumentation.GetDocumentationForHelpType(envoy.ReferenceElement, type);
			}

			return null;
		}

		public static bool IsEnvoyVisibleInProject(this Envoy envoy)
		{
			// An envoy counts as visible only when it has project item info.
			return envoy.GetProjectItemInfo() != null;
		}

		public static bool DoesEnvoyReferenceFile(Envoy envoy)
		{
			return envoy.GetReferencedFileService() != null;
		}

		public static Task BeginRenameEnvoyInProjectAsync(Envoy envoyToRename, string newName, Action renameComplete)
		{
			// The rename is queued through the shared scheduled activity manager, so the returned
			// task tracks that UI activity rather than running the rename directly.
			return envoyToRename.Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(
				"RenameEnvoyAsync",
				async () => await RenameEnvoyAsync(envoyToRename, newName, renameComplete));
		}

		private static async Task RenameEnvoyAsync(Envoy envoyToRename, string newName, Action renameComplete)
		{
			var project = envoyToRename.Project;
			var envoyInfo = envoyToRename.GetProjectItemInfo();
			// Nothing happens for an unrooted envoy, a closing project or an envoy without project
			// item info, and in those cases renameComplete is never invoked.
			if (envoyToRename.Rooted && !project.IsClosing && envoyInfo != null)
			{
				// Renaming the Envoy's source file will result in event callbacks asynchronously after the associated project content 
				// has been notified.  This will cause project content consumers to refresh their own caches so the proper names are reflected.
				//
				// Since all of this is asynchronous, the Envoy renaming also needs to be asynchronous. 
			
				var viewModel = GetProjectItemViewModel(project, envoyToRename);

				await envoyInfo.RenameAsync(viewModel, newName);
			
				// The callback runs only after the awaited project item rename has finished.
				renameComplete?.Invoke();

				if (DoesEnvoyReferenceFile(envoyToRename))
				{
					// For file-referencing envoys every transaction is discarded after the rename,
					// so earlier changes can no longer be undone through this transaction manager.
					envoyToRename.TransactionManager.DiscardAllTransactions();
				}
			}
		}

		private static ProjectItemViewModel GetProjectItemViewModel(Project project, Envoy envoy)
		{
			// Get the appropriate site since the IElementSite will be different in hierarchies vs. normal diagrams
			var site = DocumentEditSite.GuessEditSite(project.Host);
			// Returns null when there is no project explorer view model or it holds no item for
			// the envoy.
			return ProjectExplorerViewModelUtilities.GetOrCreateProjectExplorerViewModel(project)?.FindProjectItemViewModel(envoy);
		}

		public static bool CanModifyEnvoy(this Envoy envoy)
		{
			// A locked envoy is reported as not modifiable; the warning names the envoy by the
			// last segment of its name.
			if (envoy.IsLocked)
			{
				if (!AutomationState.SuppressDialogs)
				{
					ShowEnvoyLockedWarningDialog(envoy.Host, envoy.Name.Last);
				}

				return false;
			}

			return true;
		}

		static void ShowEnvoyLockedWarningDialog(NationalInstruments.Composition.ICompositionHost host, string message)
		{
			string errorMessage = string.Format(
				CultureInfo.CurrentCulture,
				LocalizedStrings.UnableToCompleteOperationDueToSoftwareLocking_MessageFormat,
				message);

			// The message box is posted to the host, so CanModifyEnvoy returns false before the
			// dialog appears.
			host.BeginInvoke(
				() => NIMessageBox.Show(errorMessage, LocalizedStrings.GenericError_DialogTitle),
				nameof(ShowEnvoyLockedWarningDialog));
		}

		public static string GetUniqueNameForRename(this Envoy envoy, string name, NameUniqueness nameUniqueness)
		{
			// NameUniqueness.None makes the whole project the naming scope; any other value uses
			// the envoy's parent scope, and the envoy's current last name is passed along.
			string newName = (nameUniqueness == NameUniqueness.None
				? envoy.Project
				: envoy.ParentScope)
				.GetUniqueName(name, envoy.Name.Last, nameUniqueness);

			if (!name.Equals(newName))
			{
				name = newName;
			}

			return name;
		}

		public static bool CanRename(Envoy envoy)
		{
			var info = envoy.GetProjectItemInfo();
			// Envoys without project item info are treated as renamable.
			return info == null || info.CanRename;
		}

		public static void HighlightInProjectExplorer(Envoy envoy, DocumentEditSite site)
		{
			if (envoy == null)
			{
				return;
			}

			// Returns silently for a null envoy or one with no view model on this site.
			var viewModel = envoy.GetProjectItemViewModel(site);
			if (viewModel == null)
			{
				return;
			}

			site.ShowToolWindow(StandardToolWindowIDs.ProjectExplorerWindowID, true);
			// The project explorer window is shown first, and the flash highlight is posted at
			// above-normal priority so it runs later on the host.
			envoy.Host.BeginInvoke(AsyncTaskPriority.AboveNormal, viewModel.FlashHighlight, nameof(HighlightInProjectExplorer));
		}

		public static bool CanHighlightInProjectExplorer(Envoy envoy, DocumentEditSite site)
		{
			// Returns true under the same conditions in which HighlightInProjectExplorer goes on
			// to show and highlight.
			return envoy != null
				&& envoy.GetProjectItemViewModel(site) != null;
		}
	}
}

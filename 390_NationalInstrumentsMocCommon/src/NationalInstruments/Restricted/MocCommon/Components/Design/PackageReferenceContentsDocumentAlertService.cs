/*
 * Shows a lock alert on documents that belong to referenced package content, and offers a command
 * that copies that content into an editable add-on. The factory binds the service only to
 * referenced-file envoys under a by-reference root, and only when the project recognizes the
 * component file type. On open, the service asks the enclosing package reference whether it can
 * become an editable copy, then adds the alert on the UI thread; its text, identifier, close
 * behavior and command all depend on that answer. A lock-guarded cancellation source lets closing
 * the document cancel that pending query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PlatformFramework;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.Resources;

namespace NationalInstruments.Restricted.MocCommon.Components.Design
{
	/// <summary>
	/// Provides the required services to create the <see cref="PackageReferenceContentsDocumentAlertService"/>.
	/// </summary>
	[ExportEnvoyServiceFactory(typeof(IPushDocumentAlert))]
	public sealed class PackageReferenceContentsDocumentAlertServiceFactory : EnvoyServiceFactory
	{
		/// <inheritdoc />
		protected override EnvoyService CreateService()
		{
			// Returns a fresh instance on each call, so each service holds its own cancellation
			// source.
			return new PackageReferenceContentsDocumentAlertService();
		}

		/// <inheritdoc />
		protected override bool VerifyBinding(Envoy envoy)
		{
			// All three checks must pass, and they short-circuit, so the file-type lookup runs
			// only for referenced files under a by-reference root.
			return envoy.IsReferencedFileEnvoy() &&
				envoy.IsAssociatedWithByReferenceRoot() &&
				FeatureSetSupportsComponentEditing(envoy);
		}

		private static bool FeatureSetSupportsComponentEditing(Envoy envoy)
		{
			// If the lookup for the component extension gives null or external file-type info,
			// component editing is unsupported and the service is not bound.
			IFileTypeInfo componentFileTypeInfo = envoy.Project.FileTypeManager.GetFileTypeInfoForExtension(".gcomp");
			return !ComponentMemberFileTypeSupport.IsNullOrExternalFileTypeInfo(componentFileTypeInfo);
		}
	}

	internal sealed class PackageReferenceContentsDocumentAlertService : EnvoyService, IPushDocumentAlert, IDisposable
	{
		/// <summary>
		/// Guards _cancellationTokenSource, which AddAlertAsync creates and disposes while
		/// OnDocumentClosed may cancel it.
		/// </summary>
		private object _lock = new object();
		private CancellationTokenSource _cancellationTokenSource;

		private static readonly Uri LearnMoreAboutAddonsUri = new Uri("http://support.example/addons/learn-more");

		/// <summary>
		/// Shows alert informing that the document is read-only because it is part of installed content.
		/// </summary>
		public void OnDocumentOpened(Document document)
		{
			// The alert is added in the background, so opening the document does not wait for the
			// duplication query.
			AsyncHelpers.IgnoreAwait(AddAlertAsync(document), "OnDocumentOpened");
		}

		private async Task AddAlertAsync(Document document)
		{
			lock (_lock)
			{
				// Created before the first await so that a close arriving during the query can
				// cancel it.
				_cancellationTokenSource = new CancellationTokenSource();
			}

			try
			{
				// Defaults to true, so a package with no duplication service gets the
				// installed-content alert and the duplicate command.
				bool supportsDuplication = true;

				var duplicationService = FindPackageReference(AssociatedEnvoy).QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();
				if (duplicationService != null)
				{
					// Cancelling this token from OnDocumentClosed surfaces as
					// OperationCanceledException, which the catch below absorbs so that no alert
					// is added.
					supportsDuplication = await duplicationService.SupportsConvertPackageReferenceToEditableCopyAsync(_cancellationTokenSource.Token);
				}

				// AddAlert touches the document's UI, so it is scheduled as a UI activity rather
				// than run on the continuation thread.
				await Host.GetSharedExportedValue<IScheduledActivityManager>().RunUIActivityAsync(AsyncTaskPriorityToken.WorkerNormal, "Display document alert for installed content", () =>
				{
					var image = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Shell/Images/LockImage2.png");

					// When supportsDuplication is true, the alert uses the installed-content text,
					// the READ_ONLY_INSTALLED_CONTENT identifier, a close the user can override,
					// and the duplicate command. When it is false, it uses the licensed text and
					// identifier, a fixed close, and a command array holding a single null.
					document.AddAlert((ImageSource)image,
									supportsDuplication ? LocalizedStrings.Document_AlertWhenOpeningInstalledContent : LocalizedStrings.Document_AlertWhenOpeningLicensedContent,
									(string)null,
									0.5,
									Guid.Empty,
									supportsDuplication ? "READ_ONLY_INSTALLED_CONTENT" : "READ_ONLY_LICENSED_CONTENT",
									AlertCategory.Error,
									supportsDuplication ? AlertCloseBehavior.AllowUserOverrides : AlertCloseBehavior.Fixed,
									false,
									// Add a command for only installed content.
									new[] { supportsDuplication ? DuplicateAddOnCommand : null });
				});
			}
			catch (OperationCanceledException)
			{ }

			// Runs after success or cancellation; any other exception leaves the source
			// undisposed.
			lock (_lock)
			{
				DisposeCancellationToken();
			}
		}

		/// <summary>
		/// Invoked when the document window is closed.
		/// </summary>
		public void OnDocumentClosed()
		{
			lock (_lock)
			{
				// The null check covers a close that arrives before the alert task starts or after
				// it has finished and cleared the source.
				_cancellationTokenSource?.Cancel();
			}
		}

		/// <summary>
		/// Releases all resources associated with this object.
		/// </summary>
		public void Dispose()
		{
			// Disposes without taking _lock, unlike the paths in AddAlertAsync.
			DisposeCancellationToken();
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The command for duplicating an add-on.
		/// </summary>
		public static readonly ICommandEx DuplicateAddOnCommand = new ShellRelayCommand(OnDuplicateAddOn)
		{
			UniqueId = "NI.DocumentCommands:DuplicateAddOn",
			LabelTitle = NationalInstruments.MocCommon.Components.Resources.LocalizedStrings.DocumentCommands_DuplicateAddonCommandName
		};

		/// <summary>
		/// Command callbacks are synchronous, so the async workflow is started and not awaited.
		/// </summary>
		private static void OnDuplicateAddOn(ICommandParameter parameter, ICompositionHost host, DocumentEditSite editSite)
		{
			AsyncHelpers.IgnoreAwait(OnDuplicateAddOnAsync(parameter, host, editSite), "OnDuplicateAddOn");
		}

		private static async Task OnDuplicateAddOnAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite editSite)
		{
			// The project must be saved in order to create a directory that will hold the new add-on.
			if (IsProjectNewAndUnsaved(editSite))
			{
				// A declined or failed save ends the command before any package lookup.
				var success = await PromptToSaveProjectAsync(editSite);
				if (!success)
				{
					return;
				}
			}

			// Resolves the package from the document in the edit site, not from a bound envoy,
			// because this handler is static.
			var packageEnvoy = FindPackageReference(editSite.EditControl.Document.Envoy);

			// Returns true only after it has already shown the error message, so the command just
			// stops.
			if (PromptPackageIsReservedByExecutionFunction(packageEnvoy))
			{
				return;
			}

			// This may be null after the error is logged; the command then stops here.
			var duplicationService = GetDuplicationService(packageEnvoy);
			if (duplicationService == null)
			{
				return;
			}

			int numberOfContents;
			try
			{
				// Calculate the number of contents first, because if this fails, we don't want to show the "Continue?" prompt.
				numberOfContents = duplicationService.CalculateNumberOfPackageContents();
			}
			catch (PackageReferenceDuplicateException e)
			{
				await e.ShowErrorMessageAsync(host);
				return;
			}

			// Only OK continues; Cancel or closing the dialog leaves the package untouched.
			if (PromptToDuplicateAddon(packageEnvoy, numberOfContents) == MessageBoxResult.OK)
			{
				DuplicateAddon(duplicationService, editSite, numberOfContents);
			}
		}

		private static bool PromptPackageIsReservedByExecutionFunction(Envoy packageEnvoy)
		{
			// Only component definition envoys taken from the package are checked for reservation.
			var componentEnvoys = packageEnvoy.GetComponentEnvoysFromPackage().Where(envoy => ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy));
			bool packageIsReservedByAnyComponents = false;
			foreach (Envoy componentEnvoy in componentEnvoys)
			{
				List<IComponentPermissionsService> intermediatePermissionServices = new List<IComponentPermissionsService>();
				intermediatePermissionServices.AddRange(componentEnvoy.QueryService<IEnvoyPermissions>().OfType<IComponentPermissionsService>());
				// Linked envoys are included, so a reservation held through any linked copy also
				// blocks duplication.
				intermediatePermissionServices.AddRange(componentEnvoy.Project.GetLinkedEnvoys(componentEnvoy)
					.SelectMany(envoy => envoy.QueryService<IEnvoyPermissions>().OfType<IComponentPermissionsService>()));

				// The flag is overwritten on each pass, but the loop returns on the first reserved
				// component, so reaching the end means none was reserved.
				packageIsReservedByAnyComponents = intermediatePermissionServices.Any(permissionsService => permissionsService.IsComponentReserved);

				if (packageIsReservedByAnyComponents)
				{
					NIMessageBox.Show(LocalizedStrings.DuplicateAddonErrorDialogFunctionIsRunning, LocalizedStrings.DuplicateAddon_ErrorDialog_Title);
					return true;
				}
			}
			return false;
		}

		private static Envoy FindPackageReference(Envoy envoy)
		{
			// Starts at the envoy itself if it references an envoy manager, otherwise at the envoy
			// that references its manager. It then climbs referencing envoys until one references
			// a package interface definition, and returns null if the chain ends first.
			var current = envoy.ReferencesEnvoyManager() ? envoy : envoy.EnvoyManager.ReferencingEnvoy;
			while (current != null)
			{
				if (current.ReferencesPackageInterfaceDefinition())
				{
					return current;
				}
				current = current.EnvoyManager.ReferencingEnvoy;
			}
			return null;
		}

		private void DisposeCancellationToken()
		{
			// Clearing the field after disposal makes repeat calls do nothing.
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}
		}

		private static bool IsProjectNewAndUnsaved(DocumentEditSite editSite)
		{
			return editSite.EditControl.Document.Envoy.Project.IsNewAndUnsaved;
		}

		private static IPackageReferenceDuplicateSupport GetDuplicationService(Envoy packageEnvoy)
		{
			// Takes the first service only; a missing service is logged and returned as null for
			// the caller to stop on.
			var duplicationService = packageEnvoy.QueryService<IPackageReferenceDuplicateSupport>().FirstOrDefault();
			if (duplicationService == null)
			{
				var message = "IPackageReferenceDuplicateSupport service is required to duplicate add-ons.";
				Log.ReportError(620134017, message);
			}

			return duplicationService;
		}

		private static MessageBoxResult PromptToDuplicateAddon(Envoy packageEnvoy, int numberOfContents)
		{
			// The prompt shows the last name segment without its extension, followed by the
			// content count; for example, a package with 12 contents fills the message with its
			// bare file name and 12.
			var packageFilenameWithoutExtension = packageEnvoy.Name.Last.GetFileNameWithoutExtension();

			return (MessageBoxResult)new NIMessageBox(new MessageBoxShowOptions
			{
				MessageBoxText = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.DuplicateAddon_PromptDialog_Message,
											   packageFilenameWithoutExtension, numberOfContents),
				Caption = LocalizedStrings.DuplicateAddon_PromptDialog_Title,
				Button = NIMessageBoxButton.OKCancel,
				OkayButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_OKButton,
				Hyperlink = LearnMoreAboutAddonsUri,
				HyperlinkButtonText = LocalizedStrings.DuplicateAddon_PromptDialog_LearnMore
			}).Show();
		}

		private static async Task<bool> PromptToSaveProjectAsync(DocumentEditSite editSite)
		{
			var saveBeforeDuplicationResult = new NIMessageBox(new MessageBoxShowOptions
			{
				Caption = LocalizedStrings.SaveBeforeContinuingDialog_Title,
				MessageBoxText = LocalizedStrings.DuplicateAddon_ProjectMustBeSaved,
				Button = NIMessageBoxButton.OKCancel,
				OkayButtonText = NationalInstruments.Core.Resources.LocalizedStrings.CommonStrings_Save
			}).Show();

			// Any result other than OK returns false without saving.
			if ((NIMessageBoxResult)saveBeforeDuplicationResult == (NIMessageBoxResult)MessageBoxResult.OK)
			{
				try
				{
					var saveProjectOptions = new SaveProjectOptions
					{
						ReportSaveErrors = true
					};

					// The save result is returned as-is, so a save that does not succeed also
					// cancels duplication.
					return await editSite.Host.GetSharedExportedValue<IDocumentManager>().SaveProjectAsync(saveProjectOptions);
				}
				catch (StorageManagerException e) when (e.ShouldExceptionBeCaught())
				{
					// ReportSaveErrors will show an error message to the user.
					return false;
				}
			}

			return false;
		}

		private static void DuplicateAddon(IPackageReferenceDuplicateSupport duplicationService, DocumentEditSite editSite,
										   int numberOfContents)
		{
			// The source is disposed as soon as DuplicateAddonAndShowDialog returns.
			using (var cancellationTokenSource = new CancellationTokenSource())
			{
				var dialogViewModel = new DuplicateAddonProgressDialogViewModel(numberOfContents, duplicationService,
																				editSite, cancellationTokenSource);

				dialogViewModel.DuplicateAddonAndShowDialog();
			}
		}
	}
}

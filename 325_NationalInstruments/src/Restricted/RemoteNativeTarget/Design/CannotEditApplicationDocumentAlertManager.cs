/*
 * Shows a warning alert on the open document of one envoy, offering a command that runs the
 * caller's stop-debugging handler. The constructor caches the host's activity and document
 * managers, subscribes to open-document changes and immediately tries to add the alert, so an
 * already open document gets it at once. Later opens or closes of that envoy's document add or
 * remove the alert, each posted as a UI activity that is not awaited. Disposal removes the alert
 * and unsubscribes from the document manager.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.RemoteNativeTarget.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Design
{
    /// <summary>
    /// Manages the creation of the 'Cannot Edit' alert within the Built application debug target document
    /// The purpose of the alert is to prevent a user from editing a built application and informing them
    /// that if they wish to edit the built application, they can end the debugging session.
    /// </summary>
    internal class CannotEditApplicationDocumentAlertManager : Disposable
    {
        /// <summary>
        /// Fixed identity of the alert: HasAlert checks it to avoid duplicates, and RemoveAlert
        /// uses it to take the alert down.
        /// </summary>
        internal static readonly Guid CannotEditApplicationDocumentAlertId = new Guid("{34817882-61AA-4CF3-A5BD-55122982D59C}");
        private const string CannotEditApplicationDocumentAlertCeipId = "BUILT_APP_DEBUGGING_CANNOT_EDIT_VI";

        /// <summary>
        /// Built once in the constructor and reused, so every re-added alert runs the same handler.
        /// </summary>
        private readonly RelayCommandEx _stopDebuggingCommand;
        private readonly Envoy _associatedEnvoy;
        private IScheduledActivityManager _activityManager;
        /// <summary>
        /// May be null after the constructor's lookup; within this class it is only cleared on
        /// disposal, never read.
        /// </summary>
        private NationalInstruments.Compiler.IExecutionService _executionService;
        private NationalInstruments.Shell.IDocumentManager _documentManager;

        public CannotEditApplicationDocumentAlertManager(Envoy associatedEnvoy, RelayCommandEx.ExecuteHandler stopDebuggingCommandHandler)
        {
            _associatedEnvoy = associatedEnvoy;
            _activityManager = associatedEnvoy.Host.GetSharedExportedValue<IScheduledActivityManager>();
            _documentManager = associatedEnvoy.Host.GetSharedExportedValue<NationalInstruments.Shell.IDocumentManager>();

            // Subscribed before the first AddAlertIfDocumentBound, so later opens and closes of
            // this envoy's document are tracked.
            _documentManager.OpenDocumentsCollectionChanged += HandleOpenDocumentsCollectionChanged;
            _stopDebuggingCommand = CreateStopDebuggingCommand(stopDebuggingCommandHandler);
            _executionService = associatedEnvoy.QueryService<NationalInstruments.Compiler.IExecutionService>().FirstOrDefault();
            // Called after the command is built, because the alert it adds carries
            // _stopDebuggingCommand.
            AddAlertIfDocumentBound();
        }

        /// <summary>
        /// Wraps the caller's handler in a command labeled with the localized edit-command text;
        /// this command is attached to the alert.
        /// </summary>
        private RelayCommandEx CreateStopDebuggingCommand(RelayCommandEx.ExecuteHandler stopDebuggingCommandHandler)
        {
            return new RelayCommandEx(stopDebuggingCommandHandler)
            {
                LabelTitle = LocalizedStrings.CannotEditApplicationDocumentAlert_EditCommandLabel,
            };
        }

        /// <summary>
        /// Only Add and Remove actions are handled; Replace, Move and Reset notifications change
        /// nothing here.
        /// </summary>
        private void HandleOpenDocumentsCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            if (args.Action == NotifyCollectionChangedAction.Add)
            {
                // Picks the first added document whose envoy equals this manager's envoy; Cast
                // throws if an added item is not a Document.
                var newlyOpenedDocument = args.NewItems.Cast<Document>().Where(item => item.Envoy.Equals(_associatedEnvoy)).FirstOrDefault();
                if (newlyOpenedDocument != null)
                {
                    // Runs the full bound-document lookup again rather than using
                    // newlyOpenedDocument directly.
                    AddAlertIfDocumentBound();
                }
            }
            else if (args.Action == NotifyCollectionChangedAction.Remove)
            {
                // Closing any other document is ignored; only this envoy's document removes the
                // alert.
                var wasClosedDocument = args.OldItems.Cast<Document>().Where(item => item.Envoy.Equals(_associatedEnvoy)).FirstOrDefault();
                if (wasClosedDocument != null)
                {
                    RemoveAlert();
                }
            }
        }

        private void AddAlertIfDocumentBound()
        {
            // Not awaited, so the caller returns before the alert is guaranteed to exist.
            _activityManager.RunUIActivityIfNecessaryAsync("try to add cannot edit application document alert", () =>
            {
                // Null when no document is bound to the envoy, in which case nothing is added.
                var doc = _documentManager.GetAlreadyBoundDocument(_associatedEnvoy);
                if (doc != null)
                {
                    Log.Assert(362719674, doc.IsOpen, string.Format("The document for {0} is not opened", _associatedEnvoy.Name));
                    // Prevents a duplicate alert, for example when the constructor and an Add
                    // notification both reach here for one document; the duplicate is reported and
                    // skipped.
                    if (doc.HasAlert(CannotEditApplicationDocumentAlertId))
                    {
                        Log.ReportErrorInternal(3042500833, string.Format("The document for {0} already has an CannotEditApplication in-document alert", _associatedEnvoy.Name));
                    }
                    else
                    {
                        var owningComponentEnvoy = _associatedEnvoy.GetSelfOrOwningComponentDefinitionEnvoy();
                        // Throws before any alert is built if the envoy has no owning component
                        // definition.
                        Verifier.VerifyValueIsNotNull(owningComponentEnvoy, nameof(owningComponentEnvoy));
                        // Takes the last name segment without its extension, so a segment
                        // MyApp.exe gives MyApp for the message text.
                        string componentName = LongPath.GetFileNameWithoutExtension(owningComponentEnvoy.Name.Last);
                        var icon = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Shell/Images/LockImage2.png");
                        var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.CannotEditApplicationDocumentAlert_Message, componentName);
                        doc.AddAlert(icon, message, string.Empty, 0.5, CannotEditApplicationDocumentAlertId, CannotEditApplicationDocumentAlertCeipId, AlertCategory.Warning, AlertCloseBehavior.HideWhenRootTargetRunsToCompletion, false, _stopDebuggingCommand);
                    }
                }
            }).IgnoreAwait();
        }

        private void RemoveAlert()
        {
            // Captured in a local so the queued lambda keeps the manager even after
            // DisposeManagedResources nulls the field right after calling RemoveAlert.
            var documentManager = _documentManager;
            _activityManager.RunUIActivityIfNecessaryAsync("remove cannot edit application document alert", () =>
            {
                var doc = documentManager.GetAlreadyBoundDocument(_associatedEnvoy);
                if (doc != null)
                {
                    doc.RemoveAlert(CannotEditApplicationDocumentAlertId);
                }
            }).IgnoreAwait();
        }

        protected override void DisposeManagedResources()
        {
            // Queued before the fields are cleared; the removal relies on the document manager
            // captured inside RemoveAlert.
            RemoveAlert();
            if (_executionService != null)
            {
                _executionService = null;
            }
            // Stops open and close notifications from reaching this disposed instance.
            _documentManager.OpenDocumentsCollectionChanged -= HandleOpenDocumentsCollectionChanged;
            _documentManager = null;
            _activityManager = null;
        }
    }
}

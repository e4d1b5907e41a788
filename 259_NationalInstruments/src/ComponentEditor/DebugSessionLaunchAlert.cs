/*
 * Shows an informational alert with a cancel command on every open document while a built
 * application's debug session is launching, and removes it when this object is disposed. The
 * constructor subscribes to the document manager's open-documents changes and then adds the alert
 * to each document already open. Documents opened later get the alert through the event handler,
 * and closed ones have it removed there. All alerts share one static ID, which is how removal
 * finds them. Each alert's cancel command cancels one shared token source, whose token the
 * launching code reads through CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using static NationalInstruments.ComponentEditor.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor
{
    /// <summary>
    /// A class that handles the <see cref="Document.Alert"/> that signals the current debugging session is in progress, until the session starts or is canceled.
    /// </summary>
    public class DebugSessionLaunchAlert : Disposable
    {
        /// <summary>
        /// Resolved once from the envoy's host; it supplies both the open documents and the event
        /// that must be unsubscribed on dispose.
        /// </summary>
        readonly IDocumentManager _documentManager;
        /// <summary>
        /// One source serves the whole launch: every document's cancel command captures it, so
        /// cancelling from any document cancels the same token.
        /// </summary>
        readonly CancellationTokenSource<CompileCancellationToken> _cancellationTokenSource;
        readonly string _componentName;
        const string LaunchingInProgressAlertCeipId = "BUILT_APP_DEBUGGING_LAUNCH_IN_PROGRESS";

        /// <summary>
        /// <see cref="DebugSessionLaunchAlert"/> constructor
        /// </summary>
        /// <param name="componentEnvoy"><see cref="Envoy"/> that provides <see cref="Element"/> to check for <see cref="Host"/>.</param>
        public DebugSessionLaunchAlert(Envoy componentEnvoy)
        {
            _documentManager = componentEnvoy.Host.GetSharedExportedValue<IDocumentManager>();
            _cancellationTokenSource = CompileCancellationToken.CreateNewSource();
            // The name shown in the alert is the last name segment without its extension, e.g.
            // "Demo.ext" gives "Demo".
            _componentName = LongPath.GetFileNameWithoutExtension(componentEnvoy.Name.Last);
            // Subscribing before the initial pass hands every document opened from here on to the
            // event handler.
            _documentManager.OpenDocumentsCollectionChanged += OnOpenDocumentCollectionChanged;
            ShowLaunchingInProgressAlert();
        }

        void ShowLaunchingInProgressAlert()
        {
            foreach (var document in _documentManager.OpenDocuments)
            {
                AddAlert(document);
            }
        }

        /// <summary>
        /// Only Add and Remove actions are handled; other collection changes, such as a reset,
        /// leave existing alerts as they are.
        /// </summary>
        void OnOpenDocumentCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var document in e.NewItems.Cast<Document>())
                {
                    AddAlert(document);
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var document in e.OldItems.Cast<Document>())
                {
                    RemoveAlert(document);
                }
            }
        }

        /// <summary>
        /// Gets <see cref="CompileCancellationToken"/> used to assert if compile has been canceled.
        /// </summary>
        public CompileCancellationToken CancellationToken
        {
            get { return _cancellationTokenSource.Token; }
        }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // Alerts are removed from the documents still open before unsubscribing; documents
            // closed earlier already lost theirs in the Remove branch.
            HideLaunchingInProgressAlert(_documentManager);
            _documentManager.OpenDocumentsCollectionChanged -= OnOpenDocumentCollectionChanged;
            base.DisposeManagedResources();
        }

        static void HideLaunchingInProgressAlert(IDocumentManager documentManager)
        {
            foreach (var document in documentManager.OpenDocuments)
            {
                RemoveAlert(document);
            }
        }

        void AddAlert(Document document)
        {
            var alertImage = ResourceHelpers.LoadBitmapImage(typeof(PlatformFrameworkResourceKey), "Shell/Images/NotificationBar_Warning_16x16.png");
            var alertMessage = string.Format(
                CultureInfo.CurrentCulture,
                MocCommon.Components.Resources.LocalizedStrings.BuiltAppLaunchingDebugging_Message,
                _componentName);

            // Tagging the alert with LaunchingInProgressAlertId lets RemoveAlert find it by ID
            // alone, without keeping a reference to each alert.
            document.AddAlert(
            alertImage,
                          alertMessage,
                          string.Empty,
                          0.5,
                          LaunchingInProgressAlertId,
                          LaunchingInProgressAlertCeipId,
                          AlertCategory.Informational,
                          AlertCloseBehavior.UserMustClose,
                          false,
                          CreateCancellationCommand(CancelBuiltApplicationDebugging(_cancellationTokenSource)));
        }

        /// <summary>
        /// Static because removal needs only the shared alert ID, which also lets
        /// HideLaunchingInProgressAlert be static.
        /// </summary>
        static void RemoveAlert(Document document)
        {
            document.RemoveAlert(LaunchingInProgressAlertId);
        }

        static RelayCommandEx CreateCancellationCommand(RelayCommandEx.ExecuteHandler cancellationCommandHandler)
        {
            return new RelayCommandEx(cancellationCommandHandler)
            {
                LabelTitle = MocCommon.Components.Resources.LocalizedStrings.BuiltAppLaunchingDebugging_Cancellation,
                UniqueId = "NI.BuiltAppDebuggingCommands:CancelDebugging"
            };
        }

        /// <summary>
        /// The returned handler ignores its command parameter; each execution calls Cancel on the
        /// captured source.
        /// </summary>
        static RelayCommandEx.ExecuteHandler CancelBuiltApplicationDebugging(CancellationTokenSource<CompileCancellationToken> cancellationTokenSource)
        {
            return
                (parameter) => { cancellationTokenSource.Cancel(); };
        }

        /// <summary>
        /// Unique Id for Launching In Progress Alert
        /// </summary>
        public static readonly Guid LaunchingInProgressAlertId = new Guid("{23CF685F-3E23-4C2B-BED4-AE3044B1B18A}");
    }
}

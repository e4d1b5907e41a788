using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Shell;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Controls;
using Action = System.Action;
using Task = System.Threading.Tasks.Task;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
    /// <summary>
    /// <![CDATA[ServiceFactory for TedsScanStateObserverService]]>
    /// </summary>
    [BindsToKeyword("NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition")]
    [BindOnLoaded]
    [ExportEnvoyServiceFactory(typeof(TedsScanStateObserverService))]
    public sealed class TedsScanStateObserverServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Exposes the created service to other service factories
        /// </summary>
        public TedsScanStateObserverService TedsScanStateObserverService { get; private set; }

        /// <summary>
        /// Creates TedsScanStateObserverService
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Keeping the instance on the factory lets other service factories reach the same
            // service that the factory handed out.
            TedsScanStateObserverService = new TedsScanStateObserverService();
            return TedsScanStateObserverService;
        }
    }

    /// <summary>
    /// <![CDATA[Controls prompting the user when teds scan is in progress for any channel on the device.]]>
    /// </summary>
    /// <remarks>
    /// <![CDATA[This service shows a busy dialog while a teds scan is performed on a channel until the scan has completed.]]>
    /// </remarks>
    public class TedsScanStateObserverService : ProcessingElementModelObserverService
    {
        /// <summary>
        /// Represents if there is a teds scan in progress.
        /// </summary>
        private bool TedsScanInProgressCached
        {
            get
            {
                using (_tedsScanObserverServiceMemberLock.Acquire())
                {
                    return _tedsScanInProgressCached;
                }
            }
            set
            {
                using (_tedsScanObserverServiceMemberLock.Acquire())
                {
                    _tedsScanInProgressCached = value;
                }
            }
        }
        /// <summary>
        /// This flag records that a busy dialog has been raised for the current scan, so several
        /// channels starting scans together still open only one dialog.
        /// </summary>
        private bool _tedsScanInProgressCached;
        private TaskCompletionSource<bool> _tedsScanCompletedTaskCompletionSource;

        /// <summary>
        /// Represents if any Teds Scan channels are in progress in the ProcessingElementModel.
        /// </summary>
        public bool AnyTedsScanInProgress
        {
            get
            {
                if (ProcessingElementModel == null)
                {
                    return false;
                }

                // The requester list is built and scanned under the model read lock, so module and
                // channel-adapter collections are not walked while they change.
                using (ProcessingElementModel.AcquireModelReadLock())
                {
                    return AllTedsScanRequesters.Any(a => a.TedsScanRequested);
                }
            }
        }

        /// <summary>
        /// Gets all <see cref="ITedsScanRequester"/>s for the <see cref="DAQmxProcessingElementModel"/> the service is attached to
        /// </summary>
        /// <returns>Returns a list of all the channels that have their <see cref="ITedsScanRequester"/> service.</returns>
        public IReadOnlyList<ITedsScanRequester> AllTedsScanRequesters
        {
            get
            {
                if (ProcessingElementModel == null)
                {
                    return Array.Empty<ITedsScanRequester>();
                }

                // Only analog input channels that expose a scan requester are counted;
                // SingleOrDefault throws if a channel exposes more than one, and channels without
                // one are dropped.
                return ProcessingElementModel.
                                    Modules.
                                    SelectMany(m => m.ChannelAdapters).
                                    OfType<InputChannelAdapter>().
                                    Select(c => c.InputChannelModel).
                                    OfType<AnalogInputChannelModel>().
                                    Select(c => c.QueryService<ITedsScanRequester>().
                                    SingleOrDefault()).
                                    OfType<ITedsScanRequester>().
                                    ToList();
            }
        }

        private readonly PrivateMemberLock _tedsScanObserverServiceMemberLock = new PrivateMemberLock("TedsScanStateObserverServiceLock");

        /// <summary>
        /// Internal constructor to enforce the service is created by the service factory.
        /// </summary>
        internal TedsScanStateObserverService()
        {
            using (_tedsScanObserverServiceMemberLock.Acquire())
            {
                // The source starts already completed, so a completion signal that arrives before
                // any scan has begun has no dialog to release.
                _tedsScanCompletedTaskCompletionSource = new TaskCompletionSource<bool>();
                _tedsScanCompletedTaskCompletionSource.TrySetResult(true);
            }
        }

        /// <summary>
        /// Called when the service is attached to the model.
        /// </summary>
        protected override void Initialize()
        {
            ProcessingElementModel.GetModelNotificationManager().AddObserver(this);
        }

        /// <summary>
        /// Called when the service is detached from the model.
        /// </summary>
        protected override void CleanUp()
        {
            ProcessingElementModel.GetModelNotificationManager().RemoveObserver(this);
        }

        /// <summary>
        /// Called when a property value for the model has changed.
        /// </summary>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName != nameof(AnalogInputChannelModel.TedsScanRequested))
            {
                return;
            }

            // The cast assumes only AnalogInputChannelModel raises a TedsScanRequested change; any
            // other element with a property of that name throws here.
            var analogInputChannelModel = (AnalogInputChannelModel)modelElement;
            SetTedsScanInProgressStateIfNecessary(analogInputChannelModel);
        }

        private void SetTedsScanInProgressStateIfNecessary(AnalogInputChannelModel analogInputChannelModel)
        {
            // If this is a TEDS scan starting, pop the busy dialog.
            if (analogInputChannelModel.TedsScanRequested && !TedsScanInProgressCached)
            {
                TedsScanInProgressCached = true;
                OnTedsScanStarted();
            }
            // If this is a TEDS scan finishing we need to confirm that there are no TEDS scans in progress at all across the channels.
            else if (!analogInputChannelModel.TedsScanRequested && TedsScanInProgressCached && !AnyTedsScanInProgress)
            {
                TedsScanInProgressCached = false;
            }
        }


        protected override void TransactionStateChanged(object sender, TransactionEventArgs e)
        {
            // The dialog is released only after a committed transaction tagged
            // CompleteScanForTeds, and only once no channel still requests a scan, so commits that
            // occur while a scan is running leave the dialog open.
            if (AnyTedsScanInProgress || e.Reason != TransactionChangeReason.Committed || !e.Transactions.Any(t => t.ParentTransaction.HasTag("CompleteScanForTeds")))
            {
                return;
            }

            OnTedsScanCompleted();
        }

        /// <summary>
        /// Called when teds scans are started.
        /// </summary>
        private void OnTedsScanStarted()
        {
            using (_tedsScanObserverServiceMemberLock.Acquire())
            {
                // A fresh incomplete source is created before the dialog is shown, and the dialog
                // waits on that source, so the dialog stays up until OnTedsScanCompleted completes
                // it.
                _tedsScanCompletedTaskCompletionSource = new TaskCompletionSource<bool>();
            }
            ShowTedsScanInProgressDialog();
        }

        /// <summary>
        /// Called when teds scans are completed.
        /// </summary>
        private void OnTedsScanCompleted()
        {
            using (_tedsScanObserverServiceMemberLock.Acquire())
            {
                // TrySetResult makes a repeated completion on a source that is already finished a
                // no-op instead of an exception.
                _tedsScanCompletedTaskCompletionSource.TrySetResult(true);
            }
        }

        private void ShowTedsScanInProgressDialog()
        {
            var sequentialExecutorAsyncActivity = new BasicAsyncActivity<bool>(ActivityResourceAffinities.None, AsyncTaskPriorityToken.WorkerNormal, "Wait for teds scan to complete", async () =>
            {
                // The busy dialog stays open until this task completes; the source field is read
                // when the activity runs, which is after OnTedsScanStarted has replaced it.
                await _tedsScanCompletedTaskCompletionSource.Task;
                return true;
            });

            // The cast assumes the bound envoy's document is a ChannelSpecificationDocument and
            // throws otherwise.
            var documentEditSite = ((ChannelSpecificationDocument)AssociatedEnvoy.GetDocument()).EditSite;
            TedsScanBusyDialog = BusyDialog.ShowIndeterminateBusyDialog(documentEditSite,
                sequentialExecutorAsyncActivity,Resources.LocalizedStrings.TedsScanInProgressPopup_Message,Resources.LocalizedStrings.TedsScanInProgressPopup_Title);
        }

        internal NIMessageBoxWindow TedsScanBusyDialog { get; private set; }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }
    }
}

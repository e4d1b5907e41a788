/*
 * Supplies the table cell adorner that lets a user request a TEDS scan on the selected IO
 * configuration rows. The exported provider yields one ScanForTedsButtonAdorner per call, and that
 * adorner does the rest. It finds the selected or hovered DAQmx channel view models and asks each
 * one's model for an ITedsScanRequester service. It then uses those requesters to build the
 * tooltip, decide whether the button is drawn and clickable, and issue the scan requests inside
 * one top-level transaction.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Design;
using NationalInstruments.Lumberjack.Core.Logging;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.TableAdorners
{
    /// <summary>
    /// Provides a <see cref="CellAdorner"/> for scanning TEDS
    /// </summary>
    [Export(typeof(IIOTableCellAdornerProvider))]
    public class CellAdornerProvider : IIOTableCellAdornerProvider
    {
        /// <inheritdoc />
        public IEnumerable<CellAdorner> CreateCellAdorners(IScalableConfigurationTable table, UIElement adornedElement, string lastColumnName)
        {
            // Exactly one adorner is produced, and the caller's last column name becomes the
            // column the button is attached to.
            yield return new ScanForTedsButtonAdorner(table, adornedElement, lastColumnName);
        } 
    }

    /// <summary>
    /// Provides an adorner to show the TEDS properties of an individual IO configuration row
    /// </summary>
    public class ScanForTedsButtonAdorner : DetailsColumnButtonBaseAdorner
    {
        /// <inheritdoc />
        public ScanForTedsButtonAdorner(IScalableConfigurationTable table, UIElement adornedElement, string columnName = "Details") : base(table, adornedElement, columnName)
        {
            ButtonLocation = 2;
            PixelAdjustment = 8;
            ImageSource = new AdornerImageSource(this, "Resources/ScanForTeds_16x16.png");
        }

        /// <inheritdoc />
        protected override AdornerImageSource ImageSource { get; }

        /// <inheritdoc />
        public override string Tooltip => GetTooltip();

        /// <summary>
        /// Only a single selection with a valid last-scan timestamp gets the timestamp appended on
        /// a new line; for example, with two rows selected, or one row never scanned, only the
        /// plain localized text is returned.
        /// </summary>
        private string GetTooltip()
        {
            var tedsScanRequesters = GetSelectedTedsScanRequesters();
            if (tedsScanRequesters.Count() != 1)
            {
                return DAQmx.Resources.LocalizedStrings.ScanForTeds;
            }

            var selectedTedsScanRequester = tedsScanRequesters.Single();
            if (!selectedTedsScanRequester.LastTedsScanTimestamp.IsValid())
            {
                return DAQmx.Resources.LocalizedStrings.ScanForTeds;
            }

            var timestamp = selectedTedsScanRequester.GetFormattedLastScanTimestamp();
            return DAQmx.Resources.LocalizedStrings.ScanForTeds + "\r\n" + timestamp;
        }

        /// <inheritdoc />
        protected override bool CanClickAdorner()
        {
            // A missing host yields a null mediator through the null-conditional call, so the
            // click is refused, just as it is while the session configuration is locked.
            var host = this.GetHost();
            var testSessionConfigurationMediator = host?.GetTestSessionConfigurationMediator();
            if (testSessionConfigurationMediator == null || testSessionConfigurationMediator.IsLocked)
            {
                return false;
            }

            var selectedTedsScanRequesters = GetSelectedTedsScanRequesters();
            return CanClickAdornerCore(host, selectedTedsScanRequesters);
        }

        /// <summary>
        /// Split out from CanClickAdorner so the host and requesters can be passed in directly; a
        /// scan already in progress blocks every click, and otherwise one selected requester able
        /// to scan is enough.
        /// </summary>
        internal bool CanClickAdornerCore(Composition.ICompositionHost host, IEnumerable<ITedsScanRequester> selectedTedsScanRequesters)
        {
            if (host.IsTedsScanInProgress())
            {
                return false;
            }

            return selectedTedsScanRequesters.Any(a => a.CanRequestTedsScan);
        }

        /// <inheritdoc />
        protected override void HandleClick()
        {
            // The clicked row is selected first so that it is included in the selection gathered
            // on the next line.
            SelectClickedRow();
            var tedsScanRequesters = GetSelectedTedsScanRequesters();
            var transactionManager = ((IOTableViewModel)Cell.SctGroupViewModel.SctViewModel).TableDataSource.TransactionManager;
            HandleRequestForTedsScan(tedsScanRequesters, transactionManager);
        }

        internal void HandleRequestForTedsScan(IEnumerable<ITedsScanRequester> tedsScanRequesters, SourceModel.ITransactionManager transactionManager)
        {
            // The filter is deferred, so CanRequestTedsScan is evaluated inside the transaction,
            // and requesters that cannot scan are skipped rather than failing the whole request.
            var availableTedsScanRequesters = tedsScanRequesters.Where(t => t.CanRequestTedsScan);
            transactionManager.TransactTopLevelAndDiscard("Request TEDS scan", () => availableTedsScanRequesters.ForEach(r => r.RequestTedsScan()));
        }

        /// <inheritdoc />
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext)
        {
            // Nothing is drawn unless the hovered row is a DAQmx channel whose requester can scan;
            // the early return skips base.OnRender, so the button stays hidden on other rows.
            if (GetHoveredChannel() is ViewModel.Channel.Internal.DAQmxChannelViewModel daqmxChannelViewModel)
            {
                var tedsScanRequester = GetTedsScanRequester(daqmxChannelViewModel);
                if (tedsScanRequester == null || !tedsScanRequester.CanRequestTedsScan)
                {
                    return;
                }

                // The toggled look mirrors whether a scan is already pending for this channel.
                Toggled = tedsScanRequester.TedsScanRequested;
                base.OnRender(drawingContext);
            }
        }

        private IEnumerable<ITedsScanRequester> GetSelectedTedsScanRequesters()
        {
            // Channels that are not DAQmx channel view models, or that expose no requester, are
            // dropped, so the result may be empty.
            return GetSelectedChannels()
                .OfType<DAQmxChannelViewModel>()
                .Select(c => GetTedsScanRequester(c))
                .Where(r => r != null);
        }

        private ITedsScanRequester GetTedsScanRequester(DAQmxChannelViewModel daqmxChannelViewModel)
        {
            // Returns null when the model offers no ITedsScanRequester; SingleOrDefault throws if
            // the model exposes more than one.
            return daqmxChannelViewModel.Model.QueryService<ITedsScanRequester>().SingleOrDefault();
        }
    }
}

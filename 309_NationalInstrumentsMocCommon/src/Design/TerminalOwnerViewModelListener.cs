/*
 * Watches the first selected diagram item, when it is a TerminalOwnerViewModel, and refreshes the
 * editor's command content after its terminals or its TerminalDirection change. The
 * TerminalOwnerViewModel setter moves the weak collection and property listeners from the old view
 * model to the new one and replaces a 100 ms timer. ReceiveWeakEvent restarts that timer on each
 * event, and its tick calls RefreshSelection, so a burst of changes yields one refresh.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Listener for collection change and watch for the TerminalDirection being changed.
    /// </summary>
    [Export(typeof(ISelectionChangedObserver))]
    [AppliesTo(ApplicationCategories.VIDesigner)]
    [ExportMetadata(ExportMetadataKeys.AttachToDocumentEditor, LabViewDocumentEditorExportInfo.Diagram)]
    public class TerminalOwnerViewModelListener : IWeakEventListener, ISelectionChangedObserver
    {
        private TerminalOwnerViewModel _terminalOwnerViewModel;
        private TerminalOwnerViewModel TerminalOwnerViewModel
        {
            set
            {
                // Setting the same view model again keeps the existing listeners and timer.
                if(object.Equals(_terminalOwnerViewModel, value))
                {
                    return;
                }
                // The old listeners and timer exist only when the old view model had a Terminals
                // collection, the same condition used when they were added below.
                if(_terminalOwnerViewModel != null && _terminalOwnerViewModel.Terminals != null)
                {
                    CollectionChangedEventManager.RemoveListener(_terminalOwnerViewModel.Terminals, this);
                    PropertyChangedEventManager.RemoveListener(_terminalOwnerViewModel, this, "TerminalDirection");
                    // Assigning null disposes the old timer through the Timer setter.
                    Timer = null;
                }
                _terminalOwnerViewModel = value;
                if (_terminalOwnerViewModel != null && _terminalOwnerViewModel.Terminals != null)
                {
                    CollectionChangedEventManager.AddListener(_terminalOwnerViewModel.Terminals, this);
                    PropertyChangedEventManager.AddListener(_terminalOwnerViewModel, this, "TerminalDirection");
                    // The tick reads the _terminalOwnerViewModel field when it fires, not when the
                    // timer is created.
                    Timer = new PlatformDispatcherTimer(new TimeSpan(0, 0, 0, 0, 100), delegate (object source, EventArgs args)
                    {
                        RefreshSelection(_terminalOwnerViewModel.EditSite);
                    });
                }
            }
        }

        private PlatformDispatcherTimer _timer;
        private PlatformDispatcherTimer Timer
        {
            get
            {
                return _timer;
            }
            set
            {
                if (_timer != null)
                {
                    // Replacing the timer always disposes the previous one, so at most one timer
                    // belongs to this listener.
                    _timer.Dispose();
                    _timer = null;
                }
                _timer = value;
            }
        }

        private void RefreshSelection(DocumentEditSite documentEditSite)
        {
            // Stopping first makes each debounced burst trigger a single refresh.
            Timer.Stop();
            if (documentEditSite != null)
            {
                // The refresh rebuilds the command content, so terminal-dependent commands pick
                // up the new terminals.
                documentEditSite.RefreshCommandContent(RefreshCommandOption.Default);
            }
        }

        #region IWeakEventListener Members
        /// <summary>
        /// Restarts the refresh timer when the terminals or the terminal direction change.
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) || managerType == typeof(CollectionChangedEventManager))
            {
                // Stop then Start resets the 100 ms interval, e.g. events at 0, 40 and 80 ms lead
                // to one refresh at about 180 ms.
                Timer.Stop();
                Timer.Start();
            }
            return true;
        }
        #endregion

        #region ISelectionChangedObserver Members
        /// <summary>
        /// Starts listening to the first selected item.
        /// </summary>
        public void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // A selection whose first item is not a TerminalOwnerViewModel sets null, which
            // removes any current listeners.
            TerminalOwnerViewModel = selectedItems.First() as TerminalOwnerViewModel;
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Detach()
        {
            TerminalOwnerViewModel = null;
        }
        #endregion
    }
}

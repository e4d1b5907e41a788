using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Internal.MAX.Interop;
using NationalInstruments.Internal.MAX.Hosting;
using System.ComponentModel;
using System.Windows.Threading;

namespace NationalInstruments.Config.cDAQSync
{
    /// <summary>
    /// This is the user control for the right (work) panel of the discovery pane.
    /// </summary>
    public partial class MainPage : UserControl
    {
        #region ------------------------------------------------------------------Constants

        //This number is used exclusively for registration of view site message handlers.
        const Int32 viewHostMessageHandlerNumber = 200;
        #endregion ---------------------------------------------------------------------------------------------------


        #region ------------------------------------------------------------------Instance Data

        /// <summary>
        /// Created in the constructor and never replaced, so every handler below can use it without
        /// a null check.
        /// </summary>
        ViewModel _viewModel;
        /// <summary>
        /// Set only by RegisterViewSite; UnregisterViewSite dereferences it, so it must run after
        /// registration.
        /// </summary>
        IViewSite _host;
        /// <summary>
        /// True when no draw is queued. StartDrawingConnections clears it while a draw waits on the
        /// dispatcher, so bursts of layout or activation events collapse into one draw.
        /// </summary>
        bool _drawConnectionsFlag = true;
        #endregion ---------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------MainPage Factory
        /// <summary>
        /// Constructs the panel.
        /// </summary>
        public MainPage(object itemUI) //"Item User Interface" object
        {
            // Must run before the view model is bound, because the named controls used by the
            // handlers come from the markup.
            InitializeComponent();
            this._viewModel = new ViewModel(itemUI);
            this.DataContext = this._viewModel;
        }
        #endregion ---------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------Registration



        /// <summary>
        /// This is the factory object for creating new main page instances.
        /// </summary>
        [ExportViewFactory("{AA24ABB4-949F-4F57-8189-2817565FE873}")]
        public class Factory : IViewFactory
        {
            /// <summary>
            /// Creates a view.
            /// </summary>
            /// <param name="itemUI">The item user interface object.</param> 
            /// <param name="site">The view site.</param>
            /// <returns>
            /// Returns the view.
            /// </returns>
            public UIElement CreateView(Object itemUI, NationalInstruments.Internal.MAX.Interop.IViewSite site)
            {
                MainPage newPage = new MainPage(itemUI);
                // Initialization precedes host registration, so a refresh or job-complete message
                // arriving from the host finds an initialized model.
                newPage.MaxInitialize();
                newPage.RegisterViewSite(site);
                return newPage;
            }
        }


        /// <summary>
        /// Registers for INotification events from the environment host and registers for for the async job complete message from the MIG.
        /// </summary>
        /// <param name="host">The host window.
        /// To catch events from the host such as RefreshRequested, Activated, Deactivated, etc.</param>
        private void RegisterViewSite(IViewSite host)
        {
            _host = host;

            // Each handler is registered here and removed in UnregisterViewSite; the two lists
            // must stay in step or the host keeps a reference to a destroyed page.
            _host.RefreshRequested +=
                new EventHandler(this.ViewHost_RefreshRequested);
            _host.Activated +=
                new EventHandler(this.ViewHost_Activated);
            _host.Deactivating +=
                new ViewCancelEventHandler(this.ViewHost_Deactivating);
            _host.ViewDocked +=
                new EventHandler(this.ViewHost_ViewDocked);
            _host.ViewUndocked +=
                new EventHandler(this.ViewHost_ViewUndocked);
            _host.FloatingViewClosing +=
                new ViewCancelEventHandler(this.ViewHost_FloatingViewClosing);
            _host.Destroyed +=
                new EventHandler(this.ViewHost_Destroyed);

            // The message number is WmUser plus 200; the same sum is used to unregister, so both
            // places must change together.
            _host.RegisterMessageHandler(
                ViewHost.WmUser + viewHostMessageHandlerNumber,
                new ViewMessageHandler(this.ViewHost_CDAQSyncAsyncJobComplete));
        }


        /// <summary>
        /// Unregisters notification event handlers.
        /// </summary>
        private void UnregisterViewSite()
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // not instance identity.
            _host.RefreshRequested -=
                new EventHandler(this.ViewHost_RefreshRequested);
            _host.Activated -=
                new EventHandler(this.ViewHost_Activated);
            _host.Deactivating -=
                new ViewCancelEventHandler(this.ViewHost_Deactivating);
            _host.ViewDocked -=
                new EventHandler(this.ViewHost_ViewDocked);
            _host.ViewUndocked -=
                new EventHandler(this.ViewHost_ViewUndocked);
            _host.FloatingViewClosing -=
                new ViewCancelEventHandler(this.ViewHost_FloatingViewClosing);
            _host.Destroyed -=
                new EventHandler(this.ViewHost_Destroyed);

            _host.UnregisterMessageHandler(
                ViewHost.WmUser + viewHostMessageHandlerNumber);
        }
        #endregion -------------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------Notification Event Handlers
        /// <summary>
        /// The refresh event handler.  Redraws the connections and refreshes the view model.
        /// </summary>

        private void ViewHost_RefreshRequested(object sender, EventArgs e)
        {
            // Drawing is only queued here, so it runs after the refresh below has updated the
            // connections.
            StartDrawingConnections();
            _viewModel.MaxRefresh();
        }

        /// <summary>
        /// This method is called when the MainPage pane receives focus in MAX.
        /// </summary>
        private void ViewHost_Activated(object sender, EventArgs e)
        {
            StartDrawingConnections();
        }

        /// <summary>
        /// This method is called when the MainPage pane loses focus in MAX to allow canceling the deactivation event.
        /// </summary>
        private void ViewHost_Deactivating(object sender, ViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// This method is called when the MainPage pane loses focus in MAX to allow deactivation.
        /// </summary>
        private void ViewHost_Deactivated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This method is called when the pane is undocked.
        /// </summary>
        private void ViewHost_ViewUndocked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This method is called when the pane is docked.
        /// </summary>
        private void ViewHost_ViewDocked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// This method is called when the floating pane is closing.
        /// </summary>
        private void ViewHost_FloatingViewClosing(object sender, ViewCancelEventArgs e)
        {
        }
        /// <summary>
        /// Called by the view host when an arbitrary Windows message received - particularly what's being used to notify the client of 
        /// the async job being complete.  Converts job info from unmanaged memory in lParam into a typed managed datastructure 
        /// called AsyncJobData and calls CDAQAsyncJobComplete to inform other
        /// classes of the completion of an async job so the model and viewmodels and displays can be updated.
        /// </summary>
        private IntPtr ViewHost_CDAQSyncAsyncJobComplete(IntPtr wParam, IntPtr lParam)
        {
            // lParam must point to memory laid out as MIG.AsyncJobData for the duration of this
            // call; the struct is copied out before the view model sees it.
            MIG.AsyncJobData asyncJobData = (MIG.AsyncJobData)System.Runtime.InteropServices.Marshal.PtrToStructure(lParam, typeof(MIG.AsyncJobData));
            this._viewModel.CDAQAsyncJobComplete(asyncJobData);
            // Zero is returned for every message; the result carries no status.
            return IntPtr.Zero;
        }

        /// <summary>
        /// The view host passes a destroyed event when MAX closes
        /// </summary>
        private void ViewHost_Destroyed(object sender, EventArgs e)
        {
            // The view model is told first, while the host registrations are still in place.
            _viewModel.ViewDestroyed();
            // The host raises Destroyed on close; after this no further host events reach this
            // page.
            UnregisterViewSite();
        }

        #endregion ---------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------Refresh/Discover
        /// <summary>
        /// A wrapper around the view model's MaxInitialize - a public method we can 
        /// use to initialize the model from outside the class.
        /// </summary>
        public void MaxInitialize()
        {
            _viewModel.MaxInitialize();
        }

        public void MaxRefresh()
        {
            _viewModel.MaxRefresh();
        }
        #endregion ---------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------Draw Timing Methods
        /// <summary>
        /// Returns at once when a draw is already queued. Layout changes raised by the drawing
        /// itself can requeue one draw, but never more than one at a time.
        /// </summary>
        public void StartDrawingConnections()
        {
            if (_drawConnectionsFlag)
            {
                _drawConnectionsFlag = false;
                // ContextIdle priority puts the draw after pending layout and render work, so
                // lines are placed against final element positions.
                this.Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
                {
                    // Lines are drawn only when the Diagram tab is selected; this comparison
                    // relies on DiagramTab matching the tab order in the markup.
                    if (diagramTabControl.SelectedIndex == (int)DiagramTab.Diagram)
                    {
                        networkStackPanel.DrawConnections(_viewModel.SharedData.Connections);
                    }
                    // Cleared inside the callback, not before it, so no second draw is queued
                    // while this one waits.
                    _drawConnectionsFlag = true;
                }
                ));
            }
        }
        #endregion---------------------------------------------------------------------------------------------------

        #region ------------------------------------------------------------------Event Handlers Added From Designer - formerly cdaq
        /// <summary>
        /// Hides the notification banner.
        /// </summary>
        private void CloseAlertBanner()
        {
            // Actions that change connections or the view hide the banner first, so a stale
            // message never stays next to new results.
            _viewModel.SharedData.NotificationState = cDAQSyncNotificationState.Hidden;
        }

        /// <summary>
        /// Click handler for Discover Connections.
        /// </summary>
        private void DiscoverConnectionsButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.DiscoverConnections();
        }

        /// <summary>
        /// Click handler for Verify Connections.
        /// </summary>
        private void VerifyConnectionsButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.VerifyConnections();
        }

        /// <summary>
        /// The event handler for the cancel button, which cancels the running discover or verify job.
        /// </summary>
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.CancelJob();
        }

        /// <summary>
        /// Adds the port combo selection to the diagram.
        /// </summary>
        private void AddConnectionButton_Click(object sender, RoutedEventArgs e)
        {
            CloseAlertBanner();
            // SelectedValue is null when a combo box has no selection; the button enables only
            // with both selected, but a direct call would dereference null.
            ComboBoxPort inputPort =
                 manualInputConnectionComboBox.SelectedValue as ComboBoxPort;
            ComboBoxPort outputPort =
                manualOutputConnectionComboBox.SelectedValue as ComboBoxPort;

            _viewModel.AddManualConnection(inputPort.Name, outputPort.Name);
        }

        /// <summary>
        /// The X button next to the wires list to delete selected connections.
        /// </summary>
        private void DeleteXButton_Click(object sender, RoutedEventArgs e)
        {
            CloseAlertBanner();
            // The selected rows are copied into a new list, so later changes to the grid selection
            // do not alter what is deleted.
            _viewModel.DeleteManualConnections(
                new ConnectionList(connectionsDataGrid.SelectedItems.Cast<Connection>().ToList()));
        }

        /// <summary>
        /// You can click the link in the notification banner to act on the notification or see
        /// more information.
        /// </summary>
        private void NotificationLink_Click(object sender, RoutedEventArgs e)
        {
            // The link's action depends on the current banner state; states not named here fall
            // through to the error dialog branch.
            if (_viewModel.SharedData.NotificationState ==
                cDAQSyncNotificationState.YellowCDAQSyncUnconfigured)
            {
                //The yellow 'hey you might want to discover' is really just a 
                //reminder that you can do the discover, so the link also starts that.
                _viewModel.DiscoverConnections();
            }
            else if (_viewModel.SharedData.NotificationState ==
                cDAQSyncNotificationState.GreenDiscoverySuccessful ||
                _viewModel.SharedData.NotificationState ==
                cDAQSyncNotificationState.RedErrorCancelingDiscover)
            {
                //After a discovery the link undoes it.
                _viewModel.UndoDiscover();
            }
            else if (_viewModel.SharedData.NotificationState ==
                cDAQSyncNotificationState.YellowDiscoverySuccessfullButNoConnectionsDiscovered)
            {
                // A discovery that found nothing leads to the troubleshooting topic rather than an
                // undo.
                _viewModel.LaunchHelpFile("DiscoveryTroubleshooting.html");
            }
            else //Otherwise any DAQmx error is shown
            {
                //in a new window so the operator can copy paste it.
            if (_viewModel.SharedData.DAQmxError.ErrorCode != 0)
            {
                // An ErrorCode of zero means there is no error to show, so a banner with no error
                // does nothing on click.
                DAQmxErrorDialog newError =
                    new DAQmxErrorDialog(
                    _viewModel.SharedData.DAQmxError);
                // Show is modeless, so the pane stays usable while the error text is copied.
                newError.Show();
            }
            }
        }
        /// <summary>
        /// Simple handler for the X on the right hand side of the banner.  
        /// It hides the banner.
        /// </summary>
        private void BannerClose_Click(object sender, RoutedEventArgs e)
        {
            CloseAlertBanner();
        }



        /// <summary>
        /// Enables the Add Connection button only if selections have been made in both drop-downs.
        /// </summary>
        public void ManualConnectionComboBoxes_SelectionChanged(
            object sender, RoutedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; both combo boxes share this handler,
            // so either change rechecks both.
            addConnectionButton.IsEnabled =
                !(
                    manualInputConnectionComboBox.SelectedIndex == -1
                    ||
                    manualOutputConnectionComboBox.SelectedIndex == -1
                //The dropdowns must not be -1 for the add connection button to activate.
                );
        }

        /// <summary>
        /// This is the event handler for clicking on cDAQ Sync in the first
        /// blue hyperlinked phrase.  It opens the topic cDAQSync.html in the help file.
        /// </summary>
        private void WhatIscDAQSync_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.LaunchHelpFile("cDAQSync.html");
        }

        /// <summary>
        /// This is the event handler for clicking on cDAQ Sync Diagram in the top panel
        /// that hides that top pane as appropriate.
        /// </summary>
        private void HideDiagramButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.SharedData.DisplayState =
                cDAQSyncDisplayState.Main;
        }
        /// <summary>
        /// This is the event handler for clicking on cDAQ Sync in the hyperlinked 
        /// phrase on the main panel.  It opens the diagram panel.
        /// </summary>
        private void ShowDiagram_Click(object sender, RoutedEventArgs e)
        {
            // Hidden before the view switches, so a banner tied to the previous panel is not shown
            // over the diagram.
            CloseAlertBanner();
            _viewModel.SharedData.DisplayState =
                cDAQSyncDisplayState.Diagram;
        }
        #endregion ---------------------------------------------------------------------------------------------------


        #region ------------------------------------------------------------------Event Handlers Related to Layout

        /// <summary>
        /// Handles resize.  The main thing that
        /// needs to be controlled for this is drawing the connection lines.  It cycles up 
        /// a lot while resizing, so there's a design to limit how often the code that draws 
        /// the connection lines runs based on the boolean. 
        /// </summary>
        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            // LayoutUpdated fires many times during a resize; the flag in StartDrawingConnections
            // limits this to one queued draw.
            StartDrawingConnections();
        }
        #endregion


        /// <summary>
        /// Values must match the TabItem order in the markup: Details is 0, Diagram is 1.
        /// </summary>
        private enum DiagramTab
        {
            Main,
            Diagram
        }
    }

}

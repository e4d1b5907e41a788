/*
 * Routes drag, drop-down and text-edit events from the panel's XAML controls to an on/off
 * controller view model and its preview provider. The constructor creates the view model and sets
 * it as DataContext, and every handler reads it back from there. Each start event calls
 * BeginTrackingTerminalModification and the matching end event calls
 * EndTrackingTerminalModification with the same label string, bracketing a single edit of one
 * parameter. Cursor and hysteresis drags also report start, move and completion to the view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Interaction logic for OnOffControllerTestPanel.xaml
    /// </summary>
    public partial class OnOffControllerTestPanel : Border
    {
        /// <summary>
        /// The host is passed to the view model together with the separate preview host; the panel
        /// itself is passed as well.
        /// </summary>
        public OnOffControllerTestPanel(ICompositionHost host, ICompositionHost testPanelPreviewHost)
        {
            InitializeComponent();
            // InitializeComponent runs first so the XAML elements exist before the view model
            // receives this panel; every handler below depends on DataContext holding this view
            // model.
            DataContext = new OnOffControllerTestPanelViewModel(host, this, testPanelPreviewHost);
        }

        /// <summary>
        /// Uses an as cast, so this yields null rather than throwing if DataContext does not
        /// implement ITestPanelProvider.
        /// </summary>
        public ITestPanelProvider PanelProvider => DataContext as ITestPanelProvider;

        /// <summary>
        /// Direct cast: if DataContext is replaced with another type, every handler throws
        /// InvalidCastException.
        /// </summary>
        private OnOffControllerTestPanelViewModel ViewModel => (OnOffControllerTestPanelViewModel)DataContext;
       
        private void MinimumOnTimeCursorOnDragStarted(object sender, DragStartedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            // Without a preview provider the view model is not told the drag started either, so
            // start and completion notifications are skipped together.
            if (previewProvider != null)
            {
                previewProvider.BeginTrackingTerminalModification("minimum ON time");
                // The label must match the one passed on completion so both tracking calls refer
                // to the same parameter.
                ViewModel.MouseInteractionOnDragStarted("minimum ON time"); 
            }
        }

        private void MinimumOnTimeCursorOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                previewProvider.EndTrackingTerminalModification("minimum ON time");
                ViewModel.MouseInteractionOnDragCompleted("minimum ON time"); 
            }
        }

        /// <summary>
        /// Unlike start and completion, move is forwarded without checking for a preview provider,
        /// so the view model can receive moves with no surrounding start.
        /// </summary>
        private void MinimumOnTimeCursorOnDragMove(object sender, EventArgs e)
        {
            ViewModel.MouseInteractionOnDragMove("minimum ON time"); 
        }

        /// <summary>
        /// Same pattern as the minimum ON time cursor, using the label "minimum OFF time".
        /// </summary>
        private void MinimumOffTimeOnDragStarted(object sender, DragStartedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                previewProvider.BeginTrackingTerminalModification("minimum OFF time");
                 ViewModel.MouseInteractionOnDragStarted("minimum OFF time"); 
            }
        }

        private void MinimumOffTimeOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            var previewProvider = ViewModel.PreviewProvider;
            if (previewProvider != null)
            {
                previewProvider.EndTrackingTerminalModification("minimum OFF time");
                ViewModel.MouseInteractionOnDragCompleted("minimum OFF time"); 
            }
        }

        private void MinimumOffTimeOnDragMove(object sender, EventArgs e)
        {
            ViewModel.MouseInteractionOnDragMove("minimum OFF time"); 
        }

        /// <summary>
        /// Opening and closing the action list only brackets tracking; the view model is not
        /// notified.
        /// </summary>
        private void OnOffActionDropDownOpened(object sender, EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            if (provider != null)
            {
                provider.BeginTrackingTerminalModification("action");
            }
        }

        private void OnOffActionDropDownClosed(object sender, EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            if (provider != null)
            {
                provider.EndTrackingTerminalModification("action");
            }
        }

        /// <summary>
        /// The range drag uses the view model's dedicated hysteresis methods, not the label-based
        /// mouse interaction calls.
        /// </summary>
        private void HysteresisRangeOnDragStarted(object sender, DragStartedEventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            if (provider != null)
            {
                provider.BeginTrackingTerminalModification("controller hysteresis");
                // Called only when a preview provider exists, matching the guard on completion.
                ViewModel.HysteresisRangeOnDragStarted();
            }

        }

        private void HysteresisRangeOnDragCompleted(object sender, DragCompletedEventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            if (provider != null)
            {
                provider.EndTrackingTerminalModification("controller hysteresis");
                ViewModel.HysteresisRangeOnDragCompleted();
            }
        }

        /// <summary>
        /// Text box edits only bracket tracking; the null-conditional call skips tracking when no
        /// preview provider is present.
        /// </summary>
        private void SetpointTextBoxEditStarted(object sender, EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.BeginTrackingTerminalModification("setpoint");
        }

        private void SetpointTextBoxEditCompleted(object sender, EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.EndTrackingTerminalModification("setpoint");
        }

        /// <summary>
        /// Shares the label "controller hysteresis" with the range drag, so typing and dragging are
        /// tracked as the same parameter.
        /// </summary>
        private void HysteresisTextBoxEditStarted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.BeginTrackingTerminalModification("controller hysteresis");
        }

        private void HysteresisTextBoxEditCompleted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.EndTrackingTerminalModification("controller hysteresis");
        }

        /// <summary>
        /// Uses the same "minimum ON time" label as the cursor drag.
        /// </summary>
        private void MinimumOnTimeTextBoxEditStarted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.BeginTrackingTerminalModification("minimum ON time");
        }

        private void MinimumOnTimeTextBoxEditCompleted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.EndTrackingTerminalModification("minimum ON time");
        }

        /// <summary>
        /// Uses the same "minimum OFF time" label as the cursor drag.
        /// </summary>
        private void MinimumOffTimeTextBoxEditStarted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.BeginTrackingTerminalModification("minimum OFF time");
        }

        private void MinimumOffTimeTextBoxEditCompleted(object sender, System.EventArgs e)
        {
            var provider = ViewModel.PreviewProvider;
            provider?.EndTrackingTerminalModification("minimum OFF time");
        }
    }
}

/*
 * Diagram control for a docked constant that opens a rollover popup describing the constant once
 * the mouse rests on it. Mouse enter starts a one-shot 500 ms timer whose tick calls ShowTooltip.
 * Mouse leave stops the timer and calls HideTooltip. One Popup is reused, with a new
 * DockedConstantRollover set as its child on each show. A static close time, shared by all
 * instances, lets the popup open at once when the pointer moves quickly between docked constants,
 * and on load the view model's rotation angle is updated.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Node = NationalInstruments.SourceModel.Element;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.MocCommon.Design
{
    [SuppressMessage("Design", "CA1001")]
    [SuppressMessage("Design", "CA1025")]
    [SuppressMessage("Design", "CA1060")]
    [SuppressMessage("Design", "CA1716")]
    public class DockedConstantControl : DiagramControl
    {
        private const int TimeToWaitToShowTooltip = 500;   // in milliseconds
        private readonly PlatformDispatcherTimer _showTooltipTimer;
        /// <summary>
        /// Static, so the quick re-show window checked in OnMouseEnter spans every docked constant
        /// control; HideTooltip sets it when a popup closes.
        /// </summary>
        private static DateTime _lastTimeTooltipWasShown = DateTime.Now;
        /// <summary>
        /// Guards ShowTooltip so no new rollover is built while the popup is open; only a
        /// HideTooltip call that actually closes the popup clears it.
        /// </summary>
        private bool _popupOpen;
        private readonly Popup _popup = new Popup();
        private DockedConstantRollover _dockedConstantAdorner;
        public DockedConstantControl()
        {
            PlatformInitialize();
            _showTooltipTimer = new PlatformDispatcherTimer { Interval = TimeSpan.FromMilliseconds(TimeToWaitToShowTooltip) };
            _showTooltipTimer.Tick += HandleTimerTick;
        }

        private void PlatformInitialize()
        {
            DefaultStyleKey = typeof(DockedConstantControl);
            // A negative z-index draws the control beneath siblings in the same panel that keep
            // the default index of 0.
            Panel.SetZIndex(this, -5);
            Loaded += OnLoaded;
            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
        }

        private void HandleTimerTick(object sender, EventArgs e)
        {
            // Stopping before showing makes each timer start produce a single tick.
            _showTooltipTimer.Stop();
            ShowTooltip();
        }

        internal void HideTooltip()
        {
            //If we have opened the tool tip, close it
            if (_popup.Child != null && _dockedConstantAdorner != null && !IsMouseOver && !_popup.IsMouseDirectlyOver && ViewModel is DockedConstantViewModel)
            {
                // The popup closes only when a rollover was built, the pointer is over neither
                // this control nor the popup, and the view model is a DockedConstantViewModel;
                // otherwise the popup and the flags are left as they are.
                _popup.IsOpen = false;
                _lastTimeTooltipWasShown = DateTime.Now;
                _popupOpen = false;
            }
        }

        internal void ShowTooltip()
        {
            if (!_popupOpen)
            {
                _popupOpen = true;
                if (ViewModel is DockedConstantViewModel node)
                {
                    _dockedConstantAdorner = new DockedConstantRollover(node);

                    WireableTerminal output = node.ConnectedNodeTerminal;

                    PlacementMode targetPlacement = PlacementMode.Left;

                    // Placement follows the connected terminal's side: Left gives Right, Top gives
                    // Top, Bottom gives Bottom, and Right or any other side keeps the initial
                    // Left.
                    switch (output.Side)
                    {
                        case TerminalSide.Left:
                            targetPlacement = PlacementMode.Right;
                            break;
                        case TerminalSide.Top:
                            targetPlacement = PlacementMode.Top;
                            break;
                        case TerminalSide.Bottom:
                            targetPlacement = PlacementMode.Bottom;
                            break;
                        default:
                            break;
                    }

                    // With hit testing off on both the popup and the rollover, they receive no
                    // mouse input.
                    _popup.IsHitTestVisible = false;
                    _dockedConstantAdorner.IsHitTestVisible = false;
                    _popup.Child = _dockedConstantAdorner;
                    _popup.PlacementTarget = this;
                    _popup.Placement = targetPlacement;
                    _popup.IsOpen = true;

                }
            }
        }

        protected override void OnViewModelPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnViewModelPropertyChanged(e);
        }

        #region Events

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs mouseEventArgs)
        {
            _showTooltipTimer.Stop();
            HideTooltip();
        }

        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs mouseEventArgs)
        {
            _showTooltipTimer.Stop();
            // Example: if a popup closed at t = 0 and the pointer enters at 300 ms, 300 < 500
            // shows the popup at once; entering at 700 ms starts the timer, and the popup shows
            // 500 ms later.
            if ((DateTime.Now - _lastTimeTooltipWasShown).TotalMilliseconds < TimeToWaitToShowTooltip)
                ShowTooltip();
            else
                _showTooltipTimer.Start();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ViewModel is DockedConstantViewModel viewModel)
            {
                // The rotation angle is refreshed once the control has loaded.
                viewModel.UpdateRotationAngle();
            }
        }
        #endregion
    }
}

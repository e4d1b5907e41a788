/*
 * Keeps a cell popup's text box holding the mouse while editing, and commits and closes the popup
 * when a click lands outside the box. CaptureMouseForTextBox must run first, since it stores the
 * text box that every handler reads before it captures and subscribes.
 */
using System;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    public class PopupMouseCaptureHandler
    {
        private TextBox _textBox;
        private readonly CellPopup _popup;

        public Action CommitAction { get; set; }

        public PopupMouseCaptureHandler(CellPopup popup)
        {
            _popup = popup;
        }

        public void CaptureMouseForTextBox(TextBox textBox)
        {
            _textBox = textBox;
            PlatformMouse.Capture(_textBox, true);
            MonitorMouseEvents();
            MonitorClosedEvent();
        }

        private void MonitorMouseEvents()
        {
            _textBox.PreviewMouseUp += (sender, args) =>
            {
                // Capture is taken again after each mouse-up, queued at input priority so it runs
                // after the current event is processed.
                _popup.Dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() => PlatformMouse.Capture(_textBox, true))).IgnoreAwait();
            };
            _textBox.PreviewMouseLeftButtonDown += (sender, args) =>
            {
                ReleaseMouseAndClosePopupIfOutsideTextBox(args);
            };
            _textBox.PreviewMouseRightButtonUp += (sender, args) =>
            {
                args.Handled = true;
                ReleaseMouseAndClosePopupIfOutsideTextBox(args);
            };
        }

        private void ReleaseMouseAndClosePopupIfOutsideTextBox(MouseButtonEventArgs args)
        {
            var position = args.GetPosition(_textBox);
            // Positions are relative to the text box, so X = -3 or Y above ActualHeight means
            // outside; the edit is committed before capture is released and the popup shut.
            if (position.X < 0 || position.Y < 0 || position.X > _textBox.ActualWidth || position.Y > _textBox.ActualHeight)
            {
                CommitAction?.Invoke();
                args.Handled = true;
                PlatformMouse.ReleaseMouseCapture(_textBox);
                _popup.IsOpen = false;
            }
        }
        private void MonitorClosedEvent()
        {
            _popup.Closed += (sender, args) =>
            {
                // Null releases capture once the popup closes, whatever element holds it.
                PlatformMouse.Capture(null, true);
            };
        }
    }
}

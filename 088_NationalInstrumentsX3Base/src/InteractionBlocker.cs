using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// This class allows clients to block user interaction by popping up a ChildWindow
    /// </summary>
    public class InteractionBlocker
    {
        private BlockInteractionChildWindow _blockInteractionChildWindow;
        
        /// <summary>
        /// Number of StartBlocking calls not yet matched by StopBlocking. The window is shown when
        /// this goes from 0 to 1 and closed when it goes from 1 to 0. Read and written only under
        /// _lockObject.
        /// </summary>
        private int _blockCount;
        private object _lockObject = new object();

        /// <summary>
        /// Starts blocking; the blocking window is shown on the first call.
        /// </summary>
        public void StartBlocking()
        {
            // The decision is made under the lock, but the show happens outside it, so only the
            // caller that moves the count from 0 to 1 queues a show.
            bool activate = false;
            lock (_lockObject)
            {
                if (_blockCount == 0)
                {
                    activate = true;
                }

                _blockCount++;
            }

            if (activate)
            {
                CreateIfNecessaryThenShow();
            }
        }

        /// <summary>
        /// Ends one block; each call must match a call to StartBlocking.
        /// The blocking window closes when the last block ends.
        /// </summary>
        public void StopBlocking()
        {
            bool deactivate = false;
            lock (_lockObject)
            {
                _blockCount--;
                if (_blockCount == 0)
                {
                    deactivate = true;
                }
                // An unmatched StopBlocking takes the count to -1, which is not 0, so no second
                // close is queued. The count is then reset to 0 so a later StartBlocking still
                // shows the window.
                if (_blockCount < 0)
                {
                    X3Log.DebugLog.Assert(false, "_blockCount < 0");
                    _blockCount = 0;
                }
            }

            if (deactivate)
            {
                Close();
            }
        }
        
        /// <summary>
        /// Gets whether interaction is currently blocked.
        /// </summary>
        public bool CurrentlyBlocking
        {
            get
            {
                bool returnValue;
                lock (_lockObject)
                {
                    returnValue = _blockCount > 0;
                }

                return returnValue;
            }
        }

        /// <summary>
        /// The show is posted to the UI dispatcher, so StartBlocking returns before the window
        /// appears and may be called from any thread.
        /// </summary>
        void CreateIfNecessaryThenShow()
        {
            //  Sadly we cant as yet show a ChildWindow directly on the xaml inline.
            //  Lets push the command into the apps dispatcher allowing the current message to be processed and just leaving a
            //  command to go up and show this ChildWindow.
            Application.Current.Dispatcher.BeginInvoke(
                () =>
                    {
                        // The window is created once and reused for every later blocking period.
                        if (_blockInteractionChildWindow == null)
                        {
                            // Create a new ChildWindow
                            _blockInteractionChildWindow = new BlockInteractionChildWindow();
                        }

                        _blockInteractionChildWindow.Show();
                    });
        }

        /// <summary>
        /// Dispatcher work runs in the order it was posted, so a close queued after its matching
        /// show runs after that show and finds the window created.
        /// </summary>
        void Close()
        {
            // We need to dispatch the work here to sync with CreateIfNecessaryThenShow
            Application.Current.Dispatcher.BeginInvoke(() => { _blockInteractionChildWindow.DoCloseWhenPossible(); });
        }

        #region Nested type: BlockInteractionChildWindow

        /// <summary>
        /// This ChildWindow blocks interaction with the UI until the showing of it ends.
        /// The window is completely invisible.
        /// </summary>
        private sealed class BlockInteractionChildWindow : X3ChildWindow
        {
            /// <summary>
            /// The text box is the window's only content and exists so that something inside the
            /// invisible window can take focus.
            /// </summary>
            private readonly TextBox _textBox;

            /// <summary>
            /// Constructor.
            /// </summary>
            public BlockInteractionChildWindow()
            {
                _textBox = new TextBox();
                this.Content = _textBox;
            }

            /// <summary>
            /// When the control template is applied, update the explicitly named fields.
            /// </summary>
            public override void OnApplyTemplate()
            {
                base.OnApplyTemplate();
                // The close button is disabled and the window is fully transparent, so the user
                // cannot dismiss it, yet it still covers and blocks the UI.
                CloseButton.IsEnabled = false;
                this.Opacity = 0;

                // Focus is deferred until after the template has been applied and laid out.
                this.Dispatcher.BeginInvoke(
                    () =>
                    {
                        // Need to set search rect for textbox for this ChildWindow to work on Mac
                        _textBox.Focus();
                    });
            }

            /// <summary>
            /// This window is always super modal.
            /// </summary>
            public override ModalityState ModalityState
            {
                // Super modal makes X3ChildWindow.Show clear the overlay background, so nothing
                // behind the window is dimmed.
                get { return ModalityState.SuperModal; }
            }
            
            public override void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer()
            {
                // Looks up the handler named ChildWindow_LostFocus on this instance by reflection
                // and detaches it from LostFocus. X3ChildWindow.OnLostFocus calls this each time
                // focus is lost.
                this.LostFocus -= 
                   System.Delegate.CreateDelegate(typeof(RoutedEventHandler), this, "ChildWindow_LostFocus") as RoutedEventHandler;
            }
        }

        #endregion
    }
}

/*
 * Code-behind for the sound editor window. It creates the view model, makes it the DataContext,
 * and forwards canvas mouse positions and button clicks to it. Closing takes two passes: the first
 * request is cancelled while the view model decides, and its callback reopens the close with
 * forceClose set. IsCloseButtonVisible is bound to the view model's CanClose, and each change is
 * reported through ShowCloseButton.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// User control which enables recording and playback of sounds
    /// </summary>
    public partial class SoundEditor : UserControl, IPluginChildWindowContent
    {
        private SoundEditorViewModel vm;

        public SoundEditor()
        {
            // Subscribed before InitializeComponent; Loaded fires later, once the named elements
            // are laid out.
            Loaded += MainPage_Loaded;
            InitializeComponent();
            // The view model gets the dispatcher of the status element, which belongs to this
            // control's UI thread.
            vm = new SoundEditorViewModel(status.Dispatcher);
            DataContext = vm;
            // The binding source comes from the DataContext set just above, so CanClose is read
            // from the view model.
            SetBinding(IsCloseButtonVisibleProperty, new System.Windows.Data.Binding("CanClose"));
        }

        #region Handle Resizing

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Image sizes are read on Loaded, not in the constructor; the casts to int drop any
            // fractional part.
            vm.InitAfterLoad((int)waveformImage.Width, (int)waveformImage.Height);
        }

        #endregion

        #region Waveform button events

        private void waveformCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Only the X coordinate relative to the canvas is passed on, since the view model
            // handles selection along the time axis.
            vm.waveformCanvas_MouseLeftButtonDown(e.GetPosition(waveformCanvas).X);
        }

        private void waveformCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            vm.waveformCanvas_MouseMove(e.GetPosition(waveformCanvas).X);
        }

        private void waveformCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            vm.waveformCanvas_MouseLeftButtonUp(e.GetPosition(waveformCanvas).X);
        }

        private void waveformCanvas_MouseLeave(object sender, MouseEventArgs e)
        {
            vm.waveformCanvas_MouseLeave();
        }

        #endregion

        #region Editor panel button events
        private void recordButton_Click(object sender, RoutedEventArgs e)
        {
            vm.RecordButtonPressed();
        }

        private void playButton_Click(object sender, RoutedEventArgs e)
        {
            // The view model receives the MediaElement itself so it can drive playback.
            vm.PlayButtonPressed(mediaPlayer);
        }

        private void minimizeButton_Click(object sender, RoutedEventArgs e)
        {
            vm.ClickZoomOut();
        }

        private void maximizeButton_Click(object sender, RoutedEventArgs e)
        {
            vm.ClickZoomIn();
        }

        private void loadButton_Click(object sender, RoutedEventArgs e)
        {
            vm.loadButton_Click();
        }

        private void saveButton_Click(object sender, RoutedEventArgs e)
        {
            vm.saveButton_Click();
        }

        private void mediaPlayer_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
        }

        private void mediaEnded(object sender, RoutedEventArgs e)
        {
            vm.MediaEnded();
        }
        #endregion

        public event EventHandler CloseWindow;

        private void closeButton_Click_1(object sender, EventArgs args)
        {
            OnCloseWindow();
        }

        /// <summary>
        /// Public so the host and ClosingComplete can raise the close request the same way.
        /// </summary>
        public void OnCloseWindow()
        {
            if (CloseWindow != null)
            {
                CloseWindow(this, new EventArgs());
            }
        }

        /// <summary>
        /// Set only after the view model agrees to close, so the next OnClosing is allowed through.
        /// </summary>
        private bool forceClose;

        /// <summary>
        /// On the first request the close is cancelled and the view model calls ClosingComplete
        /// later; playback is stopped in every case, even when the close is cancelled.
        /// </summary>
        public void OnClosing(CancelEventArgs e)
        {
            if (!forceClose)
            {
                vm.OnClosing(ClosingComplete);
                e.Cancel = true;
            }

            if (mediaPlayer != null)
            {
                mediaPlayer.Stop();
            }
        }

        /// <summary>
        /// If shouldClose is false the window stays open and forceClose stays false, so a later
        /// close asks the view model again.
        /// </summary>
        private void ClosingComplete(bool shouldClose)
        {
            if (shouldClose)
            {
                forceClose = true;
                OnCloseWindow();
            }
        }


        #region Implementation of IPluginChildWindowContent

        public event EventHandler<ShowCloseButtonEventArgs> ShowCloseButton;

        /// <summary>
        /// Defaults to true; the change callback raises ShowCloseButton each time the bound value
        /// changes.
        /// </summary>
        public static readonly DependencyProperty IsCloseButtonVisibleProperty =
            DependencyProperty.Register("IsCloseButtonVisible", typeof(bool), typeof(SoundEditor), new PropertyMetadata(true, IsCloseButtonVisiblePropertyChanged));

        public bool IsCloseButtonVisible
        {
            get { return (bool)GetValue(IsCloseButtonVisibleProperty); }
            set { SetValue(IsCloseButtonVisibleProperty, value); }
        }

        static void IsCloseButtonVisiblePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var obj = (SoundEditor)dependencyObject;
            if (obj.ShowCloseButton != null)
            {
                // Sends the new visibility so the host can show or hide its own close button.
                obj.ShowCloseButton(obj, new ShowCloseButtonEventArgs(obj.IsCloseButtonVisible));
            }
        }

        #endregion
    }
}

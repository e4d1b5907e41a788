using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;
using NationalInstruments.X3.Shared;
using System.Globalization;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    public partial class VideoControlInternal : UserControl
    {
        private VideoControl _videoControlParent;
        /// <summary>
        /// The layout root and the MediaElement belong to the parent VideoControl; this control
        /// only borrows them.
        /// </summary>
        private Grid VideoControlLayoutRoot
        {
            get
            {
                return this._videoControlParent.LayoutRoot;
            }
        }
        private MediaElement MediaElement    
        {
            get
            {
                return this._videoControlParent.MediaElement;
            }
        }

        /// <summary>
        /// The storyboard of this control's resources, under its key.
        /// </summary>
        private Storyboard HideControlsGridAnimation
        {
            get
            {
                return (Storyboard)this.Resources["HideControlsGridAnimation"];
            }
        }

        private bool _hasOverlayImage = false;
        private bool _hasVideo = false;

        private ImageBrush _imageBrush;
        private VisualBrush _videoBrush;
        private Stream _videoStream;
        private bool _resetAtEnd;

        private DispatcherTimer _videoSliderUpdateTimer = null;
        private DispatcherTimer _dispatcherTimerForDebugging = null;
        private DispatcherTimer _hideVideoControlsTimer = null;

        private bool _ignoreLoaded = false;
        private bool _ignoreUnloaded = false;

        #region State Changed events
        /// <summary>
        /// Occurs when the current state of the plugin media element has changed.
        /// </summary>
        public event EventHandler<MediaElementStateEventArgs> PlayerStateChanged;
        /// <summary>
        /// Raises the player state changed event.
        /// </summary>
        /// <param name="mediaElementState">State of the media element.</param>
        protected virtual void OnPlayerStateChanged(MediaElementState mediaElementState)
        {
            if (this.PlayerStateChanged != null)
            {
                this.PlayerStateChanged(this, new MediaElementStateEventArgs(mediaElementState));
            }
        }
        #endregion
        private bool _clicking = false;
        #region DisplayDebuggingInfo Dependency property
        /// <summary>
        /// Gets or sets a value indicating whether to display debugging information.
        /// </summary>
        public bool DisplayDebuggingInfo
        {
            get
            {
                return (bool)GetValue(DisplayDebuggingInfoProperty);
            }

            set
            {
                SetValue(DisplayDebuggingInfoProperty, value);
            }
        }
        /// <summary>
        /// Identified the DisplayDebuggingInfo dependency property.
        /// </summary>
        public static readonly DependencyProperty DisplayDebuggingInfoProperty =
            DependencyProperty.Register("DisplayDebuggingInfo", typeof(bool), typeof(VideoControlInternal),
            new PropertyMetadata(false, new PropertyChangedCallback(VideoControlInternal.DisplayDebuggingInfoChanged)));

        /// <summary>
        /// Describes what happens when the DisplayDebuggingInfo dependency property is changed.
        /// </summary>
        /// <param name="sender">The dependency object whose property is being changed.</param>
        /// <param name="e">Property changed event args.</param>
        public static void DisplayDebuggingInfoChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VideoControlInternal v = sender as VideoControlInternal;

            if (v != null)
            {
                // Turning this on only shows the text box. The FPS timer is started on the next
                // Playing state.
                if (v.DisplayDebuggingInfo)
                {
                    v.FPSDebuggingInfo.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    v.FPSDebuggingInfo.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
        }
        #endregion
        #region Private Event Handlers
        /// <summary>
        /// Event Handler for DipatcherTimerForDebugging's Tick event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.  Unused.</param>
        private void _dispatcherTimerForDebugging_Tick(object sender, EventArgs e)
        {
            this.FPSDebuggingInfo.Text = "Rendered fps: " + string.Format(CultureInfo.InvariantCulture, "{0:00}", this.MediaElement.RenderedFramesPerSecond);
        }

        /// <summary>
        /// On player state changed.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.  Unused.</param>
        private void _videoPlayer_CurrentStateChanged(object sender, RoutedEventArgs e)
        {
            switch (this.MediaElement.CurrentState)
            {
                case MediaElementState.Playing:
                    this.MediaPlayed();
                    break;
                case MediaElementState.Paused:
                    this.MediaPaused();
                    break;
                case MediaElementState.Stopped:
                    this.MediaStopped();
                    break;
                case MediaElementState.Buffering:
                    break;
                case MediaElementState.Opening:
                    break;
                case MediaElementState.AcquiringLicense:
                    break;
                case MediaElementState.Individualizing:
                    break;
                case MediaElementState.Closed:
                default:
                    break;
            }
            // PlayerStateChanged is raised for every state, including ones that get no handling
            // here.
            this.OnPlayerStateChanged(this.MediaElement.CurrentState);
        }

        private void MediaPlayed()
        {
            //If we had an overlay image and we clicked play, we know should be showing the video
            if (this._hasOverlayImage && this._imageBrush != null && this._videoGrid.Background == this._imageBrush)
            {
                if (this._hasVideo)
                {
                    //This is for the cases where we click play on the button
                    SetVideoSource(this._videoStream);
                    this._videoGrid.Background = this._videoBrush;
                }
                else
                {
                    //No video and we're playing?  should be showing image.
                    if (Application.Current.MainWindow is IShowX3Dialog)
                    {
                        ((IShowX3Dialog)Application.Current.MainWindow).ShowErrorDialog(
                            ErrorType.NoVideoError);
                    }
                }
            }

            //In cases where the video has already finished and we hit play, we need to go back to the beginning.
            if (this.MediaElement.Position == this.MediaElement.NaturalDuration && this.MediaElement.NaturalDuration != TimeSpan.Zero)
            {
                ResetVideoToBeginning();
            }

            this._videoSliderUpdateTimer.Start();
            if (this.DisplayDebuggingInfo)
            {
                this._dispatcherTimerForDebugging.Start();
            }
            this._playButtonBig.Visibility = System.Windows.Visibility.Collapsed;
            this._playButton.Visibility = System.Windows.Visibility.Collapsed;
            this._pauseButton.Visibility = System.Windows.Visibility.Visible;
            ResetHideVideoControlsTimer(this._mouseLeaveTimeSpan);
        }

        private bool _settingVideoSource = false;
        private bool _queuedSet = false;
        private Stream _queuedVideoStream;    
        private byte[] _queuedOverlayImage;
        private object _queueingVideoLock = new object();

        #region Video Opened or Failed
        private bool _startPlayingOnOpened = false;

        public event EventHandler<EventArgs> VideoOpenedOrFailed;
        protected virtual void OnVideoOpenedOrFailed()
        {
            if (this.VideoOpenedOrFailed != null)
            {
                this.VideoOpenedOrFailed(this, new EventArgs());
            }
        }
        #endregion

        #endregion

        #region Constructor
        public VideoControlInternal(VideoControl videoControl)
        {
            this._videoControlParent = videoControl;
            this._videoSliderUpdateTimer = new DispatcherTimer();
            // The slider is refreshed every 35 ms while playing; this timer is started in
            // MediaPlayed and stopped in OnPauseOrStop.
            this._videoSliderUpdateTimer.Interval = new TimeSpan(0, 0, 0, 0, 35);
            this._videoSliderUpdateTimer.Tick += new EventHandler(_videoSliderUpdateTimer_Tick);

            this._dispatcherTimerForDebugging = new DispatcherTimer();
            // The FPS readout refreshes every 100 ms, and only while playing with
            // DisplayDebuggingInfo on.
            this._dispatcherTimerForDebugging.Interval = new TimeSpan(0, 0, 0, 0, 100);
            this._dispatcherTimerForDebugging.Tick += new EventHandler(_dispatcherTimerForDebugging_Tick);

            this._hideVideoControlsTimer = new DispatcherTimer();
            this._hideVideoControlsTimer.Interval = this._mouseLeaveTimeSpan;
            this._hideVideoControlsTimer.Tick += new EventHandler(_hideVideoControlsTimer_Tick);

            InitializeComponent();
            //Clear initial "0:00" total time for when video is hidden - flickers when scrolling.
            this._totalTimeTextBlock.Text = "0:00";
            this._totalTimeTextBlock.Opacity = 0;

            // A single VisualBrush, tied to the parent's MediaElement, is reused for the control's
            // whole lifetime. Switching between video and image is just a change of
            // _videoGrid.Background.
            this._videoBrush = new VisualBrush();
            this._videoBrush.Stretch = Stretch.Uniform;
            this._videoBrush.Visual = this.MediaElement;


            this._hasVideo = false;
            this._imageBrush = null;
            this._hasOverlayImage = false;

            // AutoPlay is off so that setting a source only opens the video; playback always goes
            // through Play_Click.
            this.MediaElement.AutoPlay = false;

            this.MediaElement.CurrentStateChanged += new RoutedEventHandler(_videoPlayer_CurrentStateChanged);

            this._volumeSlider.ClickMoved += new EventHandler<SliderClickMovedEventArgs>(_volumeSlider_ClickMoved);
            this._volumeSlider.ThumbDragCompleted += new DragCompletedEventHandler(_volumeSlider_ThumbDragCompleted);
            // This range matches MediaElement.Volume, which runs from 0 to 1. Volume is applied
            // only when a click or drag completes, not while the thumb is moving.
            this._volumeSlider.Minimum = 0;
            this._volumeSlider.Maximum = 1;
            this._volumeSlider.SmallChange = 0.1;
            this._volumeSlider.LargeChange = 0.1;
            this._volumeSlider.Value = this.MediaElement.Volume;

            this._videoSlider.ThumbDragCompleted += new DragCompletedEventHandler(_videoSlider_ThumbDragCompleted);
            this._videoSlider.ClickMoved += new EventHandler<SliderClickMovedEventArgs>(_videoSlider_ClickMoved);


            this.Loaded += new RoutedEventHandler(VideoControlInternal_Loaded);
            this.Unloaded += new RoutedEventHandler(VideoControlInternal_Unloaded);
        }
        #endregion

        #region Loaded and Unloaded
        private void VideoControlInternal_Loaded(object sender, RoutedEventArgs e)
        {
            if (_ignoreLoaded)
            {
                this._ignoreLoaded = false;
                return;
            }

            // The preview image takes precedence on load. The video source is set only when there
            // is no image, so a deferred load is not started early.
            if (this._hasOverlayImage)
            {
                this._videoGrid.Background = this._imageBrush;

                //we don't want to prematurely re-set the video source
            }
            else if (this._hasVideo && this._videoStream != null)
            {
                SetVideoSource(this._videoStream);
                this._videoGrid.Background = this._videoBrush;
            }
        }

        private void VideoControlInternal_Unloaded(object sender, RoutedEventArgs e)
        {
            // This runs before the ignore check, but a full-screen move keeps a pending open. On
            // any other unload the handlers come off and the flag clears, so
            // a later SetVideoSource can call SetSource again instead of being skipped.
            if (this._settingVideoSource && !this._ignoreUnloaded)
            {
                this._settingVideoSource = false;
                this.MediaElement.MediaOpened -= _videoPlayer_MediaOpened;
                this.MediaElement.MediaFailed -= _videoPlayer_MediaFailed;
            }

            if (this._ignoreUnloaded)
            {
                this._ignoreUnloaded = false;
                return;
            }

            this.MediaElement.Stop();
            OnPauseOrStop();
            ResetVideoToBeginning();
        }
        #endregion

        #region OnPauseOrStop
        private void OnPauseOrStop()
        {
            this._videoSliderUpdateTimer.Stop();
            if (this.DisplayDebuggingInfo)
            {
                this._dispatcherTimerForDebugging.Stop();
            }
            // The big play button stays collapsed when the parent hides the video element.
            this._playButtonBig.Visibility = this._videoControlParent.HideVideoElement ? Visibility.Collapsed : Visibility.Visible;
            this._playButton.Visibility = System.Windows.Visibility.Visible;
            this._pauseButton.Visibility = System.Windows.Visibility.Collapsed;
            this.HideControlsGridAnimation.Stop(this);
            // The controls are forced fully visible whenever playback is not running.
            this.ControlsGrid.Opacity = 1.0;
            this._hideVideoControlsTimer.Stop();
        }
        #endregion

        #region ResetVideoToBeginning
        private void ResetVideoToBeginning()
        {
            ResetVideoToBeginning(false);
        }

        private void ResetVideoToBeginning(bool followedByMediaPlayed)
        {
            this.MediaElement.Position = TimeSpan.Zero;
            this._videoSlider.Value = 0.0;

            // The overlay image is shown again on a rewind only when play is not about to follow.
            if (!followedByMediaPlayed && this._hasOverlayImage)
            {
                //Show the image again.
                this._videoGrid.Background = this._imageBrush;
            }
        }
        #endregion

        #region MediaPlayed, MediaPause, MediaStopped
        private void MediaPaused()
        {
            OnPauseOrStop();

            //We always come here once we stop or once the video has ended naturally, so detect who calls this.
            if (this.MediaElement.Position == this.MediaElement.NaturalDuration && this.MediaElement.NaturalDuration != TimeSpan.Zero)
            {
                if (this._resetAtEnd)
                {
                    //If this is from video ending naturally, reset the video's position
                    ResetVideoToBeginning();
                }

                //If this was an end of video, this is our chance to jump out of full screen.
                if (this._inFullScreen)
                {
                    HideFullScreen();
                }
            }
        }

        private void MediaStopped()
        {
            OnPauseOrStop();
            ResetVideoToBeginning();
            if (this._inFullScreen)
            {
                HideFullScreen();
            }
        }
        #endregion

        #region Video Slider
        private void _videoSliderUpdateTimer_Tick(object sender, EventArgs e)
        {
            // When the duration is zero the timer is stopped, but the value is still written on
            // this tick.
            if (this.MediaElement.NaturalDuration == TimeSpan.Zero)
            {
                //This shouldn't happen, but just in case, stop the timer since there is no place to go with the slider
                ((DispatcherTimer)sender).Stop();
            }

            // While the user drags or clicks, the slider belongs to the user. Setting Position
            // moves the slider value, so writing it here too would fight the user's input.
            if (!this._videoSlider.IsDragging && !this._clicking)
            {
                //We don't want strange loops happening, since when Position is set, the slider's value changes.
                this._videoSlider.Value = this.MediaElement.Position.TotalMilliseconds;
            }
        }

        private void _videoSlider_ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            // While the preview image is still showing, the video has not been loaded, so any seek
            // is discarded and the slider snaps back to 0.
            if (this._hasOverlayImage && this._hasVideo && this._imageBrush != null && this._videoGrid.Background == this._imageBrush)
            {
                this._videoSlider.Value = 0;
            }
            else
            {
                if (this.MediaElement.CanSeek)
                {
                    // The slider value is in milliseconds. The cast truncates any fraction below a
                    // millisecond.
                    this.MediaElement.Position = new TimeSpan(0, 0, 0, 0, (int)(this._videoSlider.Value));
                }
            }
        }

        private void _videoSlider_ClickMoved(object sender, SliderClickMovedEventArgs e)
        {
            if (this._hasOverlayImage && this._hasVideo && this._imageBrush != null && this._videoGrid.Background == this._imageBrush)
            {
                this._videoSlider.Value = 0;
            }
            else
            {
                if (this.MediaElement.CanSeek)
                {
                    // This flag blocks the 35 ms update tick from writing the old position back to
                    // the slider between setting the value and seeking.
                    this._clicking = true;
                    this._videoSlider.Value = e.Value;
                    this.MediaElement.Position = new TimeSpan(0, 0, 0, 0, (int)(this._videoSlider.Value));
                    this._clicking = false;
                }
            }
        }
        #endregion

        #region Volume Slider + Button
        private void _volumeSlider_ThumbDragCompleted(object sender, DragCompletedEventArgs e)
        {
            this.MediaElement.Volume = this._volumeSlider.Value;
        }

        private void _volumeSlider_ClickMoved(object sender, SliderClickMovedEventArgs e)
        {
            this._volumeSlider.Value = e.Value;

            this.MediaElement.Volume = this._volumeSlider.Value;
        }

        private void _volumeButton_Click(object sender, RoutedEventArgs e)
        {
            //We're a toggle button that shows/hides our volume slider grid
            if (this._volumeSliderGrid.Visibility == System.Windows.Visibility.Collapsed)
            {
                this._volumeSliderGrid.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                this._volumeSliderGrid.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        #endregion

        #region Image/Video Source
        //Image source doesn't open initially so we know if it failed
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "It's fine.")]
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "It's fine.")]
        internal void ResetVideoSource(Stream videoStream, byte[] overlayImageData)
        {
            // The total time stays hidden until MediaOpened fills it in, which avoids a stale
            // "0:00" flashing.
            this._totalTimeTextBlock.Text = "0:00";
            this._totalTimeTextBlock.Opacity = 0;
            bool hasOverlayImage = !(overlayImageData == null);
            bool hasVideo = !(videoStream == null);

            lock (this._queueingVideoLock)
            {
                // While an open is in flight, the request is stored and replayed from
                // SetVideoIfQueued when MediaOpened or MediaFailed fires. A request with both
                // parts null clears the queue. A request with only one part overwrites just that
                // part, so a part queued earlier survives and the two are combined.
                if (this._settingVideoSource)
                {
                    this._queuedSet = true;
                    if (!hasOverlayImage && !hasVideo)
                    {
                        this._queuedOverlayImage = null;
                        this._queuedVideoStream = null;
                    }
                    else if (hasOverlayImage && hasVideo)
                    {
                        this._queuedOverlayImage = overlayImageData;
                        this._queuedVideoStream = videoStream;
                    }
                    else if (hasOverlayImage)
                    {
                        this._queuedOverlayImage = overlayImageData;
                    }
                    else
                    {
                        this._queuedVideoStream = videoStream;
                    }
                    return;
                }
            }

            // Any current playback is stopped, and the controls are returned to the paused layout,
            // before the new content is applied.
            this.MediaElement.Stop();
            OnPauseOrStop();

            ResetVideoToBeginning();

            //Always hide, we'll show when needed.
            this._volumeSliderGrid.Visibility = System.Windows.Visibility.Collapsed;

            //Clear out what we had before
            if (videoStream == null && overlayImageData == null)
            {
                this._hasOverlayImage = false;
                this._imageBrush = null;
                this._hasVideo = false;
                this._videoStream = null;

                this._videoSlider.IsEnabled = false;

                this._playButtonBig.Visibility = System.Windows.Visibility.Collapsed;

                this._videoGrid.Background = null;
                this.MediaElement.ClearValue(MediaElement.SourceProperty);
                return;
            }

            //Initialize brush - set the stretch to uniform so that the image will fit the grid with the right aspect ratio.
            if (overlayImageData != null)
            {
                this._hasOverlayImage = true;
                this._videoSlider.IsEnabled = false;
                this._imageBrush = new ImageBrush();
                this._imageBrush.Stretch = Stretch.Uniform;

                // The image bytes are wrapped in a stream only for the duration of CreateBitmap.
                using (MemoryStream memoryStream = new MemoryStream(overlayImageData))
                {
                    this._imageBrush.ImageSource = VerifyFileHelper.CreateBitmap(memoryStream,
                        () =>
                        {
                            this.SetVideoSource(videoStream);
                            this._videoGrid.Background = this._videoBrush;

                            if (Application.Current.MainWindow is IShowX3Dialog)
                            {
                                ((IShowX3Dialog)Application.Current.MainWindow).ShowErrorDialog(ErrorType.BadImageError);
                            }
                        }
                    );
                    this._videoGrid.Background = this._imageBrush;
                }
                if (videoStream != null)
                {
                    this._hasVideo = true;
                    this._playButtonBig.Visibility = this._videoControlParent.HideVideoElement ? Visibility.Collapsed : Visibility.Visible;

                    // With a preview image present, the source is cleared and the stream is only
                    // stored. Loading is deferred until play is pressed.
                    this.MediaElement.ClearValue(MediaElement.SourceProperty);
                    this._videoStream = videoStream;
                }
                else
                {
                    this._hasVideo = false;
                    this._videoStream = null;
                    this.MediaElement.ClearValue(MediaElement.SourceProperty);
                }
            }
            else
            {
                if (videoStream != null)
                {
                    //We can (and want) to immediately start loading the video since there is nothing to lose
                    this._hasVideo = true;
                    this._playButtonBig.Visibility = this._videoControlParent.HideVideoElement ? Visibility.Collapsed : Visibility.Visible;
                    this._videoStream = videoStream;
                    if (!this._hasOverlayImage)
                    {
                        SetVideoSource(this._videoStream);
                        this._videoGrid.Background = this._videoBrush;
                    }
                }
            }
        }

        private void SetVideoSource(Stream videoStream)
        {
            if (videoStream == null)
            {
                X3Log.DebugLog.WriteLine("Attempting to SetVideoSource with a null stream.");
                return;
            }
            lock (this._queueingVideoLock)
            {
                // Only one SetSource may be pending at a time. While one is pending, calls from
                // Play_Click, MediaPlayed or Loaded are ignored, which is why repeated play clicks
                // are harmless.
                if (!_settingVideoSource)
                {
                    this._settingVideoSource = true;
                    MediaElement.SetSource(videoStream);
                    this.MediaElement.MediaOpened += _videoPlayer_MediaOpened;
                    this.MediaElement.MediaFailed += _videoPlayer_MediaFailed;
                }
            }
        }

        private void _videoPlayer_MediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            // The handlers are detached first because SetVideoSource attaches them again for every
            // new source; leaving them on would stack them.
            this.MediaElement.MediaOpened -= _videoPlayer_MediaOpened;
            this.MediaElement.MediaFailed -= _videoPlayer_MediaFailed;
            this._startPlayingOnOpened = false;

            //In any of these cases, we want to show the image again and diable the slider
            if (this._hasOverlayImage)
            {
                this._videoGrid.Background = this._imageBrush;
            }
            this._playButtonBig.Visibility = System.Windows.Visibility.Collapsed;
            this._videoSlider.IsEnabled = false;

            if (Application.Current.MainWindow is IShowX3Dialog)
            {
                ((IShowX3Dialog)Application.Current.MainWindow).ShowErrorDialog(
                    ErrorType.BadVideoError);
            }

            OnVideoOpenedOrFailed();

            SetVideoIfQueued();
        }

        private void _videoPlayer_MediaOpened(object sender, RoutedEventArgs e)
        {
            // These are one-shot subscriptions, paired with the += in SetVideoSource.
            this.MediaElement.MediaOpened -= _videoPlayer_MediaOpened;
            this.MediaElement.MediaFailed -= _videoPlayer_MediaFailed;

            TimeSpan timeSpan = this.MediaElement.NaturalDuration.TimeSpan;

            this._videoSlider.IsEnabled = true;
            this._videoSlider.Minimum = 0;
            // The slider works in milliseconds, and that unit must match the int millisecond casts
            // in the seek handlers.
            this._videoSlider.Maximum = timeSpan.TotalMilliseconds;
            this._videoSlider.Value = 0;

            //We want to round the seconds *up* to the next second. To get that, our remainder value will be non-zero if there is remainder milliseconds, so add seconds,
            //then if we have a remainder, add one to get to the next second.  Then we don't need the remainder milliseconds.
            TimeSpan total = new TimeSpan(0, 0, 0, 0, (int)(timeSpan.TotalMilliseconds - (double)(timeSpan.Milliseconds) + (timeSpan.Milliseconds != 0 ? 1 * 1000 : 0)));
            this._totalTimeTextBlock.Text = total.ToString(HoursOptionalTimeFormat(timeSpan), System.Globalization.CultureInfo.InvariantCulture);
            this._totalTimeTextBlock.Opacity = 1;

            // This is set only by Play_Click when it switches from the preview image to the video.
            // It is cleared after every open, so a later open does not auto-play.
            if (this._startPlayingOnOpened)
            {
                this.MediaElement.Play();
            }
            this._startPlayingOnOpened = false;

            OnVideoOpenedOrFailed();

            SetVideoIfQueued();
        }

        private void SetVideoIfQueued()
        {
            bool videoIsQueued = false;
            byte[] queuedOverlayImage = null;
            Stream queuedVideoStream = null;

            lock (this._queueingVideoLock)
            {
                // The loading flag is cleared under the lock before the queued request is
                // replayed. ResetVideoSource is called outside the lock, and it would otherwise
                // see the flag still set and queue itself again.
                this._settingVideoSource = false;

                if (this._queuedSet)
                {
                    this._queuedSet = false;
                    queuedOverlayImage = this._queuedOverlayImage;
                    queuedVideoStream = this._queuedVideoStream;

                    this._queuedOverlayImage = null;
                    this._queuedVideoStream = null;

                    videoIsQueued = true;
                }
            }

            if (videoIsQueued)
            {
                ResetVideoSource(queuedVideoStream, queuedOverlayImage);
            }
        }
        #endregion

        #region Button handling
        //This is for the big play button only.  If you hit it, it should play if not already playing.
        private void PlayPause_Click(object sender, RoutedEventArgs e)
        {
            // In states other than Playing, Paused, Stopped and Closed, such as Opening, a click
            // does nothing.
            if (this.MediaElement.CurrentState == MediaElementState.Playing)
            {
                Pause_Click(sender, e);
            }
            else if (this.MediaElement.CurrentState == MediaElementState.Paused || this.MediaElement.CurrentState == MediaElementState.Stopped || this.MediaElement.CurrentState == MediaElementState.Closed)
            {
                Play_Click(sender, e);
            }
        }

        private void Pause_Click(object sender, RoutedEventArgs e)
        {
            if (this.MediaElement.CurrentState == MediaElementState.Paused || this.MediaElement.CurrentState == MediaElementState.Stopped)
            {
                if (Application.Current.MainWindow is IDebugAssertLog)
                {
                    ((IDebugAssertLog)Application.Current.MainWindow).DebugLogAssert(false, "Warning: We're showing the pause button even though we're stopped or paused... bad.");
                }
            }
            if (this.MediaElement.CurrentState == MediaElementState.Playing)
            {
                this.MediaElement.Pause();
            }
        }

        private void Play_Click(object sender, RoutedEventArgs e)
        {
            //If we had an image, we need to show the video now.
            //Only do this when we actually have a video AND image - we want to handle video only later after openned
            if (this._hasOverlayImage && this._hasVideo && this._imageBrush != null && this._videoGrid.Background == this._imageBrush)
            {
                //We may not have opened the video, so start playing once it opens.
                this._startPlayingOnOpened = true;

                // Switching from the preview image to the video brush happens here. Playback
                // itself starts in _videoPlayer_MediaOpened, because the source has only just been
                // set.
                SetVideoSource(this._videoStream);
                this._videoGrid.Background = this._videoBrush;
            }


            //don't play if we're playing
            if (this.MediaElement.CurrentState == MediaElementState.Playing)
            {
                if (Application.Current.MainWindow is IDebugAssertLog)
                {
                    ((IDebugAssertLog)Application.Current.MainWindow).DebugLogAssert(false, "Warning: We're showing the play button even though we're stopped or playing... bad.");
                }
            }

            if (this.MediaElement.CurrentState == MediaElementState.Paused || this.MediaElement.CurrentState == MediaElementState.Stopped)
            {
                // When the video is sitting at its end, it is rewound with followedByMediaPlayed
                // set to true so the preview image is not restored just before playing.
                if (this.MediaElement.Position == this.MediaElement.NaturalDuration.TimeSpan)
                {
                    ResetVideoToBeginning(true);
                }

                this.MediaElement.Play();
            }
        }
        private bool _inFullScreen = false;
        private void _fullScreenButton_Click(object sender, RoutedEventArgs e)
        {
            if (!(Application.Current.MainWindow is IFullScreenVideo))
            {
                return;
            }
            if (this._inFullScreen)
            {
                HideFullScreen();
            }
            else
            {
                // Full screen works by moving this control into a grid supplied by the root
                // visual. If that grid already has children, the move is refused.
                Grid fullScreenRootVideoGrid = ((IFullScreenVideo)Application.Current.MainWindow).FullScreenVideoGrid;
                if (fullScreenRootVideoGrid.Children.Count != 0)
                {
                    if (Application.Current.MainWindow is IDebugAssertLog)
                    {
                        ((IDebugAssertLog)Application.Current.MainWindow).DebugLogAssert(false, "Warning: Something is in our video grid that shouldn't be and we're trying to full screen into it...");
                    }
                }
                else
                {
                    ShowFullScreen();
                }
            }
        }

        #region FullScreen

        private void ShowFullScreen()
        {
            Grid fullScreenRootVideoGrid = ((IFullScreenVideo)Application.Current.MainWindow).FullScreenVideoGrid;

            this._inFullScreen = true;
            this._ignoreUnloaded = true;
            this._ignoreLoaded = true;
            // Setting both ignore flags before moving this control is what keeps the move working.
            // Removing it from the layout root raises Unloaded, and adding it to the full-screen
            // grid raises Loaded. Without the flags, Unloaded would stop playback and rewind, and
            // Loaded would swap the background brush in the middle of playback.
            this.VideoControlLayoutRoot.Children.Remove(this);
            fullScreenRootVideoGrid.Children.Add(this);

            Application.Current.MainWindow.WindowState = WindowState.Maximized;
            fullScreenRootVideoGrid.Visibility = System.Windows.Visibility.Visible;

            // Escape is handled on the root visual because in full screen the keyboard focus may
            // not be in this control.
            Application.Current.MainWindow.KeyDown += new KeyEventHandler(FullScreenRootVisual_KeyDown);

            this._fullScreenButton.ImageSource = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/restore-full-screen-button.png", UriKind.Relative));
            this._fullScreenButton.ImageSourceMouseOver = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/restore-full-screen-button-mouseover.png", UriKind.Relative));
            this._fullScreenButton.ImageSourcePressed = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/restore-full-screen-button-pressed.png", UriKind.Relative));
            this._fullScreenButton.ImageSourceDisabled = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/restore-full-screen-button.png", UriKind.Relative));
        }

        private void HideFullScreen()
        {
            Grid fullScreenRootVideoGrid = ((IFullScreenVideo)Application.Current.MainWindow).FullScreenVideoGrid;

            this._inFullScreen = false;
            // The same reasoning applies in reverse: the move back into the layout root must not
            // stop, rewind or re-source the video.
            this._ignoreUnloaded = true;
            this._ignoreLoaded = true;
            fullScreenRootVideoGrid.Children.Remove(this);
            this.VideoControlLayoutRoot.Children.Add(this);

            Application.Current.MainWindow.WindowState = WindowState.Normal;
            fullScreenRootVideoGrid.Visibility = System.Windows.Visibility.Collapsed;

            // A new delegate removes the earlier subscription because delegates with the same
            // target and method compare equal.
            Application.Current.MainWindow.KeyDown -= new KeyEventHandler(FullScreenRootVisual_KeyDown);

            this._fullScreenButton.ImageSource = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/full-screen-button.png", UriKind.Relative));
            this._fullScreenButton.ImageSourceMouseOver = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/full-screen-button-mouseover.png", UriKind.Relative));
            this._fullScreenButton.ImageSourcePressed = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/full-screen-button-pressed.png", UriKind.Relative));
            this._fullScreenButton.ImageSourceDisabled = new BitmapImage(new Uri("/NationalInstruments.X3.PluginInterfaces;component/src/View/Resources/full-screen-button.png", UriKind.Relative));
        }

        private void FullScreenRootVisual_KeyDown(object sender, KeyEventArgs e)
        {
            //Use ESC key to exit full screen, as per XAML specs for full screen mode.
            if (this._inFullScreen && e.Key == Key.Escape)
            {
                HideFullScreen();
                e.Handled = true;
            }
        }

        private MouseEventArgs _lastControlsEventArgs = null;

        private readonly TimeSpan _mouseOverTimeSpan = new TimeSpan(0, 0, 0, 2, 500);
        private readonly TimeSpan _mouseLeaveTimeSpan = new TimeSpan(0, 0, 0, 1, 00);

        /// If at any time the mouse moves on the video element, disable controls grid animation and
        /// hide controls grid again in 2.5 seconds.
        /// This event also triggers a child control mouse move event the first time the mouse moves from
        /// outside to inside the video area, since the controls grid appears higher than the full screen grid.
        /// We use the _lastControlsEventArgs field to eat that event when we get it from the controls.
        private void RootVideoGrid_MouseMove(object sender, MouseEventArgs e)
        {
            // ControlsGrid_MouseMove stores its event args. When the same args object bubbles up
            // to this root handler, the move has already been handled by the controls, so it is
            // consumed here and the hide timer stays stopped.
            if (this._lastControlsEventArgs == e)
            {
                this._lastControlsEventArgs = null;
                return;
            }
            // Clearing the stored args here means a stale reference can never match a later event.
            this._lastControlsEventArgs = null;

            if (this.MediaElement.CurrentState == MediaElementState.Playing)
            {
                this.ResetHideVideoControlsTimer(this._mouseOverTimeSpan);
            }
        }

        private void RootVideoGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.MediaElement.CurrentState == MediaElementState.Playing)
            {
                //If we are playing and we've left the entire full screen grid, restart the animation immediately.
                this.ResetHideVideoControlsTimer(this._mouseLeaveTimeSpan);
            }
        }

        private void ResetHideVideoControlsTimer(TimeSpan timespan)
        {
            // Stopping the animation and forcing opacity to 1 brings the controls back at once
            // even if they are half faded. The interval is changed only while the timer is
            // stopped.
            this.HideControlsGridAnimation.Stop(this);
            this.ControlsGrid.Opacity = 1.0;
            this._hideVideoControlsTimer.Stop();
            this._hideVideoControlsTimer.Interval = timespan;
            this._hideVideoControlsTimer.Start();
        }

        /// If the movement measureing function gets called once and is stopped here, it means no movement has been
        /// measured and we don't expect any until the video element gets mouse events.
        private void _hideVideoControlsTimer_Tick(object sender, EventArgs e)
        {
            if (this.MediaElement.CurrentState == MediaElementState.Playing && !this._videoControlParent.HideVideoElement)
            {
                //No mouse movements for the timer interval.  Start hiding again.
                this.HideControlsGridAnimation.Begin(this, true);
            }

            // This timer is one-shot. It fires once per reset and is restarted only by
            // ResetHideVideoControlsTimer.
            this._hideVideoControlsTimer.Stop();
        }

        private void ControlsGrid_MouseMove(object sender, MouseEventArgs e)
        {
            this._lastControlsEventArgs = e;
            // While the pointer is over the controls, the hide timer stays stopped, so the
            // controls never fade under the cursor.
            this._hideVideoControlsTimer.Stop();
        }
        #endregion

        public void HideFullScreenButton(bool hide)
        {
            this._fullScreenButton.Visibility = hide ? Visibility.Collapsed : Visibility.Visible;
        }

        public void ResetAtEndOfVideo(bool resetAtEnd)
        {
            this._resetAtEnd = resetAtEnd;
        }
        #endregion
  
        #region Utility Functions
        private static string HoursOptionalTimeFormat(TimeSpan ts)
        {
            //If the total time is within two hours, hide the '0' hour value.
            //If it's over two hours, show the time.
            if ((int)ts.TotalHours > 0)
            {
                return "h\\:mm\\:ss";
            }
            return "m\\:ss";
        }
        #endregion
    }
};

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    /// <summary>
    /// Defines a control that functions just like a MediaElement except it has added properties and events.
    /// </summary>
    public partial class VideoControl : UserControl
    {
        private VideoControlInternal _videoControlInternal;

        /// <summary>
        /// Gets a reference to the internal object with a video source.
        /// </summary>
        public VideoControlInternal Internal
        {
            get { return _videoControlInternal; }
        }

        #region Dependency Properties

        /// <summary>
        /// The dependency property for the DisplayDebuggingInfo property.
        /// </summary>
        public static readonly DependencyProperty DisplayDebuggingInfoProperty = DependencyProperty.Register(
            "DisplayDebuggingInfo",
            typeof(bool),
            typeof(VideoControl),
            new PropertyMetadata(false, DisplayDebuggingInfoChanged));

        /// <summary>
        /// Gets or sets whether to display debugging information.
        /// This is used when errors are suppressed in this control.
        /// </summary>
        public bool DisplayDebuggingInfo
        {
            get { return (bool)GetValue(DisplayDebuggingInfoProperty); }
            set { SetValue(DisplayDebuggingInfoProperty, value); }
        }

        /// <summary>
        /// Display mostly useful for debugging control template.
        /// </summary>
        /// <param name="sender">Instance of VideoControl.</param>
        /// <param name="e">Information about what changed.</param>
        public static void DisplayDebuggingInfoChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VideoControl control = sender as VideoControl;
            if (control != null)
            {
                // The internal control is created in the constructor, so it exists by the time any
                // property change arrives.
                control._videoControlInternal.DisplayDebuggingInfo = control.DisplayDebuggingInfo;
            }
        }

        /// <summary>
        /// The dependency property for the HideVideoElement property.
        /// </summary>
        public static readonly DependencyProperty HideVideoElementProperty = DependencyProperty.Register(
            "HideVideoElement",
            typeof(bool),
            typeof(VideoControl),
            new PropertyMetadata(false, HideVideoElementChanged));

        /// <summary>
        /// Gets or sets whether to make the video element visible.
        /// </summary>
        public bool HideVideoElement
        {
            get { return (bool)GetValue(HideVideoElementProperty); }
            set { SetValue(HideVideoElementProperty, value); }
        }

        /// <summary>
        /// This makes the video element invisible if the property value is true.
        /// </summary>
        /// <param name="sender">Instance of VideoControl.</param>
        /// <param name="e">Information about what changed.</param>
        public static void HideVideoElementChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            VideoControl control = sender as VideoControl;
            if (control != null)
            {
                // Collapsing the element hides it and removes it from layout; playback state is
                // left unchanged.
                control.MediaElement.Visibility = ((bool)e.NewValue) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        #endregion

        /// <summary>
        /// Class constructor.
        /// </summary>
        public VideoControl()
        {
            InitializeComponent();

            // Built after InitializeComponent because it is handed this control and may use the
            // named MediaElement.
            _videoControlInternal = new VideoControlInternal(this);

            // Added after the MediaElement in the same Grid, so it draws on top of the video.
            LayoutRoot.Children.Add(_videoControlInternal);

            // Internal state changes are forwarded as this control's own PlayerStateChanged, with
            // this control as sender.
            Internal.PlayerStateChanged += Internal_PlayerStateChanged;
        }

        /// <summary>
        /// Fires when the current state of the video has changed.
        /// </summary>
        public event EventHandler<MediaElementStateEventArgs> PlayerStateChanged;

        /// <summary>
        /// Clears the video source and specified overlay image.
        /// </summary>
        public void ClearOverlayImageAndVideoSource()
        {
            // Passing null for both clears the video and the overlay together.
            _videoControlInternal.ResetVideoSource(null, null);
        }

        /// <summary>
        /// Sets the video source and exludes setting the overlay image.
        /// </summary>
        public void SetVideoSource(Stream videoStream)
        {
            _videoControlInternal.ResetVideoSource(videoStream, null);
        }

        /// <summary>
        /// Sets the overlay image and exludes the video source.
        /// </summary>
        public void SetImageOverlay(byte[] overlayImageData)
        {
            // A null stream here removes any current video while showing the overlay.
            _videoControlInternal.ResetVideoSource(null, overlayImageData);
        }

        /// <summary>
        /// Sets the video source and specified overlay and will display the overlay once the video stops playing.
        /// </summary>
        public void SetVideoSourceImageAndOverlay(Stream videoStream, byte[] overlayImageData)
        {
            _videoControlInternal.ResetVideoSource(videoStream, overlayImageData);
        }

        /// <summary>
        /// Subscriber for the VideoControlInternal.PlayerStateChanged event.
        /// </summary>
        private void Internal_PlayerStateChanged(object sender, MediaElementStateEventArgs e)
        {
            OnPlayerStateChanged(e.MediaElementState);
        }

        /// <summary>
        /// A protected virtual method to fire the PlayerStateChanged event.
        /// </summary>
        protected virtual void OnPlayerStateChanged(MediaElementState mediaElementState)
        {
            if (PlayerStateChanged != null)
            {
                // Builds new event args so subscribers never share the internal control's args
                // instance.
                PlayerStateChanged(this, new MediaElementStateEventArgs(mediaElementState));
            }
        }

        #region MediaElement-like Properties/Methods

        /// <summary>
        /// Gets or sets the playing position of the media. 
        /// Time progression is not guaranteed to be linear.
        /// </summary>
        public TimeSpan Position
        {
            // Reads and writes go straight to the MediaElement, so an overlay or hidden element
            // does not change the position.
            get { return MediaElement.Position; }
            set { MediaElement.Position = value; }
        }

        /// <summary>
        /// Begins the playout of the current media.
        /// </summary>
        public void Play()
        {
            MediaElement.Play();
        }

        /// <summary>
        /// Suspends the playout of the currently loaded media.
        /// </summary>
        public void Pause()
        {
            MediaElement.Pause();
        }

        /// <summary>
        /// Stops the playout of media and resets the current position to the beginning.
        /// </summary>
        public void Stop()
        {
            MediaElement.Stop();
        }

        #region HideFullScreenButton Dependency Property

        /// <summary>
        /// Identifies the HideFullScreenButton Dependency Property.
        /// </summary>
        public static readonly DependencyProperty HideFullScreenButtonProperty =
            DependencyProperty.Register("HideFullScreenButton", typeof(bool), typeof(VideoControl),
            new PropertyMetadata(
                false,
                HideFullScreenButtonChanged));

        /// <summary>
        /// Gets or sets whether to hide the default Full Screen button that comes with MediaElement.
        /// This is mostly just a trigger that calls a couple methods in the VideoControlInternal objects
        /// to attempt to keep our application from switching out out of Silverlight if the user clicks
        /// the MediaElement's FullScreen button.
        /// </summary>
        public bool HideFullScreenButton
        {
            get
            {
                return (bool)GetValue(HideFullScreenButtonProperty);
            }
            set
            {
                SetValue(HideFullScreenButtonProperty, value);
            }
        }

        protected static void HideFullScreenButtonChanged(
           DependencyObject sender,
           DependencyPropertyChangedEventArgs args)
        {
            VideoControl videoControl = sender as VideoControl;
            // Only acted on when the new value is a bool; any other value is ignored.
            bool? value = args.NewValue as bool?;

            if (videoControl != null && value.HasValue)
            {
                videoControl._videoControlInternal.HideFullScreenButton(value.Value);
            }
        }
        #endregion

        #region ResetVideoAtEnd Dependency Property

        /// <summary>
        /// Identifies the ResetVideoAtEnd Dependency Property.
        /// </summary>
        public static readonly DependencyProperty ResetVideoAtEndProperty =
            DependencyProperty.Register("ResetVideoAtEnd", typeof(bool), typeof(VideoControl),
            new PropertyMetadata(
                false,
                ResetVideoAtEndChanged));

        /// <summary>
        /// Determines whether the videos position is reset to the most beginning
        /// position if the video reached its natural end point.
        /// </summary>
        public bool ResetVideoAtEnd
        {
            get
            {
                return (bool)GetValue(ResetVideoAtEndProperty);
            }
            set
            {
                SetValue(ResetVideoAtEndProperty, value);
            }
        }

        protected static void ResetVideoAtEndChanged(
           DependencyObject sender,
           DependencyPropertyChangedEventArgs args)
        {
            VideoControl videoControl = sender as VideoControl;
            bool? value = args.NewValue as bool?;

            if (videoControl != null && value.HasValue)
            {
                // Pushes the new setting to the internal control on every change, including a
                // change back to false.
                videoControl._videoControlInternal.ResetAtEndOfVideo(value.Value);
            }
        }
        #endregion

        #endregion
    }
}

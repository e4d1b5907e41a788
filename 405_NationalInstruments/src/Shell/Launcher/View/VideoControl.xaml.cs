using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// VideoControl View.
    /// Wraps a Mediaelement in a custom controlled experience.
    /// Main LauncherVisualElements:
    ///     VideoPlayer: The MediaElement to play the video.
    ///     VideoControlsPanel: The Panel that serves as a second layer on top of the VideoPlayer.
    ///     PositionScrubber: A slider for scrubbing through the video.
    ///     PositionThumbTimeAdorner (Here due to the lack of direct access to the Thumb of the PositionScrubber.)
    ///         - The dynamic Adorner that is shown if the position Slider Thumb is over a slider used for actually
    ///           scrubbing through the video.
    ///     PositionHoverTimeAdorner (Here due to the lack of direct access to the PositionScrubber.)
    ///         - The dynamic adorner shown if the scrub position Slider is moused over.
    /// </summary>
    public class VideoControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// IsPlaying Attached Dependency Property.
        /// </summary>
        public static readonly PlatformDependencyProperty IsPlayingProperty =
            PlatformDependencyProperty.RegisterAttached(
                "IsPlaying",
                typeof(VideoControl),
                false,
                IsPlayingChanged);

        /// <summary>
        /// Position Attached Dependency Property.
        /// </summary>
        public static readonly PlatformDependencyProperty PositionProperty =
            PlatformDependencyProperty.RegisterAttached(
                "Position",
                typeof(VideoControl),
                0.0,
                PositionChanged);

        /// <summary>
        /// Name of the VideoPlayer template part.
        /// </summary>
        private const string VideoPlayerTemplateName = "PART_VideoPlayer";

        /// <summary>
        /// Name of the VideoControlsPanel template part.
        /// </summary>
        private const string VideoControlsPanelTemplateName = "PART_VideoControlsPanel";

        /// <summary>
        /// Name of the PositionScrubber template part.
        /// </summary>
        private const string PositionScrubberTemplateName = "PART_PositionScrubber";

        /// <summary>
        /// Milliseconds the control will wait before determining whether the video is displayed correctly.
        /// </summary>
        private const int MillisecondsToWaitForVideoToLoad = 10000;

        /// <summary>
        /// Resource Dictionary holding this control's custom resources.
        /// </summary>
        private ResourceDictionary _xamlResources;

        /// <summary>
        /// Adorner layer holding video adorners.
        /// </summary>
        private AdornerLayer _adornerLayer;

        /// <summary>
        /// Slider thumb over time adorner.
        /// </summary>
        private ThumbTimeAdorner _positionThumbTimeAdorner;

        /// <summary>
        /// Seek bar hover over time adorner.
        /// </summary>
        private HoverTimeAdorner _positionHoverTimeAdorner;

        /// <summary>
        /// Stores the previous view model object for the control.
        /// </summary>
        private ILauncherVideoComponentViewModel _oldDataContext;

        /// <summary>
        /// Whether or not the media is loaded, used to delay any changes until afterwards.
        /// </summary>
        private bool _mediaLoaded;

        /// <summary>
        /// Descriptive error message shown when video cannot be loaded.
        /// </summary>
        private String _errorMessage;

        /// <summary>
        /// Sets the IsPlaying attached dependency property.
        /// </summary>
        /// <param name="element">Element to set attached property on.</param>
        /// <param name="value">Value to set the attached property to.</param>
        public static void SetIsPlaying(PlatformVisual element, bool value)
        {
            element.SetValue(IsPlayingProperty, value);
        }

        /// <summary>
        /// Gets the IsPlaying value for the specified element.
        /// </summary>
        /// <param name="element">Element to get IsPlaying from.</param>
        /// <returns>The element's IsPlaying value.</returns>
        public static bool GetIsPlaying(PlatformVisual element)
        {
            return element.GetValue<bool>(IsPlayingProperty);
        }

        /// <summary>
        /// Sets the Position attached dependency property.
        /// </summary>
        /// <param name="element">Element to set attached property on.</param>
        /// <param name="value">Value to set the attached property to.</param>
        public static void SetPosition(PlatformVisual element, double value)
        {
            element.SetValue(PositionProperty, value);
        }

        /// <summary>
        /// Gets the Position value for the specified element.
        /// </summary>
        /// <param name="element">Element to get Position from.</param>
        /// <returns>The element's Position value.</returns>
        public static double GetPosition(PlatformVisual element)
        {
            return element.GetValue<double>(PositionProperty);
        }

        /// <summary>
        /// Gets or sets PositionUpdaterTimer.
        /// </summary>
        /// <value>
        /// The timer that updates the playback position.
        /// </value>
        internal PlatformDispatcherTimer PositionUpdaterTimer { get; private set; }

        /// <summary>
        /// Gets or sets ControlsPanelHiderTimer.
        /// </summary>
        /// <value>
        /// The timer that hides the control panel.
        /// </value>
        internal PlatformDispatcherTimer ControlsPanelHiderTimer { get; private set; }

        /// <summary>
        /// Gets the VideoModel associated with this control.
        /// </summary>
        private ILauncherVideoComponentViewModel ViewModel
        {
            // Only a BaseVideoComponentViewModel counts; any other
            // ILauncherVideoComponentViewModel in DataContext reads as null here.
            get { return DataContext as BaseVideoComponentViewModel; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public VideoControl()
        {
            Initialize();

            // Every second the player's position, in seconds, is copied into the view model, so a
            // rebound control can resume from it in MediaOpened.
            PositionUpdaterTimer = new PlatformDispatcherTimer(TimeSpan.FromSeconds(1), (sender, args) =>
            {
                if (ViewModel != null)
                {
                    ViewModel.Position = CurrentVideoPosition;
                }
            });

            // Hides the controls panel after 5 seconds; the mouse handlers stop and restart it to
            // reset the countdown.
            ControlsPanelHiderTimer = new PlatformDispatcherTimer(TimeSpan.FromSeconds(5), (sender, args) =>
            {
                if (ViewModel != null)
                {
                    ViewModel.ShowControlsPanel = false;
                }
            });
        }

        /// <summary>
        /// Gets or sets the theme's VideoPlayer part.
        /// </summary>
        internal MediaElement VideoPlayer { get; set; }

        /// <summary>
        /// Gets or sets the theme's VideoControlsPanel part.
        /// </summary>
        internal Grid VideoControlsPanel { get; set; }

        /// <summary>
        /// Gets or sets the theme's PositionScrubber part.
        /// </summary>
        internal Slider PositionScrubber { get; set; }

        /// <summary>
        /// Whether or not the video is playing.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                // IsPlaying lives as an attached property on the MediaElement, so IsPlayingChanged
                // receives the player itself. This throws if read before OnApplyTemplate has found
                // the player part.
                return (bool)VideoPlayer.GetValue(IsPlayingProperty);
            }

            set
            {
                VideoPlayer.SetValue(IsPlayingProperty, value);
            }
        }

        /// <summary>
        /// How far into the video location the current play position is.
        /// </summary>
        public double Position
        {
            get
            {
                // Position is in seconds and is stored on the MediaElement, where PositionChanged
                // seeks the player.
                return (double)VideoPlayer.GetValue(PositionProperty);
            }

            set
            {
                VideoPlayer.SetValue(PositionProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets whether or not the media is loaded, used to delay any changes until afterwards.
        /// </summary>
        public bool MediaLoaded
        {
            get
            {
                return _mediaLoaded;
            }

            set
            {
                // Raises PropertyChanged only on a real change.
                if (_mediaLoaded != value)
                {
                    _mediaLoaded = value;
                    NotifyPropertyChanged("MediaLoaded");
                }
            }
        }

        /// <summary>
        /// Gets whether there is an error message to show because the video cannot be loaded.
        /// </summary>
        public bool ShowError
        {
            get
            {
                return !String.IsNullOrEmpty(ErrorMessage);
            }
        }

        /// <summary>
        /// Gets or sets the descriptive error message when video cannot be loaded.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    // ShowError is derived from ErrorMessage, so both names are raised for
                    // bindings to refresh.
                    NotifyPropertyChanged("ShowError");
                    NotifyPropertyChanged("ErrorMessage");
                }
            }
        }

        /// <summary>
        /// Updates error message to show player is unable to show video if necessary.
        /// </summary>
        private void UpdateErrorMessage()
        {
            // Off the UI thread HasVideo is not read and the error is cleared instead; the error
            // is only shown when the player exists and reports no video.
            if (VideoPlayer != null && VideoPlayer.Dispatcher.CheckAccess() && !VideoPlayer.HasVideo)
            {
                ErrorMessage = LocalizedStrings.LauncherControl_VideoGenericError;
            }
            else
            {
                ErrorMessage = string.Empty;
            }
        }

        /// <summary>
        /// Called when the IsPlaying DependencyProperty changes.
        /// </summary>
        /// <param name="source">The element that owns the dependency property.</param>
        /// <param name="args">Event arguments for DependencyProperty changed events.</param>
        private static void IsPlayingChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            // The callback acts only when the property is set on a MediaElement inside a
            // VideoControl.
            MediaElement element = source.Visual as MediaElement;
            bool newValue = (bool)args.NewValue;

            if (element != null)
            {
                VideoControl thisControl =
                    VisualTreeWalker.FindAncestorOfType<VideoControl>(element);

                if (newValue)
                {
                    if (thisControl.VideoPlayer != null)
                    {
                        // Play comes before the seek, so playback starts at the stored Position
                        // rather than wherever the player stopped.
                        thisControl.ControlsPanelHiderTimer.Start();
                        element.Play();
                        thisControl.VideoPlayer.Position = TimeSpan.FromSeconds(thisControl.Position);
                        thisControl.PositionUpdaterTimer.Start();
                        // The thumb time pop-up is shown only while playing and is removed again
                        // on pause.
                        thisControl._adornerLayer.Add(thisControl._positionThumbTimeAdorner);
                    }
                }
                else
                {
                    // Pausing stops position sampling and forces the controls panel visible, since
                    // the hider timer must not hide it while paused.
                    element.Pause();
                    thisControl.PositionUpdaterTimer.Stop();
                    thisControl._adornerLayer.Remove(thisControl._positionThumbTimeAdorner);

                    if (thisControl.ViewModel != null)
                    {
                        thisControl.ViewModel.ShowControlsPanel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the Position property changes.
        /// </summary>
        /// <param name="source">Element the property is being changed on.</param>
        /// <param name="args">Event args sent back to this callback from the property system.</param>
        private static void PositionChanged(PlatformVisual source, DependencyPropertyChangedEventArgs args)
        {
            MediaElement element = source.Visual as MediaElement;
            double newValue = (double)args.NewValue;

            if (element != null)
            {
                // Seconds become a TimeSpan, e.g. 90.5 seeks to 1:30.5.
                element.Position = TimeSpan.FromSeconds(newValue);
            }
        }

        /// <summary>
        /// Override for ApplyTemplate that applies the skin resources to this control.
        /// Also, finds include the parts for the control to use and decorate.
        /// </summary>
        public override async void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The brushes used by the time adorners come from this style's resources; without the
            // style _xamlResources stays null.
            if (FindResource(typeof(VideoControl)) is Style controlStyle)
            {
                _xamlResources = controlStyle.Resources;
            }

            VideoPlayer = (MediaElement)GetTemplateChild(VideoPlayerTemplateName);
            VideoControlsPanel = (Grid)GetTemplateChild(VideoControlsPanelTemplateName);
            PositionScrubber = (Slider)GetTemplateChild(PositionScrubberTemplateName);

            if (VideoPlayer != null)
            {
                // Manual behavior makes the player obey only the explicit Play, Pause and Stop
                // calls here.
                VideoPlayer.LoadedBehavior = MediaState.Manual;
                VideoPlayer.UnloadedBehavior = MediaState.Manual;

                VideoPlayer.MediaOpened += (sender, args) =>
                {
                    MediaLoaded = true;
                    // MediaOpened assumes a view model is bound at that point.
                    ViewModel.ShowControlsPanel = true;

                    // The NaturalDuration is not available until after MediaOpened fires
                    ViewModel.Duration = VideoPlayer.NaturalDuration.HasTimeSpan
                        ? VideoPlayer.NaturalDuration.TimeSpan.TotalSeconds
                        : 0;

                    // Resume at video position
                    if (ViewModel.Position > 0)
                    {
                        VideoPlayer.Play(); // This Pause() trick is needed to show first frame instead of black
                        VideoPlayer.Pause();
                        // Keeps IsPlaying in step with the paused player.
                        IsPlaying = false;
                        VideoPlayer.Position = TimeSpan.FromSeconds(ViewModel.Position);
                    }

                    UpdateErrorMessage();
                };

                VideoPlayer.MediaEnded += (sender, args) =>
                {
                    // At the end the player is stopped and rewound to 0, so the next play starts
                    // from the beginning; ShowReplay keeps the panel up because the mouse handlers
                    // return early while it is set.
                    VideoPlayer.Stop();
                    IsPlaying = false;
                    Position = 0;
                    ViewModel.ShowReplay = true;
                };

                VideoPlayer.Play(); // This Pause() trick is needed to show first frame instead of black
                VideoPlayer.Pause();
            }

            if (PositionScrubber != null)
            {
                // The Thumb is found in the Slider's visual tree, since the Slider exposes no
                // direct access to it.
                Thumb thumb = VisualTreeWalker.FindVisualChild<Thumb>(PositionScrubber);

                // Both time pop-ups are added to this control's adorner layer.
                _adornerLayer = AdornerLayer.GetAdornerLayer(this);
                _positionThumbTimeAdorner = new ThumbTimeAdorner(thumb,
                    (Brush)_xamlResources["ThumbAdornerBackgroundBrush"],
                    (Brush)_xamlResources["ThumbAdornerForegroundBrush"]);

                PositionScrubber.MouseLeave += PositionScrubberOnMouseLeave;
                PositionScrubber.MouseMove += PositionScrubberOnMouseMove;
            }

            MouseEnter += OnMouseEnter;
            MouseLeave += OnMouseLeave;
            MouseMove += OnMouseMove;

            // See if we can determine that video content is failing to load.
            await Task.Delay(MillisecondsToWaitForVideoToLoad);
            UpdateErrorMessage();
        }

        /// <summary>
        /// Notifies listeners that a propertyName has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="args">PropertyChangedEventArgs.</param>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // Copied to a local so a handler removed between the check and the call cannot cause a
            // null call.
            var changeHandler = PropertyChanged;
            if (changeHandler != null)
            {
                changeHandler(this, args);
            }
        }

        /// <summary>
        /// Helper funct to wrap raising PropertyChanged with the propertyName.
        /// </summary>
        /// <param name="propertyName">Name of the changed property.</param>
        private void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// This method will display the control panel when the mouse moves over the video player.
        /// </summary>
        /// <param name="sender">The control element.</param>
        /// <param name="mouseEventArgs">The mouse event args.</param>
        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // The control panel is always shown at the end of a video.
            if (ViewModel.ShowReplay)
            {
                return;
            }

            VideoControl thiscontrol = (VideoControl)sender;
            thiscontrol.ViewModel.ShowControlsPanel = true;
            // Stop then conditional Start restarts the 5 second countdown; it is not restarted
            // while the pointer is on the panel or the video is paused, so the panel stays.
            ControlsPanelHiderTimer.Stop();

            if (!VideoControlsPanel.IsMouseOver && IsPlaying)
            {
                ControlsPanelHiderTimer.Start();
            }
        }

        /// <summary>
        /// This method will display the control panel when the mouse moves over the video player.
        /// </summary>
        /// <param name="sender">The control element.</param>
        /// <param name="mouseEventArgs">The mouse event args.</param>
        private void OnMouseEnter(object sender, MouseEventArgs mouseEventArgs)
        {
            // The control panel is always shown at the end of a video.
            if (ViewModel.ShowReplay)
            {
                return;
            }

            VideoControl thiscontrol = (VideoControl)sender;
            thiscontrol.ViewModel.ShowControlsPanel = true;

            if (IsPlaying)
            {
                ControlsPanelHiderTimer.Start();
            }
        }

        /// <summary>
        /// This method will hide the control panel after a time using the VideoControl panel hider timer.
        /// </summary>
        /// <param name="sender">The control element.</param>
        /// <param name="mouseEventArgs">The mouse event args.</param>
        private void OnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            VideoControl thiscontrol = (VideoControl)sender;

            // The adorners live in the adorner layer, outside this control, so moving onto them
            // raises MouseLeave; that is not treated as leaving the player.
            bool notOverActualControl = !((_positionHoverTimeAdorner != null &&
                  _positionHoverTimeAdorner.IsMouseOver) ||
                 VideoControlsPanel.IsMouseOver ||
                 _positionThumbTimeAdorner.IsMouseOver);

            if (notOverActualControl)
            {
                if (IsPlaying)
                {
                    // The panel is hidden at once on a real leave, but only while playing.
                    thiscontrol.ViewModel.ShowControlsPanel = false;
                    ControlsPanelHiderTimer.Stop();
                }
            }
        }

        /// <summary>
        /// This method handles mouse leaves over the thumb.
        /// </summary>
        /// <param name="sender">The control element.</param>
        /// <param name="mouseEventArgs">The mouse event args.</param>
        private void PositionScrubberOnMouseLeave(object sender, MouseEventArgs mouseEventArgs)
        {
            // The hover pop-up is dropped when the pointer leaves the scrubber.
            if (_positionHoverTimeAdorner != null && AdornerHelper.Contains(_adornerLayer, _positionHoverTimeAdorner))
            {
                _adornerLayer.Remove(_positionHoverTimeAdorner);
                _positionHoverTimeAdorner = null;
            }
        }

        /// <summary>
        /// This method handles mouse moves over the thumb.
        /// </summary>
        /// <param name="sender">The control element.</param>
        /// <param name="mouseEventArgs">The mouse event args.</param>
        private void PositionScrubberOnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // The hover pop-up is rebuilt on every move at the pointer's X relative to the slider,
            // rather than moved.
            if (_positionHoverTimeAdorner != null)
            {
                _adornerLayer.Remove(_positionHoverTimeAdorner);
                _positionHoverTimeAdorner = null;
            }

            var posSlider = (Slider)sender;
            var position = mouseEventArgs.GetPosition(posSlider);

            _positionHoverTimeAdorner = new HoverTimeAdorner(posSlider,
                position.X,
                (Brush)_xamlResources["HoverAdornerBackgroundBrush"],
                (Brush)_xamlResources["HoverAdornerForegroundBrush"]);

            _adornerLayer.Add(_positionHoverTimeAdorner);
        }

        /// <summary>
        /// Initializes the VideoControl.
        /// </summary>
        private void Initialize()
        {
            // Ties the control to its implicit style, which provides the template parts and brush
            // resources.
            DefaultStyleKey = typeof(VideoControl);

            IsVisibleChanged += (sender, args) =>
            {
                VideoControl videoControl = ((VideoControl)sender);
                // Becoming hidden pauses playback.
                if (!(bool)args.NewValue && videoControl.VideoPlayer != null)
                {
                    videoControl.IsPlaying = false;
                }
            };

            DataContextChanged += (_, args) =>
            {
                // A new view model means the media must report loaded again.
                MediaLoaded = false;

                if (args.OldValue is BaseVideoComponentViewModel)
                {
                    ((BaseVideoComponentViewModel)args.OldValue).PropertyChanged -= ViewModelOnPropertyChanged;
                }

                if (args.NewValue is BaseVideoComponentViewModel)
                {
                    ((BaseVideoComponentViewModel)args.NewValue).PropertyChanged += ViewModelOnPropertyChanged;
                    // Remembered so Unloaded can unsubscribe even after DataContext changes.
                    _oldDataContext = ViewModel;
                }
            };

            Loaded += (_, args) =>
            {
                if (ViewModel != null)
                {
                    // Resubscribes on each load, because Unloaded unsubscribes.
                    ViewModel.PropertyChanged -= ViewModelOnPropertyChanged;
                    ViewModel.PropertyChanged += ViewModelOnPropertyChanged;
                    _oldDataContext = ViewModel;
                }
            };

            Unloaded += (_, args) =>
            {
                if (_oldDataContext != null)
                {
                    _oldDataContext.PropertyChanged -= ViewModelOnPropertyChanged;
                    _oldDataContext = null;
                }
                // Unloading stops the player.
                VideoPlayer.Stop();
            };
        }

        /// <summary>
        /// Called when a property on VideoViewModel changes.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="propertyChangedEventArgs">Event args for this call back.</param>
        private void ViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            switch (propertyChangedEventArgs.PropertyName)
            {
                case "ShowControlsPanel":
                    // The thumb pop-up shows only while the panel is visible and the video is
                    // playing, and is never added twice.
                    if (ViewModel != null && !ViewModel.ShowControlsPanel &&
                        AdornerHelper.Contains(_adornerLayer, _positionThumbTimeAdorner))
                    {
                        _adornerLayer.Remove(_positionThumbTimeAdorner);
                    }
                    else if (ViewModel != null && ViewModel.ShowControlsPanel && IsPlaying &&
                        !AdornerHelper.Contains(_adornerLayer, _positionThumbTimeAdorner))
                    {
                        _adornerLayer.Add(_positionThumbTimeAdorner);
                    }

                    break;
            }
        }

        /// <summary>
        /// Gets the position in seconds of the current loaded video.
        /// </summary>
        private double CurrentVideoPosition
        {
            get
            {
                if (VideoPlayer != null)
                {
                    // The player's position in seconds, or 0 before the template is applied.
                    return VideoPlayer.Position.TotalSeconds;
                }

                return 0;
            }
        }
    }
}

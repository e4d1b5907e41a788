/*
 * WPF control that plays media by placing a lazily created MediaElement into the template's
 * PART_MediaHost and driving it through a MediaElementController. User-set properties (Source,
 * Volume, IsMuted, Position) flow through change callbacks into the controller. The controller's
 * PropertyChanged notifications flow back into properties with private setters: CanPlay, CanPause,
 * CurrentState, Duration and Position. Each CurrentState change then derives IsPlaying and
 * IsPaused and raises CurrentStateInvalidated. The controller is built in the constructor, so it
 * exists before any property callback or template application reaches it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    [TemplatePart(Name = "PART_MediaHost", Type = typeof(ContentControl))]
    public class MediaViewer : Control
    {
        /// <summary>
        /// Created on the first read of the MediaElement property. The same instance is handed to
        /// the controller and to each template host.
        /// </summary>
        private MediaElement _mediaElement;
        /// <summary>
        /// Created on the first read of Controller, which also forces creation of the MediaElement
        /// it wraps.
        /// </summary>
        private MediaElementController _controller;

        /// <summary>
        /// Default for Duration: a zero-length span until the controller reports NaturalDuration.
        /// </summary>
        private static readonly Duration _emptyDuration = new Duration(TimeSpan.Zero);

        /// <summary>
        /// Each ...PropertyKey field and its internal ...Property alias refer to one registered
        /// property. Getters read through the alias, and the private setters write through the key.
        /// </summary>
        private static readonly DependencyProperty IsPausedPropertyKey = DependencyProperty.Register(
            "IsPaused", typeof(bool), typeof(MediaViewer), new PropertyMetadata(false));
        internal static readonly DependencyProperty IsPausedProperty = IsPausedPropertyKey;

        private static readonly DependencyProperty CanPlayPropertyKey = DependencyProperty.Register(
            "CanPlay", typeof(bool), typeof(MediaViewer),
            new PropertyMetadata(false, CanPlayChanged));
        internal static readonly DependencyProperty CanPlayProperty = CanPlayPropertyKey;

        private static readonly DependencyProperty CanPausePropertyKey = DependencyProperty.Register(
            "CanPause", typeof(bool), typeof(MediaViewer),
            new PropertyMetadata(false, CanPauseChanged));
        internal static readonly DependencyProperty CanPauseProperty = CanPausePropertyKey;

        private static readonly DependencyProperty IsPlayingPropertyKey = DependencyProperty.Register(
            "IsPlaying", typeof(bool), typeof(MediaViewer), new PropertyMetadata(false));
        internal static readonly DependencyProperty IsPlayingProperty = IsPlayingPropertyKey;

        private static readonly DependencyProperty DurationPropertyKey = DependencyProperty.Register(
            "Duration", typeof(Duration), typeof(MediaViewer), new PropertyMetadata(_emptyDuration));
        internal static readonly DependencyProperty DurationProperty = DurationPropertyKey;

        /// <summary>
        /// Starts at Closed; its change callback derives IsPlaying and IsPaused from the new state.
        /// </summary>
        private static readonly DependencyProperty CurrentStatePropertyKey = DependencyProperty.Register(
            "CurrentState", typeof(MediaPresenterState), typeof(MediaViewer),
            new PropertyMetadata(MediaPresenterState.Closed, CurrentStateChangedShim));
        internal static readonly DependencyProperty CurrentStateProperty = CurrentStatePropertyKey;

        [SuppressMessage(
            "Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline",
            Justification = "AUTOGEN: Initializes static members.")]
        static MediaViewer()
        {
        }

        /// <summary>
        /// DefaultStyleKey selects the theme style for this type. InitializeInstance then builds
        /// the controller and subscribes to its notifications.
        /// </summary>
        public MediaViewer()
        {
            DefaultStyleKey = typeof(MediaViewer);

            InitializeInstance();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The previous host is read before the field is refreshed. This lets
            // InitializeMediaHost detach the shared MediaElement from the old host before adding
            // it to the new one, since a WPF element can have only one parent.
            var mediaHost = MediaHost;
            // Null when the template has no ContentControl named PART_MediaHost; no host then
            // receives the MediaElement.
            _privateBackingFieldForProperty_MediaHost = GetTemplateChild("PART_MediaHost") as ContentControl;

            InitializeMediaHost(mediaHost, MediaHost);
        }

        private MediaElement MediaElement
        {
            get
            {
                if (ReferenceEquals(_mediaElement, null))
                {
                    MediaElement = new MediaElement();
                }

                return _mediaElement;
            }
            set
            {
                if (!EqualityComparer<MediaElement>.Default.Equals(_mediaElement, value))
                {
                    _mediaElement = value;
                }
            }
        }

        private MediaElementController Controller
        {
            get
            {
                if (ReferenceEquals(_controller, null))
                {
                    Controller = new MediaElementController(MediaElement);
                }

                return _controller;
            }
            set
            {
                if (!EqualityComparer<MediaElementController>.Default.Equals(_controller, value))
                {
                    _controller = value;
                }
            }
        }

        [Category("Value")]
        public Uri Source
        {
            get { return (Uri)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }

        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
            "Source", typeof(Uri), typeof(MediaViewer),
            new PropertyMetadata(null, SourceChangedShim));

        /// <summary>
        /// Static property callbacks cast the sender and forward to instance methods; Volume,
        /// IsMuted, Position and CurrentState follow the same pattern.
        /// </summary>
        private static void SourceChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var that = (MediaViewer)d;
            that.OnSourceChanged();
        }

        public bool IsPaused
        {
            get { return (bool)GetValue(IsPausedProperty); }
            private set { SetValue(IsPausedPropertyKey, value); }
        }

        public bool CanPlay
        {
            get { return (bool)GetValue(CanPlayProperty); }
            private set { SetValue(CanPlayPropertyKey, value); }
        }

        public bool CanPause
        {
            get { return (bool)GetValue(CanPauseProperty); }
            private set { SetValue(CanPausePropertyKey, value); }
        }

        public bool IsPlaying
        {
            get { return (bool)GetValue(IsPlayingProperty); }
            private set { SetValue(IsPlayingPropertyKey, value); }
        }

        [Category("Behavior")]
        public double Volume
        {
            get { return (double)GetValue(VolumeProperty); }
            set { SetValue(VolumeProperty, value); }
        }

        /// <summary>
        /// Default 0.5. Only a value change runs VolumeChangedShim, so the default is never pushed
        /// and the element keeps its own volume until Volume is set.
        /// </summary>
        public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register(
            "Volume", typeof(double), typeof(MediaViewer),
            new PropertyMetadata(0.5d, VolumeChangedShim));

        private static void VolumeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var that = (MediaViewer)d;
            that.OnVolumeChanged();
        }

        [Category("Behavior")]
        public bool IsMuted
        {
            get { return (bool)GetValue(IsMutedProperty); }
            set { SetValue(IsMutedProperty, value); }
        }

        public static readonly DependencyProperty IsMutedProperty = DependencyProperty.Register(
            "IsMuted", typeof(bool), typeof(MediaViewer),
            new PropertyMetadata(false, IsMutedChangedShim));

        private static void IsMutedChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var that = (MediaViewer)d;
            that.OnIsMutedChanged();
        }

        public Duration Duration
        {
            get { return (Duration)GetValue(DurationProperty); }
            private set { SetValue(DurationPropertyKey, value); }
        }

        [Category("Behavior")]
        public TimeSpan Position
        {
            get { return (TimeSpan)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        /// <summary>
        /// Written from both sides: the controller writes here on every poll, and a user change
        /// seeks the media through OnPositionChanged.
        /// </summary>
        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof(TimeSpan), typeof(MediaViewer),
            new PropertyMetadata(new TimeSpan(), PositionChangedShim));

        private static void PositionChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var that = (MediaViewer)d;
            that.OnPositionChanged();
        }

        /// <summary>
        /// Last position received from the controller. OnPositionChanged uses it to tell a poll
        /// echo apart from a user seek.
        /// </summary>
        private TimeSpan _lastReceivedPosition;

        public MediaPresenterState CurrentState
        {
            get { return (MediaPresenterState)GetValue(CurrentStateProperty); }
            private set { SetValue(CurrentStatePropertyKey, value); }
        }

        private static void CurrentStateChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var that = (MediaViewer)d;
            that.OnCurrentStateChanged((MediaPresenterState)e.OldValue, (MediaPresenterState)e.NewValue);
        }

        /// <summary>
        /// Assigned only in OnApplyTemplate, so it is null before the template is applied.
        /// </summary>
        private ContentControl MediaHost
        {
            get { return _privateBackingFieldForProperty_MediaHost; }
        }

        private ContentControl _privateBackingFieldForProperty_MediaHost;

        /// <summary>
        /// Reading Controller here creates both the MediaElement and the controller during
        /// construction.
        /// </summary>
        private void InitializeInstance()
        {
            Controller.PropertyChanged += OnControllerPropertyChanged;
        }

        [SuppressMessage(
            "NationalInstruments.MeasurementStudio.Libraries",
            "LRM009:ConsiderUsingWeakEventRegistration",
            Justification = "Template parts are guaranteed to be local to the control.")]
        [SuppressMessage(
            "Microsoft.Usage", "CA1801:ReviewUnusedParameters",
            Justification = "Partial method definitions are not required to use method parameters.")]
        private void InitializeMediaHost(ContentControl oldMediaHost, ContentControl newMediaHost)
        {
            // Clearing the old host's Content releases the shared MediaElement. On the first
            // template application the old host is null and this step is skipped.
            if (oldMediaHost != null)
            {
                oldMediaHost.Content = null;
            }

            if (newMediaHost != null)
            {
                newMediaHost.Content = MediaElement;
            }
        }

        /// <summary>
        /// Copies each named controller property into the matching property here. Names not listed,
        /// such as Volume, IsMuted, Source, IsPlaying and IsPaused, are ignored.
        /// </summary>
        private void OnControllerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Position":
                    // The stored value must be set before Position, so the Position callback
                    // compares equal and does not seek back. For example, a poll reports 5 s, 5 s
                    // is stored, Position becomes 5 s, and 5 s == 5 s skips Controller.Position.
                    _lastReceivedPosition = Controller.Position;
                    Position = _lastReceivedPosition;
                    break;
                case "CanPlay":
                    CanPlay = Controller.CanPlay;
                    break;
                case "CanPause":
                    CanPause = Controller.CanPause;
                    break;
                case "CurrentState":
                    CurrentState = Controller.CurrentState;
                    break;
                // The controller announces this after media opens and on entering Closed; Duration
                // then follows the element's natural duration.
                case "NaturalDuration":
                    Duration = Controller.NaturalDuration;
                    break;
            }
        }

        [SuppressMessage(
            "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="oldState",
            Justification="Boilen generated")]
        private void OnCurrentStateChanged(MediaPresenterState oldState, MediaPresenterState newState)
        {
            // Both flags come from the new state alone; Stopped or Closed leaves both false.
            IsPlaying = (newState == MediaPresenterState.Playing);
            IsPaused = (newState == MediaPresenterState.Paused);

            // Raised after both flags are updated, so handlers see them consistent with
            // CurrentState.
            OnCurrentStateInvalidated();
        }

        /// <summary>
        /// Empty callbacks: CanPlay and CanPause changes have no effect beyond the stored value.
        /// </summary>
        private static void CanPlayChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) { }

        private static void CanPauseChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) { }

        /// <summary>
        /// A new source moves the controller to Paused, or to Closed for null, and that state flows
        /// back through CurrentState.
        /// </summary>
        private void OnSourceChanged()
        {
            Controller.Source = Source;
        }

        private void OnVolumeChanged()
        {
            Controller.Volume = Volume;
        }

        private void OnIsMutedChanged()
        {
            Controller.IsMuted = IsMuted;
        }

        private void OnPositionChanged()
        {
            // Writes only when the value differs from the last controller report. For example, a
            // user setting 10 s after 5 s was received seeks to 10 s, and the controller's
            // notification then stores 10 s.
            if (Position != _lastReceivedPosition)
            {
                Controller.Position = Position;
            }
        }

        public void Play()
        {
            // Does nothing while CanPlay is false, that is, until the controller reports a state
            // other than Closed.
            if (CanPlay)
            {
                Controller.Play();
            }
        }

        public void Pause()
        {
            // Does nothing unless the controller has reported CanPause as true.
            if (CanPause)
            {
                Controller.Pause();
            }
        }

        /// <summary>
        /// Plain delegate field: OnCurrentStateInvalidated calls the handlers directly, not by
        /// routing through the element tree.
        /// </summary>
        private RoutedEventHandler _currentStateInvalidated;

        public event RoutedEventHandler CurrentStateInvalidated
        {
            add { _currentStateInvalidated += value; }
            remove { _currentStateInvalidated -= value; }
        }

        protected virtual void OnCurrentStateInvalidated()
        {
            // The delegate is copied to a local so a removal between the null check and the call
            // cannot leave a null to invoke.
            var handler = _currentStateInvalidated;
            if (null != handler)
            {
                // The args carry no RoutedEvent; handlers get only this control as the sender.
                handler(this, new System.Windows.RoutedEventArgs());
            }
        }
    }
}

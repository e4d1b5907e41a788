/*
 * Keeps its own playback state for a WPF MediaElement set to manual loading and publishes it
 * through INotifyPropertyChanged. Play, Pause, a new Source and the end of media each record a
 * MediaState through SetElementState. That state is mapped to a MediaPresenterState and assigned
 * to CurrentState. A real state change raises notifications for the flags it affects and starts or
 * stops a 10 ms timer whose ticks announce Position while playing. Getters such as Position,
 * Volume and NaturalDuration read the element directly, so the notifications carry only names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    public class MediaElementController : INotifyPropertyChanged
    {
        /// <summary>
        /// The wrapped element is readonly, and every media call goes to it.
        /// </summary>
        private readonly MediaElement _mediaElement;
        /// <summary>
        /// Created on the first switch to Playing and reused afterwards.
        /// </summary>
        private DispatcherTimer _positionPoller;
        /// <summary>
        /// Weak listener, created lazily, that routes timer ticks to OnPollPosition.
        /// </summary>
        private IWeakEventListener<DispatcherTimer> _privateBackingFieldForProperty_DispatcherTimerTickListener;
        private MediaPresenterState _currentState;

        /// <summary>
        /// Hooks the open and failure events; InitializeInstance then hooks media end and switches
        /// the element to manual loading.
        /// </summary>
        public MediaElementController(MediaElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));

            _mediaElement = element;

            _mediaElement.MediaOpened += OnMediaOpened;
            _mediaElement.MediaFailed += OnMediaFailed;

            InitializeInstance();
        }

        /// <summary>
        /// A failed open forces Closed. If the state was not already Closed, this announces CanPlay
        /// and CanPause and stops polling.
        /// </summary>
        private void OnMediaFailed(object sender, ExceptionRoutedEventArgs e)
        {
            CurrentState = MediaPresenterState.Closed;
        }

        /// <summary>
        /// Opening changes no state, but the duration and the element's CanPause become known, so
        /// those names are announced again.
        /// </summary>
        private void OnMediaOpened(object sender, RoutedEventArgs e)
        {
            OnPropertyChanged("CanPlay");
            OnPropertyChanged("CanPause");
            OnPropertyChanged("NaturalDuration");
        }

        /// <summary>
        /// Repeated calls create no second timer and do not restart a running one.
        /// </summary>
        private void StartPollingPosition()
        {
            if (_positionPoller == null)
            {
                _positionPoller = new DispatcherTimer();
                // 10 ms allows up to about 100 Position notifications per second while playing.
                _positionPoller.Interval = TimeSpan.FromMilliseconds(10);

                DispatcherTimerTickListener.Add(_positionPoller);
            }

            if (!_positionPoller.IsEnabled)
            {
                _positionPoller.Start();
            }
        }

        /// <summary>
        /// The timer is stopped but kept, so a later Play restarts the same one. A timer that was
        /// never created is ignored.
        /// </summary>
        private void StopPollingPosition()
        {
            if (_positionPoller != null && _positionPoller.IsEnabled)
            {
                _positionPoller.Stop();
            }
        }

        /// <summary>
        /// No value is passed; listeners read Position, which comes straight from the element.
        /// </summary>
        private void OnPollPosition(object sender, EventArgs e)
        {
            OnPropertyChanged("Position");
        }

        private IWeakEventListener<DispatcherTimer> DispatcherTimerTickListener
        {
            get
            {
                if (ReferenceEquals(_privateBackingFieldForProperty_DispatcherTimerTickListener, null))
                {
                    DispatcherTimerTickListener = WeakEvent.CreateDispatcherTimerTickListener(OnPollPosition);
                }

                return _privateBackingFieldForProperty_DispatcherTimerTickListener;
            }
            set
            {
                if (!EqualityComparer<IWeakEventListener<DispatcherTimer>>.Default.Equals(_privateBackingFieldForProperty_DispatcherTimerTickListener, value))
                {
                    _privateBackingFieldForProperty_DispatcherTimerTickListener = value;
                }
            }
        }

        public Duration NaturalDuration
        {
            get { return GetNaturalDuration(); }
        }

        public TimeSpan Position
        {
            get
            {
                return _mediaElement.Position;
            }
            set
            {
                // Seeks and notifies only on a real change; setting the current position again
                // does nothing.
                if (Position != value)
                {
                    SetPositionImpl(value);
                    OnPropertyChanged("Position");
                }
            }
        }

        public double Volume
        {
            get { return _mediaElement.Volume; }
            set
            {
                if (Volume != value)
                {
                    _mediaElement.Volume = value;
                    OnPropertyChanged("Volume");
                }
            }
        }

        public Uri Source
        {
            get 
            {
                return GetSourceImpl(); 
            }
            set
            {
                // On a new Uri the state goes to Closed first, which stops polling and announces
                // CanPlay and CanPause. SetSourceImpl then moves it to Paused for a non-null Uri.
                // For null, the second Closed equals the current state and raises nothing.
                if (Source != value)
                {
                    CurrentState = MediaPresenterState.Closed;
                    SetSourceImpl(value);
                    OnPropertyChanged("Source");
                }
            }
        }

        public bool IsMuted
        {
            get { return _mediaElement.IsMuted; }
            set
            {
                if (IsMuted != value)
                {
                    _mediaElement.IsMuted = value;
                    OnPropertyChanged("IsMuted");
                }
            }
        }

        public bool IsPaused
        {
            get { return CurrentState == MediaPresenterState.Paused; }
        }

        public bool IsPlaying
        {
            get { return CurrentState == MediaPresenterState.Playing; }
        }

        /// <summary>
        /// True in Playing, Paused and Stopped; false only in Closed.
        /// </summary>
        public bool CanPlay
        {
            get { return CurrentState != MediaPresenterState.Closed; }
        }

        public bool CanPause
        {
            // Also needs the element's own CanPause, which is why OnMediaOpened announces it
            // again.
            get { return CurrentState != MediaPresenterState.Closed && _mediaElement.CanPause; }
        }

        public void Pause()
        {
            PauseImpl();
        }

        public void Play()
        {
            PlayImpl();
        }

        private PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            // Lock-free add: the combine is retried when another thread swapped the delegate
            // between the read and the CompareExchange. Removal works the same way.
            add
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler);
                }
                while (handler != oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler = _propertyChanged;
                PropertyChangedEventHandler oldHandler;
                do
                {
                    oldHandler = handler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, newHandler, oldHandler);
                }
                while (handler != oldHandler);
            }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a concurrent removal cannot null it between the check and the
            // call.
            PropertyChangedEventHandler handler = _propertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public MediaPresenterState CurrentState
        {
            get { return _currentState; }
            // Only code in this assembly can set the state. Equal values are ignored, so no
            // notification repeats.
            internal set
            {
                if (CurrentState != value)
                {
                    MediaPresenterState old = _currentState;
                    _currentState = value;

                    OnCurrentStateChanged(old, _currentState);
                }
            }
        }

        private void OnCurrentStateChanged(MediaPresenterState oldState, MediaPresenterState currentState)
        {
            // CanPlay depends on the state only through Closed, and so does the state part of
            // CanPause, so both are announced only when Closed is entered or left.
            if (oldState == MediaPresenterState.Closed || currentState == MediaPresenterState.Closed)
            {
                OnPropertyChanged("CanPlay");
                OnPropertyChanged("CanPause");
            }

            // The flag of the state being left is announced, since it turns false.
            if (oldState == MediaPresenterState.Paused)
            {
                OnPropertyChanged("IsPaused");
            }
            else if (oldState == MediaPresenterState.Playing)
            {
                OnPropertyChanged("IsPlaying");
            }

            // Example, Paused to Playing: IsPaused is announced, then IsPlaying, polling starts,
            // then CurrentState.
            switch (currentState)
            {
                case MediaPresenterState.Closed:
                    OnPropertyChanged("NaturalDuration");
                    StopPollingPosition();

                    break;
                case MediaPresenterState.Paused:
                    OnPropertyChanged("IsPaused");
                    StopPollingPosition();

                    break;
                case MediaPresenterState.Playing:
                    OnPropertyChanged("IsPlaying");
                    StartPollingPosition();

                    break;
                case MediaPresenterState.Stopped:
                    // Position is announced after polling stops, so listeners read the position
                    // left by the element's Stop.
                    StopPollingPosition();
                    OnPropertyChanged("Position");

                    break;
            }

            // Announced last, so listeners of CurrentState see the other names already announced.
            OnPropertyChanged("CurrentState");
        }

        private void InitializeInstance()
        {
            _mediaElement.MediaEnded += OnMediaEnded;
            // With manual loading, opening media never starts playback; Play must be called. WPF's
            // MediaElement reports no state of its own, so the state follows the calls made here.
            _mediaElement.LoadedBehavior = MediaState.Manual;
            _mediaElement.UnloadedBehavior = MediaState.Manual;
        }

        private void OnMediaEnded(object sender, RoutedEventArgs e)
        {
            // Stops the element at the end, then records Stop, which becomes Stopped and ends
            // polling.
            _mediaElement.Stop();
            SetElementState(MediaState.Stop);
        }

        private void SetElementState(MediaState state)
        {
            // _elementState holds the last commanded state, and the mapping handler is called
            // directly with null event args.
            _elementState = state;
            OnMediaElementStateChanged(_mediaElement, null);
        }

        /// <summary>
        /// Starts at Close, matching an element with no media.
        /// </summary>
        private MediaState _elementState = MediaState.Close;

        private void OnMediaElementStateChanged(object sender, RoutedEventArgs e)
        {
            // Each of the four handled MediaState values maps to one MediaPresenterState; any
            // other value leaves CurrentState unchanged.
            switch (_elementState)
            {
                case MediaState.Play:
                    CurrentState = MediaPresenterState.Playing;
                    break;
                case MediaState.Stop:
                    CurrentState = MediaPresenterState.Stopped;
                    break;
                case MediaState.Pause:
                    CurrentState = MediaPresenterState.Paused;
                    break;
                case MediaState.Close:
                    CurrentState = MediaPresenterState.Closed;
                    break;
            }
        }

        private Duration GetNaturalDuration()
        {
            return _mediaElement.NaturalDuration;
        }

        private void PlayImpl()
        {
            // Commands the element, then records Play, so CurrentState becomes Playing and polling
            // starts.
            _mediaElement.Play();
            SetElementState(MediaState.Play);
        }

        private void PauseImpl()
        {
            _mediaElement.Pause();
            SetElementState(MediaState.Pause);
        }

        private Uri GetSourceImpl()
        {
            return _mediaElement.Source;
        }

        private void SetSourceImpl(Uri uri)
        {
            // Stops the previous media before swapping the source, then pauses. The recorded state
            // is Pause for a Uri and Close for null.
            _mediaElement.Stop();
            _mediaElement.Source = uri;
            _mediaElement.Pause();
            SetElementState(uri == null ? MediaState.Close : MediaState.Pause);
        }

        private void SetPositionImpl(TimeSpan position)
        {
            _mediaElement.Position = position;
        }
    }
}

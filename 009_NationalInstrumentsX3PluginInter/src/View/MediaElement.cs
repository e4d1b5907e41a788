// The members of Silverlight's MediaElement that the video control calls (CurrentState and CurrentStateChanged,
// AutoPlay, SetSource, CanSeek, RenderedFramesPerSecond), on WPF's MediaElement, which has none of them; a source set by
// its location (the lobby's sounds, 105) opens and plays as in Silverlight.
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace NationalInstruments.X3.PluginInterfaces.View
{
    /// <summary>
    /// A WPF MediaElement that keeps Silverlight's play state and plays a stream.
    /// </summary>
    public class MediaElement : System.Windows.Controls.MediaElement
    {
        private MediaElementState _stateWhenOpened;
        private string _temporaryCopy;
        private bool _openingStream;
        private bool _autoPlayWhenOpened;
        private int _renderedFrames;
        private readonly Stopwatch _sinceFramesRead = Stopwatch.StartNew();

        public MediaElement()
        {
            // WPF takes Play, Pause and Stop only in Manual mode; the video control stops the media itself when unloaded.
            LoadedBehavior = MediaState.Manual;
            UnloadedBehavior = MediaState.Manual;
            AutoPlay = true;
            MediaOpened += (s, e) =>
            {
                // A source set by its location plays once open when AutoPlay is set by then, unless a call chose.
                if (_autoPlayWhenOpened && AutoPlay)
                {
                    _stateWhenOpened = MediaElementState.Playing;
                    base.Play();
                }

                _autoPlayWhenOpened = false;
                // Silverlight buffers once opened, then plays or waits, unless a handler or an earlier call chose.
                ChangeState(MediaElementState.Buffering);
                if (CurrentState == MediaElementState.Buffering)
                {
                    ChangeState(_stateWhenOpened);
                }
            };
            MediaEnded += (s, e) =>
            {
                // Silverlight pauses at the end, at a position equal to the duration.
                Position = NaturalDuration.TimeSpan;
                Pause();
            };
            MediaFailed += (s, e) => ChangeState(MediaElementState.Closed);
        }

        /// <summary>
        /// Gets the state of the media; Closed while no source is set.
        /// </summary>
        public MediaElementState CurrentState { get; private set; }

        /// <summary>
        /// Raised after CurrentState changed; the handlers read CurrentState.
        /// </summary>
        public event RoutedEventHandler CurrentStateChanged;

        /// <summary>
        /// Gets or sets whether a source plays as soon as it is open.
        /// </summary>
        public bool AutoPlay { get; set; }

        /// <summary>
        /// Gets whether Position can be set: the media has a known length.
        /// </summary>
        public bool CanSeek
        {
            get { return NaturalDuration.HasTimeSpan; }
        }

        /// <summary>
        /// Gets the frames rendered per second while playing, since the last time it was read.
        /// </summary>
        public double RenderedFramesPerSecond
        {
            get
            {
                double framesPerSecond = _renderedFrames / _sinceFramesRead.Elapsed.TotalSeconds;
                _renderedFrames = 0;
                _sinceFramesRead.Restart();
                return framesPerSecond;
            }
        }

        /// <summary>
        /// Opens the media of the stream, read whole from its start. WPF plays media from a location only, so the
        /// stream plays from a temporary copy, a new one each time, as Silverlight opened the stream again.
        /// </summary>
        public void SetSource(Stream stream)
        {
            var fileStream = stream as FileStream;
            string previousCopy = _temporaryCopy;
            _temporaryCopy = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (fileStream != null ? Path.GetExtension(fileStream.Name) : string.Empty));
            if (stream.CanSeek)
            {
                stream.Position = 0;
            }

            using (var copy = File.Create(_temporaryCopy))
            {
                stream.CopyTo(copy);
            }

            _stateWhenOpened = AutoPlay ? MediaElementState.Playing : MediaElementState.Stopped;
            _openingStream = true;
            Source = new Uri(_temporaryCopy);
            _openingStream = false;
            // In Manual mode WPF opens the media only when asked to play or pause it.
            if (AutoPlay)
            {
                base.Play();
            }
            else
            {
                base.Pause();
            }

            ChangeState(MediaElementState.Opening);
            DeleteCopy(previousCopy);
        }

        public new void Play()
        {
            base.Play();
            RequestState(MediaElementState.Playing);
        }

        public new void Pause()
        {
            base.Pause();
            RequestState(MediaElementState.Paused);
        }

        public new void Stop()
        {
            base.Stop();
            RequestState(MediaElementState.Stopped);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == SourceProperty && e.NewValue == null)
            {
                ChangeState(MediaElementState.Closed);
            }
            else if (e.Property == SourceProperty && !_openingStream)
            {
                // Silverlight opens a source as soon as it is set (in Manual mode WPF opens it when asked to pause).
                _stateWhenOpened = MediaElementState.Stopped;
                _autoPlayWhenOpened = true;
                base.Pause();
                ChangeState(MediaElementState.Opening);
            }
        }

        /// <summary>
        /// A request while opening is the state once open; with no media there is no state to change.
        /// </summary>
        private void RequestState(MediaElementState state)
        {
            if (CurrentState == MediaElementState.Opening)
            {
                _autoPlayWhenOpened = false;
                _stateWhenOpened = state;
            }
            else if (CurrentState != MediaElementState.Closed)
            {
                ChangeState(state);
            }
        }

        private void ChangeState(MediaElementState state)
        {
            // Frames are counted while playing only.
            CompositionTarget.Rendering -= CountRenderedFrame;
            if (state == MediaElementState.Playing)
            {
                CompositionTarget.Rendering += CountRenderedFrame;
            }

            CurrentState = state;
            if (CurrentStateChanged != null)
            {
                CurrentStateChanged(this, new RoutedEventArgs());
            }
        }

        /// <summary>
        /// Deletes a copy that no longer plays; one that the player still holds stays in the temporary folder.
        /// </summary>
        private static void DeleteCopy(string path)
        {
            try
            {
                if (path != null)
                {
                    File.Delete(path);
                }
            }
            catch (IOException)
            {
            }
        }

        private void CountRenderedFrame(object sender, EventArgs e)
        {
            _renderedFrames++;
        }
    }
}

/*
 * Implements the sound editor's button and media logic as a state pattern. Each state object holds
 * the ISoundEditor it drives and overrides only the events that are valid for it; the base class
 * throws InvalidOperationException for the rest. A state changes by assigning a new state object
 * to the parent's State, and InitializeState sets the parent's button, busy and close flags for
 * that state. Loading or recording leads from InitialState to LoadedState or RecordingState. Play
 * leads from LoadedState to PlaybackState, which returns on stop or media end. A finished
 * recording ends in LoadedState when the buffer has data, or in InitialState when it is empty.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using MediaElement = NationalInstruments.X3.PluginInterfaces.View.MediaElement;
using NationalInstruments.X3.PluginInterfaces;

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Class represents the state of the sound editor in terms of record/play button state management
    /// </summary>
    public abstract class SoundEditorState
    {
        /// <summary>
        /// Every state reads and writes this editor. A state replaces itself by assigning
        /// _parent.State, and each new state receives the same parent.
        /// </summary>
        protected ISoundEditor _parent;

        public SoundEditorState(ISoundEditor parent)
        {
            _parent = parent;
        }

        // called when sample arrives from the microphone
        public virtual void SampleArrive()
        {
            // An event the current state does not override surfaces as an error whose message
            // includes this state's ToString.
            throw new InvalidOperationException("Samples should not arrive while in the state " + this);
        }

        // handle when window pops in
        public abstract void InitializeState();

        // handle when media ends
        public virtual void MediaEnd()
        {
            throw new InvalidOperationException("Media should not end while in the state " + this);
        }

        // override button presses based on current state
        public virtual void ClickRecord()
        {
            throw new InvalidOperationException("Should not press record while in the state " + this);
        }
        public virtual void ClickPlay(MediaElement mediaPlayer)
        {
            throw new InvalidOperationException("Should not press play while in the state " + this);
        }
        public virtual void ClickSave(Action<bool> onComplete)
        {
            throw new InvalidOperationException("Should not press save while in the state " + this);
        }
        public virtual void ClickLoad()
        {
            throw new InvalidOperationException("Should not press load while in the state " + this);
        }
        public virtual void ClickZoomOut()
        {
            throw new InvalidOperationException("Should not press save while in the state " + this);
        }
        public virtual void ClickZoomIn()
        {
            throw new InvalidOperationException("Should not press save while in the state " + this);
        }
    }

    /// <summary>
    /// IdleState, abstract state, provides method in common to LoadedState and InitialState
    /// </summary>
    public abstract class IdleState : SoundEditorState
    {

        public IdleState(ISoundEditor parent)
            : base(parent)
        {

        }

        /// <summary>
        /// function is called when user clicks record button.  Clears existing audio
        /// and starts recording from the microphone.
        /// </summary>
        public override void ClickRecord()
        {
            // Recording starts only when device access is granted. Otherwise only the status text
            // changes and the state stays idle.
            if (_parent.Mic.RequestDeviceAccess())
            {
                // Audio, selection and waveform are reset before recording, so the new take starts
                // from an empty buffer and view.
                _parent.ClearAudio();
                _parent.ResetSelection();
                _parent.UpdateWaveform();
                try
                {
                    // The microphone writes into the buffer's Sink. State switches only after
                    // StartRecording returns, so if it throws the editor stays idle with the
                    // buffer already cleared and shows the no-device message.
                    _parent.Mic.StartRecording(_parent.Buffer.Sink);
                    _parent.State = new RecordingState(_parent);          // switch to recording state
                }
                catch
                {
                    _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorNoRecordingDeviceAvailable");
                }
            }
            else
            {
                _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorMicrophoneAccessDenied");
            }
        }

        /// <summary>
        /// function is called when user clicks the load button.
        /// </summary>
        public override void ClickLoad()
        {
            // A single-file dialog offers RSO, RSF, WAV and MP3 files. All further work happens in
            // the ShowDialog callback, which returns at once when the result is false.
            var ofd = PluginHost.Environment.CreateOpenFileDialog();
            ofd.Filter = string.Format("{0} (*.rso,*.rsf,*.wav,*.mp3)|*.rso;*.rsf;*.wav;*.mp3", PluginHost.Environment.GetLocalizedString("SoundEditor", "AudioFilesFilter"));
            ofd.Multiselect = false;
            ofd.ShowDialog(result =>
            {
                if (!result) return;
                var file = ofd.File;
                // Files over 10*1024000, or 10,240,000, bytes are refused with a status message
                // before IsBusy is set, so the busy flag is never raised for them.
                if (file.Length > (10*1024000))
                {
                    _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorFileTooBig");
                    return;
                }
                // IsBusy is raised before reading and cleared at the end of each path, including
                // after a caught failure.
                _parent.IsBusy = true;
                // MP3 files go to the host for conversion into WAV bytes, which are then read with
                // the WAV reader. The result arrives in a callback, so this branch returns at once
                // and clears IsBusy only inside that callback.
                if (file.Extension.ToLowerInvariant().Equals(".mp3"))
                {
                    _parent.StatusText = SoundEditorViewModel.loadingText;
                    PluginHost.Environment.MP3ToWavConvert(file.FullName, bytes =>
                    {
                        try
                        {
                            Stream stream = new MemoryStream(bytes);
                            // Reading starts from the first converted byte.
                            stream.Position = 0;
                            _parent.Buffer.ReadFromFileStream(stream, WaveFileReader.only);
                            _parent.ResetSelection();
                            _parent.UpdateWaveform();
                            _parent.State = new LoadedState(_parent);
                        }
                        catch (Exception e)
                        {
                            // On any exception the editor returns to InitialState and clears its
                            // audio, selection and waveform, dropping any partly read data. The
                            // exception message then picks the status text.
                            _parent.State = new InitialState(_parent);       // on failure, go back to not recording state
                            _parent.ClearAudio();
                            _parent.ResetSelection();
                            _parent.UpdateWaveform();
                            // true marks the MP3 path, so a generic failure reports the MP3 read
                            // message.
                            SetStatusMessage(e, true);
                        }
                        _parent.IsBusy = false;
                    });
                    return;
                }
                try
                {
                    // The lower-cased extension chooses the reader. .wav uses WaveFileReader.only,
                    // while .rso and .rsf use RsoFileReader.only. Any other extension throws into
                    // the catch below.
                    var stream = file.OpenRead();
                    if (file.Extension.ToLowerInvariant().Equals(".wav"))
                    {
                        _parent.Buffer.ReadFromFileStream(stream, WaveFileReader.only);
                    }
                    else if (file.Extension.ToLowerInvariant().Equals(".rso") || file.Extension.ToLowerInvariant().Equals(".rsf"))
                    {
                        _parent.Buffer.ReadFromFileStream(stream, RsoFileReader.only);
                    }
                    else
                    {
                        throw new Exception("Opened bad file!");
                    }
                    stream.Close();
                    // Only a complete read reaches these steps: the selection is reset, the
                    // waveform redrawn and LoadedState entered.
                    _parent.ResetSelection();
                    _parent.UpdateWaveform();
                    _parent.State = new LoadedState(_parent);
                }
                catch (Exception e)
                {
                    _parent.State = new InitialState(_parent);       // on failure, go back to not recording state
                    _parent.ClearAudio();
                    _parent.ResetSelection();
                    _parent.UpdateWaveform();
                    SetStatusMessage(e, false);
                }
                _parent.IsBusy = false;
            });
        }
        /// <summary>
        /// Maps an exception to a localized status. The messages SoundEditorChannelError and
        /// SoundEditorBitsPerSampleError get their own texts. Any other message, such as "Opened
        /// bad file!", falls back to the MP3 or the WAV read failure depending on isMp3.
        /// </summary>
        private void SetStatusMessage(Exception e, bool isMp3)
        {
            if (e.Message == "SoundEditorChannelError")
            {
                _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorChannelError");
            }
            else if (e.Message == "SoundEditorBitsPerSampleError")
            {
                _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorBitsPerSampleError");
            }
            else if (isMp3)
            {
                _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorCouldNotReadMP3");
            }
            else
            {
                _parent.StatusText = PluginHost.Environment.GetLocalizedString("FakeEmpire", "SoundEditorCouldNotReadWAV");
            }
        }
    }

    // state loaded first thing
    public class InitialState : IdleState
    {
        public InitialState(ISoundEditor parent) : base(parent)
        {
        }

        // open state with buttons configured in default state
        public override void InitializeState()
        {
            // No audio is loaded, so play is disabled while record stays available and the window
            // may close.
            _parent.PlayBarVisible = Visibility.Collapsed;
            _parent.PlayEnabled = false;
            _parent.RecordEnabled = true;
            _parent.IsBusy = false;
            _parent.PlayOrStop = true;
            _parent.RecordOrStop = true;
            _parent.CanClose = true;
        }
    }

    // data loaded state.  We can play or save data, or reset to record again
    public class LoadedState : IdleState
    {
        public LoadedState(ISoundEditor parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Record and play are both enabled, and the status returns to the ready text after a load,
        /// recording or playback.
        /// </summary>
        public override void InitializeState()
        {
            _parent.PlayBarVisible = Visibility.Collapsed;
            _parent.RecordEnabled = true;
            _parent.PlayEnabled = true;
            _parent.IsBusy = false;
            _parent.PlayOrStop = true;
            _parent.RecordOrStop = true;
            _parent.CanClose = true;
            _parent.StatusText = SoundEditorViewModel.readyText;
        }

        /// <summary>
        /// A media-end event arriving in this state is ignored rather than reaching the throwing
        /// base handler.
        /// </summary>
        public override void MediaEnd()
        {
            // ignore it
        }

        /// <summary>
        /// Plays a selected section specified by the start/end bars.
        /// </summary>
        /// <param name="mediaPlayer"></param>
        public override void ClickPlay(MediaElement mediaPlayer)
        {
            // When the buffer has no data nothing happens and the state stays loaded.
            if (_parent.Buffer.HasData)
            {
                // Bar fractions are relative to the visible zoom range, so they are mapped back
                // into its coordinates. For example, zoom 100..300 with fractions 0.25 and 0.75
                // plays the span 150..250.
                double zoomDistance = _parent.Zoom.end - _parent.Zoom.start;
                double barStart = _parent.StartBarFraction * zoomDistance + _parent.Zoom.start;
                double barEnd = _parent.EndBarFraction * zoomDistance + _parent.Zoom.start;

                mediaPlayer.SetSource(_parent.Buffer.GenerateSource(barStart, barEnd));
                mediaPlayer.Play();

                // A 30 ms timer moves the play bar. Progress is position over natural duration,
                // forced to 0 when NaN or outside [0,1]. The timer stops itself once the player
                // reports Stopped or Paused.
                var dt = new System.Windows.Threading.DispatcherTimer();
                dt.Tick += (o, args) =>
                {
                    double curr = mediaPlayer.Position.TotalSeconds / mediaPlayer.NaturalDuration.TimeSpan.TotalSeconds;
                    if (curr < 0 || curr > 1 || Double.IsNaN(curr)) curr = 0;
                    if (mediaPlayer.CurrentState == System.Windows.Media.MediaElementState.Stopped || mediaPlayer.CurrentState == System.Windows.Media.MediaElementState.Paused)
                        ((System.Windows.Threading.DispatcherTimer)o).Stop();
                    // Progress is interpolated between the bar fractions and scaled to pixels.
                    // With fractions 0.2 and 0.6 at halfway, barFraction is 0.4, so on a 500-pixel
                    // bitmap the bar sits at 199.
                    double barFraction = _parent.StartBarFraction + curr * (_parent.EndBarFraction - _parent.StartBarFraction);
                    _parent.PlayBarLocation =  barFraction * _parent.WaveformBitmap.PixelWidth - 1;
                };
                dt.Interval = TimeSpan.FromMilliseconds(30);
                dt.Start();
                
                // The switch to PlaybackState comes after Play is called. The timer runs on
                // independently of the state and stops only on the player's own state.
                _parent.State = new PlaybackState(_parent);
            }
        }

        /// <summary>
        /// Loads a file from the local disk. Dialog warns the user that
        /// opening a file clears the current data.
        /// </summary>
        public override void ClickLoad()
        {
            // Loading clears the current audio, so the user confirms first. Only a Button0
            // response, the first button passed and labeled OK, runs the idle load.
            string cancel = PluginHost.Environment.GetLocalizedString("SoundEditor", "ButtonSaveWarnCancel");
            string ok = PluginHost.Environment.GetLocalizedString("GeneralEditor", "OkButton");
            string dialogMessage = PluginHost.Environment.GetLocalizedString("MessagesWarningsErrors", "SoundEditorWarningOpeningClears");
            PluginHost.Environment.ShowMessageDialog(dialogMessage, ok, cancel, string.Empty,
            response =>
            {
                if (response == IX3EditorDialogResponse.Button0)
                {
                    base.ClickLoad();
                }
            });
        }

        /// <summary>
        /// Warns the user that recording clears the current data before recording
        /// </summary>
        public override void ClickRecord()
        {
            // Recording also clears the current audio, so the same OK confirmation is required
            // before the idle record runs.
            string cancel = PluginHost.Environment.GetLocalizedString("SoundEditor", "ButtonSaveWarnCancel");
            string ok = PluginHost.Environment.GetLocalizedString("GeneralEditor", "OkButton");
            string dialogMessage = PluginHost.Environment.GetLocalizedString("MessagesWarningsErrors", "SoundEditorWarningRecordingClears");
            PluginHost.Environment.ShowMessageDialog(dialogMessage, ok, cancel, string.Empty,
            response =>
            {
                if (response == IX3EditorDialogResponse.Button0)
                {
                    base.ClickRecord();
                }
            });
        }

        /// <summary>
        /// Prompts user for the name of the file to save to the project...
        /// Saves the selection as an RSF file.
        /// </summary>
        public override void ClickSave(Action<bool> onComplete)
        {
            // An empty buffer stream skips the prompt and reports false to onComplete.
            if (_parent.Buffer.Stream.Length == 0)
            {
                onComplete.Invoke(false);
                return;
            }
            // The name is checked against the host file-name pattern. Its length limit is the host
            // maximum less four characters, so the appended .rsf still fits.
            PluginHost.Environment.ShowStringPromptDialog(PluginHost.Environment.GetLocalizedString("SoundEditor", "SaveDialogPrompt"),
                                                          PluginHost.Environment.GetLocalizedString("SoundEditor", "SaveDialogOk"),
                                                          PluginHost.Environment.FileNameRegexPattern,
                                                          string.Format(PluginHost.Environment.GetLocalizedString("SoundEditor", "StringValidationFileName"), PluginHost.Environment.FileNameAllowedCharacters),
                                                          PluginHost.Environment.MaxFileNameLength - ".rsf".Length,
                                                          PluginHost.Environment.GetLocalizedString("SoundEditor", "SaveDialogTitle"),
                                                          string.Empty,
                                                          (response, inputString) =>
                                                          {
                                                              if (response == IX3EditorDialogResponse.Button0)
                                                              {
                                                                  // The input is trimmed and .rsf appended, so " take1
                                                                  // " becomes take1.rsf.
                                                                  string fileName = inputString.Trim() + ".rsf";
                                                                  // finishSave maps the bar fractions into zoom
                                                                  // coordinates as ClickPlay does and writes that span
                                                                  // in RSO form to memory. It then adds the bytes to
                                                                  // the project under fileName and reports true.
                                                                  Action finishSave = () =>
                                                                  {
                                                                      // grab a resampled audio file and save it to a file...
                                                                      double zoomDistance = _parent.Zoom.end - _parent.Zoom.start;
                                                                      using (MemoryStream outStream = new MemoryStream())
                                                                      {
                                                                          _parent.Buffer.WriteRsoToStream(outStream,
                                                                                                (zoomDistance * _parent.StartBarFraction) +
                                                                                                _parent.Zoom.start,
                                                                                                (zoomDistance * _parent.EndBarFraction) +
                                                                                                _parent.Zoom.start);
                                                                          PluginHost.Environment.AddFileToCurrentProject(fileName,
                                                                                outStream.ToArray(), true);
                                                                      }
                                                                      onComplete.Invoke(true);
                                                                  };

                                                                  // A name already in the project needs an overwrite
                                                                  // confirmation, and only Button0 continues to
                                                                  // finishSave.
                                                                  if (!PluginHost.Environment.IsFileNameForProjectUnique(fileName))
                                                                  {
                                                                      PluginHost.Environment.ShowWarningDialog(PluginHost.Environment.GetLocalizedString("SoundEditor", "ConfirmFileOverwriteDialogPrompt"), PluginHost.Environment.GetLocalizedString("SoundEditor", "ConfirmFileOverwriteDialogOk"), PluginHost.Environment.GetLocalizedString("SoundEditor", "ConfirmFileOverwriteDialogCancel"), null,
                                                                      response2 =>
                                                                      {
                                                                          if (response2 == IX3EditorDialogResponse.Button0)
                                                                          {
                                                                              finishSave();
                                                                          }
                                                                      });
                                                                      return;
                                                                  }
                                                                  finishSave();
                                                              }
                                                              else
                                                              {
                                                                  // Cancelling the name prompt reports false.
                                                                  onComplete.Invoke(false);
                                                              }
                                                          });
        }

        /// <summary>
        /// Zooms out to the view on the screen
        /// </summary>
        public override void ClickZoomOut()
        {
            // Zooming out restores the most recent range from the stack. With an empty stack the
            // zoom stays unchanged, but the bars still reset to the full bitmap width.
            if(_parent.ZoomStack.Count > 0)
            {
                _parent.Zoom = _parent.ZoomStack.Pop();
            }
            _parent.StartBarLocation = 0;
            _parent.EndBarLocation = _parent.WaveformBitmap.PixelWidth;
            _parent.UpdateWaveform();
        }

        /// <summary>
        /// Zoom's in to the area that is seclected.
        /// </summary>
        public override void ClickZoomIn()
        {
            // Zooming in pushes the current range and maps the bar fractions into it. For example,
            // range 0..1000 with fractions 0.1 and 0.5 becomes 100..500. The bars then span the
            // whole width again.
            double RangeWidth = _parent.Zoom.end - _parent.Zoom.start;
            double RangeStart = _parent.Zoom.start;
            _parent.ZoomStack.Push(_parent.Zoom);
            _parent.Zoom = new ZoomRange()
            {
                start = _parent.StartBarFraction * RangeWidth + RangeStart,
                end = _parent.EndBarFraction * RangeWidth + RangeStart
            };
            _parent.StartBarLocation = 0;
            _parent.EndBarLocation = _parent.WaveformBitmap.PixelWidth;
            _parent.UpdateWaveform();
        }
    }

    // played data state
    public class PlaybackState : SoundEditorState
    {
        public PlaybackState(ISoundEditor parent) : base(parent)
        {
        }

        public override void InitializeState()
        {
            // The play bar starts at the start bar's pixel location. Play stays enabled as the
            // stop control, with PlayOrStop false, while record and closing are blocked.
            _parent.PlayBarLocation = _parent.StartBarLocation;
            _parent.PlayBarVisible = Visibility.Visible;
            _parent.RecordEnabled = false;
            _parent.PlayEnabled = true;
            _parent.IsBusy = true;
            _parent.PlayOrStop = false;
            _parent.CanClose = false;
        }

        // stop the playback when play is pressed again
        public override void ClickPlay(MediaElement mediaPlayer)
        {
            // Pressing play again stops the player and returns to LoadedState.
            mediaPlayer.Stop();
            _parent.State = new LoadedState(_parent);
        }

        /// <summary>
        /// Media ending also returns to LoadedState.
        /// </summary>
        public override void MediaEnd()
        {
            _parent.State = new LoadedState(_parent);
        }
    }

    // recording state
    public class RecordingState : SoundEditorState
    {
        /// <summary>
        /// Shows one decimal place, so 12.34 shows as 12.3 and values under one have no leading
        /// digit, such as .5.
        /// </summary>
        private const string SecondsFormat = ".0";
        /// <summary>
        /// Set when the user stops recording, so remaining-time updates already queued by
        /// SampleArrive do not overwrite the recorded-length message.
        /// </summary>
        private bool stopped = false;

        public RecordingState(ISoundEditor parent) : base(parent)
        {
        }

        /// <summary>
        /// Record stays enabled as the stop control, with RecordOrStop false, while play and
        /// closing are blocked.
        /// </summary>
        public override void InitializeState()
        {
            _parent.PlayBarVisible = Visibility.Collapsed;
            _parent.RecordEnabled = true;
            _parent.PlayEnabled = false;
            _parent.IsBusy = true;
            _parent.PlayOrStop = true;
            _parent.RecordOrStop = false;
            _parent.CanClose = false;
        }

        // recognize when clicking the microphone button
        public override void ClickRecord()
        {
            // StopRecording replaces the parent's State first. This object then sets stopped and
            // reports the recorded length.
            StopRecording();
            stopped = true;
            _parent.StatusText = string.Format(PluginHost.Environment.GetLocalizedString("SoundEditor", "StatusRecorded"), _parent.Buffer.TotalTimeSeconds.ToString(SecondsFormat));
        }

        public override void SampleArrive()
        {
            // Each arriving sample redraws the waveform and computes the seconds left before
            // MaxLoaded, clamped at 0. For example, MaxLoaded 10 with 7.3 recorded leaves 2.7. The
            // status update runs later through Dispatcher.BeginInvoke.
            _parent.UpdateWaveform();
            double remaining = Math.Max(_parent.MaxLoaded - _parent.Buffer.TotalTimeSeconds, 0);
            if (remaining > 0)
            {
                _parent.Dispatcher.BeginInvoke(() =>
                                            {
                                                if (!stopped)
                                                {
                                                    _parent.StatusText = string.Format(PluginHost.Environment.GetLocalizedString("SoundEditor", "StatusRecording"), remaining.ToString(SecondsFormat));
                                                }
                                            });
            }
            else
            {
                // When the recorded time reaches MaxLoaded, StopRecording is queued on the
                // dispatcher instead of being run here.
                _parent.Dispatcher.BeginInvoke(StopRecording);
            }
        }

        /// <summary>
        /// Stops recording audio from the microphone and switches to the matching state
        /// </summary>
        private void StopRecording()
        {
            // After the microphone stops, a buffer with data moves to LoadedState. An empty buffer
            // returns to InitialState and clears audio, selection and waveform.
            _parent.Mic.StopRecording();
            if (_parent.Buffer.HasData)
            {
                _parent.State = new LoadedState(_parent);
            }
            else
            {
                _parent.State = new InitialState(_parent);       // on failure, go back to not recording state
                _parent.ClearAudio();
                _parent.ResetSelection();
                _parent.UpdateWaveform();
            }
        }
    }
}

namespace NationalInstruments.X3.Plugins.SoundEditor
{
    using System;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Threading;
    using NationalInstruments.X3.PluginInterfaces;

    using System.Collections.Generic;
    
    /// <summary>
    /// View model class for SoundEditor plugin;
    /// contains all major properties, bindings, and state-transition methods.
    /// <remarks>
    /// This file is where people start trying to understand the plugin
    /// because most of the implementation is in events.
    /// </remarks>
    /// </summary>
    public class SoundEditorViewModel : ViewModelBase<SoundEditor>, ISoundEditor
    {
        #region public properties

        /// <summary>
        /// Resource name used to look up the localized strings of this plugin.
        /// </summary>
        public static string Resource = "SoundEditor";
        
        /// <summary>
        /// Localized resource strings from the .resx file combine things that
        /// will be the same across multiple plugins, like "Record" and
        /// things that are specific to this plugin.
        /// </summary>
        public static string readyText { get { return PluginHost.Environment.GetLocalizedString("SoundEditor", "StatusReady"); } }
        public static string loadingText { get { return PluginHost.Environment.GetLocalizedString("MessagesWarningsErrors", "ProjectLoading"); } }
        
        const double MAX_LOADED = 10;
        const double MIN_SELECTION = 0.005;
        const double MAX_SAVE = 10.1;

        /// <summary>
        /// State stack for mouse tracking.
        /// </summary>
        bool isTracking = false;
        
        /// <summary>
        /// State stack for mouse tracking.
        /// </summary>
        bool startMoving = false;
        
        /// <summary>
        /// State stack for mouse tracking.
        /// </summary>
        bool endMoving = false;

        /// <summary>
        /// Continuous position for mouse tracking.
        /// </summary>
        double trackingLocation = 0;
        
        double _waveformWidth;

        /// <summary>
        /// This reference exists entirely to avoid recalculation
        /// of the min-max range of the waveform we are rendering.
        /// </summary>
        private RangeFinder _ranger;

        // Set to true when the selection changes, cleared when saved.
        private bool isDirty = false;
        private SoundEditorState _stateVal;

        #endregion

        #region constructor


        /// <summary>
        /// View Model Constructor
        /// </summary>
        /// <param name="d">
        /// We need to access the dispatcher, this is why we place it in
        /// to the constructor of this class.
        /// </param>
        public SoundEditorViewModel(Dispatcher d)
        {
            Dispatcher = d;
            
            Mic = new MicrophoneManager();
            ZoomStack = new Stack<ZoomRange>();
            
            Buffer = new AudioBuffer();
            // Each arriving chunk is passed to the current state, which decides what to do with
            // it.
            Buffer.ArriveEvent += (int size) =>
                State.SampleArrive();
            // Clearing the buffer replaces the range finder, so min-max data from the old audio is
            // never reused. The new one is built on the buffer's Stream at that moment.
            Buffer.ClearEvent += () =>
                this._ranger = new RangeFinder(Buffer.Stream);
            _ranger = new RangeFinder(Buffer.Stream);
            
            StatusText = readyText;
        }
        #endregion

       
        /// <summary>
        /// This function is called once, after construction of the view model.
        /// It configures the state to the most basic state, Initial State.
        /// </summary>
        public void InitAfterLoad(int w, int h)
        {
            _waveformWidth = w;
            WaveformBitmap = new WriteableBitmap(w, h, 96, 96, System.Windows.Media.PixelFormats.Pbgra32, null);
            // ResetSelection reads WaveformBitmap.PixelWidth, so the bitmap has to be created
            // first.
            ResetSelection();
            WaveformPainter.ClearWaveform(WaveformBitmap);
            // The state is set last because InitializeState may use the bitmap and the selection
            // set up above.
            State = new InitialState(this);
        }

        public void waveformCanvas_MouseLeftButtonDown(double x)
        {
            if (!IsBusy && Buffer.HasData)
            {
                trackingLocation = x;
                isTracking = true;

                // This is checked first because overlapping bars would otherwise always be grabbed
                // as the start bar alone. With both flags set, the first move decides which bar
                // follows the pointer.
                if (withinTolerance(x, StartBarLocation) && withinTolerance(x, EndBarLocation))
                {
                    startMoving = true;
                    endMoving = true;
                }
                else if (withinTolerance(x, StartBarLocation))
                {
                    startMoving = true;
                }
                else if (withinTolerance(x, EndBarLocation))
                {
                    endMoving = true;
                }
                else // can not move, create a new one.
                {
                    // Pressing away from both bars collapses the selection to the press point, and
                    // later moves stretch it out from this anchor.
                    StartBarLocation = EndBarLocation = trackingLocation = x;
                    isTracking = true;
                }
            }
        }

        private bool withinTolerance(double x, double barLocation)
        {
            // A press counts as on a bar when it lies within MAX_LOADED pixels either side of it,
            // inclusive; with a bar at 100 that is anywhere from 90 to 110.
            return (x >= barLocation - MAX_LOADED && x <= barLocation + MAX_LOADED);
        }

        public void waveformCanvas_MouseMove(double x)
        {
            // With both flags set, dragEnd runs. It hands the drag to the start bar as soon as the
            // pointer goes left of StartBarLocation.
            if (startMoving && endMoving)
                dragEnd(x);
            else if (startMoving)
                dragStart(x);
            else if (endMoving)
                dragEnd(x);
            else
                dragToSpot(x);
        }

        public void waveformCanvas_MouseLeftButtonUp(double x)
        {
            // Clearing all three flags ends every drag mode. MouseMove then falls through to
            // dragToSpot, which does nothing while isTracking is false.
            isTracking = false;
            startMoving = false;
            endMoving = false;
        }

        public void waveformCanvas_MouseLeave()
        {
            // Leaving the canvas ends the drag just as a release does, so a button released
            // outside cannot leave a bar stuck to the pointer.
            isTracking = false;
            startMoving = false;
            endMoving = false; 
        }

        private void dragStart(double x)
        {
            // Dragging the start bar past the end bar pins it to the end bar and switches the drag
            // to the end bar, so StartBarLocation stays at or below EndBarLocation.
            if (x > EndBarLocation)
            {
                StartBarLocation = EndBarLocation;
                endMoving = true;
                startMoving = false;
            }
            else
            {
                StartBarLocation = x;
            }
        }

        private void dragEnd(double x)
        {
            // This mirrors dragStart: crossing left of the start bar pins the end bar to it and
            // passes the drag to the start bar.
            if (x < StartBarLocation)
            {
                EndBarLocation = StartBarLocation;
                startMoving = true;
                endMoving = false;
            }
            else
            {
                EndBarLocation = x;
            }
        }
        private void dragToSpot(double x)
        {
            if (isTracking && !IsBusy)
            {
                // The anchor stays at trackingLocation and whichever bar is on the far side is put
                // back on it. Crossing the anchor therefore flips which bar moves.
                if (x > trackingLocation)
                {
                    EndBarLocation = x;

                    if (StartBarLocation != trackingLocation)
                        StartBarLocation = trackingLocation;
                }
                else
                {
                    StartBarLocation = x;

                    if (EndBarLocation != trackingLocation)
                        EndBarLocation = trackingLocation;
                }
            }
        }

        #region event handlers

         public void RecordButtonPressed()
         {
            State.ClickRecord();
            
         }

         public void PlayButtonPressed(NationalInstruments.X3.PluginInterfaces.View.MediaElement mediaPlayer)
         {
            State.ClickPlay(mediaPlayer);
         }

         public void MediaEnded()
         {
            State.MediaEnd();
         }

         public void ClickZoomOut()
         {
            State.ClickZoomOut();
         }

         public void ClickZoomIn()
         {
            State.ClickZoomIn();
         }

         public void saveButton_Click()
         {
            State.ClickSave((saved)=>
                {
                   // Only a successful save clears the dirty flag.
                   if(saved)
                        isDirty = false;
                });
         }

         public void loadButton_Click()
         {
            try
            {
               State.ClickLoad();
            }
            catch(Exception e)
            {
               // A failing load reports its message in the status text instead of throwing to the
               // caller.
               StatusText = e.Message;
            }
         }

        #endregion


        public void ResetSelection()
        {
            ZoomStack.Clear();
            // A full selection is zoom 0 to 1 with the bars at pixel 0 and at the bitmap width.
            Zoom = new ZoomRange { start = 0, end = 1 };
            StartBarLocation = 0;
            EndBarLocation = WaveformBitmap.PixelWidth;
        }

        /// <summary>
        /// Reset this instance, do not call this if the waveform area is busy.
        /// </summary>
        public void ClearAudio()
        {
            Buffer.ClearMemoryStream();        //Empty the entire memorystream and clear the memorystream
        }

        #region property getters/setters


        public bool CanClose
        {
           get { return Get(()=>CanClose); }
           set { Set(()=>CanClose, value); }
        }

        /// <summary>
        /// Close handler for host.
        /// </summary>
        public void OnClosing(Action<bool> onComplete)
        {
         // A prompt is only possible in LoadedState with unsaved edits; every other case closes at
         // once.
         if (!isDirty || !(State is LoadedState))
            {
                // there is nothing to save anyway
                onComplete(true);
            }
            else if (isDirty && (!Buffer.HasData))
            {
                // sound editor has no data => close without saving
                onComplete(true);
            }
            else
            {
                // sound editor is dirty and has a recording => remind user to save
                var message = PluginHost.Environment.GetLocalizedString(SoundEditorViewModel.Resource, "SaveWarn");
                var saveButton = PluginHost.Environment.GetLocalizedString(SoundEditorViewModel.Resource, "ButtonSaveWarnSave");
                var dontSaveButton = PluginHost.Environment.GetLocalizedString(SoundEditorViewModel.Resource, "ButtonSaveWarnDontSave");
                var cancelButton = PluginHost.Environment.GetLocalizedString(SoundEditorViewModel.Resource, "ButtonSaveWarnCancel");

                PluginHost.Environment.ShowMessageDialog(
                    message, saveButton, dontSaveButton, cancelButton,
                    (response) => 
                    {
                        if(response == IX3EditorDialogResponse.Button0)
                        {
                            // onComplete is passed on to ClickSave, so closing waits for the
                            // outcome of the save.
                            State.ClickSave(onComplete);
                        }
                        else
                        {
                            var thingsAreFine = true;
                            // Cancel, or a dialog dismissed without a choice, keeps the plugin
                            // open by passing false. "Don't save" passes true.
                            if(response == IX3EditorDialogResponse.Button2 
                               || response == IX3EditorDialogResponse.Close)
                            {
                                thingsAreFine = false;
                            }
                            onComplete(thingsAreFine);
                        }
                    });
            }
        }

        public double MaxLoaded
        {
           get { return MAX_LOADED; }
        }
        
        /// <summary>
        /// Microphone bits.
        /// </summary>
        public MicrophoneManager Mic { get; private set; }
        
        /// <summary>
        /// Holds the raw bytes of the audio being read
        /// from disk or from the microphone.
        /// </summary>
        public AudioBuffer Buffer { get; private set; }
        
        public ZoomRange Zoom { get; set; }
        public Stack<ZoomRange> ZoomStack { get; private set; }

        public Dispatcher Dispatcher { get; private set; }
        
        /// <summary>
        /// Store the current Sound Editor state, this is the brain of the program...but with no knowledge of UI.
        /// </summary>
        public SoundEditorState State {
           get {return _stateVal;}
           // Assigning a state runs its InitializeState at once, so the assignment itself performs
           // the transition.
           set {_stateVal = value;_stateVal.InitializeState();}
        }

        /// <summary>
        /// This is held in the view model and A) calculated via the ranger and B) drawn
        /// in the View.
        /// </summary>
        public WriteableBitmap WaveformBitmap 
        {
           get { return Get(()=>WaveformBitmap); }
           set { Set(()=>WaveformBitmap, value); }
        }

        public string StatusText 
        {
           get { return Get(()=>StatusText); }
           set { Set(()=>StatusText, value); }
        }
      
      /// <summary>
      /// Whether the play button has been pressed.
      /// </summary>
      public bool PlayOrStop 
      {
        get { return Get(()=>PlayOrStop); }
        set 
         { 
            Set(()=>PlayOrStop, value);
            // PlayEnabled reads PlayOrStop, so its binding is refreshed too.
            OnPropertyChanged(() => PlayEnabled);
         }
      }
      
      //Bool holder for the current button
      public bool RecordOrStop 
      {
        get { return Get(()=>RecordOrStop); }
        set 
         { 
            Set(()=>RecordOrStop, value);
            // RecordEnabled reads RecordOrStop, so its binding is refreshed too.
            OnPropertyChanged(() => RecordEnabled);
         }
      }
        
      //Image URL holder for the current image.
      public Uri VolumeImage 
      {
        get { return Get(()=>VolumeImage); }
        set { Set(()=>VolumeImage, value); }
      }

      public double StartBarLocation 
      {
         get { return Get(()=>StartBarLocation); }
         set 
         { 
            // Any assignment marks the editor dirty, including the one from ResetSelection and the
            // collapse on a plain press.
            isDirty = true;           //turn isDirty to true as the waveform is edited however not saved
            Set(()=>StartBarLocation, value);
            OnPropertyChanged(() => ZoomInEnabled);
            OnPropertyChanged(() => SaveEnabled);
            OnPropertyChanged(() => SelectionWidth);
            OnPropertyChanged(() => SpanSelected);
         }
      }
      
      public double SelectionWidth 
      {
         get
         {
            return Math.Abs(EndBarLocation - StartBarLocation);
         }
      }
      
      public double StartBarFraction 
      {
         get 
         { 
            // _waveformWidth is zero until InitAfterLoad runs, so before then the fraction is NaN
            // or infinite.
            return StartBarLocation / _waveformWidth; 
         }
      }

      public double EndBarLocation 
      {
         get { return Get(()=>EndBarLocation); }
         set 
         { 
            isDirty = true;           //turn isDirty to true as the waveform is edited however not saved
            Set(()=>EndBarLocation, value);
            OnPropertyChanged(() => ZoomInEnabled);
            OnPropertyChanged(() => SaveEnabled);
            OnPropertyChanged(() => SelectionWidth);
            OnPropertyChanged(() => SpanSelected);
         }
      }
      public double EndBarFraction 
      {
         get { return EndBarLocation / _waveformWidth; }
      }
      
      public double TimeSelected
      {
         get
         {
            // Fractions of the visible width are scaled by the zoomed share of the audio. With
            // bars at 0.25 and 0.75, zoom 0.2 to 0.6 and 30 s of audio: 0.5 × 0.4 × 30 = 6 s.
            return (EndBarFraction - StartBarFraction) 
               * (Zoom.end-Zoom.start) 
               * Buffer.TotalTimeSeconds;
         }
      }

      public string SpanSelected 
      {
         get 
         {
            // A zero width, an empty buffer or an uninitialised width gives zero, NaN or infinity,
            // and all of them show the placeholder.
            if(double.IsNaN(TimeSelected) 
               || double.IsInfinity(TimeSelected) 
               || TimeSelected == 0)
            {
               return "- - : - - : - -"; 
            }
            var span = TimeSpan.FromSeconds(TimeSelected);
            // For example, 6 seconds is shown as "00:00:06.00".
            return span.ToString(@"hh\:mm\:ss\.ff");
         }
      }

      public bool SelectionMinimumMet
      {
         get 
         {
            // The selection must be strictly longer than MIN_SELECTION seconds.
            return TimeSelected > MIN_SELECTION; 
         }
      }
      public bool SelectionMaximumMet
      {
         // The selection must be strictly shorter than MAX_SAVE seconds to be saved.
         get { return TimeSelected < MAX_SAVE; }
      }

      public bool IsBusy
      {
        get { return Get(()=>IsBusy); }
        set 
        { 
            Set(()=>IsBusy, value);
            OnPropertyChanged(() => ZoomInEnabled);
            OnPropertyChanged(() => ZoomOutEnabled);
            OnPropertyChanged(() => SaveEnabled);
            OnPropertyChanged(() => LoadEnabled);
            OnPropertyChanged(() => RecordEnabled);
            OnPropertyChanged(() => PlayEnabled);
        }
      }

      public bool ZoomInEnabled
	  {
		 get
		 {
            return (!IsBusy & SelectionMinimumMet);
		 }
	  }
      public bool ZoomOutEnabled
	  {
		 get
		 {
            return (!IsBusy & Buffer.HasData);
		 }
	  }
	  public bool SaveEnabled
	  {
		 get 
		 {
            return (!IsBusy & SelectionMinimumMet & SelectionMaximumMet);
		 }
	  }
	  public bool LoadEnabled
	  {
		 get { return !IsBusy; }
	  }
	  public bool PlayEnabled
	  {
		 get {
              // While busy, Play stays enabled only during playback so that playback can still be
              // stopped. Otherwise the stored value is returned.
              if (!IsBusy || PlayOrStop)
              {
                  return Get(() => PlayEnabled);
              }
              return false;
             }
		 set { Set(() => PlayEnabled, value); }
	  }
      public bool RecordEnabled
      {
         get
         {
             // While busy, Record stays enabled only during recording so that recording can still
             // be stopped.
             if (!IsBusy || RecordOrStop)
              {
                  return Get(()=>RecordEnabled);
              }
              return false;
         }
         set { Set(()=>RecordEnabled, value); }
      }

        /// <summary>
        /// This property is only visible and changed during playback.
        /// </summary>
        public double PlayBarLocation
        {
            get { return Get(() => PlayBarLocation); }
            set { Set(() => PlayBarLocation, value); }
        }

        public Visibility PlayBarVisible
        {
            get { return Get(()=>PlayBarVisible); }
            set{Set(()=>PlayBarVisible, value);}
        }

        public void UpdateWaveform()
        {
            if (Buffer.HasData)
            {
                WaveformPainter.DrawWaveform(
                    WaveformBitmap, _ranger, 
                    (int)(Buffer.Stream.Length * Zoom.start),
                    (int)(Buffer.Stream.Length * Zoom.end),
                    StartBarFraction, EndBarFraction);
            }
            else
            {
                WaveformPainter.ClearWaveform(WaveformBitmap);
            }
            // Invalidate and the SpanSelected notification are queued on the bitmap's dispatcher
            // so they run on the UI thread, even when this method is reached from sample arrival.
            WaveformBitmap.Dispatcher.BeginInvoke((Action)(() => { WaveformBitmap.Invalidate(); }));

            WaveformBitmap.Dispatcher.BeginInvoke((Action)(() =>
            {
                OnPropertyChanged(() => SpanSelected);
            }));
        }
        #endregion
    }
}

using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.GuidedHelpFramework.Model.SimpleData;
using NationalInstruments.GuidedHelpFramework.ViewModel;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using System.Windows.Browser;
using NationalInstruments.X3.Base.View;
using NationalInstruments.X3.Localization;
using NationalInstruments.X3.PluginInterfaces;
using System.Windows.Media.Imaging;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Core;
using NationalInstruments.GuidedHelpFramework.Model;
using System.ComponentModel;
using ImageTools;
using ImageTools.IO;
using ImageTools.IO.Png;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel.Composition;
using System.Windows.Threading;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
   /// <summary>
   /// A control used to edit a SimpleControl of a type that represents a <see cref="WebcamSimpleData"/>.
   /// </summary>
   public partial class SimpleWebcamControl : UserControl, ISimpleControl, INotifyPropertyChanged
   {
      /// <summary>
      /// Customer Facing Help Player MEF Exported WebCam Singleton
      /// </summary>
      [Import]
      public WebcamSingleton WebcamSingleton { get; set; }
      /// <summary>
      /// Set when a start was requested before WebcamSingleton had a source; the start is then
      /// deferred until the next layout pass.
      /// </summary>
      bool _startVideoCapture = false;
      /// <summary>
      /// Guards against creating a second timer, because LayoutUpdated fires on every layout pass
      /// while the deferred start is pending.
      /// </summary>
      bool _timerOn = false;

      #region SimpleData Model

      /// <summary>
      /// Throws if DataContext is not a WebcamSimpleData, and returns null if DataContext is null.
      /// </summary>
      private WebcamSimpleData ViewModel
      {
         get
         {
            return (WebcamSimpleData)this.DataContext;
         }
      }

      #endregion

      #region Initialization

      /// <summary>
      /// The default constructor for the SimpleWebcamControl Control.
      /// </summary>
      public SimpleWebcamControl()
      {
         // Build UI.
         InitializeComponent();

         // Bind ImageFileName property to component
         SetBinding(ImageFileNameProperty, new Binding("ImageFileName"));

         // This handler removes itself on first run, so imports are satisfied at most once per
         // control instance.
         Loaded += SimpleWebcamControl_FirstLoaded;
         Unloaded += SimpleWebcamControl_Unloaded;
         LayoutUpdated += SimpleWebcamControl_LayoutUpdated;
      }

      private void SimpleWebcamControl_Unloaded(object sender, RoutedEventArgs e)
      {
         // WebcamSingleton stays null until the first Loaded has satisfied imports, and also when
         // DoNotUseMe returned true there.
         if (WebcamSingleton != null)
         {
            WebcamSingleton.Stop(this);
         }
      }

      void SimpleWebcamControl_FirstLoaded(object sender, RoutedEventArgs e)
      {
         // Unsubscribe before the early return, so a later reload does not attempt the import
         // again.
         Loaded -= SimpleWebcamControl_FirstLoaded;
         if (DocumentEditSite.DoNotUseMe(this)) return;

         //special initialization here
         var host = DocumentEditSite.GetEditSite(this).Host;
         AttributedModelServices.SatisfyImportsOnce(host.CompositionContainer, this);
      }

      #endregion

      #region Image Handling

      /// <summary>
      /// The constructor binds this property to the DataContext's ImageFileName, so the callback
      /// runs whenever the model's file name changes.
      /// </summary>
      public static readonly DependencyProperty ImageFileNameProperty = DependencyProperty.Register("ImageFileName", typeof(string), typeof(SimpleWebcamControl),
          new PropertyMetadata(ImageFileNameChanged));

      /// <summary>
      /// This gets called when the image file name bound to the control changes.
      /// We have to do a bunch of steps to actually get the image to be shown properly:
      /// 1.) find the GuidedHelpViewModel in this control's visual tree, so we can find the MediaDictionary
      /// 2.) find the bytes for the image referenced by the fileName variable
      /// 3.) create a stream representing the bytes
      /// 4.) create a bitmap from the stream
      /// 5.) set the bitmap as the source for the _image control.
      /// </summary>
      private static void ImageFileNameChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         SimpleWebcamControl simpleControl = (SimpleWebcamControl)sender;
         // A non-string new value becomes null and only clears the preview.
         simpleControl.ImageFileNameChanged(e.NewValue as string);
      }

      private void ImageFileNameChanged(string fileName)
      {
         // Show image in frame if file exists
         if (fileName != null)
         {
            GuidedHelpViewModel guidedHelpVm = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();
            // A missing view model or an unknown file only clears the preview and warns; unlike
            // bad data below, ImageFileName is kept.
            if (guidedHelpVm != null && guidedHelpVm.MediaDictionary.ContainsKey(fileName))
            {
               byte[] fileData = guidedHelpVm.MediaDictionary.GetFileData(fileName);

               if (fileData == null)
               {
                  // File wasn't valid. Clear out name & bring warning
                  _image.Source = null;
                  ViewModel.ImageFileName = null;
                  MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                  return;
               }
               using (var imageStream = new MemoryStream(fileData))
               {
                  // The callback runs when the bytes cannot be decoded, and it handles that case
                  // the same way as null data.
                  _image.Source = imageStream.CreateBitmap(() =>
                  {
                     _image.Source = null;
                     ViewModel.ImageFileName = null;
                     MessageDialog.ShowError(MessagesWarningsErrors.BadImageFileError);
                  });
               }
            }
            else
            {
               // Image not found in project. Clear out image & bring warning
               _image.Source = null;
               MessageDialog.ShowError(MessagesWarningsErrors.ActivityImageNotFoundInProjectError);
               return;
            }
         }
         else
         {
            // Clear image from preview
            _image.Source = null;
         }
      }

      #endregion

      #region Addtional Methods


      /// <summary>
      /// Called by the parent class to notify that the SimpleWebcamControl should be placed into
      /// either edit or view mode.
      /// </summary>
      public void SetMode(bool editMode)
      {
         // The state names must match the visual states defined in the XAML; transitions are
         // skipped.
         VisualStateManager.GoToState(this, editMode ? "EditMode" : "ViewMode", false);
      }



      /// <summary>
      /// This method is called when the Start Video & Capture Picture button is clicked.
      /// </summary>
      void StartVideoCapture_Click(object sender, RoutedEventArgs e)
      {
         // Clicks are ignored while a deferred start is still pending.
         if (!_startVideoCapture)
         {
            // if we have a source, go ahead and start the camera. otherwise wait for 
            // the next resize to ensure the mediaelement has been exported via MEF
            if (WebcamSingleton.HasSource)
            {
               StartVideoCapture();

            }
            else
            {
               _startVideoCapture = true;
               _connectingToCameraMessageBox.Visibility = Visibility.Visible;
               // Force a layout pass so LayoutUpdated fires and the "connecting" message is
               // rendered before the start is attempted.
               InvalidateMeasure();
               InvalidateArrange();
               UpdateLayout();
            }
         }
      }

      /// <summary>
      /// This method is called when there are layout updates, used only when the 
      /// start video button is pressed when the webcam singleton hasn't yet been exported
      /// via mef. This method only applies to the first time the webcam singleton is MEF imported
      /// </summary>
      void SimpleWebcamControl_LayoutUpdated(object sender, EventArgs e)
      {
         // Only one pending timer is allowed, whatever the number of layout passes.
         if (_startVideoCapture && !_timerOn)
         {
            _timerOn = true;
            // force layout update to display "Connecting to camera" message
            var displayMessageTimer = new DispatcherTimer();
            // A 35 ms one-shot delay lets the connecting message appear before StartWebcam runs.
            displayMessageTimer.Interval = new TimeSpan(0, 0, 0, 0, 35);
            displayMessageTimer.Tick += DisplayMessageTimer_Tick;
            displayMessageTimer.Start();
         }
      }

      void DisplayMessageTimer_Tick(object sender, EventArgs e)
      {
         var t = (DispatcherTimer)sender;
         // Unsubscribe and stop so the timer fires only once.
         t.Tick -= DisplayMessageTimer_Tick;
         t.Stop();
         StartVideoCapture();
         // The flags are cleared after the start attempt, so layout passes it triggers do not
         // schedule another one.
         _timerOn = false;
         _startVideoCapture = false;
      }
      /// <summary>
      /// Starts the webcam singleton and displays the error message if the webcam could not be started.
      /// </summary>
      private void StartVideoCapture()
      {
         // The busy indicator is shown in both outcomes. It is collapsed again by the error OK
         // button or once a snapshot request is accepted.
         bool started = WebcamSingleton.StartWebcam(this);
         _connectingToCameraMessageBox.Visibility = Visibility.Collapsed;
         if (!started)
         {
            _errorGrid.Visibility = Visibility.Visible;
            _webcamGrid.Visibility = Visibility.Collapsed;
            _webcamBusyIndicator.Visibility = Visibility.Visible;
         }
         else
         {
            _errorGrid.Visibility = Visibility.Collapsed;
            _webcamGrid.Visibility = Visibility.Visible;
            _webcamBusyIndicator.Visibility = Visibility.Visible;
            _videoRect.Fill = WebcamSingleton.VideoBrush;
         }
      }

      /// <summary>
      /// Hides the error warning message
      /// </summary>
      private void _errorOkButton_Click(object sender, RoutedEventArgs e)
      {
         _webcamBusyIndicator.Visibility = Visibility.Collapsed;
      }

      /// <summary>
      /// This method is called when the Snap Picture button is clicked.
      /// </summary>
      void _takeSnapshot_Click(object sender, RoutedEventArgs e)
      {
         // disable capture while waiting for the snapshot to return
         if (WebcamSingleton.TakeSnapshot(Capture_CaptureImageCompleted, Capture_CaptureFailed))
         {
            // If TakeSnapshot returns false, the busy indicator stays visible.
            _webcamBusyIndicator.Visibility = Visibility.Collapsed;
         }
      }

      /// <summary>
      /// When the image is captured from the camera, it is received here.
      /// Add it to our media dictionary as a new file, then export it.
      /// </summary>
      void Capture_CaptureImageCompleted(object sender, CaptureImageCompletedEventArgs e)
      {
         // Cancelled or failed captures save nothing, but they still fall through to remove the
         // handlers and stop the camera.
         if (!e.Cancelled && e.Error == null)
         {
            // capture the image from the camera
            WriteableBitmap photo = e.Result;

            var image = photo.ToImage();

            using (MemoryStream outStream = new MemoryStream())
            {
               // Loop through available encoders and find the PNG encoder.
               ReadOnlyCollection<IImageEncoder> encoders = Encoders.GetAvailableEncoders();
               // If no PNG encoder is registered, the file name is cleared and no message is
               // shown.
               IImageEncoder pngEncoder = encoders.FirstOrDefault(enc => enc.IsSupportedFileExtension("PNG"));
               if (pngEncoder != null)
               {
                  // The catch also covers a missing GuidedHelpViewModel ancestor, since
                  // guidedHelpVm is dereferenced inside the try.
                  try
                  {
                     // create a unique name for this image
                     image = ActivityControl.Resize(image, 1920, 1080);
                     // Resize comes before encoding, so the stored PNG holds the resized image.
                     pngEncoder.Encode(image, outStream);
                     // Uses the "u" sortable pattern, with colons replaced by underscores. Its
                     // resolution is one second, so two snapshots in the same second produce the
                     // same requested name.
                     string imageFileName = "Webcam-" + string.Format(X3Localizer.Culture, "{0:u}", DateTime.Now).Replace(':', '_') + ".PNG";

                     // add it to the media dictionary
                     GuidedHelpViewModel guidedHelpVm = this.FindAncestorOrSelfDataContextOfType<GuidedHelpViewModel>();
                     MediaDictionary mediaDictionary = guidedHelpVm.MediaDictionary;
                     // Stores the name that AddFile returns, not imageFileName.
                     ViewModel.ImageFileName = mediaDictionary.AddFile(imageFileName, outStream.ToArray());
                  }
                  catch
                  {
                     MessageDialog.ShowError(MessagesWarningsErrors.GenericError);
                     // if there was a problem, clear out the filename
                     ViewModel.ImageFileName = null;
                  }
               }
               else
               {
                  ViewModel.ImageFileName = null;
               }
            }
         }

         // unsubscribe to snapshot event
         WebcamSingleton.RemoveHandlers(Capture_CaptureImageCompleted, Capture_CaptureFailed);

         // stop the video stream capture, now that the snapshot is complete
         WebcamSingleton.Stop(this);
      }

      /// <summary>
      /// When the pictures fails to capture, stop the capture.
      /// </summary>
      void Capture_CaptureFailed(object sender, ExceptionRoutedEventArgs e)
      {
         // unsubscribe to snapshot event
         WebcamSingleton.RemoveHandlers(Capture_CaptureImageCompleted, Capture_CaptureFailed);

         // stop the video stream capture, now that the snapshot is complete
         WebcamSingleton.Stop(this);
      }
      #endregion

      #region INotifyPropertyChanged

      /// <summary>
      /// Raised when a property of this control changes.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged;

      /// <summary>
      /// Raises the PropertyChanged event for the given property.
      /// </summary>
      public void RaisePropertyChanged(string propertyName)
      {
         if (PropertyChanged != null)
         {
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
         }
      }

      #endregion
   }
}

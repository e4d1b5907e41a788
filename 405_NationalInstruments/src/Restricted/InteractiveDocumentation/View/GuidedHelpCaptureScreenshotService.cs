using System;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.InteractiveDocumentation.View;

namespace NationalInstruments.Restricted.InteractiveDocumentation.View
{
    /// <summary>
    /// Argument that is passed with the CaptureCompleted event to indicate the final filepath where the capture will save and if capture was successful.
    /// </summary>
    public class CaptureCompletedEventArgs : EventArgs
    {
        private bool _captureResult;
        private string _filePath;
       
        /// <summary>
        /// Get if the capture completed successfully.
        /// </summary>
        public bool CaptureResult
        {
            get
            {
                return _captureResult;
            }
        }
        /// <summary>
        /// Get the file path where the screenshot will save to.
        /// </summary>
        public string FilePath
        {
            get
            {
                return _filePath;
            }       
        }

        /// <summary>
        /// Override of EventArgs constructor to initialize the screenshot file path.
        /// </summary>
        /// <param name="filePath">The file path to use.</param>
        /// <param name="captureResult">The capture result (true if the capture completed successfully, false otherwise).</param>
        public CaptureCompletedEventArgs(string filePath, bool captureResult)
        {
            _filePath = filePath;
            _captureResult = captureResult;
        }
    }

    /// <summary>
    /// Service that manages capturing a screenshot of the webbrowser html.
    /// </summary>
    public class GuidedHelpCaptureScreenshotService
    {
        private bool _captureResult;   
        private string _filePath;
        
        /// <summary>
        /// Event that is fired when the capture of the html web browser completes.
        /// </summary>
        public event EventHandler<CaptureCompletedEventArgs> CaptureCompleted; 

        /// <summary>
        /// Captures a screenshot of the html web browser.
        /// </summary>
        /// <param name="viewModel">The HtmlGuidedHelpReaderViewModel whose view will be captured.</param>
        /// <param name="filePath">The filepath to save the screenshot to.</param>
        public void CaptureScreenshot(HtmlGuidedHelpReaderViewModel viewModel, string filePath)
        {
            // Reset before any early return so a failed or skipped capture always reports false
            // together with the requested path.
            _captureResult = false;
            string pendingFilePath = _filePath;
            _filePath = filePath;

            // Without a view model or host there is nothing to capture, so listeners are told at
            // once that the capture failed.
            if (viewModel == null || viewModel.Host == null)
            {
                OnCaptureCompleted();
                _filePath = pendingFilePath;
                return;
            }
                      
            PlatformVisual toolWindowEditSitePresenter = viewModel.ToolWindowEditSite.RootVisual;

            // The AdornerLayer.GetRootAdornerLayer method returns the root Adorner that is found for the 
            // specified Visual. So, if you need to add an adorner to a child element that is outside
            // the visual bounds of the root where it would not otherwise display, it is important 
            // to use AdornerLayer.GetRootAdornerLayer and not AdornerLayer.GetAdornerLayer in this 
            // scenario.
            AdornerLayer adornerLayer = AdornerHelper.GetRootAdornerLayer(toolWindowEditSitePresenter);

            // Avoid showing the adorner multiple times.
            var adorners = adornerLayer.GetAdorners(toolWindowEditSitePresenter);
            // A capture adorner already in the layer means a capture is in progress; a second one
            // is not added and this request completes at once as failed.
            if (adorners == null || adorners.Find(adorner => adorner is CaptureScreenshotAdorner) == null)
            {
                // Initialize an adorner with the parent as the toolWindowEditSitePresenter so that the adorner's
                // transform can be determined by the toolWindowEditSitePresenter.
                var captureScreenshotAdorner = new CaptureScreenshotAdorner(toolWindowEditSitePresenter);
                // The file is written and the event raised only from this handler, after the
                // adorner hands back its bitmap, so completion is asynchronous on the success
                // path.
                captureScreenshotAdorner.BitmapCaptureCompleted += CaptureScreenshotAdornerBitmapCaptureCompleted;

                adornerLayer.Add(captureScreenshotAdorner);
            }
            else
            {
                // Listeners still receive CaptureCompleted here, with a false result, so a caller
                // waiting on the event is not left hanging.
                OnCaptureCompleted();
                _filePath = pendingFilePath;
            }
        }
        
        /// <summary>
        /// Method invokes the CaptureCompleted event to notify listeners that this service is done.
        /// </summary>
        protected virtual void OnCaptureCompleted()
        {
            // With no subscribers the result is dropped; the path and result stay in the fields
            // until the next call overwrites them.
            if (CaptureCompleted != null)
            {
                var eventArgs = new CaptureCompletedEventArgs(_filePath, _captureResult);
                CaptureCompleted(this, eventArgs);
            }
        }

        /// <summary>
        /// Event handler for when the CaptureScreenshotAdorner's BitmapCaptureCompleted event is invoked.
        /// </summary>
        /// <param name="sender">The caller</param>
        /// <param name="e">Event arguments holding the BitmapSource returned by the BitmapCaptureCompleted event.</param>
        private void CaptureScreenshotAdornerBitmapCaptureCompleted(object sender, BitmapCaptureCompletedEventArgs e)
        {
            CaptureScreenshotAdorner captureScreenshotAdorner = sender as CaptureScreenshotAdorner;
            BitmapSource bitmapSource = e.BitmapSource;

            // Start from false so any caught exception below leaves the reported result as failed.
            _captureResult = false;

            try
            {
                // Save bitmap to stream.
                using (System.IO.FileStream stream = LongPathFile.Open(_filePath, System.IO.FileMode.Create))
                {
                    PngBitmapEncoder encoder = new PngBitmapEncoder();
                    encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                    encoder.Save(stream);
                }

                // Set only after the encoder has saved without throwing.
                _captureResult = true;               
            }
            catch(ArgumentException)
            {            
            }
            catch(InvalidOperationException)
            {  
            }
            catch(System.NotSupportedException)
            {
            }
            catch(System.Security.SecurityException)
            {
            }
            finally
            {
                // Runs on success and on the caught failures alike, so the adorner is removed and
                // a later capture can add a new one.
                AdornerHelper.RemoveFromLayer(captureScreenshotAdorner);
                OnCaptureCompleted();                    
            }      
        }
    }
}

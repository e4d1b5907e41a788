/*
 * Shares a single webcam capture among several controls, as one shared MEF instance. StartWebcam
 * selects the default device when capture is not yet running, requests device access, starts the
 * capture, feeds VideoBrush and records the calling owner. Stop removes an owner and, once none
 * remain, stops and discards the capture source so the next access builds a new one. TakeSnapshot
 * attaches the caller's handlers to a running source, and RemoveHandlers detaches them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.GuidedHelpFramework.Interfaces;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.X3.Localization;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.X3.ActivityEditor.Design.View.SimpleControls
{
    /// <summary>
    /// Singleton for the webcam.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(WebcamSingleton))]
    public class WebcamSingleton
    {
        /// <summary>
        /// Read through the CaptureSource property, which creates the source on first use;
        /// HasSource reads this field directly so that checking it never creates one.
        /// </summary>
        private CaptureSource _captureDoNotDirectlyUse;
        /// <summary>
        /// Owners currently using the webcam; StartWebcam adds each owner at most once.
        /// </summary>
        private List<FrameworkElement> _usingWebcam;
        /// <summary>
        /// True from a successful Start until the last owner stops; while true, StartWebcam skips
        /// device selection.
        /// </summary>
        private bool _videoStarted;

        #region Public Properties

        /// <summary>
        /// Gets or sets the compositionHost.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Creates the source lazily, so any access after Stop has cleared the field yields a
        /// fresh, unstarted source.
        /// </summary>
        private CaptureSource CaptureSource
        {
            get
            {
                if (_captureDoNotDirectlyUse == null)
                {
                    _captureDoNotDirectlyUse = new CaptureSource();
                }
                return _captureDoNotDirectlyUse;
            }
        }

        /// <summary>
        /// Gets whether there is a capture source available.
        /// </summary>
        public bool HasSource
        {
            get { return _captureDoNotDirectlyUse != null; }
        }

        /// <summary>
        /// Gets or sets the video brush.
        /// </summary>
        public VideoBrush VideoBrush { get; set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public WebcamSingleton()
        {
            _usingWebcam = new List<FrameworkElement>();

            VideoBrush = new VideoBrush { Stretch = Stretch.Uniform };
        }

        /// <summary>
        /// Returns true when capture is running and the owner is registered. It returns false when
        /// there is no default device, when access is refused or when Start throws, and in each of
        /// these cases no owner is added.
        /// </summary>
        internal bool StartWebcam(FrameworkElement owner)
        {
            if (!_videoStarted)
            {
                CaptureSource.VideoCaptureDevice = CaptureDeviceConfiguration.GetDefaultVideoCaptureDevice();
                if (CaptureSource.VideoCaptureDevice == null)
                {
                    return false;
                }
            }
            // The short-circuit means the access request is made only when access is not already
            // allowed.
            if (CaptureDeviceConfiguration.AllowedDeviceAccess || CaptureDeviceConfiguration.RequestDeviceAccess())
            {
                if (CaptureSource.State != CaptureState.Started)
                {
                    try
                    {
                        CaptureSource.Start();
                    }
                    catch
                    {
                        // another app is using the webcam, e.g. a co-browse camera app.
                        var ui = Host.CompositionContainer.GetExportedValue<IUserInterface>();
                        var mainWindow = ui.ActiveRootVisual as StudioWindow;
                        mainWindow.DisplayDebugAssert(MessagesWarningsErrors.WebcamInUseError, null);
                        return false;
                    }
                    
                    // The shared brush is bound to the source only on a fresh start; later owners
                    // reuse the brush that is already playing.
                    VideoBrush.SetSource(CaptureSource);
                    _videoStarted = true;
                }
                if (!_usingWebcam.Contains(owner))
                {
                    _usingWebcam.Add(owner);
                }
                
                return true;
            }
            return false;
        }

        internal bool TakeSnapshot(EventHandler<CaptureImageCompletedEventArgs> completed, EventHandler<ExceptionRoutedEventArgs> failed)
        {
            // Returns false without attaching anything when capture is not started; otherwise the
            // result arrives through the given handlers, which stay attached until RemoveHandlers.
            if (CaptureSource.State == CaptureState.Started)
            {
                CaptureSource.CaptureImageAsync();
                CaptureSource.CaptureImageCompleted += completed;
                CaptureSource.CaptureFailed += failed;
                return true;
            }
            return false;
        }

        /// <summary>
        /// An unknown owner is ignored. Capture stops only when the last owner leaves: with two
        /// owners started, the first Stop keeps the camera running and the second stops it.
        /// </summary>
        internal void Stop(FrameworkElement owner)
        {
            if (_usingWebcam.Contains(owner))
            {
                _usingWebcam.Remove(owner);
            }
            if (_usingWebcam.Count == 0 && CaptureSource != null)
            {
                CaptureSource.Stop();
                // Clearing the field makes HasSource false and makes the next StartWebcam select a
                // device again.
                _captureDoNotDirectlyUse = null;
                _videoStarted = false;
            }

        }

        /// <summary>
        /// Detaches the same delegates that were given to TakeSnapshot from the source returned by
        /// the CaptureSource property.
        /// </summary>
        internal void RemoveHandlers(EventHandler<CaptureImageCompletedEventArgs> completed, EventHandler<ExceptionRoutedEventArgs> failed)
        {
            CaptureSource.CaptureImageCompleted -= completed;
            CaptureSource.CaptureFailed -= failed;
        }

    }
}

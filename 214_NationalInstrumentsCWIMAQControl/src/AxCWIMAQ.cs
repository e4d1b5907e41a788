namespace NationalInstruments.CWIMAQControls {
    
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using System.ComponentModel;

    using System.Drawing.Design;
    using Microsoft.Win32;
    using NationalInstruments;
    
    /// <summary>
    /// Represents the AxCWIMAQ ActiveX Control
    /// </summary>
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{8655ee93-d864-11d0-b521-00a024d63828}")]
    [System.ComponentModel.ToolboxItemAttribute(typeof(AxCWIMAQToolboxItem))]
    [System.ComponentModel.DefaultEventAttribute("AcquiredImage")]
    public class AxCWIMAQ : System.Windows.Forms.AxHost {
        /// <summary>
        /// This stays null until AttachInterfaces casts the result of GetOcx to _DCWIMAQ. Every
        /// property and method below checks it first and throws InvalidActiveXStateException while
        /// it is null. That covers use before the handle is created, and use after a failed attach.
        /// </summary>
        private _DCWIMAQ ocx;

		// Sinking control then having one of our controls  
		// host it in its site will puke so a simple event 
		// multicaster will allow us to provide the expected
		// behavior and look like a standard COM control
		private NationalInstruments.CWIMAQControls.AxCWIMAQEventMulticaster eventMulticaster;
		/// <summary>
		/// This holds the connection made in CreateSink so DetachSink can disconnect the same sink.
		/// It is null if CreateSink never ran or failed.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

		
		/// <summary>
		/// Occurs when an IMAQ interface generates a signal
		/// </summary>
		public event _AxDCWIMAQEvents_SignalOccurrenceEventHandler SignalOccurrence	{
			// Synchronized on an instance accessor locks on this instance. Concurrent subscribe
			// and unsubscribe calls therefore cannot lose a handler while combining delegates.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{_AxDCWIMAQEvents_SignalOccurrenceEvent_multicaster += value;}
			// Removal takes the same instance lock as add. Removing a handler that was never added
			// leaves the delegate unchanged.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{_AxDCWIMAQEvents_SignalOccurrenceEvent_multicaster -= value;}
			}

		/// <summary>
		/// Occurs when a warning occurs in Measurement &amp; Automation Explorer (MAX).
		/// </summary>
		public event _AxDCWIMAQEvents_IMAQWarningEventHandler IMAQWarning	{
			// This lock serializes subscriptions to IMAQWarning in the same way as
			// SignalOccurrence.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{_AxDCWIMAQEvents_IMAQWarningEvent_multicaster += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{_AxDCWIMAQEvents_IMAQWarningEvent_multicaster -= value;}
			}

		/// <summary>
		/// Occurs when an error, such as a grab error, occurs in Measurement &amp; Automation Explorer (MAX).
		/// </summary>
		public event _AxDCWIMAQEvents_IMAQErrorEventHandler IMAQError	{
			// This lock serializes subscriptions to IMAQError in the same way as SignalOccurrence.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{_AxDCWIMAQEvents_IMAQErrorEvent_multicaster += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{_AxDCWIMAQEvents_IMAQErrorEvent_multicaster -= value;}
			}

		/// <summary>
		/// Occurs when IMAQ has acquired the specified number of images.
		/// </summary>
		public event _AxDCWIMAQEvents_AcquiredImageEventHandler AcquiredImage	{
			// This lock serializes subscriptions to AcquiredImage, the default event for the
			// designer.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add{_AxDCWIMAQEvents_AcquiredImageEvent_multicaster += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove{_AxDCWIMAQEvents_AcquiredImageEvent_multicaster -= value;}
			}

		/// <summary>
		/// This is the backing delegate for SignalOccurrence. It is null while nobody is
		/// subscribed, which is why RaiseOnSignalOccurrence tests it before invoking.
		/// </summary>
		private NationalInstruments.CWIMAQControls._AxDCWIMAQEvents_SignalOccurrenceEventHandler 
			_AxDCWIMAQEvents_SignalOccurrenceEvent_multicaster;

		/// <summary>
		/// This is the backing delegate for IMAQWarning. It is null when there are no subscribers.
		/// </summary>
		private NationalInstruments.CWIMAQControls._AxDCWIMAQEvents_IMAQWarningEventHandler 
			_AxDCWIMAQEvents_IMAQWarningEvent_multicaster;

		/// <summary>
		/// This is the backing delegate for IMAQError. It is null when there are no subscribers.
		/// </summary>
		private NationalInstruments.CWIMAQControls._AxDCWIMAQEvents_IMAQErrorEventHandler 
			_AxDCWIMAQEvents_IMAQErrorEvent_multicaster;

		/// <summary>
		/// This is the backing delegate for AcquiredImage. It is null when there are no
		/// subscribers.
		/// </summary>
		private NationalInstruments.CWIMAQControls._AxDCWIMAQEvents_AcquiredImageEventHandler 
			_AxDCWIMAQEvents_AcquiredImageEvent_multicaster;

		/// <summary>
		/// Initializes a new instance of AxCWIMAQ
		/// </summary>
		public AxCWIMAQ() : base("8655ee93-d864-11d0-b521-00a024d63828") {
			// Registering the delegate lets the designer's About verb call AboutBox below. That
			// call throws if the ocx is not yet attached.
			SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(AboutBox));
		}
		
		/// <summary>
		/// Name of the interface
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(1)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Interface {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Interface", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// Every property below follows one pattern: a guard against a null ocx, then a
				// direct read or write on the control. The wrapper adds no validation and no
				// caching, so each read reflects the control's current value.
				return this.ocx.Interface;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Interface", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				// The value is handed straight to the control. Range checks and rejection happen
				// there, and if ExceptionOnError is set they surface as COM exceptions.
				this.ocx.Interface = value;
			}
		}

		/// <summary>
		/// If an acquisition is in progress, returns the height (in pixels) of the region of the acquired image
		/// that IMAQ currently is acquiring during the current acquisition. If an acquisition is not in progress,
		/// returns the ROIHeight value when the acquisition started
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(2)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ROIHeight {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROIHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// During an acquisition this reports the live region. Otherwise it reports the
				// value captured when the last acquisition started, so it can differ from the
				// value most recently set.
				return this.ocx.ROIHeight;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROIHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ROIHeight = value;
			}
		}

		/// <summary>
		/// If an acquisition is in progress, returns the width (in pixels) of the region of the acquired image
		/// that IMAQ currently is acquiring during the current acquisition.  If an acquisition is not in progress,
		/// returns the ROIWidth value when the acquisition started.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(3)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ROIWidth {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROIWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// The getter follows the same rule as ROIHeight: live while acquiring, and
				// otherwise the value from the start of the last acquisition.
				return this.ocx.ROIWidth;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROIWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ROIWidth = value;
			}
		}
		
		/// <summary>
		/// This is the type of acquisition, IMAQ Single and IMAQ Multiple (if no stop signal was set)
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(4)]
		public virtual CWIMAQControls.CWIMAQStopConditionTypes StopCondition {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopCondition", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.StopCondition;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StopCondition", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.StopCondition = value;
			}
		}

		/// <summary>
		/// Determines whether the Acquired Image event is generated.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(5)]
		public virtual bool AcquiredImageEnabled {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquiredImageEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquiredImageEnabled;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquiredImageEnabled", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquiredImageEnabled = value;
			}
		}

		/// <summary>
		/// Determines how many newly acquired images occur before an Acquired Image event occurs.  This allows you
		/// to acquire one or more images stored in the Images property before notifying the user that an image was acquired.  
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(6)]
		public virtual int ImagesPerEvent {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImagesPerEvent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ImagesPerEvent;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImagesPerEvent", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				// The AcquiredImage event is raised once per this many newly acquired images, and
				// only while AcquiredImageEnabled is true.
				this.ocx.ImagesPerEvent = value;
			}
		}

		/// <summary>
		/// Determines how the grab control performs horizontal scaling.  This setting is similar to the autoscale and
		/// window buttons on the toolbar in the grab screen.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(7)]
		public virtual CWIMAQControls.CWIMAQScaleModes HScaleMode {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HScaleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.HScaleMode;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HScaleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.HScaleMode = value;
			}
		}

		/// <summary>
		/// Determines how the grab control performs vertical scaling. This setting is similar to the autoscale and
		/// window buttons on the toolbar in the grab screen.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(8)]
		public virtual CWIMAQControls.CWIMAQScaleModes VScaleMode {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VScaleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.VScaleMode;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VScaleMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.VScaleMode = value;
			}
		}

		/// <summary>
		/// Determines whether the control generates a run-time exception whenever an error occurs
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(9)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ExceptionOnError {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExceptionOnError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ExceptionOnError;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExceptionOnError", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				// When this is false, errors reach the host only through IMAQError, as filtered by
				// ErrorEventMask, and through the int status returns.
				this.ocx.ExceptionOnError = value;
			}
		}

		/// <summary>
		/// Determines which errors generate an IMAQ Error event
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(10)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWIMAQControls.CWIMAQErrorContexts ErrorEventMask {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ErrorEventMask", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ErrorEventMask;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ErrorEventMask", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ErrorEventMask = value;
			}
		}

		/// <summary>
		/// If an acquisition is in progress, returns the top coordinate of the region of the acquired image that
		/// IMAQ currently is acquiring during the current acquisition.  If an acquisition is not in progress,
		/// returns the top ROI coordinate when the acquisition started.  
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(11)]
		public virtual int ROITop {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROITop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// The getter follows the same rule as ROIHeight for the top coordinate.
				return this.ocx.ROITop;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROITop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ROITop = value;
			}
		}

		/// <summary>
		/// If an acquisition is in progress, returns left coordinate of the region of the acquired image that
		/// IMAQ currently is acquiring.  If an acquisition is not in progress, returns the left ROI coordinate 
		/// when the acquisition started.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(12)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ROILeft {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROILeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// The getter follows the same rule as ROIHeight for the left coordinate.
				return this.ocx.ROILeft;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ROILeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ROILeft = value;
			}
		}

		/// <summary>
		/// Refers to the manner in which an interlaced signal is acquired. For non-interlaced cameras, this
		/// property is ignored.  For progressive scan cameras, this property is set automatically to IMAQ_STANDARD_IMAGE
		/// only and cannot be modified.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(13)]
		public virtual CWIMAQControls.CWIMAQFrameFieldModes FrameFieldMode {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameFieldMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.FrameFieldMode;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameFieldMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.FrameFieldMode = value;
			}
		}

		/// <summary>
		/// Defines the video channel through which CWIMAQ acquires images.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(14)]
		public virtual int Channel {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Channel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.Channel;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Channel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.Channel = value;
			}
		}

		/// <summary>
		/// Value that specifies the brightness in an IMAQ_COLOR image for a color camera.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(15)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ColorBrightness {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorBrightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorBrightness;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorBrightness", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorBrightness = value;
			}
		}

		/// <summary>
		/// Value that specifies the contrast in an IMAQ_COLOR image for a color camera.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(16)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double ColorContrast {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorContrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorContrast;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorContrast", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorContrast = value;
			}
		}

		/// <summary>
		/// Value that specifies the saturation in an IMAQ_COLOR image for a color camera.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(17)]
		public virtual double ColorSaturation {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorSaturation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorSaturation;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorSaturation", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorSaturation = value;
			}
		}

		/// <summary>
		/// Sets the color mode to normal or HSL. In normal mode, CWIMAQ uses the standard RGB (red, green, blue)
		/// values to set the color, contrast, and brightness values. In HSL mode, CWIMAQ uses the hue, saturation,
		/// and luminance values to set the color contrast and color saturation.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(18)]
		public virtual CWIMAQControls.CWIMAQColorModes ColorMode {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorMode;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorMode = value;
			}
		}

		/// <summary>
		/// Refers to the number of images to average when performing color matching of a grabbed image.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(19)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int ColorAverageCount {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorAverageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorAverageCount;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorAverageCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorAverageCount = value;
			}
		}

		/// <summary>
		/// Defines the color matching technique when grabbing an image. Normal is the fastest mode, but does not work with most cameras. Interpolate is better than normal because it uses interpolation, a more accurate method of color matching. AverageInterp provides the highest image quality.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(20)]
		public virtual CWIMAQControls.CWIMAQColorImageReps ColorImageRep {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorImageRep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ColorImageRep;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ColorImageRep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ColorImageRep = value;
			}
		}

		/// <summary>
		/// Maximum time to wait for frame grab completion before returning a timeout.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(21)]
		public virtual int FrameTimeout {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.FrameTimeout;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.FrameTimeout = value;
			}
		}


		/// <summary>
		/// Defines the condition that will start an acquisition. 
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(22)]
		public virtual CWIMAQControls.CWIMAQStartConditionTypes StartCondition {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartCondition", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.StartCondition;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartCondition", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.StartCondition = value;
			}
		}

		/// <summary>
		/// Determines whether still images can be acquired in color.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(35)]
		public virtual CWIMAQControls.CWIMAQStillColorModes StillColorMode {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StillColorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.StillColorMode;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StillColorMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.StillColorMode = value;
			}
		}

		/// <summary>
		/// Determines whether to acquire both fields or one field from an interlaced camera.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(38)]
		public virtual CWIMAQControls.CWIMAQAcquireFieldModes AcquireField {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquireField", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquireField;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquireField", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquireField = value;
			}
		}

		/// <summary>
		/// Determines which lookup table to use for a grabbed image.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(39)]
		public virtual CWIMAQControls.CWIMAQLookupTables LookupTable {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LookupTable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.LookupTable;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LookupTable", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.LookupTable = value;
			}
		}

		/// <summary>
		/// Determines whether a region (window) of the frame or the complete frame is transferred or the 
		/// acquisition.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(40)]
		public virtual CWIMAQControls.CWIMAQAcquisitionTypes AcquisitionType {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquisitionType;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquisitionType = value;
			}
		}

		/// <summary>
		/// Specifies the top edge of the acquisition window used when acquiring an image from a still camera
		/// and the Acquisition Type is set to AcquisitionWindow.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(41)]
		public virtual int AcquisitionWindowTop {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquisitionWindowTop;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowTop", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquisitionWindowTop = value;
			}
		}

		/// <summary>
		/// Specifies the left edge of the acquisition window used when acquiring an image from a still camera
		/// and the Acquisition Type is set to AcquisitionWindow.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(42)]
		public virtual int AcquisitionWindowLeft {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquisitionWindowLeft;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowLeft", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquisitionWindowLeft = value;
			}
		}

		/// <summary>
		/// Sets the acquisition window width used when acquiring an image from a still camera
		/// and the AcquisitionType is set to AcquisitionWindow.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(43)]
		public virtual int AcquisitionWindowWidth {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquisitionWindowWidth;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquisitionWindowWidth = value;
			}
		}

		/// <summary>
		/// Specifies the acquisition window height used when acquiring an image from a still camera
		/// and the Acquisition Type is set to AcquisitionWindow.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(44)]
		public virtual int AcquisitionWindowHeight {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.AcquisitionWindowHeight;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionWindowHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.AcquisitionWindowHeight = value;
			}
		}

		/// <summary>
		/// Black reference used for automatic brightness and contrast control.
		/// This is the NTSC black reference in volts.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(46)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double BlackReferenceVolt {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BlackReferenceVolt", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.BlackReferenceVolt;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BlackReferenceVolt", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.BlackReferenceVolt = value;
			}
		}

		/// <summary>
		/// White reference used for automatic brightness and contrast control.
		/// This is the NTSC white reference in volts.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(47)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual double WhiteReferenceVolt {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WhiteReferenceVolt", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.WhiteReferenceVolt;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WhiteReferenceVolt", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.WhiteReferenceVolt = value;
			}
		}

		/// <summary>
		/// Specifies the representation of the CWIMAQImage resulting from an IMAQ acquisition operation. This setting
		/// is applied when the specified images are created.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(50)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual CWIMAQControls.CWIMAQImageReps ImageRep {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageRep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.ImageRep;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImageRep", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.ImageRep = value;
			}
		}

		/// <summary>
		/// When set to IMAQ_START_NEXT, IMAQ discards the current field, waits for the next field, and then
		/// starts acquiring while that new field is still coming in.  When set to IMAQ_START_IMMEDIATELY, IMAQ
		/// immediately begins acquiring data while the current field is still coming in.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(52)]
		public virtual CWIMAQControls.CWIMAQStartFieldModes StartField {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartField", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.StartField;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("StartField", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.StartField = value;
			}
		}

		/// <summary>
		/// Indicates whether to compress images in VHA format.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(66)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool VHA {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VHA", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.VHA;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VHA", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.VHA = value;
			}
		}

		/// <summary>
		/// Identifies the IMAQ interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(67)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SessionID {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SessionID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.SessionID;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SessionID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.SessionID = value;
			}
		}

		/// <summary>
		/// Specifies how many buffers of the ring to fill after the stop signal occurs.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(70)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CaptureStopBuffers {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureStopBuffers", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.CaptureStopBuffers;
			}
			set {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CaptureStopBuffers", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				}

				this.ocx.CaptureStopBuffers = value;
			}
		}

		/// <summary>
		/// A collection of images that are to be filled in event of multiple acquisitions
		/// (Control needs these images in order to perform acquisition)
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(26)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual CWIMAQControls.CWIMAQImages Images {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Images", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// This property is read-only in the wrapper. The collection object itself comes
				// from the control, and acquisition depends on its contents.
				return this.ocx.Images;
			}
		}

		/// <summary>
		/// If the value is IMAQ_INTERLACED_NORMAL, the device is an interlaced camera. If the value is IMAQ_SCAN_ORDER_NORMAL, the
		/// device is a progressive scan camera. If the value is IMAQ_PAL, the device is a PAL acquisition device. If the value is
		/// IMAQ_NTSC, the device is an NTSC acquisition device.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(34)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int InterfaceType {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("InterfaceType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// This property is read-only, and the returned int is interpreted by the control's
				// own constants.
				return this.ocx.InterfaceType;
			}
		}

		/// <summary>
		/// Determines if IMAQ currently is acquiring an image (this is an indicator whether it is not safe to modify
		/// most CWIMAQ properties because you are in the middle of an acquisition process).
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(36)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AcquisitionInProgress {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquisitionInProgress", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// This property is read-only. Check it before changing settings, since most of
				// them are not meant to be altered mid-acquisition.
				return this.ocx.AcquisitionInProgress;
			}
		}

		/// <summary>
		/// Returns the image bit depth of an image resulting from IMAQ acquisition operations.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(45)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int BitsPerPixel {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BitsPerPixel", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.BitsPerPixel;
			}
		}

		/// <summary>
		/// Returns the number of frames obtained during acquisition.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(48)]
		public virtual int FrameCount {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FrameCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.FrameCount;
			}
		}

		/// <summary>
		/// Returns the number of the last valid image IMAQ acquired. If IMAQ did not acquire any
		/// images successfully, IMAQ sets this value to zero. Applicable only for multiple
		/// acquisitions.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(49)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int LastValidImage {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastValidImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// This value is zero when no image was acquired successfully, and it applies only
				// to multiple acquisitions.
				return this.ocx.LastValidImage;
			}
		}

		/// <summary>
		/// Returns the maximum amount of memory available on the frame grabber for acquisitions.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(51)]
		public virtual int OnboardRAMSize {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnboardRAMSize", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.OnboardRAMSize;
			}
		}

		/// <summary>
		/// A ColorInfo object containing information on grabbed image color matching 
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(58)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual CWIMAQControls.CWIMAQColor Color {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Color", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.Color;
			}
		}

		/// <summary>
		/// Returns the number of the last valid frame acquired.
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(59)]
		public virtual int LastValidFrame {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastValidFrame", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.LastValidFrame;
			}
		}

		/// <summary>
		/// Returns the number of acquired frames that contain an invalid image data.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(60)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int LostFrames {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LostFrames", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.LostFrames;
			}
		}

		/// <summary>
		/// Identifies the pulses of the IMAQ interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(64)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual CWIMAQControls.CWIMAQPulses Pulses {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Pulses", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.Pulses;
			}
		}

		/// <summary>
		/// Identifies the signals of the IMAQ interface.
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(65)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual CWIMAQControls.CWIMAQSignals Signals {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Signals", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.Signals;
			}
		}

		/// <summary>
		/// True if the interface is calibrated
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(68)]
		public virtual bool IsCalibrated {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("IsCalibrated", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.IsCalibrated;
			}
		}

		/// <summary>
		/// Indicates when the interface was calibrated
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(69)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual System.DateTime CalibrationDate {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CalibrationDate", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}
				// This is only meaningful when IsCalibrated is true. The value is returned as the
				// control reports it.
				return this.ocx.CalibrationDate;
			}
		}

		/// <summary>
		/// Identifies the encoder of the interface
		/// </summary>
		[System.Runtime.InteropServices.DispIdAttribute(71)]
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public virtual CWIMAQControls.CWIMAQEncoder Encoder {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Encoder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.Encoder;
			}
		}

		/// <summary>
		/// Number of available ports (hardware connectors)   
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(72)]
		public virtual int PortCount {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PortCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				return this.ocx.PortCount;
			}
		}

		/// <summary>
		/// The port (hardware connector) used on your interface card
		/// </summary>
		[System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.Runtime.InteropServices.DispIdAttribute(73)]
		public virtual int Port {
			get {
				if ((this.ocx == null)) {
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Port", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				}

				// This property is read-only in the wrapper. The valid range is bounded by
				// PortCount.
				return this.ocx.Port;
			}
		}

		/// <summary>
		/// Displays the About box of the control.
		/// </summary>
		public virtual void AboutBox() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			this.ocx.AboutBox();
		}
		
		/// <summary>
		/// Sets various attributes of the IMAQ device.
		/// Not guaranteed to work for all attributes on all interfaces.
		/// </summary>
		public virtual void set_Attribute(int attribute, bool typeUINT, object param0) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("set_Attribute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// typeUINT tells the control how to interpret param0 and the attribute value. The
			// wrapper forwards all three arguments without any checks.
			this.ocx.set_Attribute(attribute, typeUINT, param0);
		}
		
		/// <summary>
		/// Returns the various attributes of the IMAQ device.
		/// Not guaranteed to work for all attributes on all interfaces.
		/// </summary>
		public virtual object get_Attribute(int attribute, bool typeUINT) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_Attribute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The result comes back as a plain object. Its runtime type depends on the attribute
			// and on typeUINT, so callers must cast it accordingly.
			return this.ocx.get_Attribute(attribute, typeUINT);
		}
		
		/// <summary>
		/// Disables the generation of all IMAQ signals (does not abort existing acquisition)
		/// </summary>
		public virtual int DisableSignalOccurrences() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DisableSignalOccurrences", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// Acquisitions already in progress continue. Only signal generation stops.
			return this.ocx.DisableSignalOccurrences();
		}
		
		/// <summary>
		/// Configures and enables an IMAQ signal to indicate certain events, such as the end of an acquisition.
		/// </summary>
		public virtual int EnableSignalOccurrence(CWIMAQControls.CWIMAQSignalSources signal, CWIMAQControls.CWIMAQSignalPolarities signalPolarity, bool rearm, [System.Runtime.InteropServices.Optional] object signalLineNumber, [System.Runtime.InteropServices.Optional] object userData) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EnableSignalOccurrence", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// Omitted optional arguments arrive as Missing values and are forwarded as they are.
			// The control decides the defaults for the line number and the user data.
			return this.ocx.EnableSignalOccurrence(signal, signalPolarity, rearm, signalLineNumber, userData);
		}
		
		/// <summary>
		/// Saves an image to a text, TIFF, PNG, BMP, JPEG, or AIPD file.
		/// </summary>
		public virtual int SaveImageToDisk(string fileName, CWIMAQControls.CWIMAQImage sourceImage) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveImageToDisk", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The file format and the return status are determined by the control. This wrapper
			// adds no path checks.
			return this.ocx.SaveImageToDisk(fileName, sourceImage);
		}
		
		/// <summary>
		/// Releases all the memory buffers or unlocks all the images that have been locked
		/// </summary>
		public virtual int ReleaseImage() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReleaseImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This returns the control's status code after releasing the buffers or unlocking the
			// images.
			return this.ocx.ReleaseImage();
		}
		
		/// <summary>
		/// Extracts the designated image from CWIMAQ. You can delete or modify 
		/// the original image after it is extracted.
		/// </summary>
		public virtual int ExtractImage(object imageToExtract, ref object imageIndex) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExtractImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			// Whatever the caller passes in imageIndex is discarded and replaced with null before
			// the call. The argument therefore works as output only, and the caller reads the
			// index the control writes back.
			imageIndex = null;
			// The int result is the control's status code, passed through unchanged. The wrapper
			// never turns it into an exception.
			return this.ocx.ExtractImage(imageToExtract, ref imageIndex);
		}
		
		/// <summary>
		/// Allows you to pause the acquisition until a specified signal occurs.
		/// </summary>
		public virtual int WaitOnSignal(CWIMAQControls.CWIMAQSignalSources signal, CWIMAQControls.CWIMAQSignalPolarities signalPolarity, [System.Runtime.InteropServices.Optional] object signalLineNumber, [System.Runtime.InteropServices.Optional] object timeout) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WaitOnSignal", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The timeout and the signal line are optional and are passed to the control
			// unchanged. This call blocks the calling thread until the control returns.
			return this.ocx.WaitOnSignal(signal, signalPolarity, signalLineNumber, timeout);
		}
		
		/// <summary>
		/// Configures a single lookup table operation
		/// </summary>
		public virtual void SetUserLookupTable(CWIMAQControls.CWIMAQLookupTableTypes lookupTable, object lookupTableArray) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetUserLookupTable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// lookupTableArray is passed as an untyped object. Its element type and length must
			// match what the control expects for lookupTable.
			this.ocx.SetUserLookupTable(lookupTable, lookupTableArray);
		}
		
		/// <summary>
		/// Returns the specified camera attribute
		/// </summary>
		public virtual object get_CameraAttribute(string attribute) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("get_CameraAttribute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This reads the control's default indexed member with the attribute name. A name the
			// camera does not know is handled entirely by the control.
			return this.ocx[attribute];
		}
		
		/// <summary>
		/// Configure CWIMAQ as specified in MAX and load parameters selected in MAX for image acquisition.
		/// </summary>
		public virtual int Configure() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Configure", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This loads the settings selected in MAX and returns the control's status code.
			return this.ocx.Configure();
		}
		
		/// <summary>
		/// Allows you to move a user defined window containing a sub-part of one of the image residing in session memory.
		/// </summary>
		public virtual int WindowPlot(int window, [System.Runtime.InteropServices.Optional] object imageIndex, [System.Runtime.InteropServices.Optional] object windowXPosition, [System.Runtime.InteropServices.Optional] object windowYPosition) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("WindowPlot", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// Every optional argument is forwarded as given. The control treats omitted ones with
			// its own defaults.
			return this.ocx.WindowPlot(window, imageIndex, windowXPosition, windowYPosition);
		}
		
		/// <summary>
		/// Returns the status of the trigger on the selected line.
		/// </summary>
		public virtual int GetTriggerStatus(CWIMAQControls.CWIMAQTriggerLines line, ref bool status) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTriggerStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// status is written by the control, and the int return is the control's status code.
			// The caller must check both values.
			return this.ocx.GetTriggerStatus(line, ref status);
		}

		/// <summary>
		/// Returns the trigger settings
		/// </summary>
		public virtual void GetTrigger(CWIMAQControls.CWIMAQTriggerLines line, ref CWIMAQControls.CWIMAQTriggerActions action, ref CWIMAQControls.CWIMAQTriggerPolarities polarity) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetTrigger", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// action and polarity are output parameters filled by the control. This method reports
			// no status, so any failure surfaces only as a COM exception or an IMAQError event.
			this.ocx.GetTrigger(line, ref action, ref polarity);
		}
		
		/// <summary>
		/// Resets the altered camera settings to the camera's default settings. The defaults are stored in the current interface file.
		/// </summary>
		public virtual int LoadInterfaceDefaults() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadInterfaceDefaults", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This restores the defaults from the current interface file and returns the control's
			// status code.
			return this.ocx.LoadInterfaceDefaults();
		}
		
		/// <summary>
		/// Sets the action and polarity of the trigger on the selected line.
		/// </summary>
		public virtual int SetTrigger(CWIMAQControls.CWIMAQTriggerLines line, CWIMAQControls.CWIMAQTriggerActions action, CWIMAQControls.CWIMAQTriggerPolarities polarity) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetTrigger", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The int return is the control's status code and is not checked here.
			return this.ocx.SetTrigger(line, action, polarity);
		}
		
		/// <summary>
		/// Acquires a single image
		/// </summary>
		public virtual int AcquireImage() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AcquireImage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This passes through the control's status code for a single-image acquisition.
			return this.ocx.AcquireImage();
		}
		
		/// <summary>
		/// Resets the interface to its original unpopulated state. In addition, IMAQ aborts any active acquisitions you have set up.
		/// </summary>
		public virtual int Reset() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Reset", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// This aborts any active acquisitions through the control. The control's status code
			// is returned unchanged.
			return this.ocx.Reset();
		}
		
		/// <summary>
		/// Stop any acquisition in progress ("grab").
		/// </summary>
		public virtual int Stop() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The return value is the control's status code, not a count of images.
			return this.ocx.Stop();
		}
		
		/// <summary>
		/// Start an acquisition ("grab") based on the defined number of buffers and images.
		/// </summary>
		public virtual int Start() {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// Start uses the buffers held in Images. The collection must be set up through the
			// control before the grab begins.
			return this.ocx.Start();
		}
		
		/// <summary>
		/// Exports graph/chart/scale properties of the grab screen to an .iak file.
		/// </summary>
		public virtual void ExportStyle(string fileName) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ExportStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The file name is forwarded unchanged, and the control performs all the file I/O.
			this.ocx.ExportStyle(fileName);
		}
		
		/// <summary>
		/// Imports graph/chart/scale properties for the grab screen from an .iak file.
		/// </summary>
		public virtual void ImportStyle(string fileName) {
			if ((this.ocx == null)) {
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ImportStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The file name is forwarded unchanged, and the control reads the file itself.
			this.ocx.ImportStyle(fileName);
		}
		
		/// <summary>
		/// Called after the AxHost has created the sink.
		/// Connection Point initialization normally occurs here.
		/// </summary>
		protected override void CreateSink() {
			try {
				// The multicaster must exist before the cookie is built, because the cookie hands
				// it to the control's connection point as the sink for _DCWIMAQEvents. Callbacks
				// then reach this class through the internal Raise methods.
				this.eventMulticaster = new AxCWIMAQEventMulticaster(this);
				// This registers the sink on the control's _DCWIMAQEvents connection point. If the
				// call throws, cookie stays null and no control event ever reaches the four public
				// events.
				this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(_DCWIMAQEvents));
			}
			catch (System.Exception e) {
				// In a release build this failure is silent. The host keeps running, but
				// SignalOccurrence, IMAQWarning, IMAQError and AcquiredImage are never raised.
				Debug.Fail(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Unable to create event sink for ActiveX Object {0}.  {1}", this.GetType().Name, e.ToString()));
			}
		}
		
		/// <summary>
		/// Called when the AxHost is detaching from the sink.
		/// Connection Point cleanup normally occurs here.
		/// </summary>
		protected override void DetachSink() {
			try{
				// If CreateSink failed, cookie is still null here. The resulting
				// NullReferenceException lands in the catch below instead of escaping the detach.
				this.cookie.Disconnect();
			}
			catch(System.Exception e){
				// Detach failures are reported only in debug builds and never propagate to the
				// caller.
				Debug.Fail(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Unable to detach the event sink for ActiveX Object {0}.  {1}", this.GetType().Name, e.ToString()));
			}
		}
		
		/// <summary>
		/// Called after the AxHost has attached to the ocx.
		/// Ocx property initialization normally occurs here.
		/// </summary>
		protected override void AttachInterfaces() {
			try {
                // If GetOcx returns null, the cast leaves ocx null. If the object does not
                // implement _DCWIMAQ, the cast throws, the catch below handles it, and ocx is left
                // unchanged. Either way, later members throw InvalidActiveXStateException rather
                // than failing inside COM.
                this.ocx = (_DCWIMAQ)this.GetOcx();
			}
			catch(System.Exception e) {
				// Debug.Fail shows a message only in debug builds. In a release build the failure
				// is swallowed silently and the control only reveals it later, through the state
				// exceptions.
				Debug.Fail(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Unable to attach the ocx interfaces for ActiveX Object {0}.  {1}", this.GetType().Name, e.ToString()));
			}		
		}
		
		/// <summary>
		/// Called from the eventMulticaster, relays the SignalOccurrence event
		/// to the user.
		/// </summary>
		internal void RaiseOnSignalOccurrence(object sender, _DCWIMAQEvents_SignalOccurrenceEvent e) {
			// With no subscribers the control's callback is dropped. The sender and the event
			// arguments reach the handlers exactly as the multicaster passes them.
			if(_AxDCWIMAQEvents_SignalOccurrenceEvent_multicaster != null)
				_AxDCWIMAQEvents_SignalOccurrenceEvent_multicaster(sender, e);
		}

		/// <summary>
		/// Called from the eventMulticaster, relays the IMAQWarning event
		/// to the user.
		/// </summary>
		internal void RaiseOnIMAQWarning(object sender, _DCWIMAQEvents_IMAQWarningEvent e) {
			// A warning with no subscribers is ignored here.
			if(_AxDCWIMAQEvents_IMAQWarningEvent_multicaster != null)
				_AxDCWIMAQEvents_IMAQWarningEvent_multicaster(sender, e);
		}

		/// <summary>
		/// Called from the eventMulticaster, relays the IMAQError event
		/// to the user.
		/// </summary>
		internal void RaiseOnIMAQError(object sender, _DCWIMAQEvents_IMAQErrorEvent e) {
			// An error with no subscribers is ignored here. Whether the control also throws
			// depends on ExceptionOnError, not on this relay.
			if(_AxDCWIMAQEvents_IMAQErrorEvent_multicaster != null)
				_AxDCWIMAQEvents_IMAQErrorEvent_multicaster(sender, e);
		}

		/// <summary>
		/// Called from the eventMulticaster, relays the AcquiredImage event
		/// to the user.
		/// </summary>
		internal void RaiseOnAcquiredImage(object sender, _DCWIMAQEvents_AcquiredImageEvent e) {
			// Handlers run on whatever thread the control raises the callback on. This relay does
			// no marshalling of its own.
			if(_AxDCWIMAQEvents_AcquiredImageEvent_multicaster != null)
				_AxDCWIMAQEvents_AcquiredImageEvent_multicaster(sender, e);
		}
	}
}

using System;
using System.Diagnostics;
using Point = System.Windows.Point;
using SharpDX.Direct3D10;
using System.Windows;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using ErrorCode = SharpDX.DXGI.ResultCode;
using NationalInstruments.Controls.Internal;
using System.Windows.Interop;
using SharpDX;
using SharpDX.DXGI;
using System.Threading;
using Device1 = SharpDX.Direct3D10.Device1;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Provides support for creating DirectX9Ex hardware-accelerated display objects.
    /// </summary>
    internal abstract class D3D10ImageSourceWrapper : IDisposable
    {
        // The maximum dimension of a texture.
        public const int TextureMaximumDimensionSize = 8192;

        // Equivalent to D3DFMT_A8R8G8B8.
        internal const Format DxgiFormat = Format.B8G8R8A8_UNorm;

        // Size in bytes of SRT color components
        internal const int DxgiFormatBytes = sizeof (uint); // if DxgiFormat changes this needs to change
        /// <summary>
        /// Device creation requests exactly this level; hardware support is judged separately by
        /// comparing the Direct3D 11 supported level against 10.0.
        /// </summary>
        private const FeatureLevel SupportedFeatureLevel = FeatureLevel.Level_10_0;
        private const string LogCategoryBase = "Direct3D ImageSource";

        // Used to degrade back buffer size in case of low memory.
        private const int MinimumSizeReductionFactor = 4;
        /// <summary>
        /// No debug layer is requested, so device creation does not depend on the SDK debug runtime
        /// being installed.
        /// </summary>
        private const DeviceCreationFlags CreationFlags = DeviceCreationFlags.None;
        public static readonly Color4 Transparent = new Color4(0, 0, 0, 0);
        /// <summary>
        /// Raised by CheckHardware after hardware has been disabled; ClearTestingExceptionCaught
        /// resets it to null.
        /// </summary>
        internal static EventHandler TestingExceptionCaught;
        private static readonly object _isHardwareAvailableChangedEventLock = new object();
        private static EventHandler _isHardwareAvailableChanged;
        /// <summary>
        /// Last value reported to IsHardwareAvailableChanged subscribers; the event fires only when
        /// the current value differs from this.
        /// </summary>
        private static bool _wasHardwareAvailable;
        private static bool _isSoftwareAndHardwareSupportInitialized;
        private static bool _isSoftwareSupported;
        private static bool _isHardwareSupported;
        /// <summary>
        /// Set once any hardware-driver instance fails and never cleared here, so from then on
        /// IsHardwareAvailable stays false for every instance in the process.
        /// </summary>
        private static bool _isHardwareDisabled;

        // This value is used for testing purposes only.  When not null,
        // IsHardwareAvailable will return the value specified here.
        private static bool? _isHardwareAvailableTestingOverride;

        private readonly DriverType _driverType;
        private Int32Size _backBufferSize;
        private Device1 _device;
        private D3DDeviceManager _deviceManager;
        private RasterizerState _rasterizerState;

        static D3D10ImageSourceWrapper()
        {
            // Lets SharpDX release COM objects that are never disposed when they are finalized, so
            // a device lost on an error path is still released.
            Configuration.EnableReleaseOnFinalizer = true;
        }


        /// <summary>
        /// Initializes this instance for use with the specified D3DX device.
        /// </summary>
        /// <param name="driverType">Driver type this instance uses for rendering</param>
        protected D3D10ImageSourceWrapper(DriverType driverType)
        {
            _driverType = driverType;
            LogCategory = Log.GetInstanceLogCategory(this, LogCategoryBase);

            // Default of 1 means no multi-sample anti-aliasing; InitializeDevice raises it to 4 or
            // 2 when the device reports quality levels for that count.
            AntiAliasingSampleCount = 1;
        }

        /// <summary>
        /// Gets the Direct3D device.
        /// </summary>
        /// <value></value>
        public Device1 Device
        {
            get { return _device; }
        }

        /// <summary>
        /// Indicates whether or not the ImageSource can be rendered to in its current state.
        /// If CanRender is false, consider calling SetBackBuffer to replace the ImageSource's back buffer.
        /// </summary>
        /// <value>
        /// <c>true</c> if this ImageSource can be rendered; otherwise, <c>false</c>.
        /// </value>
        public bool CanRender { get; private set; }

        /// <summary>
        /// Gets the device manager.
        /// </summary>
        /// <value>The device manager.</value>
        public D3DDeviceManager DeviceManager
        {
            get { return _deviceManager; }
        }

        public int BackBufferWidth
        {
            get { return _backBufferSize.Width; }
        }

        public int BackBufferHeight
        {
            get { return _backBufferSize.Height; }
        }

        /// <summary>
        /// Gets the ImageSource to which this class will render.
        /// </summary>
        /// <value>The image source.</value>
        public ImageSource ImageSource { get; protected set; }

        /// <summary>
        /// This value indicates the number of samples used for multi-sample anti-aliasing.
        /// </summary>
        /// <value><c>1</c> when no multi-sample anti-aliasing is used; otherwise, a value higher than one.</value>
        /// <since version="1.5.0.43" />
        public int AntiAliasingSampleCount { get; private set; }

        /// <summary>
        /// Configures the WPF-D3D1011 image source to be the specified dimensions.
        /// </summary>
        /// <param name="imageSize">The image size.</param>
        /// <returns>
        /// <c>true</c> if the ImageSource was associated with a new back buffer; otherwise, <c>false</c>.
        /// If <c>true</c>, then the ImageSource can now be safely rendered to.
        /// If <c>false</c>, then MARSHALRender can still be called, and calling the method
        /// will often be redundant (unless multiple ImageSource elements are being switched back and forth).
        /// </returns>
        /// <remarks>
        /// The size of the back buffer is rounded up to the
        /// next highest power of two. In this way, as the size of the overlay is
        /// adjusted, the back buffer need not always need to be recreated (potentially at
        /// a heavy performance penalty).
        /// </remarks>
        public bool SetBackBufferSize(Int32Size imageSize)
        {
            // Stored before any rounding so subclasses can draw only the requested area, not the
            // whole power-of-two buffer.
            ImageSize = imageSize;

            int nextPowerOfTwoWidth = MathUtility.NextHighestPowerOfTwo(imageSize.Width);
            int nextPowerOfTwoHeight = MathUtility.NextHighestPowerOfTwo(imageSize.Height);

            // Grows as soon as either dimension exceeds the buffer, but shrinks only once a
            // dimension falls to a quarter or less. Example: with a 1024 wide buffer, 300 rounds
            // to 512 and keeps the buffer, while 200 rounds to 256 and rebuilds it at 256.
            bool sizeChanged =
                nextPowerOfTwoWidth > _backBufferSize.Width || (nextPowerOfTwoWidth <= (_backBufferSize.Width / MinimumSizeReductionFactor)) ||
                nextPowerOfTwoHeight > _backBufferSize.Height || (nextPowerOfTwoHeight <= _backBufferSize.Height / MinimumSizeReductionFactor);

            if (sizeChanged)
            {
                // Always update first in case UpdateSharedTextureBuffer throws. This way, the next
                // time that SetBackBufferSize is called with the same value and device is null,
                // it can retry the initialization.
                _backBufferSize = new Int32Size(nextPowerOfTwoWidth, nextPowerOfTwoHeight);

                // The device will be null if we were previously software rendering
                if (Device == null)
                {
                    Log.Verbose(LogCategory, "Initialize({0}) [size change, Device is null]", imageSize);
                    // If InitializeDeviceCore fails, Device stays null and the next call with a
                    // changed size tries again.
                    InitializeDevice();
                }
                // The back surface still needs to be recreated even was we were previously software rendering
                CreateOrReplaceBackBuffer();
            }
            else
            {
                Log.Verbose(LogCategory, "Initialize({0}) [no size change]", imageSize);
            }

            // Returns false when no device exists even though the size changed, so callers do not
            // treat a software fallback as a usable new back buffer.
            return Device != null && sizeChanged && CanRender;
        }

        /// <summary>
        /// Resolves the specified texture into the back buffer and flushes the device.
        /// This method does not cause the WPF image to be re-rendered.
        /// </summary>
        public void Render(Texture2D antiAliasedTexture)
        {
            Log.Verbose(LogCategory, "Rendering texture");

            if (!CanRender)
            {
                throw ExceptionBuilderBase.InvalidOperation("render target view is null when trying to begin rendering!");
            }

            if (BeginRenderBase())
            {
                try
                {
                    // Runs between BeginRenderBase and EndRenderBase, so the hardware subclass
                    // holds the D3DImage lock during the resolve.
                    ResolveSubresource(antiAliasedTexture);

                    // Flushing submits the resolve to the GPU before EndRenderBase unlocks the
                    // image, so the shared surface is complete when it is displayed.
                    Device.Flush();
                    
                }
                catch (Exception e)
                {
                    Log.Error(LogCategory, e);
                    throw;
                }
                finally
                {
                    // Always ends the render so the image lock taken in BeginRenderBase is
                    // released even when the resolve or flush throws.
                    EndRenderBase();
                }
            }
        }

        /// <summary>
        /// Forces the rendered texture to be re-displayed by the associated ImageSource.
        /// This method should be called after the OnResize method is called.
        /// </summary>
        public void Rerender()
        {
            Log.Verbose(LogCategory, "Re-rendering texture");

            if (CanRender == false)
            {
                throw ExceptionBuilderBase.InvalidOperation("render target view is null when trying to re-render!");
            }

            if (Device == null)
            {
                throw ExceptionBuilderBase.InvalidOperation("no device available");
            }

            if (BeginRenderBase())
            {
                // No new drawing happens here; the begin/end pair only marks the whole back buffer
                // dirty so the image shows its current contents again.
                EndRenderBase();   
            }
        }

        /// <summary>
        /// This method resolves anti-aliased pixels within the render target to the back buffer which stores the pixel values which are greater than a binary value.
        /// </summary>
        /// <param name="antiAliasedTexture"></param>
        protected abstract void ResolveSubresource(Texture2D antiAliasedTexture);

        /// <summary>
        /// Gets image size with the requested size without round up back buffer to the next highest power of two.
        /// This is useful to draw just requested rectangle without making extra work for D3D
        /// </summary>
        protected Int32Size ImageSize { get; private set; }

        protected string LogCategory { get; private set; }

        /// <summary>
        /// Initializes whether the current computer is capable of supporting either D3D10 hardware
        /// or D3D9 software rendering.  This method is safe to call multiple times.
        /// </summary>
        private static void InitializeHardwareAndSoftwareSupport()
        {
            if (!_isSoftwareAndHardwareSupportInitialized)
            {
                Log.Verbose(LogCategoryBase, "InitializeHardwareAndSoftwareSupport()");
                
                // Set before probing so a failing probe is not retried on every property read.
                // There is no lock, so this is meant for the UI thread.
                _isSoftwareAndHardwareSupportInitialized = true;

                try
                {
                    // Direct3D 10 hardware is accepted when the Direct3D 11 runtime reports
                    // feature level 10.0 or higher.
                    if (SharpDX.Direct3D11.Device.GetSupportedFeatureLevel() >= SharpDX.Direct3D.FeatureLevel.Level_10_0)
                    {
                        _isHardwareSupported = true;
                        _isSoftwareSupported = true;
                    }
                    else
                    {
                        _isHardwareSupported = false;
                        _isSoftwareSupported = true;
                    }
                }
                catch (SharpDXException)
                {
                    _isHardwareSupported = false;
                    _isSoftwareSupported = true;
                }
                catch (DllNotFoundException)
                {
                    // If D3D support isn't in the user's OS, SharpDX will throw a DllNotFoundException.
                    _isHardwareSupported = false;
                    // With no Direct3D runtime at all, neither path can be used.
                    _isSoftwareSupported = false;
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether software rendering is supported.
        /// </summary>
        /// <value>
        ///   <c>true</c> if software rendering is supported; otherwise, <c>false</c>.
        /// </value>
        public static bool IsSoftwareSupported
        {
            get
            {
                InitializeHardwareAndSoftwareSupport();
                return _isSoftwareSupported;
            }
        }
        protected static bool IsHardwareSupported
        {
            get
            {
                InitializeHardwareAndSoftwareSupport();
                return _isHardwareSupported;
            }
        }

        /// <summary>
        /// Checks rendering status
        /// </summary>
        /// <param name="exception"></param>
        /// <remarks>
        /// Important! SharpDX.SharpDXException may not be a problem with hardware. 
        /// Older drivers / systems may not support all feature versions / dx versions.
        /// See http://msdn.microsoft.com/en-us/libary/windows/desktop/ee913502(v=vs.85).aspx
        /// </remarks>
        public void CheckHardware(Exception exception)
        {
            Log.Error(exception);
            // Turns hardware off for the whole process only when this instance uses the hardware
            // driver; other driver types just log the error.
            DisableHardware();

            if (TestingExceptionCaught != null)
            {
                TestingExceptionCaught(this, EventArgs.Empty);
            }
        }
        internal static void ClearTestingExceptionCaught()
        {
            TestingExceptionCaught = null;
        }

        private void DisableHardware()
        {
            if (_driverType == DriverType.Hardware)
            {
                _isHardwareDisabled = true;
                OnIsHardwareAvailableChanged(null, null);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the computer has sufficient hardware capabilities
        /// to use the hardware.
        /// </summary>
        /// <value><c>true</c> if this computer has sufficient hardware capabilities to use the
        /// hardware; otherwise, <c>false</c>.</value>
        public static bool IsHardwareAvailable
        {
            get
            {
                // A test override, when set, replaces every real check. Otherwise all of these
                // must hold: hardware not disabled after a failure, a level 10 feature set, the
                // WPF acceleration preference enabled, and a WPF render tier above 0.
                return _isHardwareAvailableTestingOverride ??
                       (!_isHardwareDisabled && IsHardwareSupported && IsGraphicsHardwareAccelerationPreferenceEnabled &&
                        RenderCapability.Tier != 0);
            }
        }

        /// <summary>
        /// Occurs when IsHardwareAvailable changes.
        /// </summary>
        public static event EventHandler IsHardwareAvailableChanged
        {
            add
            {
                lock (_isHardwareAvailableChangedEventLock)
                {
                    // The static handlers are hooked only when the first subscriber arrives, and
                    // the current availability is sampled then so later changes compare against
                    // it.
                    if (_isHardwareAvailableChanged == null)
                    {
                        _wasHardwareAvailable = IsHardwareAvailable;
                        RenderCapability.TierChanged += OnIsHardwareAvailableChanged;
                        GraphicsHardwareAcceleration.IsEnabledChanged += OnIsHardwareAvailableChanged;
                    }

                    _isHardwareAvailableChanged += value;
                }
            }

            remove
            {
                lock (_isHardwareAvailableChangedEventLock)
                {
                    _isHardwareAvailableChanged -= value;

                    // Unhooked when the last subscriber leaves, so the static WPF events do not
                    // keep this handler attached with nobody to notify.
                    if (_isHardwareAvailableChanged == null)
                    {
                        RenderCapability.TierChanged -= OnIsHardwareAvailableChanged;
                        GraphicsHardwareAcceleration.IsEnabledChanged -= OnIsHardwareAvailableChanged;
                    }
                }
            }
        }

        /// <summary>
        /// If a device is available, the initializes the device using the HWND passed to the constructor.
        /// Override this method to implement creation and initialization of the device.  The override should
        /// return <c>true</c> if the device was initialized correctly.
        /// </summary>
        protected abstract bool InitializeDeviceCore();

        /// <summary>
        /// Initializes the specified presentation parameters.
        /// </summary>
        private void InitializeDevice()
        {
            Log.Info(LogCategory, "Device Initializing");

            // On failure the partly created Direct3D 9 objects are released and _device stays
            // null, which leads SetBackBufferSize to report false.
            if (!InitializeDeviceCore())
            {
                ReleaseDevice();
                return;
            }

            // The Direct3D 10.1 device is created only after the Direct3D 9Ex device exists,
            // because CreateDeviceManager needs both.
            _device = new Device1(_driverType,
                CreationFlags,
                SupportedFeatureLevel);

            D3DObjectTracker.Track(_device, null, LogCategory);


            _deviceManager = CreateDeviceManager();
            // A device failure reported by the manager turns off hardware rendering for the whole
            // process.
            _deviceManager.DeviceFailed += delegate { DisableHardware(); };
            
            // Disabling culling draws triangles whatever their winding order.
            _rasterizerState = new RasterizerState(Device,
                new RasterizerStateDescription
                    {
                        CullMode = CullMode.None, 
                        FillMode = FillMode.Solid
                    });

            D3DObjectTracker.Track(_rasterizerState, _device, LogCategory);
            Device.Rasterizer.State = _rasterizerState;

            // Test multi-sample anti-aliasing support level (this should return 2^n or 0 as the value)
            for (int i = 4; i >= 2; i /= 2)
            {
                if (Device.CheckMultisampleQualityLevels(DxgiFormat, i) > 0)
                {
                    AntiAliasingSampleCount = i;
                    break;
                }
            }
            OnDeviceInitialized(EventArgs.Empty);
        }

        /// <summary>
        /// Releases the device and disconnects from the graphics pipeline
        /// </summary>
        protected void ReleaseDevice()
        {
            Log.Info(LogCategory, "Device Releasing");
            // Subscribers are told before anything is disposed, so they can still free resources
            // that depend on the device.
            OnDeviceReleasing(EventArgs.Empty);

            // The back buffer comes from the device, so it is released first. The device itself is
            // released after the subclass resources, the rasterizer state and the manager.
            ReleaseBackBuffer();

            ReleaseDeviceCore();
            D3DObjectTracker.SafeDispose(ref _rasterizerState, LogCategory, string.Empty);
            FrameworkExtensions.SafeDispose(ref _deviceManager);
            D3DObjectTracker.SafeDispose(ref _device, LogCategory, string.Empty);
        }

        /// <summary>
        /// Override this method to implement the release of the device.
        /// </summary>
        protected abstract void ReleaseDeviceCore();

        void IDisposable.Dispose()
        {
            Log.Verbose(LogCategory, "Disposing");
            // Clearing the handler first means any later reinitialization does not call back into
            // old subscribers.
            DeviceInitialized = null;
            ReleaseDevice();
        }

        protected abstract D3DDeviceManager CreateDeviceManager();

        private void CreateOrReplaceBackBuffer()
        {
            ReleaseBackBuffer();
            try
            {
                CreateBackBufferCore();
                // Set only after the buffer is created. On a SharpDX failure CanRender stays
                // false, because ReleaseBackBuffer cleared it, and hardware is disabled.
                CanRender = true;
            }
            catch (SharpDXException exception)
            {
                CheckHardware(exception);
            }
        }

        /// <summary>
        /// Override this method to create back buffer implementation specific device dependent resources.
        /// </summary>
        protected abstract void CreateBackBufferCore();

        /// <summary>
        /// Releases the back buffer surface.
        /// </summary>
        protected void ReleaseBackBuffer()
        {
            // Any call to release the back buffer also indicates
            // that we cannot ensure anything is in a valid state to render to.
            CanRender = false;
            ReleaseBackBufferCore();
        }

        /// <summary>
        /// Override this method to release back buffer implementation specific device dependent resources.
        /// </summary>
        protected abstract void ReleaseBackBufferCore();

        /// <summary>
        /// Override this method to implement the marshal code called by Render. The override should
        /// return <c>true</c> if rendering is allowed.
        /// </summary>
        protected abstract bool BeginRenderBase();
        
        /// <summary>
        /// Override this method to implement marshal code called after every Render call.
        /// </summary>
        protected abstract void EndRenderBase();

        #region Event Handlers

        internal static bool IsGraphicsHardwareAccelerationPreferenceEnabled
        {
            get { return GraphicsHardwareAcceleration.IsEnabled; }
        }

        private static void OnIsHardwareAvailableChanged(object sender, EventArgs e)
        {
            bool isHardwareNowAvailable = IsHardwareAvailable;
            // Copies the handler before testing it, so a subscriber removed on another thread
            // cannot leave a null delegate to be invoked.
            EventHandler isHardwareAvailableChangedHandler = _isHardwareAvailableChanged;

            if (_wasHardwareAvailable != isHardwareNowAvailable && isHardwareAvailableChangedHandler != null)
            {
                _wasHardwareAvailable = isHardwareNowAvailable;
                isHardwareAvailableChangedHandler(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does not cause a true IsHardwareAvailableChanged to occur, but does invoke
        /// the IsHardwareAvailableHandler.
        /// </summary>
        internal static void RaiseIsHardwareAvailableChangedForTesting()
        {
            // Flips the reported value so the change test passes, then clears the override so the
            // real value is used again afterwards.
            _isHardwareAvailableTestingOverride = !IsHardwareAvailable;
            OnIsHardwareAvailableChanged(null, null);
            _isHardwareAvailableTestingOverride = default(bool?);
        } 

        #endregion

        #region Debug Utilities

        [Conditional("DEBUG")]
        private void LogDirectXDebugMessages()
        {
        }

        [Conditional("DEBUG")]
        private void InitializeDirectXDebugging()
        {
        }

        [Conditional("DEBUG")]
        private void ReleaseDirectXDebugging()
        {
        }

        #endregion

        #region Event Bindings

        /// <summary>
        /// Occurs when the device has been initialized
        /// </summary>
        public event EventHandler DeviceInitialized;

        /// <summary>
        /// Raises the <see cref="DeviceInitialized" /> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the
        /// event data.</param>
        private void OnDeviceInitialized(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // A compare-exchange of null with null reads the field atomically, so the delegate is
            // checked and invoked as one snapshot.
            var d = Interlocked.CompareExchange(ref DeviceInitialized, null, null);
            if (!ReferenceEquals(d, null))
            {
                d(this, e);
            }
        }

        /// <summary>
        /// Occurs when the device is being released
        /// </summary>
        public event EventHandler DeviceReleasing;

        /// <summary>
        /// Raises the <see cref="DeviceReleasing" /> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the
        /// event data.</param>
        private void OnDeviceReleasing(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var d = Interlocked.CompareExchange(ref DeviceReleasing, null, null);
            if (!ReferenceEquals(d, null))
            {
                d(this, e);
            }
        }

        #endregion
    }
}

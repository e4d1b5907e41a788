/*
 * Base class that owns a renderer's Direct3D 11 device and the back buffer it renders into, with
 * subclasses supplying the texture work. SetBackBufferSize creates the device lazily on the first
 * size change and then replaces the back buffer; InitializeDevice builds the device, a
 * DeviceManager whose failure event is forwarded to OnDeviceFailed, a no-culling rasterizer state
 * and the anti-aliasing sample count. EndDrawCalls runs OnBeginRender, ResolveSubresource,
 * OnFlushed and OnEndRender in that order, while Rerender runs only the first and last. Static
 * state is shared by all instances: the hardware switch, the cached feature-level check and a
 * process-wide WARP device that UpdateLiveDeviceWorkaround creates or disposes according to
 * UseLiveDeviceWorkaround.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering.Internal;
using NationalInstruments.Restricted;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using NationalInstruments.DataInfrastructure;
using Format = SharpDX.DXGI.Format;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    [SuppressMessage("Microsoft.Design", "CA1063:Provide an overridable implementation of Dispose(bool) or mark the type as sealed. A call to Dispose(false) should only clean up native resources. A call to Dispose(true) should clean up both managed and native resources.", Justification = "This pattern does not make sense here, where we have no native objects but must dispose of the managed SharpDX objects")]
    internal abstract class Direct3DRenderer : IDisposable
    {
        public const int TextureMaximumDimensionSize = 4096;

        // Testing only
        internal static EventHandler TestingExceptionCaught;

        // DirectX
        internal const Format DxgiFormat = Format.B8G8R8A8_UNorm;
        /// <summary>
        /// Four bytes per pixel, matching the four 8-bit channels of DxgiFormat.
        /// </summary>
        internal const int DxgiFormatBytes = sizeof(Int32);
        /// <summary>
        /// Static, so once a hardware renderer calls DisableHardware the switch is off for every
        /// renderer until ReenableHardwareSupportForTesting sets it again.
        /// </summary>
        protected static bool IsHardwareEnabled { get; private set; } = true;
        private const FeatureLevel RequiredFeatureLevel = FeatureLevel.Level_10_0;

        private const string LogCategoryBase = "Direct3D ImageSource";

        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Apparently Code Analysis can't tell this is a field in a 3rd party library")]
        static Direct3DRenderer()
        {
            // SharpDX is written for Direct3D SDKs and not Windows SDKs, so objects are released on finalization
            Configuration.EnableReleaseOnFinalizer = true;
        }

        public static readonly Color4 Transparent = new Color4(0.0f, 0.0f, 0.0f, 0.0f);
        /// <summary>
        /// Null until IsHardwareSupported is first read; the result is then cached for the process.
        /// </summary>
        private static bool? _isHardwareSupported;

        // Device related
        private readonly DriverType _driverType;

        private Device _device;
        private DeviceManager _deviceManager;

        private EventHandler _deviceInitialized;
        private EventHandler _deviceReleasing;

        // Rendering related
        private RasterizerState _rasterizerState;

        protected Direct3DRenderer(DriverType driverType)
        {
            _driverType = driverType;
            LogCategory = Log.GetInstanceLogCategory(this, LogCategoryBase);
            // No multisampling until InitializeDevice finds a supported sample count.
            AntiAliasingSampleCount = 1;
        }

        public Device Device
        {
            get { return _device; }
        }

        public DeviceContext DeviceContext
        {
            // Null while no device exists, so a context is only available after SetBackBufferSize
            // has created the device.
            get { return _device == null ? null : Device.ImmediateContext; }
        }

        public DeviceManager DeviceManager
        {
            get { return _deviceManager; }
        }

        public Int32Size BackBufferSize { get; private set; }

        public int BackBufferWidth
        {
            get { return BackBufferSize.Width; }
        }

        public int BackBufferHeight
        {
            get { return BackBufferSize.Height; }
        }

        public bool CanRender { get; private set; }

        public int AntiAliasingSampleCount { get; private set; }

        public event EventHandler DeviceInitialized
        {
            add { _deviceInitialized += value; }
            remove { _deviceInitialized -= value; }
        }

        public event EventHandler DeviceReleasing
        {
            add { _deviceReleasing += value; }
            remove { _deviceReleasing -= value; }
        }

        // Initializes the device if needed and recreates the back buffer for the new size
        // Method returns true if a device is available and the size changed
        public bool SetBackBufferSize(Int32Size newBackBufferSize)
        {
            var sizeChanged = BackBufferSize != newBackBufferSize;
            if (sizeChanged)
            {
                BackBufferSize = newBackBufferSize;
                // The device is created only once, on the first size change; later changes keep it
                // and only replace the back buffer.
                if (Device == null)
                {
                    Log.Verbose(LogCategory, "Initialize({0}) [size change, Device is null]", newBackBufferSize);
                    InitializeDevice();
                }
                CreateOrReplaceBackBuffer();
            }
            else
            {
                Log.Verbose(LogCategory, "Initialize({0}) [no size change]", newBackBufferSize);
            }
            // False when the size is unchanged or when InitializeDeviceCore declined and left
            // Device null; for example resizing from 100×100 to 200×100 with a device present
            // returns true.
            return Device != null && sizeChanged;
        }

        protected void RenderCore(Texture2D currentFrame)
        {
            try
            {
                ResolveSubresource(currentFrame);
                OnFlushed();
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown unchanged, so the caller still sees the
                // failure.
                LogDirectXDebugMessages();
                Log.Error(LogCategory, ex);
                throw;
            }
        }


        protected abstract void OnEndRender(SizedPixelArray outputPixels);

        public virtual void BeginDrawCalls() { }

        public void EndDrawCalls(Texture2D currentFrame, SizedPixelArray outputPixels)
        {
            // Throws InvalidOperationException before any hook runs if the back buffer or the
            // device is missing.
            GuardCanRender("Rendering texture");

            // First notify sub classes, and render scene if necessary
            OnBeginRender();
            try
            {
                RenderCore(currentFrame);
            }
            finally
            {
                // The render process can throw an exception because of calls
                // going though the Map Direct3D11 method. When an exception
                // occurs we can have a locked resource. We go through the
                // unmap process to fix the problem
                OnEndRender(outputPixels);
            }

            LogDirectXDebugMessages();
        }

        /// <summary>
        /// Reuses the last rendered result: ResolveSubresource and OnFlushed are skipped and
        /// OnEndRender receives null instead of a pixel array.
        /// </summary>
        public void Rerender()
        {
            GuardCanRender("Re-rendering texture");

            OnBeginRender();

            // Copy back held data to outputPixels
            OnEndRender(null);

            LogDirectXDebugMessages();
        }

        protected string LogCategory { get; }

        protected abstract void ResolveSubresource(Texture2D antiAliasedTexture);

        protected virtual void OnBeginRender() { }

        protected abstract void OnFlushed();

        private static bool InitializeIsHardwareSupported()
        {
            Log.Verbose(LogCategoryBase, "InitializeIsHardwareSupported()");
            try
            {
                // Queries the default adapter; for example a maximum feature level below 10_0
                // yields false, and a SharpDXException from the query is treated as unsupported
                // too.
                var featureLevel = Device.GetSupportedFeatureLevel();
                _isHardwareSupported = featureLevel >= RequiredFeatureLevel;
            }
            catch (SharpDXException)
            {
                _isHardwareSupported = false;
            }
            return _isHardwareSupported.Value;
        }

        protected static bool IsHardwareSupported
        {
            get { return _isHardwareSupported ?? InitializeIsHardwareSupported(); }
        }

        /// <summary>
        /// Logs the exception and disables hardware rendering, then decides what happens next: a
        /// testing hook swallows it, a non-hardware driver wraps and throws it, and a hardware
        /// driver returns normally so the caller carries on.
        /// </summary>
        public void CheckHardware(Exception exception)
        {
            Log.Error(exception);

            LogDirectXDebugMessages();

            DisableHardware();

            if (TestingExceptionCaught != null)
            {
                // eat exceptions if testing
                TestingExceptionCaught(this, EventArgs.Empty);
                return;
            }
            // Non-hardware drivers surface the failure as InvalidOperationException with the
            // original exception as its inner exception.
            if (_driverType != DriverType.Hardware)
            {
                throw ExceptionBuilderBase.InvalidOperation("SharpDX exception while software rendering", exception);
            }
        }

        internal static void ClearTestingExceptionCaught()
        {
            TestingExceptionCaught = null;
        }

        internal static void ReenableHardwareSupportForTesting()
        {
            IsHardwareEnabled = true;
        }

        protected void DisableHardware()
        {
            // Only a hardware renderer clears the shared switch; other renderers leave it and
            // raise no change notification.
            if (_driverType != DriverType.Hardware)
            {
                return;
            }
            IsHardwareEnabled = false;
            OnIsHardwareAvailableChanged();
        }

        protected abstract void OnIsHardwareAvailableChanged();

        protected abstract void OnDeviceFailed();

        protected abstract bool InitializeDeviceCore();

        protected abstract void ReleaseDeviceCore();

        private void InitializeDevice()
        {
            SharpDXObjectTracker.RegisterThread();

            Log.Info(LogCategory, "Device Initializing");

            // A subclass returning false stops initialization before any device is created.
            if (!InitializeDeviceCore())
            {
                // Do not initialize the device
                ReleaseDevice();
                return;
            }

            _device = CreateDevice(LogCategory, _driverType);
            _deviceManager = CreateDeviceManager();
            // The DeviceManager is disposed in ReleaseDevice, which drops this subscription along
            // with its other handlers.
            _deviceManager.DeviceFailed += (sender, args) => OnDeviceFailed();

            // Create rasterizer state which can then be attached to active stage
            _rasterizerState = new RasterizerState(_device, new RasterizerStateDescription()
            {
                CullMode = CullMode.None,
                FillMode = FillMode.Solid
            });
            SharpDXObjectTracker.Track(_rasterizerState, _device, LogCategory, _driverType.ToString());
            // Bound on the immediate context once, so every later draw uses solid fill with no
            // culling and triangles of either winding are drawn.
            DeviceContext.Rasterizer.State = _rasterizerState;

            // The supported math of the pixels are: 4, 2 and no super sampling at all (1)
            for (int supersample = 4; supersample >= 2; supersample /= 2)
            {
                // Tries 4 samples, then 2, and keeps the first with at least one quality level; if
                // neither is supported the loop ends and the count keeps its earlier value, 1 for
                // a new renderer.
                if (_device.CheckMultisampleQualityLevels(DxgiFormat, supersample) > 0)
                {
                    AntiAliasingSampleCount = supersample;
                    break;
                }
            }

            // Raised last, so handlers see the device, manager, rasterizer state and sample count
            // already set.
            OnDeviceInitialized(EventArgs.Empty);
        }

        private static Device CreateDevice(string logCategory, DriverType driverType)
        {
            // Only feature level 10_0 is requested, so construction throws on an adapter that
            // cannot provide it.
            var newDevice = new Device(
              driverType: driverType,
              flags: CreationFlags,
              featureLevels: RequiredFeatureLevel
            );

            SharpDXObjectTracker.Track(
                disposable: newDevice,
                parent: null,
                logCategory: logCategory,
                details: driverType.ToString());
            // The immediate context is tracked as a child of the device it belongs to.
            SharpDXObjectTracker.Track(
              disposable: newDevice.ImmediateContext,
              parent: newDevice,
              logCategory: logCategory,
              details: driverType.ToString()
            );

            return newDevice;
        }

        protected abstract DeviceManager CreateDeviceManager();

        protected void ReleaseDevice()
        {
            Log.Info(LogCategory, "Device Releasing");

            // DeviceReleasing is raised first, while the device still exists, so subscribers can
            // drop resources that depend on it; the back buffer, subclass resources, rasterizer
            // state and manager follow, and the device goes last.
            OnDeviceReleasing(EventArgs.Empty);
            ReleaseBackBuffer();
            ReleaseDeviceCore();

            SharpDXObjectTracker.SafeDispose(ref _rasterizerState, LogCategory, _driverType.ToString());
            _deviceManager.SafeDispose();
            DisposeDevice(ref _device, LogCategory, _driverType.ToString());
        }

        private void OnDeviceInitialized(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            // Atomic snapshot of the delegate, as in DeviceManager, so an unsubscribe on another
            // thread cannot null it between the check and the call.
            var handler = Interlocked.CompareExchange(ref _deviceInitialized, null, null);
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnDeviceReleasing(EventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var handler = Interlocked.CompareExchange(ref _deviceReleasing, null, null);
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private static void DisposeDevice(ref Device device, string logCategory, string description)
        {
            DeviceContext immediateContext = (device == null) ? null : device.ImmediateContext;
            if (immediateContext != null)
            {
                // Unbinds all pipeline state and submits pending commands before the context and
                // then the device are disposed.
                immediateContext.ClearState();
                immediateContext.Flush();
                SharpDXObjectTracker.SafeDispose(ref immediateContext, logCategory, description);
            }
            SharpDXObjectTracker.SafeDispose(ref device, logCategory, description);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "_device9Ex and _direct3D are disposed in ReleaseDeviceAndDirect3D()")]
        [SuppressMessage("Microsoft.Design", "CA1063:Provide an overridable implementation of Dispose(bool) or mark the type as sealed. A call to Dispose(false) should only clean up native resources. A call to Dispose(true) should clean up both managed and native resources.", Justification = "This pattern does not make sense here, where we have no native objects but must dispose of the managed SharpDX objects")]
        public void Dispose()
        {
            Log.Verbose(LogCategory, "Disposing");

            // Only DeviceInitialized subscribers are dropped; DeviceReleasing subscribers stay so
            // ReleaseDevice still notifies them.
            _deviceInitialized = null;

            ReleaseDevice();
        }

        private void CreateOrReplaceBackBuffer()
        {
            // Release existing back buffer and back buffer view
            ReleaseBackBuffer();

            try
            {
                // Create new back buffer
                CreateBackBufferCore();
                // Set only after creation succeeds; on a SharpDXException CanRender keeps the
                // false that ReleaseBackBuffer set, and CheckHardware decides whether to throw.
                CanRender = true;
            }
            catch (SharpDXException ex)
            {
                CheckHardware(ex);
            }
        }

        protected void ReleaseBackBuffer()
        {
            // Cleared before the release so GuardCanRender refuses rendering while no back buffer
            // exists.
            CanRender = false;

            ReleaseBackBufferCore();
        }

        protected abstract void CreateBackBufferCore();

        protected abstract void ReleaseBackBufferCore();

        internal static bool IsGraphicsHardwareAccelerationPreferenceEnabled
        {
            get
            {
                return true;
            }
        }

        private void GuardCanRender(string description)
        {
            Log.Verbose(LogCategory, description);

            if (!CanRender)
            {
                throw ExceptionBuilderBase.InvalidOperation("render target view is null when trying to re-render!");
            }

            if (Device == null)
            {
                throw ExceptionBuilderBase.InvalidOperation("no device available");
            }

            LogDirectXDebugMessages();
        }

        /// <summary>
        /// No creation flags, so the Direct3D debug layer is not requested.
        /// </summary>
        private const DeviceCreationFlags CreationFlags = DeviceCreationFlags.None;

        [Conditional("DEBUG")]
        private void InitializeDirectXDebugging()
        {
        }

        [Conditional("DEBUG")]
        private void ReleaseDirectXDebugging()
        {
        }

        internal void LogDirectXDebugMessages()
        {
        }

        #region Live Device Workaround

        private const string LiveDeviceWorkaroundLogCategory = "MaintainGlobalLifetimeHardwareSession";

        /// <summary>
        /// Guards both the flag and the WARP device; Monitor locks are reentrant, so
        /// UpdateLiveDeviceWorkaround can read UseLiveDeviceWorkaround while the setter already
        /// holds the lock.
        /// </summary>
        private static readonly object _liveDeviceWorkaroundLock = new object();
        private static bool _useLiveDeviceWorkaround = true;
        private static LiveDeviceWorkaround _liveDeviceWorkaround;

        internal static bool UseLiveDeviceWorkaround
        {
            get
            {
                lock (_liveDeviceWorkaroundLock)
                {
                    return _useLiveDeviceWorkaround;
                }
            }
            // Turning the workaround off disposes an existing device at once; turning it on
            // creates nothing until UpdateLiveDeviceWorkaround is called.
            set
            {
                lock (_liveDeviceWorkaroundLock)
                {
                    _useLiveDeviceWorkaround = value;
                    if (!_useLiveDeviceWorkaround)
                    {
                        UpdateLiveDeviceWorkaround();
                    }
                }
            }
        }

        internal static void UpdateLiveDeviceWorkaround()
        {
            lock (_liveDeviceWorkaroundLock)
            {
                // Creates the WARP device only when none exists, so repeated calls keep a single
                // device.
                if (UseLiveDeviceWorkaround && _liveDeviceWorkaround == null)
                {
                    Log.Info(LiveDeviceWorkaroundLogCategory, "Creating lifetime {0} Device.", DriverType.Warp);
                    var device = CreateDevice(LiveDeviceWorkaroundLogCategory, DriverType.Warp);
                    _liveDeviceWorkaround = new LiveDeviceWorkaround(DriverType.Warp.ToString(), device);
                }
                else if (!UseLiveDeviceWorkaround && _liveDeviceWorkaround != null)
                {
                    var liveDeviceWorkaround = _liveDeviceWorkaround;
                    // The field is cleared before disposal is dispatched, so a later call can
                    // create a fresh device while the old one's disposal is still queued.
                    _liveDeviceWorkaround = null;
                    liveDeviceWorkaround.DispatchDispose();
                }
            }
        }

        /// <summary>
        /// Holds the process-wide WARP device and, when DispatchDispose is called, disposes it on
        /// the dispatcher of the thread that constructed it, at Normal priority.
        /// </summary>
        private sealed class LiveDeviceWorkaround : IIndicateDisposed, IDisposable
        {
            private readonly Dispatchable.Action _dispose;
            private readonly string _description;
            private Device _device;

            public LiveDeviceWorkaround(string description, Device device)
            {
                _description = description;
                _device = device;
                IDisposable disposable = this;
                _dispose = Dispatchable.CreateAction(
                    Dispatchable.ToDispatchTarget(this, Dispatcher.CurrentDispatcher),
                    new Action(disposable.Dispose),
                    DispatcherPriority.Normal);
            }

            public bool IsDisposed
            {
                // Reports disposed once _device is null.
                get { return _device == null; }
            }

            public override string ToString()
            {
                // For a WARP device this reads "WarpLiveDeviceWorkaround", with ": Disposed"
                // appended once disposed; concatenating null adds nothing.
                return _description + "LiveDeviceWorkaround" + (IsDisposed ? ": Disposed" : null);
            }

            public void DispatchDispose()
            {
                _dispose.Dispatch();
            }

            void IDisposable.Dispose()
            {
                Log.Info(LiveDeviceWorkaroundLogCategory, "Disposing lifetime {0} Device: {1}", _description, this);
                DisposeDevice(ref _device, LiveDeviceWorkaroundLogCategory, _description);
            }
        }
        #endregion
    }
}

/*
 * Shows a hardware Direct3D 10 back buffer in a WPF D3DImage by sharing one texture between a
 * D3D10 device and a Direct3D 9Ex device. The base class drives the sequence. InitializeDeviceCore
 * builds the 9Ex device before the base creates the D3D10 Device, and CreateDeviceManager then
 * receives both devices. CreateBackBufferCore makes the shared D3D10 texture, opens it in D3D9
 * through its shared handle and hands its top surface to the D3DImage. Each Render call locks the
 * image, resolves the anti-aliased texture into the shared buffer, marks the whole buffer dirty
 * and unlocks.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Win32.SafeHandles;
using NationalInstruments.Core;
using SharpDX;
using SharpDX.Direct3D9;
using SharpDX.DXGI;
using Texture2D = SharpDX.Direct3D10.Texture2D;
using Texture2DDescription = SharpDX.Direct3D10.Texture2DDescription;
using ResourceUsage = SharpDX.Direct3D10.ResourceUsage;
using BindFlags = SharpDX.Direct3D10.BindFlags;
using CpuAccessFlags = SharpDX.Direct3D10.CpuAccessFlags;
using ResourceOptionFlags = SharpDX.Direct3D10.ResourceOptionFlags;
using Resource = SharpDX.Direct3D9.Resource;
using Usage = SharpDX.Direct3D9.Usage;
using Format = SharpDX.Direct3D9.Format;
using Surface = SharpDX.Direct3D9.Surface;
using DriverType = SharpDX.Direct3D10.DriverType;
using D3DCreate=SharpDX.Direct3D9.CreateFlags;
using System.Globalization;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Class that renders a D3D10 APP to a D3DImage using the DirectX 9 Device Extensions.
    /// </summary>
    internal sealed class D3D10HardwareImageSourceWrapper : D3D10ImageSourceWrapper
    {
        // The same values as the D3DFMT_X8R8G8B8 format.
        internal const Format AdapterFormat = Format.X8R8G8B8;

        // Keep D3DPRESENT_PARAMETERS::BackBufferFormat value in sync.
        internal const Format BackbufferFormat = Format.A8R8G8B8;
        
        // The same values as the D3DFMT_D16 format.
        private const Format DepthStencilFormat = Format.D16;

        // The back buffer binds as both a shader resource and a render target.
        private const BindFlags BackBufferBindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget;

        /// <summary>
        /// The D3D9 objects below live from InitializeDeviceCore until ReleaseDeviceCore; the three
        /// buffers live from CreateBackBufferCore until ReleaseBackBufferCore.
        /// </summary>
        private Direct3DEx _direct3D;
        private DeviceEx _device9Ex;
        private Capabilities _capabilities;
        private Surface _d3D9SharedBackBufferSurface;
        private Texture _d3D9SharedBackBuffer;
        private Texture2D _backBuffer;
        
        /// <summary>
        /// Held as a field so CreateBackBufferCore can update the width and height and reuse the
        /// window handle set during device initialization.
        /// </summary>
        private PresentParameters _presentParameters = new PresentParameters
        {
            Windowed = true,
            BackBufferFormat = D3D10HardwareImageSourceWrapper.BackbufferFormat,
            SwapEffect = SharpDX.Direct3D9.SwapEffect.Discard,
            MultiSampleType = SharpDX.Direct3D9.MultisampleType.None,
            MultiSampleQuality = 0
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="D3D10HardwareImageSourceWrapper"/> class.
        /// </summary>
        public D3D10HardwareImageSourceWrapper()
            : base(DriverType.Hardware)
        {
            ImageSource = new D3DImage(FrameworkExtensions.CurrentDpi.X, FrameworkExtensions.CurrentDpi.Y);
        }

        /// <summary>
        /// This method resolves the back buffer.
        /// </summary>
        /// <param name="antiAliasedTexture">The anti aliased texture.</param>
        protected override void ResolveSubresource(Texture2D antiAliasedTexture)
        {
            // Copies subresource 0 of the multisampled texture into the single-sample _backBuffer;
            // because that texture is shared, the pixels become visible through the D3D9 surface
            // held by the D3DImage.
            Device.ResolveSubresource(antiAliasedTexture, 0, _backBuffer, 0, DxgiFormat);
        }

        /// <summary>
        /// Creates the device manager.
        /// </summary>
        /// <returns></returns>
        protected override D3DDeviceManager CreateDeviceManager()
        {
            // Runs after the base has created Device, so both the D3D9 and D3D10 devices exist
            // here.
            var manager = D3DDeviceManager.CreateHardwareInstance(D3DImage, _device9Ex, Device, _presentParameters.DeviceWindowHandle);
            manager.CanRenderEnabled += delegate
                                                  {
                                                      // Re-attaches the shared surface when rendering
                                                      // becomes possible again; this does nothing if no
                                                      // back buffer exists yet.
                                                      SetSharedBackBufferOnD3DImage();
                                                  };
            return manager;
        }

        /// <summary>
        /// Marshals before this instance can properly marshal a Direct3D image.
        /// </summary>
        protected override bool BeginRenderBase()
        {
            // The base Render and Rerender call EndRenderBase in a finally block, so this lock is
            // always paired with the unlock there.
            D3DImage.Lock();

            return true;
        }

        /// <summary>
        /// Marshals after this instance has marshaled a Direct3D image.
        /// </summary>
        protected override void EndRenderBase()
        {
            try
            {
                // Marks the whole power-of-two back buffer dirty, not just ImageSize; a 300x200
                // image has a 512x256 buffer, giving the rect (0, 0, 512, 256).
                Int32Rect dirtyRect = new Int32Rect(0, 0, BackBufferWidth, BackBufferHeight);
                Log.Verbose(LogCategory, "AddDirtyRect({0})", dirtyRect);
                D3DImage.AddDirtyRect(dirtyRect);
            }
            finally
            {
                // Unlocks even if AddDirtyRect throws, so WPF is not left with a locked image.
                D3DImage.Unlock();
            }
        }

        [Conditional("DEBUG")]
        private void VerifyLockCountOfZero()
        {
        }

        /// <summary>
        /// Attempts to initialize the device in response to a call to Initialize.
        /// </summary>
        protected override bool InitializeDeviceCore()
        {
            if (InitializeDirect3D())
            {
                // The desktop window is stored only in the present parameters; DeviceEx below
                // receives IntPtr.Zero as its focus window.
                _presentParameters.DeviceWindowHandle = NativeMethods.GetDesktopWindow();
	            
                // Reads _capabilities, which InitializeDirect3D has just filled. Pure device mode
                // is requested only together with hardware vertex processing.
                CreateFlags softwareOrHardwareProcessing = IsHardwareVertexProcessingSupported
                                            ? D3DCreate.HardwareVertexProcessing | D3DCreate.PureDevice
                                            : D3DCreate.SoftwareVertexProcessing;
                CreateFlags creationFlags = D3DCreate.FpuPreserve | D3DCreate.Multithreaded | softwareOrHardwareProcessing;

                _device9Ex = new DeviceEx(_direct3D, 0, DeviceType.Hardware, IntPtr.Zero, creationFlags, _presentParameters);
                
                D3DObjectTracker.Track(_device9Ex, _direct3D,LogCategory, string.Format(CultureInfo.InvariantCulture, "with {0}",softwareOrHardwareProcessing));
            }
            // Returns false when the format checks failed, because ReleaseDeviceCore left
            // _device9Ex null; the base then calls ReleaseDevice.
            return _device9Ex != null;
        }

        /// <summary>
        /// Initializes the Direct3D device.
        /// </summary>
        private bool InitializeDirect3D()
        {
            _direct3D = new Direct3DEx();
            D3DObjectTracker.Track(_direct3D,null,LogCategory);

            // Both checks use adapter 0 with a windowed hardware device. The X8R8G8B8 display
            // format must accept the A8R8G8B8 back buffer and the D16 depth format.
            bool isAdapterFormatValid = _direct3D.CheckDeviceType(0, DeviceType.Hardware, AdapterFormat, BackbufferFormat, true);
            bool isDepthStencilMatchValid = _direct3D.CheckDepthStencilMatch(0, DeviceType.Hardware, AdapterFormat, BackbufferFormat, DepthStencilFormat);

            if (!isAdapterFormatValid || !isDepthStencilMatchValid)
            {
                Log.Warning(LogCategory, LocalizationHelpers.NotLocalized("Failed to initialize ") + typeof(Direct3DEx).FullName);
                // Disposes the Direct3DEx object created above, so a failed check leaves no D3D9
                // objects behind.
                ReleaseDeviceCore();
                return false;
            }
            _capabilities = _direct3D.GetDeviceCaps(0, DeviceType.Hardware);
            return true;
        }

        /// <summary>
        /// Cleanup the device.
        /// </summary>
        protected override void ReleaseDeviceCore()
        {
            D3DObjectTracker.SafeDispose(ref _device9Ex, LogCategory, string.Empty);
            D3DObjectTracker.SafeDispose(ref _direct3D, LogCategory, string.Empty);
            // Resets the capabilities so IsHardwareVertexProcessingSupported reports false until
            // the next successful initialization.
            _capabilities = default(Capabilities); 
        }

        /// <summary>
        /// Create a back buffer with the current dimensions.
        /// </summary>
        protected override void CreateBackBufferCore()
        {
            var description = GetBackBufferTextureDescription();
            string trackerMessage = string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("(D3D 9/10 shared back buffer of {0}x{1})"), description.Width, description.Height);

            _backBuffer = new Texture2D(Device, description);
            D3DObjectTracker.Track(_backBuffer, Device, LogCategory, trackerMessage);

            // The 9Ex device is reset to the new power-of-two size before the shared texture is
            // opened on it.
            _presentParameters.BackBufferWidth = BackBufferWidth;
            _presentParameters.BackBufferHeight = BackBufferHeight;

            // PresentParameters is a value type, so this is an extra local to please the compiler
            var presentParameters = _presentParameters; 
            _device9Ex.ResetEx(ref presentParameters);

            SharpDX.DXGI.Resource sourceResource = null;
            try
            {
                // The DXGI interface exposes the shared handle of the D3D10 texture.
                sourceResource = _backBuffer.QueryInterface<SharpDX.DXGI.Resource>();
                D3DObjectTracker.Track(sourceResource, _backBuffer, LogCategory);

                var handle = sourceResource.SharedHandle;
               
                // Opens the D3D10 texture in D3D9 through its shared handle. A8R8G8B8 is the D3D9
                // counterpart of the DxgiFormat used by the D3D10 texture, and the sizes must
                // match.
                _d3D9SharedBackBuffer = new Texture(_device9Ex, BackBufferWidth, BackBufferHeight, 1, Usage.RenderTarget,
                    Format.A8R8G8B8, Pool.Default, ref handle);
                D3DObjectTracker.Track(_d3D9SharedBackBuffer, _device9Ex, LogCategory, trackerMessage);
                // Tracked against both devices' objects because this texture is backed by the
                // D3D10 texture.
                D3DObjectTracker.Track(_d3D9SharedBackBuffer, _backBuffer, LogCategory, trackerMessage);
            }
            finally
            {
                // Releases only this query's interface reference; _backBuffer keeps its own.
                D3DObjectTracker.SafeDispose(ref sourceResource, LogCategory, string.Empty);
            }

            _d3D9SharedBackBufferSurface = _d3D9SharedBackBuffer.GetSurfaceLevel(0);
            D3DObjectTracker.Track(_d3D9SharedBackBufferSurface, _d3D9SharedBackBuffer, LogCategory, trackerMessage);

            // Handing the surface to WPF is the last step, once every object it depends on exists.
            SetSharedBackBufferOnD3DImage();            
        }

        /// <summary>
        /// Releases the back buffer surface.
        /// </summary>
        protected override void ReleaseBackBufferCore()
        {
            if (_d3D9SharedBackBufferSurface != null)
            {
                Log.Info(LogCategory, "Releasing WPF's reference to D3D surface");
            }
            // The D3DImage is detached first, so WPF holds no pointer to a surface that is about
            // to be disposed.
            D3DImage.Lock();
            D3DImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, IntPtr.Zero);
            D3DImage.Unlock();
            
            // Disposal runs from the D3D9 surface to its texture, then the D3D10 texture that
            // backs them.
            D3DObjectTracker.SafeDispose(ref _d3D9SharedBackBufferSurface, LogCategory, string.Empty);
            D3DObjectTracker.SafeDispose(ref _d3D9SharedBackBuffer, LogCategory, "D3D 9/10 shared back buffer");
            D3DObjectTracker.SafeDispose(ref _backBuffer, LogCategory, "D3D 9/10 shared back buffer");
        }

        /// <summary>
        /// Gets a Direct3D 10 back buffer texture description.
        /// </summary>
        private Texture2DDescription GetBackBufferTextureDescription()
        {
            // Width and height are the rounded power-of-two sizes from the base class, not
            // ImageSize.
            return new Texture2DDescription
                       {
                           Width = BackBufferWidth,
                           Height = BackBufferHeight,
                           MipLevels = 1,
                           ArraySize = 1,
                           Format = DxgiFormat,
                           SampleDescription = new SampleDescription(1, 0), 
                           Usage = ResourceUsage.Default,
                           BindFlags = BackBufferBindFlags,

                           // Required to use with Direct3D 9.
                           OptionFlags = ResourceOptionFlags.Shared,
                           
                           // If the usage is changed to Staging or Dynamic, these must be set to Read or Write.
                           CpuAccessFlags = CpuAccessFlags.None
                       };
        }

        /// <summary>
        /// Any SharpDX or argument error while attaching the surface goes to CheckHardware, which
        /// turns hardware rendering off for hardware driver types.
        /// </summary>
        private void SetSharedBackBufferOnD3DImage()
        {
            if (_d3D9SharedBackBufferSurface == null)
            {
                // Nothing to attach before CreateBackBufferCore has run or after
                // ReleaseBackBufferCore.
                return;
            }
            bool locked = false;
            try
            {
                Log.Verbose(LogCategory, "Setting shared buffer as D3DImage back buffer");

                D3DImage.Lock();
                // Recording the lock separately means the finally block unlocks only if Lock
                // itself succeeded.
                locked = true;
                D3DImage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, _d3D9SharedBackBufferSurface.NativePointer);
            }
            catch (SharpDXException exception)
            {
                CheckHardware(exception);
            }
            catch (ArgumentException exception)
            {
                CheckHardware(exception);
            }
            finally
            {
                if (locked)
                {
                    D3DImage.Unlock();
                }
            }
        }

        private D3DImage D3DImage
        {
            // The constructor always sets ImageSource to a D3DImage, so this cast holds.
            get { return (D3DImage) ImageSource; }
        }

        private bool IsHardwareVertexProcessingSupported
        {
            get
            {
                // Hardware transform and lighting support decides between hardware and software
                // vertex processing in InitializeDeviceCore.
                return ((uint) _capabilities.DeviceCaps & (uint) DeviceCaps.HWTransformAndLight) != 0;
            }
        }
    }
}

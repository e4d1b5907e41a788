/*
 * Renders Direct3D 11 frames into a staging texture the CPU can read and hands the mapped pixels
 * to a subclass. A single-sample frame is copied straight into the staging back buffer; a
 * multisampled frame is first resolved into a lazily created default-usage intermediate texture,
 * which is then copied into it. OnEndRender maps the staging buffer for reading, calls
 * OnEndRenderCore with the mapped data and unmaps in a finally block. Both textures take their
 * size and format from GetBackBufferTextureDescription and are released together, so a new back
 * buffer size also drops the intermediate.
 */
using System.Globalization;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Rendering.Internal;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Format = SharpDX.DXGI.Format;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal abstract class Direct3D11Renderer : Direct3DRenderer
    {
        /// <summary>
        /// Staging texture with CPU read access; it is the texture OnEndRender maps.
        /// </summary>
        private Texture2D _backBuffer;

        private Texture2D _intermediateBackBuffer;
        private string _intermediateBackBufferDetails;

        protected Direct3D11Renderer(DriverType driverType)
          : base(driverType)
        {
        }

        protected Texture2D BackBuffer
        {
            get { return _backBuffer; }
        }

        private Texture2D IntermediateBackBuffer
        {
            get
            {
                // Created on the first multisampled resolve and kept until anti-aliasing drops to
                // one sample or the back buffer is released, after which it is recreated at the
                // current size.
                if (_intermediateBackBuffer == null)
                {
                    var description = GetBackBufferTextureDescription(ResourceUsage.Default, CpuAccessFlags.None);
                    _intermediateBackBuffer = new Texture2D(Device, description);
                    // The details text is kept so the same description is used when this texture
                    // is disposed.
                    _intermediateBackBufferDetails = string.Format(
                        CultureInfo.InvariantCulture,
                        LocalizationHelpers.NotLocalized("(Direct3D 11 software intermediate back buffer of {0}×{1})"),
                        description.Width,
                        description.Height);
                    SharpDXObjectTracker.Track(_intermediateBackBuffer, Device, LogCategory, _intermediateBackBufferDetails);
                }
                return _intermediateBackBuffer;
            }
        }

        /// <summary>
        /// For example a frame with SampleDescription.Count 4 is resolved and then copied in two
        /// GPU steps, while a frame with Count 1 is copied directly.
        /// </summary>
        protected sealed override void ResolveSubresource(Texture2D antiAliasedTexture)
        {
            // Resolving subresource is only required if we have multisampled texture
            if (antiAliasedTexture.Description.SampleDescription.Count > 1)
            {
                // Texture2D (rendering target) -> resolve subresource to (non-AA) Texture2D -> copy resource (GPU to GPU) back to original back buffer
                DeviceContext.ResolveSubresource(antiAliasedTexture, 0, IntermediateBackBuffer, 0, DxgiFormat);
                // The resolve writes into the default-usage intermediate, and this GPU-side copy
                // then moves the result into the staging buffer, the one the CPU can map.
                DeviceContext.CopyResource(IntermediateBackBuffer, BackBuffer);
            }
            else
            {
                // Release IntermediateBackBuffer in case we suddenly switched Anti-Aliasing to 0
                ReleaseIntermediateBackBuffer();

                // Both textures are same non-AA format, copy them directly (GPU to GPU)
                DeviceContext.CopyResource(antiAliasedTexture, BackBuffer);
            }
        }

        protected sealed override DeviceManager CreateDeviceManager()
        {
            return new DeviceManager(Device);
        }

        /// <summary>
        /// Always lets the base class go on to create the device.
        /// </summary>
        protected sealed override bool InitializeDeviceCore()
        {
            return true;
        }

        protected sealed override void OnEndRender(SizedPixelArray outputPixels)
        {
            DataBox data;
            try
            {
                // Without the DoNotWait flag the map waits until the GPU has finished writing the
                // staging texture, so the data passed on holds the completed frame.
                data = DeviceContext.MapSubresource(BackBuffer, 0, MapMode.Read, SharpDX.Direct3D11.MapFlags.None);
                OnEndRenderCore(data, outputPixels);
            }
            finally
            {
                // Unmapping here keeps the staging texture from staying mapped when
                // OnEndRenderCore throws.
                DeviceContext.UnmapSubresource(BackBuffer, 0);
            }
        }

        protected sealed override void OnDeviceFailed()
        {

        }

        protected abstract void OnEndRenderCore(DataBox data, SizedPixelArray outputPixels);

        protected override void CreateBackBufferCore()
        {
            // Staging usage with CPU read access is what allows OnEndRender to map this texture.
            var description = GetBackBufferTextureDescription(ResourceUsage.Staging, CpuAccessFlags.Read);
            _backBuffer = new Texture2D(Device, description);

            SharpDXObjectTracker.Track(
                BackBuffer,
                Device,
                LogCategory,
                string.Format(CultureInfo.InvariantCulture, LocalizationHelpers.NotLocalized("(Direct3D 11 software back buffer of {0}×{1})"), description.Width, description.Height));
        }

        protected sealed override void ReleaseBackBufferCore()
        {
            ReleaseIntermediateBackBuffer();

            SharpDXObjectTracker.SafeDispose(ref _backBuffer, LogCategory, "Direct3D 9/11 shared back buffer");
        }

        private void ReleaseIntermediateBackBuffer()
        {
            SharpDXObjectTracker.SafeDispose(ref _intermediateBackBuffer, LogCategory, _intermediateBackBufferDetails);
        }

        /// <summary>
        /// Describes a single-sample, single-mip, single-slice texture with no bind flags at the
        /// current back buffer size in DxgiFormat; only usage and CPU access differ between the
        /// staging and intermediate textures.
        /// </summary>
        private Texture2DDescription GetBackBufferTextureDescription(ResourceUsage usage, CpuAccessFlags cpuFlags)
        {
            return new Texture2DDescription()
            {
                Width = BackBufferWidth,
                Height = BackBufferHeight,
                MipLevels = 1,
                ArraySize = 1,

                Format = DxgiFormat,
                SampleDescription = new SampleDescription(1, 0),

                BindFlags = BindFlags.None,
                OptionFlags = ResourceOptionFlags.None,

                Usage = usage,
                CpuAccessFlags = cpuFlags,
            };
        }
    }
}

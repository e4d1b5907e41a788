/*
 * Creates a B8G8R8A8 texture with no initial data, plus the view that binds it as a render target
 * so rendering can draw into it. The view is tracked against the texture and released in
 * DisposeCore.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Direct3D.Internal;
using SharpDX.Direct3D11;
using SharpDXResource = SharpDX.Direct3D11.Resource;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class EmptyRenderTexture : TextureBase
    {
        private RenderTargetView _renderTargetView;

        internal RenderTargetView RenderTargetView { get { return _renderTargetView; } }

        public EmptyRenderTexture(
            string description,
            Device device,
            int width,
            int height,
            int sampleCount)
            : base(
                description,
                device,
                width,
                height,
                sampleCount,
                ResourceUsage.Default,
                BindFlags.RenderTarget,
                CpuAccessFlags.None,
                null,
                SharpDX.DXGI.Format.B8G8R8A8_UNorm)
        {
            // A multisampled texture needs a multisampled view, and MipSlice does not apply to
            // that kind of view; a single-sample texture renders into mip level 0.
            _renderTargetView = new RenderTargetView(device, Texture,
                new RenderTargetViewDescription()
                {
                    Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                    Dimension = sampleCount > 1 ? RenderTargetViewDimension.Texture2DMultisampled : RenderTargetViewDimension.Texture2D,
                    Texture2D = new RenderTargetViewDescription.Texture2DResource()
                    {
                        MipSlice = 0
                    }
                });
            SharpDXObjectTracker.Track(_renderTargetView, Texture, LogCategory, Description);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "_renderTargetView", Justification = "Disposed by SafeDispose")]
        protected override void DisposeCore()
        {
            // Releases the render target view created in the constructor.
            SharpDXObjectTracker.SafeDispose(ref _renderTargetView, LogCategory, Description);
        }
    }
}

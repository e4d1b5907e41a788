/*
 * Wraps a one-dimensional immutable B8G8R8A8 texture, with one texel per entry of texturePixels,
 * and the shader resource view that exposes it. The constructor builds the data stream, the
 * texture and the view in that order. It registers each GPU object with SharpDXObjectTracker under
 * a description that includes the element count. Disposal releases them in reverse dependency
 * order: view, then texture, then data stream.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDXResource = SharpDX.Direct3D11.Resource;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class InitializedShaderTexture1D : IDisposable
    {
        private const string LogCategory = "InitializedShaderTexture1D";
        private readonly string _description;
        /// <summary>
        /// Kept for the object's whole lifetime and disposed last, after the texture created from
        /// it.
        /// </summary>
        private SharpDX.DataStream _dataStream;
        private Texture1D _texture;
        private ShaderResourceView _shaderResourceView;

        internal ShaderResourceView ShaderResourceView { get { return _shaderResourceView; } }

        public InitializedShaderTexture1D(string description, Device device, int[] texturePixels)
        {
            // The array length sets the texture width, so a 256-entry array gives a 256-texel
            // texture.
            int texturePixelCount = texturePixels.Length;
            var textureDescription = new Texture1DDescription()
            {
                Width = texturePixelCount,
                MipLevels = 1,
                ArraySize = 1,
                Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                Usage = ResourceUsage.Immutable,
                BindFlags = BindFlags.ShaderResource,
                CpuAccessFlags = CpuAccessFlags.None
            };

            _dataStream = TextureBase.GetDataStream(texturePixels);
            _texture = new Texture1D(device, textureDescription, new[] { _dataStream });
            // For example, a description of Colors with 256 pixels becomes (Colors with 256
            // elements).
            _description = string.Format(CultureInfo.InvariantCulture, "({0} with {1} elements)", description, texturePixelCount);
            SharpDXObjectTracker.Track(_texture, device, LogCategory, _description);
            _shaderResourceView = new ShaderResourceView(device, _texture,
                new ShaderResourceViewDescription
                {
                    Format = SharpDX.DXGI.Format.B8G8R8A8_UNorm,
                    Dimension = ShaderResourceViewDimension.Texture1D,
                    Texture1D = new ShaderResourceViewDescription.Texture1DResource()
                    {
                        MostDetailedMip = 0,
                        MipLevels = 1
                    }
                });
            // The view is tracked with the texture as its owner, matching the order in which
            // Dispose releases them.
            SharpDXObjectTracker.Track(_shaderResourceView, _texture, LogCategory, _description);
        }

        /// <summary>
        /// Dispose is implemented explicitly, so callers must go through IDisposable, for instance
        /// with a using statement, to release the GPU objects.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", Justification = "Disposed by SafeDispose")]
        [SuppressMessage("Microsoft.Design", "CA1063:Rename InitializedShaderTexture1D.System.IDisposable.Dispose to 'Dispose' and ensure that it is declared as public and sealed.", Justification = "Moving to roslyn")]
        [SuppressMessage("Microsoft.Design", "CA1063:Ensure that InitializedShaderTexture1D.System.IDisposable.Dispose is declared as public and sealed.", Justification = "Moving to roslyn")]
        void IDisposable.Dispose()
        {
            SharpDXObjectTracker.SafeDispose(ref _shaderResourceView, LogCategory, _description);
            SharpDXObjectTracker.SafeDispose(ref _texture, LogCategory, _description);
            FrameworkExtensions.SafeDispose(ref _dataStream);
        }
    }
}

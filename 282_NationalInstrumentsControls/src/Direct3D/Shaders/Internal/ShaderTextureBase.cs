/*
 * Adds a shader resource view over the texture that TextureBase creates, so the texture can be
 * bound as shader input. The base constructor runs first, which is why Texture already exists when
 * the view is built.
 */
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Direct3D;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Direct3D.Internal;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal abstract class ShaderTextureBase : TextureBase
	{
		private ShaderResourceView _shaderResourceView;

		internal ShaderResourceView ShaderResourceView => _shaderResourceView;

		protected ShaderTextureBase(
			string description,
			Device device,
			int width,
			int height,
			int sampleCount,
			ResourceUsage usage,
			CpuAccessFlags cpuAccessFlags,
			SharpDX.DataStream dataStream = null,
			Format format = Format.B8G8R8A8_UNorm)
			: base(description, device, width, height, sampleCount, usage, BindFlags.ShaderResource, cpuAccessFlags, dataStream, format)
		{
			// Multisampled textures need the multisampled view dimension. The single mip level
			// that TextureBase creates is described in either case.
			_shaderResourceView = new ShaderResourceView(
				device,
				Texture,
				new ShaderResourceViewDescription
				{
					Format = format,
					Dimension = sampleCount > 1
					? ShaderResourceViewDimension.Texture2DMultisampled
					: ShaderResourceViewDimension.Texture2D,
					Texture2D =
						{
							MostDetailedMip = 0,
							MipLevels = 1,
						},
				});
			_shaderResourceView.Track(Texture, LogCategory, Description);
		}

		/// <summary>
		/// Sealed so subclasses cannot skip releasing the view. TextureBase disposes the texture
		/// itself after this returns.
		/// </summary>
		protected sealed override void DisposeCore()
		{
			SharpDXObjectTracker.SafeDispose(ref _shaderResourceView, LogCategory, Description);
		}
	}
}

/*
 * Wraps a ShaderTextureBase so its shader resource view can be added to ShaderTextures. The setter
 * owns the texture and disposes it, and Texture gives internal callers the underlying object.
 */
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D11;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class Texture2DVariableSetter : ITextureVariableSetter
	{
		private ShaderTextureBase _texture;

		internal ShaderTextureBase Texture => _texture;
		public ShaderResourceView ShaderResourceView => _texture.ShaderResourceView;

		public Texture2DVariableSetter(ShaderTextureBase texture)
		{
			_texture = texture;
		}

		public void Dispose()
		{
			_texture.SafeDispose();
		}

		public override string ToString()
		{
			return GetType().GetDisplayName() + ": " + _texture;
		}
	}
}

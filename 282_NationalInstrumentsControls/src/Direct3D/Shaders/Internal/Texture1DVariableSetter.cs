/*
 * Exposes the shader resource view of an InitializedShaderTexture1D so it can be added to
 * ShaderTextures. The setter owns that texture and disposes it when it is disposed.
 */
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D11;
using NationalInstruments.Restricted;
using SharpDX.DXGI;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
	internal sealed class Texture1DVariableSetter : ITextureVariableSetter
	{
		private InitializedShaderTexture1D _texture;
		public ShaderResourceView ShaderResourceView => _texture.ShaderResourceView;

		public Texture1DVariableSetter(InitializedShaderTexture1D texture)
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

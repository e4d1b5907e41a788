/*
 * Creates an immutable single-sample B8G8R8A8 texture whose texels are fixed at creation from
 * texturePixels, one int per texel. Immutable resources cannot be written later, so the data must
 * be supplied here and should hold Width times Height values.
 */
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D11;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class InitializedShaderTexture : ShaderTextureBase
    {
        private const int SampleCount = 1;

        public InitializedShaderTexture(string description, Device device, Int32Size size, int[] texturePixels)
            : base(
                description,
                device,
                size.Width,
                size.Height,
                SampleCount,
                ResourceUsage.Immutable,
                CpuAccessFlags.None,
                GetDataStream(texturePixels),
                SharpDX.DXGI.Format.B8G8R8A8_UNorm)
        {
        }
    }
}

/*
 * Allocates a blank B8G8R8A8 texture, optionally multisampled, in default-usage GPU memory with no
 * CPU access and no initial contents.
 */
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Direct3D.Internal;
using NationalInstruments.Controls.Internal;
using SharpDX.Direct3D11;
using SharpDXResource = SharpDX.Direct3D11.Resource;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class EmptyShaderTexture : ShaderTextureBase
    {
        public EmptyShaderTexture(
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
                CpuAccessFlags.None,
                null,
                SharpDX.DXGI.Format.B8G8R8A8_UNorm)
        {
        }
    }
}

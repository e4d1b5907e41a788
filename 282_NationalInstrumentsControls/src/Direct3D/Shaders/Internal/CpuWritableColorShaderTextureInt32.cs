/*
 * Provides a texture that holds one 32-bit int per pixel in B8G8R8A8_UNorm format and is filled
 * only through Write with a plain int array. Both TryWrite overloads inherited from the base throw
 * NotSupported, so callers that go through the buffer-based TryWrite path must not be given this
 * texture.
 */
using NationalInstruments.Restricted;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using Device = SharpDX.Direct3D11.Device;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    internal sealed class CpuWritableColorShaderTextureInt32 : CpuWritableShaderTextureBase
    {
        /// <summary>
        /// The base receives a 4-byte element size, int as element type, false for its flag and an
        /// explicit B8G8R8A8_UNorm format.
        /// </summary>
        public CpuWritableColorShaderTextureInt32(string description, Device device, int width, int height)
            : base(description, device, width, height, sizeof(int), typeof(int), false, Format.B8G8R8A8_UNorm)
        {
        }

        public void Write(DeviceContext deviceContext, int[] data, int? width = null)
        {
            // The optional width is forwarded unchanged to the base WriteCore.
            WriteCore(deviceContext, data, width);
        }

        public override bool TryWrite(DeviceContext deviceContext, NationalInstruments.DataInfrastructure.IBuffer pixelBuffer, int stride, double rangeAdjustment)
        {
            throw ExceptionBuilderBase.NotSupported();
        }

        public override bool TryWrite(DeviceContext deviceContext, NationalInstruments.Controls.Internal.IResizableArray pixelBuffer, int stride, double rangeAdjustment)
        {
            throw ExceptionBuilderBase.NotSupported();
        }
    }
}

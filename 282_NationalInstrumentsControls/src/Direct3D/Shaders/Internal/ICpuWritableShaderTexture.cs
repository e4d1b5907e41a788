// Written new: declared nowhere in the tree; CpuWritableShaderTextureBase implements it.
using System;
using SharpDX.Direct3D11;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Direct3D.Shaders.Internal
{
    /// <summary>
    /// A shader texture that the processor writes data into.
    /// </summary>
    internal interface ICpuWritableShaderTexture
    {
        int DataWidth { get; }
        int DataHeight { get; }
        Type DataType { get; }
        bool TryWrite(DeviceContext deviceContext, IBuffer pixelBuffer, int stride, double rangeAdjustment);
        bool TryWrite(DeviceContext deviceContext, IResizableArray pixelBuffer, int stride, double rangeAdjustment);
    }
}
